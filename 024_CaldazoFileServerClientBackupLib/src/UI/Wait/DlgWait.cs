using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Gauge;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wait
{
    /// <summary>
    /// Shown while a call to the server runs; the progress bar (0 to 100) shows only when
    /// HasProgress is set.
    /// </summary>
    public class DlgWait : Form
    {
        private readonly Label lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly ProgressGauge progressGauge = new ProgressGauge { Dock = DockStyle.Bottom, Height = 12 };

        public DlgWait()
        {
            Controls.Add(lblMessage);
            Controls.Add(progressGauge);
            ClientSize = new Size(320, 80);
            ControlBox = false;
            Font = new Font("Tahoma", 8.25F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Caldazo Backup";
        }

        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public bool HasProgress
        {
            get { return progressGauge.Visible; }
            set
            {
                progressGauge.Visible = value;
                progressGauge.Progress = 0;
            }
        }

        public int Progress
        {
            get { return progressGauge.Progress; }
            set { progressGauge.Progress = value; }
        }
    }
}
