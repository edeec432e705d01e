using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Locaweb
{
    /// <summary>
    /// Progress of the contacts sent to a Locaweb e-mail list. The sending thread reports each
    /// contact through NotifyEmailsSending; "Cancelar" makes Cancel true, and the sending stops
    /// before the next contact.
    /// </summary>
    public class SendingEmailList : Form
    {
        private Label lblMessage;
        private ProgressBar pgbProgress;
        private Button btnCancel;
        /// <summary>
        /// Volatile, because the UI thread sets it and the sending thread reads it.
        /// </summary>
        private volatile bool _cancel;

        public SendingEmailList()
        {
            InitializeComponent();
        }

        public bool Cancel
        {
            get { return _cancel; }
        }

        public void SetProgress(int value, int maximum)
        {
            // ProgressBar throws when Value is outside 0..Maximum, so both are clamped. (12, 10)
            // shows "10 de 10".
            pgbProgress.Maximum = Math.Max(maximum, 0);
            pgbProgress.Value = Math.Max(0, Math.Min(value, pgbProgress.Maximum));
            lblMessage.Text = string.Format("Enviando contatos: {0} de {1}", pgbProgress.Value, pgbProgress.Maximum);
        }

        /// <summary>count contacts have been sent; may be called from the sending thread.</summary>
        public void NotifyEmailsSending(int count)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // Runs again on the UI thread, where IsDisposed is checked anew.
                BeginInvoke(new Action(() => NotifyEmailsSending(count)));
                return;
            }
            // Only the value changes; the maximum set by SetProgress stays.
            SetProgress(count, pgbProgress.Maximum);
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            _cancel = true;
            btnCancel.Enabled = false;
            lblMessage.Text = "Cancelando...";
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.pgbProgress = new ProgressBar();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(360, 20);
            this.lblMessage.Text = "Enviando contatos";
            // 
            // pgbProgress
            // 
            this.pgbProgress.Location = new Point(12, 32);
            this.pgbProgress.Name = "pgbProgress";
            this.pgbProgress.Size = new Size(360, 18);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(297, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new EventHandler(this.OnCancelClick);
            // 
            // SendingEmailList
            // 
            this.ClientSize = new Size(384, 93);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.pgbProgress);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "SendingEmailList";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Locaweb - Envio de contatos";
            this.ResumeLayout(false);
        }
    }
}
