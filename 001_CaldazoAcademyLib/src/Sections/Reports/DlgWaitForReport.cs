using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Reports
{
    /// <summary>
    /// Modal notice DlgReportRazorBase shows while the report is compiled and run on a worker
    /// thread; the report closes it when the result or the error arrives.
    /// </summary>
    public class DlgWaitForReport : Form
    {
        private Label lblMessage;

        public DlgWaitForReport()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "Gerando relatório, aguarde...";
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DlgWaitForReport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(260, 70);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "DlgWaitForReport";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Relatório";
            this.ResumeLayout(false);
        }
    }
}
