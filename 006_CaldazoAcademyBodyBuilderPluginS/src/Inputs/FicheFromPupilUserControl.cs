/*
 * A WinForms input control for copying a workout fiche: the user picks a pupil, then one of that
 * pupil's existing fiches, and fills in settings for the new fiche. Selecting a pupil runs
 * LoadFiche, which lists that pupil's fiches with a FicheItem behind each entry. Selecting a fiche
 * copies its name into the editable name box. The public properties read the controls on each
 * access and convert their text or selected values to numbers or dates. Only the parameterized
 * constructor fills the status and days lists and sets defaults.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Util;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using TalnoZa;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;


namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public class FicheFromPupilUserControl : UserControl, ICloneFicheInputControl
    {
        private long _lngFicheSelect;
        private string _strFicheFullDate = string.Empty;

        /// <summary>
        /// Builds only the designer layout: the status, days, interval and session lists stay
        /// empty, and no defaults or employee are set.
        /// </summary>
        public FicheFromPupilUserControl()
        {
            InitializeComponent();
        }

        public string FicheText
        {
            get { return ktbFicheName.Text; }
        }

        public long PupilId
        {
            // Convert.ToInt64 turns a null selection into 0 rather than throwing.
            get { return Convert.ToInt64(htbPupil.SelectedValue); }
        }

        public KurupiTextBox HtbPupil
        {
            get { return htbPupil; }
        }

        public KurupiTextBox HtbFiche
        {
            get { return htbFiche; }
        }

        public virtual string NewFicheName
        {
            // Loads the fiche chosen in htbFiche by its id, so when nothing is selected this loads
            // the fiche with id 0.
            get { return new Fiche(FicheId).Name; }
        }

        /// <summary>
        /// When basic is true, panel1 is hidden, which leaves only the pupil and fiche pickers
        /// visible.
        /// </summary>
        public FicheFromPupilUserControl(long? pupilId, bool basic = false)
        {
            InitializeComponent();

            ktbStatus.FillWithEnum<EnumFicheStatus>();
            // Defaulting to Next means the UpdateDate call at the end hides the start-date field.
            ktbStatus.SelectItemByText(EnumFicheStatus.Next.GetDescription());

            htbDays.FillWithEnum<EnumFicheDays>();

            var defaultItem = new KurupiTextItem("Não informado", 0);

            htbInterval.Items.Add(defaultItem);
            htbInterval.SelectedItem = defaultItem;

            // A second item instance is created so that each box gets its own item.
            defaultItem = new KurupiTextItem("Não informado", 0);

            htbSessionMax.Items.Add(defaultItem);
            htbSessionMax.SelectedItem = defaultItem;

            htbSessionCount.Text = "0";

            // Today's date in dd/MM/yyyy form, which fits dtInitial's 00/00/0000 mask.
            dtInitial.Text = DateTime.Now.ToString("dd/MM/yyyy");

            panel1.Visible = basic == false ? true : false;

            // The pupil's teacher is preselected as the employee. A null pupilId converts to 0, so
            // Pupil(0) is loaded.
            var defaultEmployee = new Employee(new Pupil(Convert.ToInt64(pupilId)).TeacherEmployeeId);
            var professorName = Person.GetName(defaultEmployee.PersonId);
            ktbEmployee.SetSelectedItem(professorName, defaultEmployee.Id);

            UpdateDate();
        }

        private void FillInterval()
        {
            htbInterval.Items.Add(new KurupiTextItem("Não informado", 0));
        }

        /// <summary>
        /// The start date matters only once a fiche has begun: status Next hides the date and its
        /// label, and any other status shows them.
        /// </summary>
        private void UpdateDate()
        {
            if ((EnumFicheStatus)ktbStatus.SelectedValue == EnumFicheStatus.Next)
                dtInitial.Visible = lbInitial.Visible = false;
            else
                dtInitial.Visible = lbInitial.Visible = true;
        }

        private void htbPupil_SelectionChanged(object sender, EventArgs e)
        {
            // Clears the previous pupil's fiche text before the list is reloaded.
            htbFiche.Clear();
            LoadFiche();
        }

        private void LoadFiche()
        {
            htbFiche.Items.Clear();
            var pupilId = htbPupil.SelectedValue.ToInt64();

            // With no pupil selected, the id is 0 and the fiche list stays empty.
            if (pupilId <= 0) return;

            var list = Fiche.SelectByPupil(pupilId);

            list.ForEach(item =>
            {
                var date = item.CreateDate.ToString("dd/MM/yyyy");
                // The display text is the creation date, two spaces, then the name. The FicheItem
                // value keeps the id and the bare name apart from this text.
                var texto = date + "  " + item.Name;

                htbFiche.Items.Add(new KurupiTextItem(texto, new FicheItem() { Name = item.Name, Id = item.Id }));
            });

        }

        public long FicheId
        {
            get
            {
                // Returns 0 when no fiche is selected.
                if (htbFiche.SelectedValue != null)
                {
                    return ((FicheItem)htbFiche.SelectedValue).Id;
                }

                return 0;
            }
        }

        public DateTime InitialDate
        {
            // Parses the text even while the field is hidden, so the constructor's default of
            // today is returned.
            get { return dtInitial.Text.ToDateTime(); }
        }

        public int Days
        {
            get { return htbDays.SelectedValue.ToInt32(); }
        }

        public virtual long EmployeeId
        {
            get { return ktbEmployee.SelectedValue.ToInt64(); }
        }

        public string Interval
        {
            get { return htbInterval.Text; }
        }

        public int Status
        {
            get { return ktbStatus.SelectedValue.ToInt32(); }
        }

        public int SessionMax
        {
            // Reads the typed text, not the selected item's value.
            get { return htbSessionMax.Text.ToInt32(); }
        }

        public int SessionCount
        {
            get { return htbSessionCount.Text.ToInt32(); }
        }

        public string Comment
        {
            get { return tbComments.Text; }
        }

        private void ktbStatus_SelectionChanged(object sender, EventArgs e)
        {
            UpdateDate();
        }



        private void htbFiche_SelectionChanged(object sender, EventArgs e)
        {
            // The source fiche's name becomes the starting name for the copy, and the user can
            // still edit it.
            if (htbFiche.SelectedValue != null)
            {
                ktbFicheName.Text = ((FicheItem)htbFiche.SelectedValue).Name;
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox htbPupil;
        private System.Windows.Forms.Label label9;
        private TalnoZa.KurupiText.KurupiTextBox htbSessionCount;
        private TalnoZa.KurupiText.KurupiTextBox htbDays;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbComments;
        private System.Windows.Forms.Label label6;
        private TalnoZa.KurupiText.KurupiTextBox htbSessionMax;
        private System.Windows.Forms.Label label4;
        private TalnoZa.KurupiText.KurupiTextBox htbInterval;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbInitial;
        private TalnoZa.HyperTextBox dtInitial;
        private TalnoZa.KurupiText.KurupiTextBox ktbStatus;
        private System.Windows.Forms.Label label7;
        private TalnoZa.KurupiText.KurupiTextBox htbFiche;
        private TalnoZa.KurupiText.KurupiTextBox ktbFicheName;
        private System.Windows.Forms.Label label10;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbComments = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ktbFicheName = new TalnoZa.KurupiText.KurupiTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lbInitial = new System.Windows.Forms.Label();
            this.dtInitial = new TalnoZa.HyperTextBox();
            this.ktbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.htbDays = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbSessionCount = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbInterval = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbSessionMax = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbFiche = new TalnoZa.KurupiText.KurupiTextBox();
            this.htbPupil = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Treino a ser copiado";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Aluno";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(285, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 13);
            this.label9.TabIndex = 135;
            this.label9.Text = "Sessões Executadas";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(9, 134);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 13);
            this.label8.TabIndex = 134;
            this.label8.Text = "Observações:";
            // 
            // tbComments
            // 
            this.tbComments.AcceptsReturn = true;
            this.tbComments.Location = new System.Drawing.Point(12, 150);
            this.tbComments.Multiline = true;
            this.tbComments.Name = "tbComments";
            this.tbComments.Size = new System.Drawing.Size(493, 77);
            this.tbComments.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(162, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 13);
            this.label6.TabIndex = 132;
            this.label6.Text = "Quantidade de Sessões";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(390, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 13);
            this.label4.TabIndex = 131;
            this.label4.Text = "Tempo de descanso";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(147, 13);
            this.label3.TabIndex = 130;
            this.label3.Text = "Duração do Treino (semanas)";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ktbFicheName);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.ktbEmployee);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lbInitial);
            this.panel1.Controls.Add(this.dtInitial);
            this.panel1.Controls.Add(this.ktbStatus);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.htbDays);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.htbSessionCount);
            this.panel1.Controls.Add(this.htbInterval);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.htbSessionMax);
            this.panel1.Controls.Add(this.tbComments);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new System.Drawing.Point(6, 91);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(529, 240);
            this.panel1.TabIndex = 136;
            // 
            // ktbFicheName
            // 
            this.ktbFicheName.Blocked = false;
            this.ktbFicheName.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbFicheName.DontProcessValidating = false;
            this.ktbFicheName.DontValidate = false;
            this.ktbFicheName.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbFicheName.IsDigits = false;
            this.ktbFicheName.IsDropDown = false;
            this.ktbFicheName.IsFloat = false;
            this.ktbFicheName.Location = new System.Drawing.Point(12, 111);
            this.ktbFicheName.MaxTextLength = 2147483647;
            this.ktbFicheName.Name = "ktbFicheName";
            this.ktbFicheName.PopupTimeout = 1000;
            this.ktbFicheName.SelectedItem = null;
            this.ktbFicheName.ShowPopDown = false;
            this.ktbFicheName.ShowPopupOnEnter = false;
            this.ktbFicheName.Size = new System.Drawing.Size(491, 20);
            this.ktbFicheName.TabIndex = 7;
            this.ktbFicheName.UseItemsAsHeader = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 95);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(86, 13);
            this.label10.TabIndex = 149;
            this.label10.Text = "Nome do Treino:";
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "e.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(12, 67);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) and e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(270, 20);
            this.ktbEmployee.TabIndex = 4;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 147;
            this.label5.Text = "Professor:";
            // 
            // lbInitial
            // 
            this.lbInitial.AutoSize = true;
            this.lbInitial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInitial.Location = new System.Drawing.Point(426, 52);
            this.lbInitial.Name = "lbInitial";
            this.lbInitial.Size = new System.Drawing.Size(37, 13);
            this.lbInitial.TabIndex = 145;
            this.lbInitial.Text = "Início:";
            this.lbInitial.Visible = false;
            // 
            // dtInitial
            // 
            this.dtInitial.Blocked = false;
            this.dtInitial.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.dtInitial.DontProcessValidating = false;
            this.dtInitial.DontValidate = false;
            this.dtInitial.IsDigits = false;
            this.dtInitial.IsDropDown = false;
            this.dtInitial.Location = new System.Drawing.Point(429, 67);
            this.dtInitial.Mask = "00/00/0000";
            this.dtInitial.MaxTextLength = 2147483647;
            this.dtInitial.Name = "dtInitial";
            this.dtInitial.SelectedItem = null;
            this.dtInitial.ShowPopDown = false;
            this.dtInitial.Size = new System.Drawing.Size(76, 20);
            this.dtInitial.TabIndex = 6;
            this.dtInitial.ValidatingType = typeof(System.DateTime);
            this.dtInitial.Visible = false;
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = true;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new System.Drawing.Point(288, 67);
            this.ktbStatus.MaxTextLength = 2147483647;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = false;
            this.ktbStatus.Size = new System.Drawing.Size(135, 20);
            this.ktbStatus.TabIndex = 5;
            this.ktbStatus.UseItemsAsHeader = false;
            this.ktbStatus.SelectionChanged += new System.EventHandler(this.ktbStatus_SelectionChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(285, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(118, 13);
            this.label7.TabIndex = 146;
            this.label7.Text = "Status Atual do Treino :";
            // 
            // htbDays
            // 
            this.htbDays.Blocked = false;
            this.htbDays.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDays.DontProcessValidating = false;
            this.htbDays.DontValidate = false;
            this.htbDays.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDays.IsDigits = false;
            this.htbDays.IsDropDown = true;
            this.htbDays.IsFloat = false;
            this.htbDays.Location = new System.Drawing.Point(12, 27);
            this.htbDays.MaxTextLength = 2147483647;
            this.htbDays.Name = "htbDays";
            this.htbDays.PopupTimeout = 1000;
            this.htbDays.SelectedItem = null;
            this.htbDays.ShowPopDown = true;
            this.htbDays.ShowPopupOnEnter = false;
            this.htbDays.Size = new System.Drawing.Size(144, 20);
            this.htbDays.TabIndex = 0;
            this.htbDays.UseItemsAsHeader = false;
            // 
            // htbSessionCount
            // 
            this.htbSessionCount.Blocked = false;
            this.htbSessionCount.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbSessionCount.DontProcessValidating = false;
            this.htbSessionCount.DontValidate = false;
            this.htbSessionCount.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbSessionCount.IsDigits = false;
            this.htbSessionCount.IsDropDown = false;
            this.htbSessionCount.IsFloat = false;
            this.htbSessionCount.Location = new System.Drawing.Point(288, 27);
            this.htbSessionCount.MaxTextLength = 2147483647;
            this.htbSessionCount.Name = "htbSessionCount";
            this.htbSessionCount.PopupTimeout = 1000;
            this.htbSessionCount.SelectedItem = null;
            this.htbSessionCount.ShowPopDown = true;
            this.htbSessionCount.ShowPopupOnEnter = true;
            this.htbSessionCount.Size = new System.Drawing.Size(99, 20);
            this.htbSessionCount.TabIndex = 2;
            this.htbSessionCount.UseItemsAsHeader = false;
            // 
            // htbInterval
            // 
            this.htbInterval.Blocked = false;
            this.htbInterval.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbInterval.DontProcessValidating = false;
            this.htbInterval.DontValidate = false;
            this.htbInterval.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbInterval.IsDigits = false;
            this.htbInterval.IsDropDown = false;
            this.htbInterval.IsFloat = false;
            this.htbInterval.Location = new System.Drawing.Point(393, 27);
            this.htbInterval.MaxTextLength = 2147483647;
            this.htbInterval.Name = "htbInterval";
            this.htbInterval.PopupTimeout = 1000;
            this.htbInterval.SelectedItem = null;
            this.htbInterval.ShowPopDown = true;
            this.htbInterval.ShowPopupOnEnter = true;
            this.htbInterval.Size = new System.Drawing.Size(112, 20);
            this.htbInterval.TabIndex = 3;
            this.htbInterval.UseItemsAsHeader = false;
            // 
            // htbSessionMax
            // 
            this.htbSessionMax.Blocked = false;
            this.htbSessionMax.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbSessionMax.DontProcessValidating = false;
            this.htbSessionMax.DontValidate = false;
            this.htbSessionMax.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbSessionMax.IsDigits = false;
            this.htbSessionMax.IsDropDown = false;
            this.htbSessionMax.IsFloat = false;
            this.htbSessionMax.Location = new System.Drawing.Point(162, 27);
            this.htbSessionMax.MaxTextLength = 2147483647;
            this.htbSessionMax.Name = "htbSessionMax";
            this.htbSessionMax.PopupTimeout = 1000;
            this.htbSessionMax.SelectedItem = null;
            this.htbSessionMax.ShowPopDown = true;
            this.htbSessionMax.ShowPopupOnEnter = true;
            this.htbSessionMax.Size = new System.Drawing.Size(120, 20);
            this.htbSessionMax.TabIndex = 1;
            this.htbSessionMax.UseItemsAsHeader = false;
            // 
            // htbFiche
            // 
            this.htbFiche.Blocked = true;
            this.htbFiche.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFiche.DontProcessValidating = false;
            this.htbFiche.DontValidate = false;
            this.htbFiche.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbFiche.IsDigits = false;
            this.htbFiche.IsDropDown = true;
            this.htbFiche.IsFloat = false;
            this.htbFiche.Location = new System.Drawing.Point(18, 71);
            this.htbFiche.MaxTextLength = 2147483647;
            this.htbFiche.Name = "htbFiche";
            this.htbFiche.PopupTimeout = 1000;
            this.htbFiche.SelectedItem = null;
            this.htbFiche.ShowPopDown = true;
            this.htbFiche.ShowPopupOnEnter = true;
            this.htbFiche.Size = new System.Drawing.Size(493, 20);
            this.htbFiche.TabIndex = 1;
            this.htbFiche.UseItemsAsHeader = false;
            this.htbFiche.SelectionChanged += new System.EventHandler(this.htbFiche_SelectionChanged);
            // 
            // htbPupil
            // 
            this.htbPupil.Blocked = true;
            this.htbPupil.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbPupil.DataFieldOrderBy = "name";
            this.htbPupil.DataFieldText = "full_NAME";
            this.htbPupil.DataFieldValue = "ID";
            this.htbPupil.DontProcessValidating = false;
            this.htbPupil.DontValidate = false;
            this.htbPupil.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPupil.IsDigits = false;
            this.htbPupil.IsDropDown = true;
            this.htbPupil.IsFloat = false;
            this.htbPupil.Limit = 20;
            this.htbPupil.Location = new System.Drawing.Point(18, 32);
            this.htbPupil.MaxTextLength = 2147483647;
            this.htbPupil.Name = "htbPupil";
            this.htbPupil.PopupTimeout = 300;
            this.htbPupil.QuerySQL = "select * from ( SELECT p.ID  as id , lpad( per.code,6,'0') || ' ' ||  per.NAME as full_name, per.name FROM PUPIL p INNER JOIN PERSON per ON (p.PERSON_ID=per.ID))";
            this.htbPupil.SelectedItem = null;
            this.htbPupil.ShowPopDown = true;
            this.htbPupil.ShowPopupOnEnter = false;
            this.htbPupil.Size = new System.Drawing.Size(493, 20);
            this.htbPupil.TabIndex = 0;
            this.htbPupil.UseItemsAsHeader = false;
            this.htbPupil.SelectionChanged += new System.EventHandler(this.htbPupil_SelectionChanged);
            // 
            // FicheFromPupilUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbFiche);
            this.Controls.Add(this.htbPupil);
            this.Name = "FicheFromPupilUserControl";
            this.Size = new System.Drawing.Size(537, 331);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
