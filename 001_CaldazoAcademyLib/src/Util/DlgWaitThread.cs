using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Small "Aguarde" window shown while a long task runs; the task's owner closes it.
    /// </summary>
    public class DlgWaitThread : Form
    {
        private Label lblMessage;

        public DlgWaitThread()
        {
            InitializeComponent();
        }

        /// <summary>
        /// There is no control box and the border is fixed, so the user cannot close this window;
        /// only the owner's Close removes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "Aguarde, processando...";
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DlgWaitThread
            // 
            this.ClientSize = new Size(260, 70);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "DlgWaitThread";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Aguarde";
            this.ResumeLayout(false);
        }
    }
}
