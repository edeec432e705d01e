/*
 * Shows one turnstile access ticket as a card: the person's photo, the turnstile provider, the
 * ticket status and any access error, plus a link that frees a denied access. Assigning
 * InputDataRow runs LoadFields, which rebuilds every field from that row and a freshly loaded
 * AccessTicket. The link handler reloads the ticket from the same row and, when PersonAccessUtil
 * allows it, unlocks the turnstile and saves the ticket as granted. A birthday banner is painted
 * over the panel on each Paint while IsBirthday is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.AccessControlPlugin.Sections.Inputs
{
    public class PersonControl : UserControl
    {
        /// <summary>
        /// Replaced on every LoadFields call with the ticket whose id is in the row's ID column.
        /// </summary>
        private AccessTicket _accessTicket;
        private System.Data.DataRow _inputDataRow;

        public PersonControl()
        {
            InitializeComponent();
            // Replaces the designer's StartGradPosition of 0 with 20.
            pnlUserArea.StartGradPosition = 20;
        }

        /// <summary>
        /// Runs on every InputDataRow assignment and may be overridden, so a subclass calls it
        /// first and then adds its own fields. The row must hold ID, turnstile_provider_name,
        /// ticket_situation and access_error.
        /// </summary>
        protected virtual void LoadFields()
        {
          
            _accessTicket = new AccessTicket(Convert.ToInt64(InputDataRow["ID"]));

            // The free-access link is shown only for tickets whose situation is AccessDenied.
            linkLabelFreeAccessPupil.Visible = _accessTicket.TicketSituation == Constants.TurnstileAccess.AccessDenied;

            Person person = new Person(_accessTicket.PersonId);
            // foto
            pbPicture.Image = ImageUtil.Resizer(PersonPicture.SelectByPerson(person.Id).Picture ?? Properties.Resources.avatar,
                                                pbPicture.Width, pbPicture.Height, false);

            // A null provider name gives an empty label rather than failing.
            lbProviderName.Text = DataConvert.ToString(InputDataRow["turnstile_provider_name"], string.Empty);
            lbStatus.Text = Constants.TurnstileAccessTypeConst.GetNameByValue(DataConvert.ToInt32(InputDataRow["ticket_situation"]));
            
            // access_error is read as a short and cast to the enum; None hides the label, but its
            // text is still set from the description.
            EnumAccessError enumAccessError = (EnumAccessError)DataConvert.ToInt16(InputDataRow["access_error"]);
            lbAccessError.Visible = enumAccessError != EnumAccessError.None;
            lbAccessError.Text = enumAccessError.GetDescription();
            
        }
        /// <summary>
        /// The setter reloads the whole card at once, so the row must not be null: LoadFields
        /// indexes it straight away.
        /// </summary>
        public System.Data.DataRow InputDataRow
        {
            get { return _inputDataRow; }
            set
            {
                _inputDataRow = value;

                LoadFields();
            }
        }

        /// <summary>
        /// Write-only; the colours go straight to the gradient panel.
        /// </summary>
        public Color PageStartColor
        {
            set { pnlUserArea.PageStartColor = value; }
        }

        public Color PageEndColor
        {
            set { pnlUserArea.PageEndColor = value; }
        }

        /// <summary>
        /// The banner sits at x = 15, 30 pixels above the panel's bottom. Because it is drawn here,
        /// a change to IsBirthday shows only after the panel repaints.
        /// </summary>
        private void pnlUserArea_Paint(object sender, PaintEventArgs e)
        {
            if (IsBirthday)
            {
                DrawBirthdayTitle(e.Graphics, new Point(15, pnlUserArea.Height - 30));
            }
        }

        #region ... Birthday

        public bool IsBirthday { get; set; }

        /// <summary>
        /// Desenha a mensagem e os balões na posição informada
        /// </summary>
        /// <param name="g">GDI+ Graphics object</param>
        private void DrawBirthdayTitle(Graphics g, Point location)
        {
            // Layout, left to right: balloon, text box, balloon. For example, with a 30-pixel-wide
            // balloon at x = 15 and text measuring 100: the text box spans 45 to 145 with the
            // balloon's height, and the second balloon starts at 145.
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

        private void linkLabelFreeAccessPupil_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //libera o acesso
            AccessTicket accessControl = new AccessTicket(Convert.ToInt64(InputDataRow["id"]));
            // Any exception from the check, the unlock or the save is shown in a message box and
            // not rethrown.
            try
            {
                // Nothing happens, with no message, when this check returns false.
                if (PersonAccessUtil.NeedAccessRason(accessControl.TurnstileId, accessControl.Id))
                {
                    // The turnstile is unlocked before the ticket is saved, so if Update fails the
                    // gate is already open while the ticket still holds its old situation.
                    SingletonPattern<Devices>.Instance.Manager.UnlockTurnstile(accessControl.TurnstileId);
                    accessControl.TicketSituation = Constants.TurnstileAccess.AccessGranted;
                    accessControl.Update();

                    MessageBox.Show("Acesso liberado", "Controle de Acesso", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao liberar o acesso: " + ex.Message, "Controle de Acesso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Protected so that subclass designer code can add controls to the panel and reorder the
        /// picture.
        /// </summary>
        protected System.Windows.Forms.PictureBox pbPicture;
        protected ControlsLib.Panel.GradientPanel pnlUserArea;
        private System.Windows.Forms.Label lbProviderName;
        private System.Windows.Forms.Label lbTurntile;
        private System.Windows.Forms.LinkLabel linkLabelFreeAccessPupil;
        private System.Windows.Forms.Label lbAccessError;
        private System.Windows.Forms.Label lbStatus;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the panel fills the control and its Paint event is wired to the
        /// birthday drawing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PersonControl));
            this.pnlUserArea = new ControlsLib.Panel.GradientPanel();
            this.linkLabelFreeAccessPupil = new System.Windows.Forms.LinkLabel();
            this.lbProviderName = new System.Windows.Forms.Label();
            this.lbTurntile = new System.Windows.Forms.Label();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.lbStatus = new System.Windows.Forms.Label();
            this.lbAccessError = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.BackColor = System.Drawing.Color.White;
            this.pnlUserArea.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlUserArea.BackgroundImage")));
            this.pnlUserArea.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlUserArea.Controls.Add(this.lbAccessError);
            this.pnlUserArea.Controls.Add(this.lbStatus);
            this.pnlUserArea.Controls.Add(this.linkLabelFreeAccessPupil);
            this.pnlUserArea.Controls.Add(this.lbProviderName);
            this.pnlUserArea.Controls.Add(this.lbTurntile);
            this.pnlUserArea.Controls.Add(this.pbPicture);
            this.pnlUserArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUserArea.EndGradPosition = 100D;
            this.pnlUserArea.Location = new System.Drawing.Point(0, 0);
            this.pnlUserArea.Name = "pnlUserArea";
            this.pnlUserArea.PageEndColor = System.Drawing.Color.Empty;
            this.pnlUserArea.PageStartColor = System.Drawing.Color.Empty;
            this.pnlUserArea.Size = new System.Drawing.Size(962, 401);
            this.pnlUserArea.StartGradPosition = 0D;
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlUserArea_Paint);
            // 
            // linkLabelFreeAccessPupil
            // 
            this.linkLabelFreeAccessPupil.AutoSize = true;
            this.linkLabelFreeAccessPupil.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelFreeAccessPupil.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelFreeAccessPupil.Location = new System.Drawing.Point(14, 331);
            this.linkLabelFreeAccessPupil.Name = "linkLabelFreeAccessPupil";
            this.linkLabelFreeAccessPupil.Size = new System.Drawing.Size(112, 16);
            this.linkLabelFreeAccessPupil.TabIndex = 106;
            this.linkLabelFreeAccessPupil.TabStop = true;
            this.linkLabelFreeAccessPupil.Text = "Liberar o acesso ";
            this.linkLabelFreeAccessPupil.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFreeAccessPupil_LinkClicked);
            // 
            // lbProviderName
            // 
            this.lbProviderName.AutoSize = true;
            this.lbProviderName.BackColor = System.Drawing.Color.Transparent;
            this.lbProviderName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbProviderName.Location = new System.Drawing.Point(88, 243);
            this.lbProviderName.Name = "lbProviderName";
            this.lbProviderName.Size = new System.Drawing.Size(65, 20);
            this.lbProviderName.TabIndex = 105;
            this.lbProviderName.Text = "Catraca";
            // 
            // lbTurntile
            // 
            this.lbTurntile.AutoSize = true;
            this.lbTurntile.BackColor = System.Drawing.Color.Transparent;
            this.lbTurntile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTurntile.Location = new System.Drawing.Point(13, 243);
            this.lbTurntile.Name = "lbTurntile";
            this.lbTurntile.Size = new System.Drawing.Size(69, 20);
            this.lbTurntile.TabIndex = 104;
            this.lbTurntile.Text = "Catraca:";
            // 
            // pbPicture
            // 
            this.pbPicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbPicture.Location = new System.Drawing.Point(17, 10);
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.Size = new System.Drawing.Size(303, 217);
            this.pbPicture.TabIndex = 78;
            this.pbPicture.TabStop = false;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.BackColor = System.Drawing.Color.Transparent;
            this.lbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbStatus.Location = new System.Drawing.Point(13, 274);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(139, 20);
            this.lbStatus.TabIndex = 107;
            this.lbStatus.Text = "Acesso concedido";
            // 
            // lbAccessError
            // 
            this.lbAccessError.AutoSize = true;
            this.lbAccessError.BackColor = System.Drawing.Color.Transparent;
            this.lbAccessError.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAccessError.Location = new System.Drawing.Point(14, 301);
            this.lbAccessError.Name = "lbAccessError";
            this.lbAccessError.Size = new System.Drawing.Size(139, 20);
            this.lbAccessError.TabIndex = 108;
            this.lbAccessError.Text = "Acesso concedido";
            // 
            // PersonControl
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlUserArea);
            this.Name = "PersonControl";
            this.Size = new System.Drawing.Size(962, 401);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
