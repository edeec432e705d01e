/*
 * Shows the pupil behind an access ticket as a WinForms control built on PersonControl: plans,
 * classes, medical exam expirations, comments and personal trainers. The constructor defines the
 * columns of two DataListViews. LoadFields then reads the ticket ID from InputDataRow, resolves
 * the pupil and person, and binds data to the lists. The lists' ItemFill handlers rewrite and
 * color each row as it is filled. When IsBirthday is set, a paint handler draws a birthday banner.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Controls;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Properties;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.ListView;
using Bridevan.Biblioteca.DatabaseLib.Util;

#endregion

namespace Caldazo.Academy.AccessControlPlugin.Sections.Inputs
{
    public class PupilControl : PersonControl
    {
        /// <summary>
        /// Set in each LoadFields call from the row's ID; its PersonId drives every lookup in that
        /// method.
        /// </summary>
        private AccessTicket _accessTicket;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private DataListView dlvPupilClasses;
        private Panel panel2;
        private DataListView dlvPupilSchemes;
        private Label lblExamination;
        private TextBox tbMessage;
        private Label label7;
        private Label label5;
        private Label label3;
        private Label label4;
        private Label label2;
        private Label label1;
        private Button button1;
        private Label lbPersonalTrainer;
        private PersonListUserControl personListPersonals;

        #region Constructors/Destructors

        public PupilControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Add PupilClassFields.
            AddPupilClassColumn("ROOM_NAME", "Local", 80);
            AddPupilClassColumn("NAME", "Atividade", 120);
            AddPupilClassColumn("LEVEL_NAME", "Nível", 80);
            AddPupilClassColumn("CODE_CORRECT", "Turma", 60);
            AddPupilClassColumn("DAY_OF_WEEK", "Dia da Semana", 90);
            AddPupilClassColumn("HORARIO", "Horário", 80);
            // Scheme columns are read back by position in OnPupilSchemesItemFill (1 = fidelity, 4
            // = status, 5 = observations), so adding or reordering columns here shifts those
            // indexes.
            AddPupilSchemesColumn("DESCRIPTION", "Descrição", null, 150);
            AddPupilSchemesColumn("MONTH_PERIOD", "Fidelidade", "{0:n} meses", 60);
            AddPupilSchemesColumn("INITIAL_DATE", "Início", "{0:dd/MM/yyyy}", 70);
            AddPupilSchemesColumn("PAY", "Vencimento", "{0:dd/MM/yyyy}", 70);
            AddPupilSchemesColumn("STATUS", "Status", "{0}", 50);
            AddPupilSchemesColumn("LOCKED", "Observações", "{0}", 110);

            pnlUserArea.StartGradPosition = 20;
        }

        #endregion

        #region Methods
        protected override void LoadFields()
        {
            // Base fields load first, so InputDataRow and the inherited controls are filled before
            // the pupil data is added.
            base.LoadFields();

            // The ID column is converted to a long to build the ticket; a missing or non-numeric
            // value throws here, before any list is touched.
            _accessTicket = new AccessTicket(Convert.ToInt64(InputDataRow["ID"]));

            var pupil = Pupil.GetByPersonId(_accessTicket.PersonId);

            var person = new Person(_accessTicket.PersonId);
   
            tbMessage.Text = person.Comments;

            dlvPupilClasses.DataSource = PupilClass.SelectByPupilDataSet(pupil.Id, 1);

            dlvPupilSchemes.DataSource = RelPupilScheme.SelectToGridView(string.Empty, pupil.Id, -1001);

            // Cleared first because the loop below appends, so a second load would otherwise
            // repeat the previous dates.
            lblExamination.Text = "";
            RelPupilExamination.SelectByPupil(pupil.Id).ForEach(x =>
            {
                // Each expiration date is appended with three spaces of separation; with no exams
                // the label stays empty.
                lblExamination.Text += x.ExpirationDate.ToString("dd/MM/yyyy")+ "   ";
            });

            // Emptied before refilling so trainers from a previous pupil do not remain.
            personListPersonals.Clear();
            List<RelPersonalTrainerPupil> relPersonalTrainerPupils = RelPersonalTrainerPupil.SelectByPupil(pupil.Id);
            // Zero trainers hides the heading; one or more picks the singular or plural wording.
            if (relPersonalTrainerPupils.Count == 0)
            {
                lbPersonalTrainer.Visible = false;
            }
            else if (relPersonalTrainerPupils.Count == 1)
            {
                lbPersonalTrainer.Text = "Personal Trainer:";          
            }
            else
            {
                lbPersonalTrainer.Text = "Personal Trainers:";
            }

            relPersonalTrainerPupils.ForEach((RelPersonalTrainerPupil item) =>
            {
                Person personalTrainer = Person.GetFromPersonalTrainerId(item.PersonalTrainerId);
                // Each trainer's person record is resolved from the relation, then added with
                // code, name and stored picture.
                personListPersonals.Add( personalTrainer.Code, personalTrainer.Name, PersonPicture.SelectByPerson(personalTrainer.Id).Picture);
            });
            // Forces a repaint so the newly added trainers appear.
            personListPersonals.Invalidate();
        }

        private void AddPupilClassColumn(string fieldName, string alias, int width)
        {            
             dlvPupilClasses.AddColumnField(fieldName, alias, width);
        }

        private void AddPupilSchemesColumn(string fieldName, string alias, string format, int width)
        {
            // A null format becomes an empty string before reaching the list.
            dlvPupilSchemes.AddColumnField(fieldName, alias, format ?? string.Empty, width, HorizontalAlignment.Left);
        }

        private void OnPupilClassesItemFill(object sender, DataListViewArgs e)
        {
            // Replaces the raw day value with its name; the subitem is found by field name, not
            // position.
            e.Item.SubItems["DAY_OF_WEEK"].Text = DaysOfWeekConst.GetNameByValue(e.Row["DAY_OF_WEEK"]);
        }

        private void OnPupilSchemesItemFill(object sender, DataListViewArgs e)
        {
            var item = e.Item;
            var row = e.Row;

            // Observations are reset first, so a row shows text only when a case below writes it.
            item.SubItems[5].Text = string.Empty;
            
            // A null PAY becomes DateTime.MinValue, so an enabled plan with no due date falls into
            // the overdue branch.
            var vencimento = DataConvert.ToDateTime(row["pay"] == DBNull.Value ? DateTime.MinValue : row["PAY"]);
            
            // TimeSpan.Days truncates toward zero. A due date 3.5 days ahead gives 3 and shows
            // "Vcto Próximo". A due date 12 hours past gives 0 and still shows "Vcto Próximo", not
            // "Vencido".
            TimeSpan timeDiference = vencimento.Subtract(DateTime.Now);                        

            switch (DataConvert.ToInt32(row["status"], 0))
            {
                case RelPupilSchemeStatus.Enabled: 
                    // Five or more whole days left is green and "OK".
                    if (timeDiference.Days >= 5)
                    {
                        item.BackColor = Color.FromArgb(215, 255, 215);
                        item.SubItems[4].Text = "OK";
                    }
                    else if (timeDiference.Days < 5 && timeDiference.Days >= 0)
                    {
                        item.BackColor = Color.FromArgb(255, 255, 200);
                        item.SubItems[4].Text = "Vcto Próximo";
                    }
                    else if (timeDiference.Days < 0)
                    {
                        item.BackColor = Color.FromArgb(255, 215, 215);
                        item.SubItems[4].Text = "Vencido";
                    }
                    break; 
                case RelPupilSchemeStatus.Locked:
                    if (DataConvert.ToInt32(row["STATUS"],0) == 10)
                    {
                        item.SubItems[4].Text = "Trancado";
                        item.BackColor = Color.FromArgb(255, 215, 215);
                    }            
                break; 
                case RelPupilSchemeStatus.Canceled:                
                    item.SubItems[4].Text = "Cancelado";
                    item.BackColor = Color.FromArgb(200, 200, 200);
                item.SubItems[5].Text = string.Format("Cancelado em {0}", DataConvert.ToDateTime(row["CANCEL_DATE"]).ToString("dd/MM/yyyy"));
                break; 
            }            

            // The fidelity column's raw month count is replaced by the description that
            // SchemeFidelity returns for it.
            item.SubItems[1].Text = SchemeFidelity.GetDescriptionByFidelityTime(DataConvert.ToDecimal(row["MONTH_PERIOD"], 0, int.MaxValue));
            
            var lockDate = DateTime.MinValue;
            var releaseDate = DateTime.MinValue;        

            if (row["LOCK_DATE"] != DBNull.Value)
            {
                lockDate = DataConvert.ToDateTime(row["LOCK_DATE"]);                
            }

            if (row["RELEASE_DATE"] != DBNull.Value)
            {
                releaseDate = DataConvert.ToDateTime(row["RELEASE_DATE"]);
            }            

            // The lock block runs after the cancel case, so when LOCK_DATE is set its text
            // replaces "Cancelado em". A null RELEASE_DATE stays MinValue, and a lock already
            // started is shown without an end date.
            if (lockDate != DateTime.MinValue)
            {
                // A lock counts as current once it has started and has no release date or a
                // release still ahead. Any other case with a lock date uses the scheduled wording
                // with both dates.
                if (lockDate < DateTime.Now && (releaseDate == DateTime.MinValue || DateTime.Now < releaseDate))
                {
                    item.SubItems[5].Text = releaseDate == DateTime.MinValue
                        ? String.Format("Trancado desde {0}", lockDate.ToString("dd/MM/yyyy"))
                        : String.Format(
                            "Trancado de {0} até {1}",
                            lockDate.ToString("dd/MM/yyyy"),
                            releaseDate.ToString("dd/MM/yyyy"));
                }
                else
                {
                    item.SubItems[5].Text = String.Format(
                            "Agendado para trancar de {0} até {1}",
                            lockDate.ToString("dd/MM/yyyy"),
                            releaseDate.ToString("dd/MM/yyyy"));
                }
            }
        }

        /// <summary>
        /// Write-only; forwards the gradient start color to the inherited panel.
        /// </summary>
        public Color PageStartColor
        {
            set { pnlUserArea.PageStartColor = value; }
        }

        /// <summary>
        /// Write-only; forwards the gradient end color to the inherited panel.
        /// </summary>
        public Color PageEndColor
        {
            set { pnlUserArea.PageEndColor = value; }
        }

        /// <summary>
        /// Draws the banner 15 px from the left and 30 px above the panel's bottom, so it follows
        /// the panel when it resizes.
        /// </summary>
        private void pnlUserArea_Paint(object sender, PaintEventArgs e)
        {
            if (IsBirthday)
                this.DrawBirthdayTitle(e.Graphics, new Point(15, pnlUserArea.Height - 30));            
        }

        /// <summary>
        /// Read only during painting; changing it does not repaint the panel by itself.
        /// </summary>
        public bool IsBirthday { get; set; }

        /// <summary>
        /// Lays out balloon, centered title and balloon left to right. With balloon width w and
        /// title width t starting at x 15, the title box starts at 15+w and the second balloon at
        /// 15+w+t. The title box takes the balloon's height, so the text is centered vertically
        /// against it.
        /// </summary>
        private void DrawBirthdayTitle(Graphics g, Point location)
        {
            var fontTitle = new Font("Tahoma", 10, FontStyle.Bold, GraphicsUnit.Point);
            var imgBallon = Resources.birthday_baloons;
            var pointTitle = (PointF)location;

            g.DrawImage(imgBallon, pointTitle);

            pointTitle.X += imgBallon.Width;

            var sizeTitle = g.MeasureString("Aniversariante", fontTitle);

            var rectTitle = new RectangleF(pointTitle, new SizeF(sizeTitle.Width, imgBallon.Height));

            var stringFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            g.DrawString("Aniversariante", fontTitle, Brushes.White, rectTitle, stringFormat);

            pointTitle.X += rectTitle.Width;

            g.DrawImage(imgBallon, pointTitle);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed cleanup runs when disposing is true; the designer container is disposed
            // before the base control.
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each SetChildIndex call moves a control to index 0, the front of the
        /// z-order, so the last one set ends up on top. Here that is personListPersonals, then
        /// lbPersonalTrainer, then the inherited pbPicture.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.lblExamination = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dlvPupilSchemes = new TalnoZa.ListView.DataListView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dlvPupilClasses = new TalnoZa.ListView.DataListView();
            this.button1 = new System.Windows.Forms.Button();
            this.lbPersonalTrainer = new System.Windows.Forms.Label();
            this.personListPersonals = new Caldazo.Academy.Lib.Controls.PersonListUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.pnlUserArea.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.personListPersonals);
            this.pnlUserArea.Controls.Add(this.lbPersonalTrainer);
            this.pnlUserArea.Controls.Add(this.lblExamination);
            this.pnlUserArea.Controls.Add(this.tbMessage);
            this.pnlUserArea.Controls.Add(this.label7);
            this.pnlUserArea.Controls.Add(this.label5);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.panel1);
            this.pnlUserArea.Controls.Add(this.panel2);
            this.pnlUserArea.Size = new System.Drawing.Size(518, 523);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label4, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label5, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label7, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.tbMessage, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.lblExamination, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.pbPicture, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.lbPersonalTrainer, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.personListPersonals, 0);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(88, 243);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 20);
            this.label5.TabIndex = 105;
            this.label5.Text = "Catraca";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(13, 243);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 20);
            this.label3.TabIndex = 104;
            this.label3.Text = "Catraca";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(344, 475);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 20);
            this.label4.TabIndex = 103;
            this.label4.Text = "Exames Médicos";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(344, 243);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 20);
            this.label2.TabIndex = 102;
            this.label2.Text = "Observações";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(342, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 20);
            this.label1.TabIndex = 101;
            this.label1.Text = "Turmas";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(342, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 20);
            this.label7.TabIndex = 100;
            this.label7.Text = "Planos";
            // 
            // tbMessage
            // 
            this.tbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMessage.BackColor = System.Drawing.Color.White;
            this.tbMessage.Location = new System.Drawing.Point(348, 265);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ReadOnly = true;
            this.tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMessage.Size = new System.Drawing.Size(149, 199);
            this.tbMessage.TabIndex = 96;
            // 
            // lblExamination
            // 
            this.lblExamination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblExamination.AutoSize = true;
            this.lblExamination.BackColor = System.Drawing.Color.Transparent;
            this.lblExamination.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExamination.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExamination.Location = new System.Drawing.Point(345, 495);
            this.lblExamination.Name = "lblExamination";
            this.lblExamination.Size = new System.Drawing.Size(104, 15);
            this.lblExamination.TabIndex = 93;
            this.lblExamination.Text = "exames medicos ";
            this.lblExamination.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dlvPupilSchemes);
            this.panel2.Location = new System.Drawing.Point(346, 31);
            this.panel2.MaximumSize = new System.Drawing.Size(1000, 96);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(153, 70);
            this.panel2.TabIndex = 83;
            // 
            // dlvPupilSchemes
            // 
            this.dlvPupilSchemes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvPupilSchemes.DataSource = null;
            this.dlvPupilSchemes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvPupilSchemes.FullRowSelect = true;
            this.dlvPupilSchemes.Location = new System.Drawing.Point(0, 0);
            this.dlvPupilSchemes.MultiSelect = false;
            this.dlvPupilSchemes.Name = "dlvPupilSchemes";
            this.dlvPupilSchemes.SelectFirstRowOnFill = true;
            this.dlvPupilSchemes.Size = new System.Drawing.Size(151, 68);
            this.dlvPupilSchemes.TabIndex = 1;
            this.dlvPupilSchemes.TabStop = false;
            this.dlvPupilSchemes.UseCompatibleStateImageBehavior = false;
            this.dlvPupilSchemes.View = System.Windows.Forms.View.Details;
            this.dlvPupilSchemes.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.OnPupilSchemesItemFill);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dlvPupilClasses);
            this.panel1.Location = new System.Drawing.Point(347, 134);
            this.panel1.MaximumSize = new System.Drawing.Size(674, 154);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(151, 93);
            this.panel1.TabIndex = 82;
            // 
            // dlvPupilClasses
            // 
            this.dlvPupilClasses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvPupilClasses.DataSource = null;
            this.dlvPupilClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvPupilClasses.FullRowSelect = true;
            this.dlvPupilClasses.Location = new System.Drawing.Point(0, 0);
            this.dlvPupilClasses.MultiSelect = false;
            this.dlvPupilClasses.Name = "dlvPupilClasses";
            this.dlvPupilClasses.SelectFirstRowOnFill = true;
            this.dlvPupilClasses.Size = new System.Drawing.Size(149, 91);
            this.dlvPupilClasses.TabIndex = 1;
            this.dlvPupilClasses.TabStop = false;
            this.dlvPupilClasses.UseCompatibleStateImageBehavior = false;
            this.dlvPupilClasses.View = System.Windows.Forms.View.Details;
            this.dlvPupilClasses.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.OnPupilClassesItemFill);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(125, 324);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 107;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // lbPersonalTrainer
            // 
            this.lbPersonalTrainer.AutoSize = true;
            this.lbPersonalTrainer.BackColor = System.Drawing.Color.Transparent;
            this.lbPersonalTrainer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPersonalTrainer.Location = new System.Drawing.Point(13, 353);
            this.lbPersonalTrainer.Name = "lbPersonalTrainer";
            this.lbPersonalTrainer.Size = new System.Drawing.Size(79, 20);
            this.lbPersonalTrainer.TabIndex = 109;
            this.lbPersonalTrainer.Text = "Personais";
            // 
            // personListPersonals
            // 
            this.personListPersonals.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.personListPersonals.Location = new System.Drawing.Point(18, 376);
            this.personListPersonals.Name = "personListPersonals";
            this.personListPersonals.Size = new System.Drawing.Size(302, 144);
            this.personListPersonals.TabIndex = 110;
            // 
            // PupilControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.MinimumSize = new System.Drawing.Size(474, 344);
            this.Name = "PupilControl";
            this.Size = new System.Drawing.Size(518, 523);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
