/*
 * A WinForms input panel for cloning a template fiche (one whose pupil_id is null) for a pupil,
 * and for collecting the settings of the new copy. The constructor preselects the pupil's teacher
 * as responsible employee, sets defaults for status, intervals, session count and start date, and
 * then syncs start-date visibility. Picking an owner employee narrows the template query, and
 * picking a template copies its name into the editable name box. Callers read the results through
 * the read-only properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public class FicheFromDefaultUserControl : UserControl, ICloneFicheInputControl
    {
        private IContainer components;
        private Label label1;
        private QueryKurupiTextBox htbFiche;
        private Panel panel1;
        private KurupiTextBox htbDays;
        private Label label9;
        private Label label3;
        private KurupiTextBox htbSessionCount;
        private KurupiTextBox htbInterval;
        private Label label4;
        private Label label8;
        private KurupiTextBox htbSessionMax;
        private TextBox tbComments;
        private Label label6;
        private QueryKurupiTextBox ktbEmployeeOwner;
        private Label label2;
        private QueryKurupiTextBox ktbEmployee;
        private Label label5;
        private Label lbInitial;
        private HyperTextBox dtInitial;
        private KurupiTextBox ktbStatus;
        private Label label7;
        private KurupiTextBox ktbFicheName;
        private Label label10;

        public FicheFromDefaultUserControl(long? pupilId, bool basic = false)
        {
            InitializeComponent();
            // A null pupil id is passed as 0. The teacher employee of that pupil becomes the
            // preselected responsible employee.
            var employee = new Employee(new Pupil(pupilId ?? 0).TeacherEmployeeId);
            var employeeName = Person.GetName(employee.PersonId);
            this.ktbEmployee.SetSelectedItem(employeeName, employee.Id);

            this.ktbEmployeeOwner.Items.Add(new KurupiTextItem("Todos", -1));
            // The stored LastEmployIdToCloneFiche acts only as a condition here. When it and the
            // teacher id are both positive, the teacher is selected, not the stored employee.
            if ((employee.Id > 0) && (AppRegistry.Instance.LastEmployIdToCloneFiche > 0))
            {
                ktbEmployeeOwner.SetSelectedItem(employeeName, employee.Id);
            }
            else
            {
                ktbEmployeeOwner.SelectItemByText("Todos");
            }

            ktbStatus.FillWithEnum<EnumFicheStatus>();
            ktbStatus.SelectItemByText(EnumFicheStatus.Next.GetDescription());

            this.htbDays.FillWithEnum<EnumFicheDays>();

            KurupiTextItem ktbi;
            // Interval and session-max each get their own "Não informado" item with value 0, which
            // is selected as the default.
            ktbi = new KurupiTextItem("Não informado", 0);
            this.htbInterval.Items.Add(ktbi);
            this.htbInterval.SelectedItem = ktbi;

            ktbi = new KurupiTextItem("Não informado", 0);
            this.htbSessionMax.Items.Add(ktbi);
            this.htbSessionMax.SelectedItem = ktbi;

            this.htbSessionCount.Text = "0";
            this.dtInitial.Text = DateTime.Now.ToString("dd/MM/yyyy");

            // In basic mode, panel1 hides every field except the owner and template selectors. The
            // properties then return the defaults set above.
            this.panel1.Visible = !basic;
            UpdateDate();
        }

        public long FicheId
        {
            // SelectedValue goes through Convert.ToInt64, so no selected template yields 0.
            get { return Convert.ToInt64(this.htbFiche.SelectedValue); }
        }

        public DateTime InitialDate
        {
            // Parses the dd/MM/yyyy text that the constructor writes and that the "00/00/0000"
            // mask enforces.
            get { return DataConvert.ToDateTime(this.dtInitial.Text); }
        }

        public string Interval
        {
            get { return this.htbInterval.Text; }
        }

        public virtual string NewFicheName
        {
            get { return ktbFicheName.Text; }
        }

        public int Days
        {
            get { return DataConvert.ToInt32(this.htbDays.SelectedValue, 0); }
        }

        public int Status
        {
            get { return DataConvert.ToInt32(this.ktbStatus.SelectedValue, 0); }
        }

        public string FicheText
        {
            get { return this.htbFiche.Text; }
        }

        public virtual long EmployeeId
        {
            // The value is parsed as an int and widened to long.
            get { return DataConvert.ToInt32(this.ktbEmployee.SelectedValue, 0); }
        }

        public KurupiTextBox HtbFiche
        {
            get { return htbFiche; }
        }

        public int SessionMax
        {
            get { return DataConvert.ToInt32(this.htbSessionMax.Text, 0); }
        }

        public int SessionCount
        {
            get { return DataConvert.ToInt32(this.htbSessionCount.Text, 0); }
        }

        public string Comment
        {
            get { return this.tbComments.Text; }
        }

        private void ktbStatus_SelectionChanged(object sender, EventArgs e)
        {
            UpdateDate();
        }

        private void UpdateDate()
        {
            // The start date is shown only for statuses other than Next. The constructor selects
            // Next, so the field starts hidden, matching its designer Visible = false.
            if ((EnumFicheStatus)this.ktbStatus.SelectedValue == EnumFicheStatus.Next)
            {
                this.dtInitial.Visible = this.lbInitial.Visible = false;
            }
            else
            {
                this.dtInitial.Visible = this.lbInitial.Visible = true;
            }
        }

        private void ktbEmployeeOwner_SelectionChanged(object sender, EventArgs e)
        {
            // An owner value of 0 or less lists every template. A positive id restricts the query
            // to that employee and clears the current template choice.
            if (DataConvert.ToInt64(ktbEmployeeOwner.SelectedValue, 0) <= 0)
            {
                htbFiche.QuerySQL = "select id, name from fiche where pupil_id is null";
            }
            else
            {
                htbFiche.QuerySQL = "select id, name from fiche where pupil_id is null and employee_id=" + DataConvert.ToInt64(ktbEmployeeOwner.SelectedValue, 0);
                htbFiche.Clear();
            }
            // The value is remembered so the next constructor call can decide whether to preselect
            // the teacher as owner.
            AppRegistry.Instance.LastEmployIdToCloneFiche = DataConvert.ToInt64(ktbEmployeeOwner.SelectedValue, 0);
        }

        private void htbFiche_SelectionChanged(object sender, EventArgs e)
        {
            // The template's name becomes the default name of the new fiche and can still be
            // edited.
            this.ktbFicheName.Text = htbFiche.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The SelectionChanged wiring below connects the three handlers, and
        /// htbFiche starts Blocked with the unfiltered template query.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.ktbFicheName = new KurupiTextBox();
            this.label10 = new Label();
            this.ktbEmployee = new QueryKurupiTextBox();
            this.label5 = new Label();
            this.lbInitial = new Label();
            this.dtInitial = new HyperTextBox();
            this.ktbStatus = new KurupiTextBox();
            this.label7 = new Label();
            this.htbDays = new KurupiTextBox();
            this.label9 = new Label();
            this.label3 = new Label();
            this.htbSessionCount = new KurupiTextBox();
            this.htbInterval = new KurupiTextBox();
            this.label4 = new Label();
            this.label8 = new Label();
            this.htbSessionMax = new KurupiTextBox();
            this.tbComments = new TextBox();
            this.label6 = new Label();
            this.label2 = new Label();
            this.ktbEmployeeOwner = new QueryKurupiTextBox();
            this.htbFiche = new QueryKurupiTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(244, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(83, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Nome do Treino";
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
            this.panel1.Location = new Point(3, 58);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(517, 238);
            this.panel1.TabIndex = 137;
            // 
            // ktbFicheName
            // 
            this.ktbFicheName.Blocked = false;
            this.ktbFicheName.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbFicheName.DontProcessValidating = false;
            this.ktbFicheName.DontValidate = false;
            this.ktbFicheName.InputType = KurupiTextBox.InputTypes.String;
            this.ktbFicheName.IsDigits = false;
            this.ktbFicheName.IsDropDown = false;
            this.ktbFicheName.IsFloat = false;
            this.ktbFicheName.Location = new Point(12, 109);
            this.ktbFicheName.MaxTextLength = int.MaxValue;
            this.ktbFicheName.Name = "ktbFicheName";
            this.ktbFicheName.PopupTimeout = 1000;
            this.ktbFicheName.SelectedItem = null;
            this.ktbFicheName.ShowPopDown = false;
            this.ktbFicheName.ShowPopupOnEnter = false;
            this.ktbFicheName.Size = new Size(491, 20);
            this.ktbFicheName.TabIndex = 7;
            this.ktbFicheName.UseItemsAsHeader = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(9, 93);
            this.label10.Name = "label10";
            this.label10.Size = new Size(86, 13);
            this.label10.TabIndex = 143;
            this.label10.Text = "Nome do Treino:";
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.Blocked = false;
            this.ktbEmployee.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployee.DataFieldOrderBy = "P.NAME";
            this.ktbEmployee.DataFieldText = "P.NAME";
            this.ktbEmployee.DataFieldValue = "e.ID";
            this.ktbEmployee.DontProcessValidating = false;
            this.ktbEmployee.DontValidate = false;
            this.ktbEmployee.InputType = KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new Point(12, 68);
            this.ktbEmployee.MaxTextLength = int.MaxValue;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) and e.office_id=1 and e.status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new Size(270, 20);
            this.ktbEmployee.TabIndex = 4;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(9, 52);
            this.label5.Name = "label5";
            this.label5.Size = new Size(204, 13);
            this.label5.TabIndex = 141;
            this.label5.Text = "Professor Responsável pelo Novo Treino:";
            // 
            // lbInitial
            // 
            this.lbInitial.AutoSize = true;
            this.lbInitial.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbInitial.Location = new Point(426, 53);
            this.lbInitial.Name = "lbInitial";
            this.lbInitial.Size = new Size(37, 13);
            this.lbInitial.TabIndex = 139;
            this.lbInitial.Text = "Início:";
            this.lbInitial.Visible = false;
            // 
            // dtInitial
            // 
            this.dtInitial.Blocked = false;
            this.dtInitial.CollectionBehavior = HyperTextBox.CollectionFillingBehavior.Simple;
            this.dtInitial.DontProcessValidating = false;
            this.dtInitial.DontValidate = false;
            this.dtInitial.IsDigits = false;
            this.dtInitial.IsDropDown = false;
            this.dtInitial.Location = new Point(429, 68);
            this.dtInitial.Mask = "00/00/0000";
            this.dtInitial.MaxTextLength = int.MaxValue;
            this.dtInitial.Name = "dtInitial";
            this.dtInitial.SelectedItem = null;
            this.dtInitial.ShowPopDown = false;
            this.dtInitial.Size = new Size(74, 20);
            this.dtInitial.TabIndex = 6;
            this.dtInitial.ValidatingType = typeof(DateTime);
            this.dtInitial.Visible = false;
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.InputType = KurupiTextBox.InputTypes.String;
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = true;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new Point(288, 68);
            this.ktbStatus.MaxTextLength = int.MaxValue;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = false;
            this.ktbStatus.Size = new Size(135, 20);
            this.ktbStatus.TabIndex = 5;
            this.ktbStatus.UseItemsAsHeader = false;
            this.ktbStatus.SelectionChanged += new EventHandler(this.ktbStatus_SelectionChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new Point(285, 52);
            this.label7.Name = "label7";
            this.label7.Size = new Size(118, 13);
            this.label7.TabIndex = 140;
            this.label7.Text = "Status Atual do Treino :";
            // 
            // htbDays
            // 
            this.htbDays.Blocked = false;
            this.htbDays.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDays.DontProcessValidating = false;
            this.htbDays.DontValidate = false;
            this.htbDays.InputType = KurupiTextBox.InputTypes.String;
            this.htbDays.IsDigits = false;
            this.htbDays.IsDropDown = true;
            this.htbDays.IsFloat = false;
            this.htbDays.Location = new Point(12, 27);
            this.htbDays.MaxTextLength = int.MaxValue;
            this.htbDays.Name = "htbDays";
            this.htbDays.PopupTimeout = 1000;
            this.htbDays.SelectedItem = null;
            this.htbDays.ShowPopDown = true;
            this.htbDays.ShowPopupOnEnter = false;
            this.htbDays.Size = new Size(144, 20);
            this.htbDays.TabIndex = 0;
            this.htbDays.UseItemsAsHeader = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(285, 11);
            this.label9.Name = "label9";
            this.label9.Size = new Size(106, 13);
            this.label9.TabIndex = 135;
            this.label9.Text = "Sessões Executadas";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(9, 11);
            this.label3.Name = "label3";
            this.label3.Size = new Size(147, 13);
            this.label3.TabIndex = 130;
            this.label3.Text = "Duração do Treino (semanas)";
            // 
            // htbSessionCount
            // 
            this.htbSessionCount.Blocked = false;
            this.htbSessionCount.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbSessionCount.DontProcessValidating = false;
            this.htbSessionCount.DontValidate = false;
            this.htbSessionCount.InputType = KurupiTextBox.InputTypes.String;
            this.htbSessionCount.IsDigits = false;
            this.htbSessionCount.IsDropDown = false;
            this.htbSessionCount.IsFloat = false;
            this.htbSessionCount.Location = new Point(288, 27);
            this.htbSessionCount.MaxTextLength = int.MaxValue;
            this.htbSessionCount.Name = "htbSessionCount";
            this.htbSessionCount.PopupTimeout = 1000;
            this.htbSessionCount.SelectedItem = null;
            this.htbSessionCount.ShowPopDown = true;
            this.htbSessionCount.ShowPopupOnEnter = true;
            this.htbSessionCount.Size = new Size(99, 20);
            this.htbSessionCount.TabIndex = 2;
            this.htbSessionCount.UseItemsAsHeader = false;
            // 
            // htbInterval
            // 
            this.htbInterval.Blocked = false;
            this.htbInterval.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbInterval.DontProcessValidating = false;
            this.htbInterval.DontValidate = false;
            this.htbInterval.InputType = KurupiTextBox.InputTypes.String;
            this.htbInterval.IsDigits = false;
            this.htbInterval.IsDropDown = false;
            this.htbInterval.IsFloat = false;
            this.htbInterval.Location = new Point(393, 27);
            this.htbInterval.MaxTextLength = int.MaxValue;
            this.htbInterval.Name = "htbInterval";
            this.htbInterval.PopupTimeout = 1000;
            this.htbInterval.SelectedItem = null;
            this.htbInterval.ShowPopDown = true;
            this.htbInterval.ShowPopupOnEnter = true;
            this.htbInterval.Size = new Size(110, 20);
            this.htbInterval.TabIndex = 3;
            this.htbInterval.UseItemsAsHeader = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(390, 11);
            this.label4.Name = "label4";
            this.label4.Size = new Size(104, 13);
            this.label4.TabIndex = 131;
            this.label4.Text = "Tempo de descanso";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new Point(9, 132);
            this.label8.Name = "label8";
            this.label8.Size = new Size(73, 13);
            this.label8.TabIndex = 134;
            this.label8.Text = "Observações:";
            // 
            // htbSessionMax
            // 
            this.htbSessionMax.Blocked = false;
            this.htbSessionMax.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbSessionMax.DontProcessValidating = false;
            this.htbSessionMax.DontValidate = false;
            this.htbSessionMax.InputType = KurupiTextBox.InputTypes.String;
            this.htbSessionMax.IsDigits = false;
            this.htbSessionMax.IsDropDown = false;
            this.htbSessionMax.IsFloat = false;
            this.htbSessionMax.Location = new Point(162, 27);
            this.htbSessionMax.MaxTextLength = int.MaxValue;
            this.htbSessionMax.Name = "htbSessionMax";
            this.htbSessionMax.PopupTimeout = 1000;
            this.htbSessionMax.SelectedItem = null;
            this.htbSessionMax.ShowPopDown = true;
            this.htbSessionMax.ShowPopupOnEnter = true;
            this.htbSessionMax.Size = new Size(120, 20);
            this.htbSessionMax.TabIndex = 1;
            this.htbSessionMax.UseItemsAsHeader = false;
            // 
            // tbComments
            // 
            this.tbComments.Location = new Point(12, 148);
            this.tbComments.Multiline = true;
            this.tbComments.Name = "tbComments";
            this.tbComments.Size = new Size(491, 78);
            this.tbComments.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(162, 11);
            this.label6.Name = "label6";
            this.label6.Size = new Size(120, 13);
            this.label6.TabIndex = 132;
            this.label6.Text = "Quantidade de Sessões";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(190, 13);
            this.label2.TabIndex = 139;
            this.label2.Text = "Treinos Pré-Elaborados pelo Professor:";
            // 
            // ktbEmployeeOwner
            // 
            this.ktbEmployeeOwner.Blocked = false;
            this.ktbEmployeeOwner.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbEmployeeOwner.DataFieldOrderBy = "P.NAME";
            this.ktbEmployeeOwner.DataFieldText = "P.NAME";
            this.ktbEmployeeOwner.DataFieldValue = "e.ID";
            this.ktbEmployeeOwner.DontProcessValidating = false;
            this.ktbEmployeeOwner.DontValidate = false;
            this.ktbEmployeeOwner.InputType = KurupiTextBox.InputTypes.String;
            this.ktbEmployeeOwner.IsDigits = false;
            this.ktbEmployeeOwner.IsDropDown = false;
            this.ktbEmployeeOwner.IsFloat = false;
            this.ktbEmployeeOwner.Limit = 10;
            this.ktbEmployeeOwner.Location = new Point(15, 32);
            this.ktbEmployeeOwner.MaxTextLength = int.MaxValue;
            this.ktbEmployeeOwner.Name = "ktbEmployeeOwner";
            this.ktbEmployeeOwner.PopupTimeout = 1000;
            this.ktbEmployeeOwner.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) and e.office_id=1 and e.status > 0";
            this.ktbEmployeeOwner.SelectedItem = null;
            this.ktbEmployeeOwner.ShowPopDown = true;
            this.ktbEmployeeOwner.ShowPopupOnEnter = false;
            this.ktbEmployeeOwner.Size = new Size(226, 20);
            this.ktbEmployeeOwner.TabIndex = 0;
            this.ktbEmployeeOwner.UseItemsAsHeader = true;
            this.ktbEmployeeOwner.SelectionChanged += new EventHandler(this.ktbEmployeeOwner_SelectionChanged);
            // 
            // htbFiche
            // 
            this.htbFiche.Blocked = true;
            this.htbFiche.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbFiche.DataFieldOrderBy = "";
            this.htbFiche.DataFieldText = "NAME";
            this.htbFiche.DataFieldValue = "ID";
            this.htbFiche.DontProcessValidating = false;
            this.htbFiche.DontValidate = false;
            this.htbFiche.InputType = KurupiTextBox.InputTypes.String;
            this.htbFiche.IsDigits = false;
            this.htbFiche.IsDropDown = true;
            this.htbFiche.IsFloat = false;
            this.htbFiche.Limit = 20;
            this.htbFiche.Location = new Point(247, 32);
            this.htbFiche.MaxTextLength = int.MaxValue;
            this.htbFiche.Name = "htbFiche";
            this.htbFiche.PopupTimeout = 300;
            this.htbFiche.QuerySQL = "select id, name from fiche where pupil_id is null";
            this.htbFiche.SelectedItem = null;
            this.htbFiche.ShowPopDown = true;
            this.htbFiche.ShowPopupOnEnter = false;
            this.htbFiche.Size = new Size(259, 20);
            this.htbFiche.TabIndex = 1;
            this.htbFiche.UseItemsAsHeader = false;
            this.htbFiche.SelectionChanged += new EventHandler(this.htbFiche_SelectionChanged);
            // 
            // FicheFromDefaultUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ktbEmployeeOwner);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.htbFiche);
            this.Name = "FicheFromDefaultUserControl";
            this.Size = new Size(524, 328);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
