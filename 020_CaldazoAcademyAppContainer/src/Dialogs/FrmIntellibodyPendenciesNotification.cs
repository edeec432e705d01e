using System;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.UserNotification;
using TalnoZa.Patterns;

namespace Caldazo.Academy.AppContainer.Dialogs
{
    /// <summary>
    /// Notice, in the corner of the screen, of a purchase from Caldazo whose payment is pending:
    /// its maturity and the date up to which the program keeps working. "Ver pagamentos" opens the
    /// payments dialog for users allowed to.
    /// </summary>
    public class FrmIntellibodyPendenciesNotification : NotificationForm
    {
        private System.ComponentModel.IContainer components;
        private Label lbMessage;
        private Button btnPayments;
        private Button btnClose;

        /// <summary>
        /// The notice is TopMost but appears without taking focus from the window the user is
        /// typing in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public FrmIntellibodyPendenciesNotification(long purchaseId, DateTime maturityDate, DateTime maximumDate)
        {
            InitializeComponent();
            // Dates are formatted dd/MM/yyyy explicitly. The NewLine puts the deadline on its own
            // line in the label.
            lbMessage.Text = string.Format("Existe um pagamento pendente com a Caldazo (compra {0}, vencida em {1:dd/MM/yyyy}).{2}Regularize até {3:dd/MM/yyyy} para evitar o bloqueio do programa.",
                purchaseId, maturityDate, Environment.NewLine, maximumDate);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            Rectangle workingArea = Screen.FromControl(this).WorkingArea;
            // Anchored to the bottom-right of the working area, Position heights up from its
            // bottom edge. E.g. bottom 1040, Height 160: Position 1 puts the top at 880, Position
            // 2 at 720.
            Location = new Point(workingArea.Right - Width, workingArea.Bottom - (Position * Height));
        }

        private void btnPayments_Click(object sender, EventArgs e)
        {
            // CaldazoPayments is handed to PermissionManager.Evaluate instead of being called
            // directly. Its attribute carries the same path as the menu Caldazo > Pagamentos.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => CaldazoPayments());
        }

        [PermissionRequired("Geral\\Menus\\Caldazo\\Pagamentos")]
        public void CaldazoPayments()
        {
            // Disposed once the modal dialog closes, so each click builds a fresh dialog and a
            // fresh service query.
            using (DlgOreFinances dlgFinances = new DlgOreFinances())
            {
                dlgFinances.ShowDialog();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbMessage = new System.Windows.Forms.Label();
            this.btnPayments = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbMessage
            // 
            this.lbMessage.BackColor = System.Drawing.Color.Transparent;
            this.lbMessage.Location = new System.Drawing.Point(12, 12);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(276, 76);
            this.lbMessage.TabIndex = 0;
            // 
            // btnPayments
            // 
            this.btnPayments.Location = new System.Drawing.Point(12, 96);
            this.btnPayments.Name = "btnPayments";
            this.btnPayments.Size = new System.Drawing.Size(135, 23);
            this.btnPayments.TabIndex = 1;
            this.btnPayments.Text = "Ver pagamentos";
            this.btnPayments.UseVisualStyleBackColor = true;
            this.btnPayments.Click += new System.EventHandler(this.btnPayments_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(153, 96);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(135, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmIntellibodyPendenciesNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(300, 131);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btnPayments);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmIntellibodyPendenciesNotification";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "IntelliBody - Pagamento pendente";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
