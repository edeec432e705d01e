/*
 * Edits and inserts a pupil's training fiche in a form built on InputControl. The constructor
 * fills the status, duration, interval and session boxes, LoadFields copies an existing Fiche into
 * them, and OnConfirmClicked turns the boxes back into values. Two sentinels run through all of
 * it: DateTime.MaxValue marks an undefined start or expiration date, and 1000 marks a session
 * value shown as "Não informado". The Next status forces the start date to that sentinel, and
 * UpdateDate hides the date box for it. Insert goes through InsertFiche, while Edit writes into
 * the Fiche that LoadFields loaded, so LoadFields must run before an edit is confirmed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using Caldazo.Academy.BodyBuilderPlugin.Util;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;

using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.Patterns;

using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public class FicheInputControl : InputControl
    {
        /// <summary>
        /// The fiche being edited. Only LoadFields assigns it and only the Edit branch of
        /// OnConfirmClicked writes it back, so it stays null until LoadFields runs.
        /// </summary>
        private Fiche _fiche;

        /// <summary>
        /// Stays -1 until a caller sets PupilId. InsertFiche uses it both for the new fiche and to
        /// load the pupil whose teacher may be filled in.
        /// </summary>
        private long _pupilId = -1;

        /// <summary>
        /// Id da ficha
        /// </summary>
        private long _ficheId = -1;
        //Control's properties
        public long PupilId
        {
            get
            {
                return _pupilId;
            }
            // Setting the id also loads the pupil and that pupil's teacher, then selects the
            // teacher in ktbEmployee, so this setter reads the database. LoadFields and OnLoad
            // also select an employee there, and whichever of them runs last decides what is
            // shown.
            set
            {
                _pupilId = value;

                Employee teacher = new Employee(new Pupil(_pupilId).TeacherEmployeeId);

                string result = Person.GetName(teacher.PersonId);

                ktbEmployee.SetSelectedItem(result, teacher.Id);
            }
        }
        private string _pupilName = String.Empty;
        public string PupilName
        {
            get
            {
                return _pupilName;
            }
            set
            {
                _pupilName = value;
            }
        }

        /// <summary>
        /// LoadFields sets this from the ID column of the input row and then loads the fiche by it.
        /// If that column is null, the earlier value, -1 by default, is used.
        /// </summary>
        public long FicheId
        {
            get
            {
                return _ficheId;
            }
            set
            {
                _ficheId = value;
            }
        }

        ///<summary>
        ///Determina se o botão cancelar está ativado ou desativado
        ///</summary>
        public bool CancelEnabled
        {
            get
            {
                return btCancel.Enabled;
            }
            set
            {
                btCancel.Enabled = value;
            }
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FicheInputControl()
        {
            // The order matters here. InitializeComponent must create the boxes before they are
            // filled, and UpdateDate runs last so it sees the default Next status and hides the
            // start date.
            InitializeComponent();

            //Loads status values
            ktbStatus.FillWithEnum<EnumFicheStatus>();
            ktbStatus.SelectItemByText(EnumFicheStatus.Next.GetDescription());

            //Loads duration values
            htbDays.FillWithEnum<EnumFicheDays>();
            // The interval and session-maximum boxes get one item each; 0 and 1000 are their tags
            // for "not informed".
            htbInterval.Items.Add(new HyperTextItem("Não informado", 0));
            htbInterval.SelectItemByText("Não informado");

            //Loads Session values
            htbSessionMax.Items.Add(new HyperTextItem("Não informado", 1000));



            htbSessionMax.SelectItemByText("Não informado");

            // Today in dd/MM/yyyy, the format every date box in this control is written in.
            dtInitial.Text = (Convert.ToDateTime(DateTime.Now.Date)).ToString("dd/MM/yyyy");
            htbSessionCount.Text = "0";
            if (InputRole == InputRoles.Insert)
            {
                htbSessionCount.Enabled = false;
            }

            //Update the Date commponnent
            UpdateDate();
        }

        private static bool IsDate(string input)
        {
            return CaldazoUtils.IsDate(input);
        }

        #region Events
        /// <summary>
        /// Runs on the control's Enter event, which is wired in InitializeComponent. label5 starts
        /// hidden there, so this text shows only if something makes it visible.
        /// </summary>
        private void OnRelPupilFicheInputControlEnter(object sender, EventArgs e)
        {
            dtInitial.Focus();
            label5.Text = "Dados do Treino do aluno ";
        }

        /// <summary>
        /// Follows the expiration rule. With no selected duration or a tag of 0, it shows "Não
        /// informado" and keeps the MaxValue sentinel in Tag. Otherwise the text is the start date
        /// plus the tag in days; for example, a tag of 28 gives the day four weeks after dtInitial.
        /// Convert.ToDateTime throws if dtInitial does not hold a date.
        /// </summary>
        private void OnHtbDurationSelectionChanged(object sender, EventArgs e)
        {
            if(htbDays.SelectedItem == null)
            {
                dtExpiration.Tag = DateTime.MaxValue.ToString("dd/MM/yyyy");
                dtExpiration.Text = "Não informado";
            }
            else if (Convert.ToInt32(htbDays.SelectedItem.Tag) != 0)
            {
                var dt = Convert.ToDateTime(dtInitial.Text);
                var timeToAdd = Convert.ToInt32(htbDays.SelectedItem.Tag);
                dtExpiration.Text = Convert.ToDateTime(dt.AddDays(timeToAdd)).ToString("dd/MM/yyyy");
            }
            else
            {
                dtExpiration.Tag = DateTime.MaxValue.ToString("dd/MM/yyyy");
                dtExpiration.Text = "Não informado";
            }
        }
        #endregion
        #region Overriders

        /// <summary>
        /// Acts only after ValidateFields passes. The values computed below are shared by both
        /// branches, though InsertFiche works out the expiration again on its own.
        /// </summary>
        protected override void OnConfirmClicked()
        {
            if (ValidateFields() == true)
            {
                int sessMax = 0, sessCount = 0;

                var initialDate = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(dtInitial.Text);
                var expirationDate = DateTime.MaxValue;
                // Days falls back to 0 when the duration has no selected value; 0 keeps the
                // expiration undefined, as InsertFiche does.
                var days = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(htbDays.SelectedValue, 0);

                try
                {
                    // "Não informado" maps back to the 1000 sentinel that LoadFields shows as that
                    // text. Any other non-number throws into the catch below. The catch sets
                    // sessMax to 1000 and skips the rest of this block, so sessCount, the Next
                    // reset and the expiration keep their earlier values.
                    sessMax = htbSessionMax.Text == "Não informado" ? 1000 : Convert.ToInt32(htbSessionMax.Text);
                    sessCount = htbSessionCount.Text == "Não informado" ? 1000 : Convert.ToInt32(htbSessionCount.Text);

                    // A Next fiche has no start yet, so its start date becomes the sentinel. With
                    // that sentinel the expiration also stays MaxValue, whatever the duration.
                    if (((EnumFicheStatus) ktbStatus.SelectedValue) == EnumFicheStatus.Next)
                    {
                        initialDate = DateTime.MaxValue;
                    }

                    // For example, days = 30 with a real start gives start plus 30 days. Days of
                    // 0, or a Next status, leave MaxValue.
                    if (initialDate != DateTime.MaxValue && days > 0)
                    {
                        expirationDate = initialDate.AddDays(days);
                    }
                }
                catch (Exception) { sessMax = 1000; }

                switch (InputRole)
                {
                    // Writes every field into the loaded _fiche and then calls Update. On success
                    // the input row is refreshed. On any exception only an error message is shown
                    // and the boxes keep their values.
                    case InputRoles.Edit:
                        //Set fields
                        
                        _fiche.InitialDate = initialDate;
                        _fiche.Interval = htbInterval.Text;
                        _fiche.Days = days;
                        _fiche.Name = ktbFicheName.Text;
                        _fiche.Status = (int)ktbStatus.SelectedValue;
                        _fiche.Comment = tbComments.Text;
                        _fiche.SessionMax = sessMax;
                        _fiche.SessionCount = sessCount;
                        _fiche.ExpirationDate = expirationDate;
                        _fiche.EmployeeId = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbEmployee.SelectedValue, 0);
                        try
                        {
                            _fiche.Update();

                            /*Update DataTable*/
                            RefreshRow(InputDataRow);
                            HideMessage();
                            dtExpiration.Focus();


                        }
                        catch { ShowMessage(MessageTypes.Error, "Fail on edit."); }


                        break;
                    // When FicheTeacherConfirm is on, the user must pass the permission check on
                    // CanInsert. Failing it shows a message and returns before anything is
                    // written. Both paths then call InsertFiche with the same arguments.
                    case InputRoles.Insert:

                        //has permission to add no teacher?
                        if (AppRegistry.Instance.FicheTeacherConfirm)
                        {
                            if (!PermissionManager.Instance.Evaluate(() => CanInsert(), TimeSpan.Zero, false, 0, true))
                            {
                                ShowMessage(MessageTypes.Info, "É necessário identificar o prescritor do treino");
                                return;    
                            }

                            InsertFiche(initialDate, sessMax, sessCount);
                        }
                        else
                        {
                            InsertFiche(initialDate, sessMax, sessCount);
                        }
                        break;
                    default:
                        // do nothing
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// The body is empty; the method exists so its PermissionRequired attribute can be named in
        /// the lambda that OnConfirmClicked passes to Evaluate.
        /// </summary>
        [PermissionRequired("Musculação\\Alunos\\Fichas de Treinamento\\Inserir")]
        public void CanInsert()
        {
            
        }

        /// <summary>
        /// Repeats the Next reset and computes the expiration itself, ignoring any value the caller
        /// worked out. A MaxValue start or days of 0 or less give MaxValue; otherwise the
        /// expiration is start plus days. It then inserts, refreshes the table and clears part of
        /// the form for the next entry.
        /// </summary>
        public void InsertFiche(DateTime initialDate, int sessionMax, int sessionCount)
        {
            if (((EnumFicheStatus)ktbStatus.SelectedValue) == EnumFicheStatus.Next)
            {
                initialDate = DateTime.MaxValue;
            }

            //calcula a data de encerramento
            var days = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(htbDays.SelectedValue, 0);
            var expirationDate = DateTime.MaxValue;
            if (initialDate != DateTime.MaxValue)
            {
                expirationDate = initialDate.AddDays(days);
            }

            //se for menor ou igual a zero colocar valor não definido
            if (days <= 0)
            {
                expirationDate = DateTime.MaxValue;
            }

            var f = new Fiche
            {
                ExpirationDate = expirationDate,
                InitialDate = initialDate,
                Interval = htbInterval.Text,
                Days = days,
                SessionMax = sessionMax,
                PupilId = PupilId,
                Status = (int)ktbStatus.SelectedValue,
                Comment = tbComments.Text,
                SessionCount = sessionCount,
                EmployeeId = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbEmployee.SelectedValue, 0),
                Name = ktbFicheName.Text
            };

            // The pupil gets the selected employee as teacher only when it has none (id 0 or
            // less). This pupil update is written before the fiche is inserted.
            var p = new Pupil(PupilId);
            if (p.TeacherEmployeeId <= 0)
            {
                p.TeacherEmployeeId = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbEmployee.SelectedValue, 0);
                p.Update();
            }

            // CreateDate is stamped with local time just before Insert.
            f.CreateDate = DateTime.Now;
            f.Insert();
            RefreshTable();

            ClearFields();
            
            HideMessage();
            dtExpiration.Focus();
        }

        /// <summary>
        /// When FicheTeacherConfirm is on and the user may not change the training teacher, the
        /// employee box is locked to the last authenticated person. New fiches then name that
        /// person as prescriber.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var permission = VerifyChangeTeacherPermission();

            if (AppRegistry.Instance.FicheTeacherConfirm && !permission)
            {
                ktbEmployee.ReadOnly = true;
                var p = Person.GetFromEmployeeId(LastAuthenticatedPerson.Instance.EmployeeId);
                ktbEmployee.SetSelectedItem(p.Name, LastAuthenticatedPerson.Instance.EmployeeId);
            }
        }

        protected bool VerifyChangeTeacherPermission()
        {
            return PermissionManager.Instance.IsChecked(() => BodyBuilderPermission.CanChangeTrainingTeacher());
        }

        /// <summary>
        /// Runs the base loading first, then reads the fiche by id and copies it into the boxes,
        /// turning the 1000 session sentinel back into "Não informado". UpdateDate comes last so
        /// the date box follows the loaded status.
        /// </summary>
        protected override void LoadFields()
        {
            base.LoadFields();

            if (InputDataRow["ID"] != null)
                FicheId = Convert.ToInt64(InputDataRow["ID"]);

            _fiche = new Fiche(FicheId);

            dtInitial.Text = _fiche.InitialDate.ToString("dd/MM/yyyy");
            htbDays.SelectItemByText(((EnumFicheDays)_fiche.Days).GetDescription());
            htbSessionMax.Text = _fiche.SessionMax == 1000 ? "Não informado" : _fiche.SessionMax.ToString();
            htbSessionCount.Text = _fiche.SessionCount == 1000 ? "Não informado" : _fiche.SessionCount.ToString();
            htbInterval.Text = _fiche.Interval;
            tbComments.Text = _fiche.Comment;
            ktbStatus.SelectItemByText(((EnumFicheStatus)_fiche.Status).GetDescription());
            ktbFicheName.Text = _fiche.Name;

            var completeEmployee = new Employee(_fiche.EmployeeId);

            var employeeName = Person.GetName(completeEmployee.PersonId);

            ktbEmployee.SetSelectedItem(employeeName, completeEmployee.Id);

            
            UpdateDate();
        }

        /// <summary>
        /// Writes text only if some item has exactly that text, and defaultText otherwise. With no
        /// items at all, All returns true, so defaultText is written.
        /// </summary>
        private void SetDefaultTextIfNotExist(KurupiTextBox hyperTextBox, string text, string defaultText)
        {
            var select = text;

            if (hyperTextBox.Items.Cast<KurupiTextItem>().All(item => item.Text != text))
            {
                select = defaultText;
            }

            hyperTextBox.Text = select;
        }

        /// <summary>
        /// Stops at the first failure: a start date that is empty or not a date, then an empty
        /// duration. The status is not checked, so a hidden start date under Next must still hold a
        /// date to pass.
        /// </summary>
        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(dtInitial, true, true, "É necessario preencher o campo Data de inicio do Treino."))
            {
                
                return false;
            }
            else if (!IsDate(dtInitial.Text))
            {
                ShowMessage(MessageTypes.Info, "É necessario preencher o campo Data de inicio do Treino.");
                return false;
            }

            /*Duration should be filled! It's invalid put the default*/
            if (ErrorOnTextEmpty(htbDays, true, true, "É necessário preencher o campo Duração do Treino."))
            {
                
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets only the duration, interval, expiration and session boxes. Status, name,
        /// comments, teacher and start date carry over to the next insert.
        /// </summary>
        private void ClearFields()
        {
            htbDays.Clear();
            htbInterval.Clear();            
            dtExpiration.Clear();
            htbSessionMax.Clear();
            htbSessionCount.Text = "0";            
        }

        /// <summary>
        /// Re-runs UpdateDate so the start date hides or shows along with the status.
        /// </summary>
        private void ktbStatus_SelectionChanged(object sender, EventArgs e)
        {
            UpdateDate();
        }

        /// <summary>
        /// Atualiza o componente "DATA" (Le o campo ktbStatus).
        /// </summary>
        private void UpdateDate()
        {
            // The null check comes first because unboxing a null SelectedValue to the enum would
            // throw.
            if (ktbStatus.SelectedValue != null && (EnumFicheStatus) ktbStatus.SelectedValue == EnumFicheStatus.Next)
            {
                dtInitial.Visible = lbInitial.Visible = false;
            }
            else
            {
                dtInitial.Visible = lbInitial.Visible = true;

                // A date at or past MaxValue.Date is the sentinel loaded from a Next fiche. Once
                // the status leaves Next, it is replaced by today so the box never shows the
                // sentinel.
                if (DataConvert.ToDateTime(dtInitial.Text) >= DateTime.MaxValue.Date)
                {
                    dtInitial.Text = DateTime.Now.ToString("dd/MM/yyyy");
                }
            }
        }

        #region Designer generated definitions
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.dtExpiration = new TalnoZa.HyperTextBox();
            this.dtInitial = new TalnoZa.HyperTextBox();
            this.lbInitial = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.htbInterval = new TalnoZa.HyperTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.htbSessionMax = new TalnoZa.HyperTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ktbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.tbComments = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.htbDays = new TalnoZa.KurupiText.KurupiTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.htbSessionCount = new TalnoZa.HyperTextBox();
            this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbFicheName = new TalnoZa.KurupiText.KurupiTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.ktbFicheName);
            this.pnlUserArea.Controls.Add(this.label10);
            this.pnlUserArea.Controls.Add(this.ktbEmployee);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.label9);
            this.pnlUserArea.Controls.Add(this.htbSessionCount);
            this.pnlUserArea.Controls.Add(this.htbDays);
            this.pnlUserArea.Controls.Add(this.label8);
            this.pnlUserArea.Controls.Add(this.lbInitial);
            this.pnlUserArea.Controls.Add(this.dtInitial);
            this.pnlUserArea.Controls.Add(this.tbComments);
            this.pnlUserArea.Controls.Add(this.ktbStatus);
            this.pnlUserArea.Controls.Add(this.label7);
            this.pnlUserArea.Controls.Add(this.label6);
            this.pnlUserArea.Controls.Add(this.htbSessionMax);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.htbInterval);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Size = new System.Drawing.Size(525, 255);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.label1);
            this.pnlButtons.Controls.Add(this.dtExpiration);
            this.pnlButtons.Controls.Add(this.label5);
            this.pnlButtons.Location = new System.Drawing.Point(0, 255);
            this.pnlButtons.Size = new System.Drawing.Size(525, 57);
            this.pnlButtons.Controls.SetChildIndex(this.label5, 0);
            this.pnlButtons.Controls.SetChildIndex(this.dtExpiration, 0);
            this.pnlButtons.Controls.SetChildIndex(this.label1, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btConfirm, 0);
            this.pnlButtons.Controls.SetChildIndex(this.btCancel, 0);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(409, 4);
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(303, 4);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 284);
            this.msgCtrl.Size = new System.Drawing.Size(525, 28);
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(525, 312);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Data da finalização do Treino";
            this.label1.Visible = false;
            // 
            // dtExpiration
            // 
            this.dtExpiration.Blocked = false;
            this.dtExpiration.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.dtExpiration.DontProcessValidating = false;
            this.dtExpiration.DontValidate = false;
            this.dtExpiration.IsDigits = false;
            this.dtExpiration.IsDropDown = false;
            this.dtExpiration.Location = new System.Drawing.Point(37, 6);
            this.dtExpiration.MaxTextLength = 2147483647;
            this.dtExpiration.Name = "dtExpiration";
            this.dtExpiration.ReadOnly = true;
            this.dtExpiration.SelectedItem = null;
            this.dtExpiration.ShowPopDown = false;
            this.dtExpiration.Size = new System.Drawing.Size(136, 20);
            this.dtExpiration.TabIndex = 4;
            this.dtExpiration.TabStop = false;
            this.dtExpiration.ValidatingType = typeof(System.DateTime);
            this.dtExpiration.Visible = false;
            // 
            // dtInitial
            // 
            this.dtInitial.Blocked = false;
            this.dtInitial.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.dtInitial.DontProcessValidating = false;
            this.dtInitial.DontValidate = false;
            this.dtInitial.IsDigits = false;
            this.dtInitial.IsDropDown = false;
            this.dtInitial.Location = new System.Drawing.Point(430, 79);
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
            // lbInitial
            // 
            this.lbInitial.AutoSize = true;
            this.lbInitial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInitial.Location = new System.Drawing.Point(427, 64);
            this.lbInitial.Name = "lbInitial";
            this.lbInitial.Size = new System.Drawing.Size(37, 13);
            this.lbInitial.TabIndex = 45;
            this.lbInitial.Text = "Início:";
            this.lbInitial.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(13, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(147, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "Duração do Treino (semanas)";
            // 
            // htbInterval
            // 
            this.htbInterval.Blocked = false;
            this.htbInterval.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbInterval.DontProcessValidating = false;
            this.htbInterval.DontValidate = false;
            this.htbInterval.IsDigits = false;
            this.htbInterval.IsDropDown = false;
            this.htbInterval.Location = new System.Drawing.Point(397, 38);
            this.htbInterval.MaxTextLength = 2147483647;
            this.htbInterval.Name = "htbInterval";
            this.htbInterval.SelectedItem = null;
            this.htbInterval.ShowPopDown = true;
            this.htbInterval.Size = new System.Drawing.Size(112, 20);
            this.htbInterval.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(394, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 13);
            this.label4.TabIndex = 49;
            this.label4.Text = "Tempo de descanso";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(179, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 50;
            this.label5.Text = "label5";
            this.label5.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(166, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 13);
            this.label6.TabIndex = 52;
            this.label6.Text = "Quantidade de Sessões";
            // 
            // htbSessionMax
            // 
            this.htbSessionMax.Blocked = false;
            this.htbSessionMax.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbSessionMax.DontProcessValidating = false;
            this.htbSessionMax.DontValidate = false;
            this.htbSessionMax.IsDigits = false;
            this.htbSessionMax.IsDropDown = false;
            this.htbSessionMax.Location = new System.Drawing.Point(166, 38);
            this.htbSessionMax.MaxTextLength = 2147483647;
            this.htbSessionMax.Name = "htbSessionMax";
            this.htbSessionMax.SelectedItem = null;
            this.htbSessionMax.ShowPopDown = true;
            this.htbSessionMax.Size = new System.Drawing.Size(120, 20);
            this.htbSessionMax.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(289, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(118, 13);
            this.label7.TabIndex = 54;
            this.label7.Text = "Status Atual do Treino :";
            // 
            // ktbStatus
            // 
            this.ktbStatus.Blocked = false;
            this.ktbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbStatus.DontProcessValidating = false;
            this.ktbStatus.DontValidate = false;
            this.ktbStatus.EnableAsyncSearch = false;
            this.ktbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbStatus.IsDigits = false;
            this.ktbStatus.IsDropDown = true;
            this.ktbStatus.IsFloat = false;
            this.ktbStatus.Location = new System.Drawing.Point(292, 79);
            this.ktbStatus.MaxTextLength = 2147483647;
            this.ktbStatus.Name = "ktbStatus";
            this.ktbStatus.PopupTimeout = 1000;
            this.ktbStatus.SelectedItem = null;
            this.ktbStatus.ShowPopDown = true;
            this.ktbStatus.ShowPopupOnEnter = false;
            this.ktbStatus.Size = new System.Drawing.Size(132, 20);
            this.ktbStatus.TabIndex = 5;
            this.ktbStatus.UseItemsAsHeader = false;
            this.ktbStatus.SelectionChanged += new System.EventHandler(this.ktbStatus_SelectionChanged);
            // 
            // tbComments
            // 
            this.tbComments.Location = new System.Drawing.Point(16, 165);
            this.tbComments.Multiline = true;
            this.tbComments.Name = "tbComments";
            this.tbComments.Size = new System.Drawing.Size(493, 73);
            this.tbComments.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(13, 149);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(73, 13);
            this.label8.TabIndex = 120;
            this.label8.Text = "Observações:";
            // 
            // htbDays
            // 
            this.htbDays.Blocked = false;
            this.htbDays.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbDays.DontProcessValidating = false;
            this.htbDays.DontValidate = false;
            this.htbDays.EnableAsyncSearch = false;
            this.htbDays.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbDays.IsDigits = false;
            this.htbDays.IsDropDown = true;
            this.htbDays.IsFloat = false;
            this.htbDays.Location = new System.Drawing.Point(16, 38);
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
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(289, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 13);
            this.label9.TabIndex = 123;
            this.label9.Text = "Sessões Executadas";
            // 
            // htbSessionCount
            // 
            this.htbSessionCount.Blocked = false;
            this.htbSessionCount.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbSessionCount.DontProcessValidating = false;
            this.htbSessionCount.DontValidate = false;
            this.htbSessionCount.IsDigits = false;
            this.htbSessionCount.IsDropDown = false;
            this.htbSessionCount.Location = new System.Drawing.Point(292, 38);
            this.htbSessionCount.MaxTextLength = 2147483647;
            this.htbSessionCount.Name = "htbSessionCount";
            this.htbSessionCount.SelectedItem = null;
            this.htbSessionCount.ShowPopDown = true;
            this.htbSessionCount.Size = new System.Drawing.Size(99, 20);
            this.htbSessionCount.TabIndex = 2;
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
            this.ktbEmployee.EnableAsyncSearch = false;
            this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbEmployee.IsDigits = false;
            this.ktbEmployee.IsDropDown = false;
            this.ktbEmployee.IsFloat = false;
            this.ktbEmployee.Limit = 10;
            this.ktbEmployee.Location = new System.Drawing.Point(16, 79);
            this.ktbEmployee.MaxTextLength = 2147483647;
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.PopupTimeout = 1000;
            this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID) a" +
    "nd e .status > 0";
            this.ktbEmployee.SelectedItem = null;
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.ShowPopupOnEnter = false;
            this.ktbEmployee.Size = new System.Drawing.Size(270, 20);
            this.ktbEmployee.TabIndex = 4;
            this.ktbEmployee.UseItemsAsHeader = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 124;
            this.label2.Text = "Professor:";
            // 
            // ktbFicheName
            // 
            this.ktbFicheName.Blocked = false;
            this.ktbFicheName.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbFicheName.DontProcessValidating = false;
            this.ktbFicheName.DontValidate = false;
            this.ktbFicheName.EnableAsyncSearch = false;
            this.ktbFicheName.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbFicheName.IsDigits = false;
            this.ktbFicheName.IsDropDown = false;
            this.ktbFicheName.IsFloat = false;
            this.ktbFicheName.Location = new System.Drawing.Point(16, 123);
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
            this.label10.Location = new System.Drawing.Point(16, 107);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(86, 13);
            this.label10.TabIndex = 151;
            this.label10.Text = "Nome do Treino:";
            // 
            // FicheInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FicheInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(525, 312);
            this.Enter += new System.EventHandler(this.OnRelPupilFicheInputControlEnter);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// These fields are created and laid out in InitializeComponent. dtExpiration, label1,
        /// label5, dtInitial and lbInitial start hidden, and only UpdateDate changes visibility,
        /// and only for dtInitial and lbInitial.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private TalnoZa.HyperTextBox dtExpiration;
        private System.Windows.Forms.Label label3;
        private TalnoZa.HyperTextBox dtInitial;
        private System.Windows.Forms.Label lbInitial;
        private System.Windows.Forms.Label label4;
        private TalnoZa.HyperTextBox htbInterval;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private TalnoZa.HyperTextBox htbSessionMax;
        private System.Windows.Forms.Label label7;
        private TalnoZa.KurupiText.KurupiTextBox ktbStatus;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbComments;
        private TalnoZa.KurupiText.KurupiTextBox htbDays;
        private System.Windows.Forms.Label label9;
        private TalnoZa.HyperTextBox htbSessionCount;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.KurupiTextBox ktbFicheName;
        private System.Windows.Forms.Label label10;

        #endregion

        
    }
}
