using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Reports
{
    /// <summary>
    /// Base form for the tag reports (.irl templates). Subclasses put their filter in pnlFilter,
    /// override GetTemplate (usually LoadTemplateFromResource) and OnBeforeGenerateReport, which
    /// fills ReportTransformer.Instance.ReportParameters; GenerateReport then renders the template
    /// through ReportTransformer and shows the HTML. Laid out as DlgReportRazorBase.
    /// </summary>
    public class DlgReportBase : Form
    {
        private IContainer components;
        private Panel pnlTitle;
        private Panel pnlReport;
        private ToolStrip toolBar;
        private ToolStripButton btPrint;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btClose;
        protected PictureBox picIcon;
        protected Label lblDescription;
        protected Label lblTitle;
        protected Panel pnlFilter;
        protected WebBrowser brwReport;
        // The last report's HTML, printed from here where the WebBrowser has no engine (Mono).
        private string _reportHtml;

        public DlgReportBase()
        {
            InitializeComponent();
        }

        protected virtual string GetTemplate()
        {
            // Subclasses must override this. Otherwise GenerateReport throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        protected virtual void OnBeforeGenerateReport()
        {
        }

        protected void GenerateReport()
        {
            // This must run before GetHTML, because it fills the ReportParameters that the
            // template is rendered with.
            OnBeforeGenerateReport();
            // The HTML is also kept in _reportHtml, so printing still works when the browser has
            // no Document.
            brwReport.DocumentText = _reportHtml = Lib.Reports.ReportTransformer.Instance.GetHTML(GetTemplate());
        }

        protected string LoadTemplateFromResource(string templateNamespace)
        {
            // templateNamespace is the full manifest resource name in the assembly that holds
            // ReportTransformer.
            var stream = Lib.Reports.ReportTransformer.Instance.GetType().Assembly.GetManifestResourceStream(templateNamespace);
            // An unknown resource name gives a null stream, and StreamReader then throws
            // ArgumentNullException.
            using (var reader = new System.IO.StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
            // This handler paints both pnlFilter and pnlReport: an etched line along the top edge
            // only.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, ((Panel)sender).Width, ((Panel)sender).Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // Before any report is generated, _reportHtml is null, so the browser's own print
            // preview is used.
            if (brwReport.Document == null && _reportHtml != null)
            {
                DlgReportRazorBase.PrintHtml(this, _reportHtml);
                return;
            }
            brwReport.ShowPrintPreviewDialog();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlTitle = new Panel();
            this.picIcon = new PictureBox();
            this.lblDescription = new Label();
            this.lblTitle = new Label();
            this.pnlFilter = new Panel();
            this.toolBar = new ToolStrip();
            this.btPrint = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btClose = new ToolStripButton();
            this.pnlReport = new Panel();
            this.brwReport = new WebBrowser();
            this.pnlTitle.SuspendLayout();
            ((ISupportInitialize)(this.picIcon)).BeginInit();
            this.toolBar.SuspendLayout();
            this.pnlReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = Color.White;
            this.pnlTitle.Controls.Add(this.picIcon);
            this.pnlTitle.Controls.Add(this.lblDescription);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Location = new Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(613, 54);
            this.pnlTitle.TabIndex = 0;
            // 
            // picIcon
            // 
            this.picIcon.Location = new Point(7, 3);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(36, 37);
            this.picIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picIcon.TabIndex = 2;
            this.picIcon.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(48, 16);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(53, 13);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Descrição";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(48, 3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(39, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Titulo";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Dock = DockStyle.Top;
            this.pnlFilter.Location = new Point(0, 54);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new Size(613, 59);
            this.pnlFilter.TabIndex = 1;
            this.pnlFilter.Paint += new PaintEventHandler(this.pnlFilter_Paint);
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new ToolStripItem[] {
            this.btPrint,
            this.toolStripSeparator1,
            this.btClose});
            this.toolBar.Location = new Point(0, 113);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new Size(613, 25);
            this.toolBar.TabIndex = 2;
            // 
            // btPrint
            // 
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new Size(57, 22);
            this.btPrint.Text = "&Imprimir";
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // btClose
            // 
            this.btClose.Name = "btClose";
            this.btClose.Size = new Size(46, 22);
            this.btClose.Text = "&Fechar";
            this.btClose.Click += new EventHandler(this.btClose_Click);
            // 
            // pnlReport
            // 
            this.pnlReport.Controls.Add(this.brwReport);
            this.pnlReport.Dock = DockStyle.Fill;
            this.pnlReport.Location = new Point(0, 138);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Padding = new Padding(0, 2, 0, 0);
            this.pnlReport.Size = new Size(613, 275);
            this.pnlReport.TabIndex = 3;
            this.pnlReport.Paint += new PaintEventHandler(this.pnlFilter_Paint);
            // 
            // brwReport
            // 
            this.brwReport.AllowNavigation = false;
            this.brwReport.AllowWebBrowserDrop = false;
            this.brwReport.Dock = DockStyle.Fill;
            this.brwReport.Location = new Point(0, 2);
            this.brwReport.MinimumSize = new Size(20, 20);
            this.brwReport.Name = "brwReport";
            this.brwReport.Size = new Size(613, 273);
            this.brwReport.TabIndex = 0;
            // 
            // DlgReportBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(613, 413);
            this.Controls.Add(this.pnlReport);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.pnlTitle);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Name = "DlgReportBase";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DlgReportBase";
            this.WindowState = FormWindowState.Maximized;
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((ISupportInitialize)(this.picIcon)).EndInit();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.pnlReport.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
