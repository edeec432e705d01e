/*
 * Extends the person card for personal trainers with a grid of the trainer's schemes and a list of
 * their pupils. The base InitializeComponent and constructor run first; this class's own
 * InitializeComponent then adds more controls to the inherited gradient panel. When InputDataRow
 * is assigned, the overridden LoadFields fills the base fields, then finds the trainer by the
 * ticket's person and loads schemes and pupils. Each scheme row is coloured and labelled in
 * OnPupilSchemesItemFill, which addresses sub-items by the column order the constructor sets up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.AccessControlPlugin.Sections.Inputs
{
    public class PersonalTrainerControl : PersonControl
    {
        #region Properties

        /// <summary>
        /// Kept apart from the base class's private ticket and loaded again from the same ID.
        /// </summary>
        private AccessTicket _accessTicket;
        #endregion

        #region Construtor

        public PersonalTrainerControl() : base()
        {
            InitializeComponent();

            // The order of these calls fixes the sub-item indexes used in OnPupilSchemesItemFill:
            // 0 description, 1 fidelity, 2 start, 3 due date, 4 status, 5 notes.
            AddPupilSchemesColumn("DESCRIPTION", "Descrição", null, 150);
            AddPupilSchemesColumn("MONTH_PERIOD", "Fidelidade", "{0:n} meses", 60);
            AddPupilSchemesColumn("INITIAL_DATE", "Início", "{0:dd/MM/yyyy}", 70);
            AddPupilSchemesColumn("PAY", "Vencimento", "{0:dd/MM/yyyy}", 70);
            AddPupilSchemesColumn("STATUS", "Status", "{0}", 50);
            AddPupilSchemesColumn("LOCKED", "Observações", "{0}", 110);

             pnlUserArea.StartGradPosition = 20;

        }
        #endregion

        #region Sobrescrita

        protected override void LoadFields()
        {
            // The base fields come first, so the photo, status and access error are ready before
            // the trainer data loads.
            base.LoadFields();

            _accessTicket = new AccessTicket(Convert.ToInt64(InputDataRow["ID"]));

            // The trainer is found by the ticket's person id, not by any id in the row.
            PersonalTrainer personalTrainer = PersonalTrainer.GetByPersonId(_accessTicket.PersonId);

            // Obtem os planos do personal
            dlvPersonalTrainerSchemes.DataSource = RelPersonalTrainerScheme.SelectToGridView(string.Empty, personalTrainer.Id);

            //prencher lista dos alunos
            personListPersonals.Clear();
            // The list is cleared first, so reassigning the row does not add pupils to the
            // previous trainer's list.
            var relPersonsList = RelPersonalTrainerPupil.SelectByPersonal(personalTrainer.Id, true);

            // With no pupils the heading is hidden; otherwise it reads "Aluno:" for exactly one
            // pupil and "Alunos:" for two or more.
            if (relPersonsList.Count == 0)
            {
                lbPersonalTrainer.Visible = false;
            }
            else
            {
                lbPersonalTrainer.Text = relPersonsList.Count == 1
                    ? "Aluno:"
                    : "Alunos:";
            }

            relPersonsList.ForEach(item =>
            {
                Person person = Person.GetFromPupilId(item.PupilId);
                // Each pupil is added with code, name and picture; unlike the base photo, a null
                // picture is passed on without an avatar fallback.
                personListPersonals.Add(person.Code, person.Name, PersonPicture.SelectByPerson(person.Id).Picture);

            });

            // Forces a repaint so the items just added are drawn.
            personListPersonals.Invalidate();
        }

        #endregion

        #region Métodos

        /// <summary>
        /// A null format becomes an empty string, and every column is left-aligned.
        /// </summary>
        private void AddPupilSchemesColumn(string fieldName, string alias, string format, int width)
        {
            dlvPersonalTrainerSchemes.AddColumnField(fieldName, alias, format ?? string.Empty, width, HorizontalAlignment.Left);
        }

        

        /// <summary>
        /// Replaces the numeric DAY_OF_WEEK cell with its name from DaysOfWeekConst.
        /// </summary>
        private void OnPupilClassesItemFill(object sender, TalnoZa.ListView.DataListViewArgs e)
        {
            e.Item.SubItems["DAY_OF_WEEK"].Text = Constants.DaysOfWeekConst.GetNameByValue(e.Row["DAY_OF_WEEK"]);
        }

        private void OnPupilSchemesItemFill(object sender, TalnoZa.ListView.DataListViewArgs e)
        {
            var item = e.Item;
            var row = e.Row;

            // The notes cell starts empty, so only a cancelled status or a lock date writes into
            // it.
            item.SubItems[5].Text = string.Empty;

            // A null PAY is replaced by DateTime.MinValue before conversion. diff is the due date
            // minus the current time.
            DateTime pay = DataConvert.ToDateTime(row["pay"] == DBNull.Value ? DateTime.MinValue : row["PAY"]);
            TimeSpan diff = pay.Subtract(DateTime.Now);

            // Statuses other than 0, 10 and 11 leave the colour and the status cell untouched.
            switch (DataConvert.ToInt32(row["status"]))
            {
                // TimeSpan.Days truncates toward zero. A due date 3 days away gives 3, so yellow
                // "Vcto Próximo"; one 10 hours past gives 0, still yellow; only a full day overdue
                // gives -1 and red "Vencido".
                case 0:
                    // 215, 255, 215 Verde
                    // 255, 255, 200 Amarelo
                    // 255, 215, 215 Vermelho

                    if (diff.Days >= 5)
                    {
                        item.BackColor = Color.FromArgb(215, 255, 215);
                        item.SubItems[4].Text = "OK";
                    }
                    else if (diff.Days < 5 && diff.Days >= 0)
                    {
                        item.BackColor = Color.FromArgb(255, 255, 200);
                        item.SubItems[4].Text = "Vcto Próximo";
                    }
                    else if (diff.Days < 0)
                    {
                        item.BackColor = Color.FromArgb(255, 215, 215);
                        item.SubItems[4].Text = "Vencido";
                    }
                    break;
                case 10:
                    if (DataConvert.ToInt32(row["STATUS"]) == 10)
                    {
                        item.SubItems[4].Text = "Trancado";
                        item.BackColor = Color.FromArgb(255, 215, 215);
                    }
                    break;
                // CANCEL_DATE must be non-null here, because Convert.ToDateTime throws on DBNull.
                // A later lock date may overwrite this note.
                case 11:
                    item.SubItems[4].Text = "Cancelado";
                    item.BackColor = Color.FromArgb(200, 200, 200);
                    item.SubItems[5].Text = string.Format("Cancelado em {0}", Convert.ToDateTime(row["CANCEL_DATE"]).ToString("dd/MM/yyyy"));
                    break;
            }

            // fidelidade 
            item.SubItems[1].Text = SchemeFidelity.GetDescriptionByFidelityTime(DataConvert.ToDecimal(row["MONTH_PERIOD"], 0, int.MaxValue));

            // trancado 
            DateTime lockDate = DateTime.MinValue;
            DateTime releaseDate = DateTime.MinValue;
            // MinValue stands for "no date" in the lock check below.
            if (row["LOCK_DATE"] != DBNull.Value)
                lockDate = DataConvert.ToDateTime(row["LOCK_DATE"]);

            if (row["RELEASE_DATE"] != DBNull.Value)
                releaseDate = DataConvert.ToDateTime(row["RELEASE_DATE"]);


            // Only rows with a LOCK_DATE get lock text. The row reads as locked while now lies
            // strictly between the two dates, or after LOCK_DATE when RELEASE_DATE is null
            // (MinValue), which is shown without an end date.
            if (lockDate != DateTime.MinValue)
            {
                if (lockDate < DateTime.Now && (releaseDate == DateTime.MinValue || DateTime.Now < releaseDate))
                    item.SubItems[5].Text = releaseDate == DateTime.MinValue
                        ? string.Format("Trancado desde {0}", lockDate.ToString("dd/MM/yyyy"))
                        : string.Format("Trancado de {0} até {1}", lockDate.ToString("dd/MM/yyyy"), releaseDate.ToString("dd/MM/yyyy"));
                else
                    item.SubItems[5].Text = string.Format("Agendado para trancar de {0} até {1}", lockDate.ToString("dd/MM/yyyy"), releaseDate.ToString("dd/MM/yyyy"));
            }
        }

        #endregion
        #region ... Propried

        /// <summary>
        /// Write-only; these forward to the inherited gradient panel.
        /// </summary>
        public Color PageStartColor
        {
            set { pnlUserArea.PageStartColor = value; }
        }

        public Color PageEndColor
        {
            set { pnlUserArea.PageEndColor = value; }
        }
        #endregion

        #region Funções

       

        /// <summary>
        /// The banner is drawn 30 pixels above the panel's bottom when IsBirthday is set.
        /// </summary>
        private void pnlUserArea_Paint(object sender, PaintEventArgs e)
        {
            if (IsBirthday)
            {
                DrawBirthdayTitle(e.Graphics, new Point(15, pnlUserArea.Height - 30));
            }
        }

        #endregion
        #region ... Birthday

        public bool IsBirthday { get; set; }


        /// <summary>
        /// Desenha a mensagem e os balões na posição informada
        /// </summary>
        /// <param name="g">GDI+ Graphics object</param>
        private void DrawBirthdayTitle(Graphics g, Point location)
        {
            // The same layout as the base card: balloon, centred text box as wide as the measured
            // text and as tall as the balloon, then a second balloon.
            Font fnt = new Font("Tahoma", 10, FontStyle.Bold);

            // baloõezinhos :]
            Image ballon = Resources.birthday_baloons;
            PointF position = location;
            g.DrawImage(ballon, position);
            position.X += ballon.Width;

            SizeF sz = g.MeasureString("Aniversariante", fnt);
            RectangleF rect = new RectangleF(position, new SizeF(sz.Width, ballon.Height));

            // sim, depois centralizo o texto
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;
            fmt.LineAlignment = StringAlignment.Center;

            g.DrawString("Aniversariante", fnt, Brushes.White, rect, fmt);

            position.X += rect.Width;
            g.DrawImage(ballon, position);
        }
        #endregion

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel2;
        private TalnoZa.ListView.DataListView dlvPersonalTrainerSchemes;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lbPersonalTrainer;
        /// <summary>
        /// Filled in LoadFields with one entry per pupil of the trainer.
        /// </summary>
        private Caldazo.Academy.Lib.Controls.PersonListUserControl personListPersonals;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs after the base InitializeComponent and works on the same pnlUserArea. It adds the
        /// plans grid, the pupil list and labels, and resizes the panel to 518 by 523. Each
        /// SetChildIndex(..., 0) brings a control to the front, so the last one,
        /// personListPersonals, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dlvPersonalTrainerSchemes = new TalnoZa.ListView.DataListView();
            this.button1 = new System.Windows.Forms.Button();
            this.lbPersonalTrainer = new System.Windows.Forms.Label();
            this.personListPersonals = new Caldazo.Academy.Lib.Controls.PersonListUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.pnlUserArea.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.personListPersonals);
            this.pnlUserArea.Controls.Add(this.lbPersonalTrainer);
            this.pnlUserArea.Controls.Add(this.label7);
            this.pnlUserArea.Controls.Add(this.label5);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.panel2);
            this.pnlUserArea.Size = new System.Drawing.Size(518, 523);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label5, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label7, 0);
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
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.dlvPersonalTrainerSchemes);
            this.panel2.Location = new System.Drawing.Point(346, 31);
            this.panel2.MaximumSize = new System.Drawing.Size(1000, 96);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(153, 70);
            this.panel2.TabIndex = 83;
            // 
            // dlvPersonalTrainerSchemes
            // 
            this.dlvPersonalTrainerSchemes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvPersonalTrainerSchemes.DataSource = null;
            this.dlvPersonalTrainerSchemes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvPersonalTrainerSchemes.FullRowSelect = true;
            this.dlvPersonalTrainerSchemes.Location = new System.Drawing.Point(0, 0);
            this.dlvPersonalTrainerSchemes.MultiSelect = false;
            this.dlvPersonalTrainerSchemes.Name = "dlvPersonalTrainerSchemes";
            this.dlvPersonalTrainerSchemes.SelectFirstRowOnFill = true;
            this.dlvPersonalTrainerSchemes.Size = new System.Drawing.Size(151, 68);
            this.dlvPersonalTrainerSchemes.TabIndex = 1;
            this.dlvPersonalTrainerSchemes.TabStop = false;
            this.dlvPersonalTrainerSchemes.UseCompatibleStateImageBehavior = false;
            this.dlvPersonalTrainerSchemes.View = System.Windows.Forms.View.Details;
            this.dlvPersonalTrainerSchemes.ItemFill += new TalnoZa.ListView.DataListViewHandler(this.OnPupilSchemesItemFill);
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
            this.lbPersonalTrainer.Location = new System.Drawing.Point(343, 117);
            this.lbPersonalTrainer.Name = "lbPersonalTrainer";
            this.lbPersonalTrainer.Size = new System.Drawing.Size(79, 20);
            this.lbPersonalTrainer.TabIndex = 109;
            this.lbPersonalTrainer.Text = "Personais";
            // 
            // personListPersonals
            // 
            this.personListPersonals.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.personListPersonals.BackColor = System.Drawing.Color.Transparent;
            this.personListPersonals.Location = new System.Drawing.Point(347, 140);
            this.personListPersonals.Name = "personListPersonals";
            this.personListPersonals.Size = new System.Drawing.Size(152, 367);
            this.personListPersonals.TabIndex = 110;
            // 
            // PersonalTrainerControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.MinimumSize = new System.Drawing.Size(474, 344);
            this.Name = "PersonalTrainerControl";
            this.Size = new System.Drawing.Size(518, 523);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
