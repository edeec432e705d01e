/*
 * A base report dialog that turns a subclass's filter and Razor template into HTML, shows it, and
 * can print it, save it as PDF or queue it as an email attachment. GenerateReport runs the
 * subclass hook and reads the filter. It wraps a GenericFilter in a ReportModel carrying the
 * chosen font scale and queues rendering on the thread pool. It then blocks in a modal wait
 * dialog. The worker hands the HTML or the exception back to the UI thread with BeginInvoke, and
 * either callback closes the wait dialog. The font scale is kept per concrete form type in the
 * user registry key.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Filters;
using TalnoZa.Patterns;
using RazorEngine;
using RazorEngine.Templating;
using Bridevan.Biblioteca.DatabaseLib.Util;
using File = System.IO.File;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Reports.RazorUtils;

namespace Caldazo.Academy.Lib.Sections.Reports
{
    public class DlgReportRazorBase : Form
    {

        /// <summary>
        /// Shown modally by GenerateReport and closed only by ShowReportResult or
        /// ShowReportException, which is what lets GenerateReport return.
        /// </summary>
        private readonly DlgWaitForReport _dlgWaitForReport = new DlgWaitForReport();
        /// <summary>
        /// Overwritten by CreateTemplateName on every run.
        /// </summary>
        private string _templateName;
        // The last report's HTML. Where the WebBrowser has no engine (Mono: Document stays null and
        // printing is not implemented), saving and printing use it.
        private string _reportHtml;

        private IContainer components;
        private Panel pnlTitle;
        private Panel pnlReport;
        private StatusStrip statusPane;
        private ToolStripButton btPrint;
        protected PictureBox picIcon;
        protected Label lblDescription;
        protected Label lblTitle;
        protected Panel pnlFilter;
        private ToolStripSeparator tsFontSizeSeparator;
        private ToolStripButton btClose;
        protected WebBrowser brwReport;
        protected ToolStrip toolBar;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel tsFontSizeLabel;
        private ToolStripComboBox tsFontSize;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btSendPdf;
        private ToolStripButton btnSavePdf;
        private ToolStripSeparator toolStripSeparator4;
        protected ToolStripButton btGenerateReport;

        public DlgReportRazorBase()
        {
            InitializeComponent();
            // At design time the database lookup is skipped, so the designer can open the form
            // without a connection. The first AcademyInfo row supplies the name signed into the
            // default email text.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime) {
                var academyInfo = DataObjects.AcademyInfo.SelectAll()[0];
                EmailContent = "Segue relatório anexado\r\nAtt " + academyInfo.Name;
                EmailSubject = "Relatório";
            }
            MaximizeBox = true;

            // Reads the value that tsFontSize_SelectedIndexChanged stores under this concrete
            // type's full name, with 100 passed as the fallback. Setting ReportFontScale turns 100
            // into "100%", which is one of the combo's items.
            var reportFontScale = DataConvert.ToInt32(AppRegistry.Instance.UserKey.GetValue(GetType().ToString()), 100);
            ReportFontScale = reportFontScale;
            UseFontScale = true;
        }

        #region Events

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
            // Only the top edge gets an etched line. The handler is also wired to pnlReport's
            // Paint, so the panel is taken from sender rather than named.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, ((Panel)sender).Width, ((Panel)sender).Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // A null Document means the browser has no engine, so the stored HTML goes through
            // PrintHtml instead of the browser's own preview.
            if (brwReport.Document == null && _reportHtml != null)
            {
                PrintHtml(this, _reportHtml);
                return;
            }
            brwReport.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Print preview of a report's HTML without the WebBrowser, drawn by the HTML renderer.
        /// </summary>
        internal static void PrintHtml(Form owner, string html)
        {
            // The whole report is rendered into one bitmap and drawn at the top-left of the
            // margins; HasMorePages is never set, so the document has one page. The image,
            // document and dialog are disposed only after the modal preview closes.
            using (var image = TheArtOfDev.HtmlRenderer.WinForms.HtmlRender.RenderToImage(html))
            using (var document = new System.Drawing.Printing.PrintDocument { DocumentName = owner.Text })
            using (var preview = new PrintPreviewDialog { Document = document })
            {
                document.PrintPage += (s, args) => args.Graphics.DrawImage(image, args.MarginBounds.Location);
                preview.ShowDialog(owner);
            }
        }

        protected void btGenerateReport_Click(object sender, EventArgs e)
        {
            GenerateReport();
        }

        /// <summary>
        /// Hook for subclasses; the base form has no PDF action of its own.
        /// </summary>
        protected virtual void btPdf_Click(object sender, EventArgs e)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Engine Razor

        private delegate void ReportExceptionHandler(Exception ex);

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. For a template compilation failure it lists
        /// the text of each compiler error; for any other exception it shows only the message.
        /// Closing the wait dialog afterwards releases GenerateReport.
        /// </summary>
        private void ShowReportException(Exception ex)
        {
            var message = new StringBuilder();

            if (ex is TemplateCompilationException)
            {
                var compilationException = (TemplateCompilationException)ex;

                message.AppendLine("Erros de Relatório:");
                message.AppendLine("");
                message.AppendLine("");

                foreach (CompilerError error in compilationException.Errors)
                {
                    message.AppendLine(error.ErrorText);
                }
            }
            else
            {
                message.AppendFormat("Erro:\r\n\r\n{0}", ex.Message);
            }

            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            _dlgWaitForReport.Close();
        }

        private delegate void ReportFinishedHandler(string reportResult);

        private void ShowReportResult(string reportResult)
        {
            // Stored before display so that print, save and email work even when the browser has
            // no Document.
            _reportHtml = reportResult;
            if (brwReport.Document != null)
            {
                brwReport.ScriptErrorsSuppressed = true;
                // OpenNew(true) replaces the current page and Write puts the HTML in directly.
                // Without a Document, DocumentText is assigned instead.
                brwReport.Document.OpenNew(true);
                brwReport.Document.Write(reportResult);
            }
            else
            {
                brwReport.DocumentText = reportResult;
            }

            _dlgWaitForReport.Close();
        }

        private string CreateTemplateName()
        {
            // The name is the type's full name plus a new GUID, for example "Caldazo…DlgX-<guid>",
            // so each run uses a key not seen before and the template is compiled again.
            return _templateName = string.Format("{0}-{1}", GetType().FullName, Guid.NewGuid());
        }
        /// <summary>
        /// Runs on a thread-pool thread and must not touch controls. state is whatever
        /// GenerateReport queued: a ReportModel or the subclass's own filter object. Results and
        /// exceptions, including the NotSupportedException from an unoverridden GetTemplate, go
        /// back through BeginInvoke.
        /// </summary>
        private void GenerateReportAsync(object state)
        {
            try
            {
                var template = GetTemplate();
                var model = state;

                var templateName = CreateTemplateName();
                // Compiles the template under the new name with ReportModel as the declared model
                // type, then renders it with the model.
                var reportResult = Engine.Razor.RunCompile(template, templateName, typeof(RazorUtils.ReportModel), model);

                BeginInvoke(new ReportFinishedHandler(ShowReportResult), new object[] { reportResult });
            }
            catch (Exception ex)
            {
                BeginInvoke(new ReportExceptionHandler(ShowReportException), new object[] { ex });
            }
        }

        #endregion

        /// <summary>
        /// Called on the UI thread by GenerateReport, so a subclass that does not override it gets
        /// the exception before any work is queued.
        /// </summary>
        protected virtual object GetFilter()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Called on the worker thread, so the exception from the base version reaches the user as
        /// an error message box.
        /// </summary>
        protected virtual string GetTemplate()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs first in GenerateReport, before the filter is read.
        /// </summary>
        protected virtual void OnBeforeGenerateReport()
        {
        }

        /// <summary>
        /// The order matters: the worker is queued before the modal ShowDialog, which blocks until
        /// one of the BeginInvoke callbacks closes the wait dialog.
        /// </summary>
        protected void GenerateReport()
        {
            OnBeforeGenerateReport();
            var preparaEstilos = new ReportStyle().ToString();
            (new Entities.AcademyEntities(AllThingsManager.Instance.RemoteConnectionString)).ToString();
            var filter = GetFilter();
            var gFilter = filter as GenericFilter;
            // Only a GenericFilter is wrapped in a ReportModel with the current font scale; any
            // other filter object is passed to the template as it is.
            if (gFilter != null)
            {
                filter = new ReportModel(gFilter)
                {
                    FontScale = ReportFontScale
                };
            }

            ThreadPool.QueueUserWorkItem(GenerateReportAsync, filter);

            _dlgWaitForReport.ShowDialog();
        }

        protected string LoadTemplateFromResource(string templateNamespace)
        {
            // templateNamespace must be the full manifest resource name inside the assembly that
            // defines ReportTransformer.
            var stream = Lib.Reports.ReportTransformer.Instance.GetType().Assembly.GetManifestResourceStream(templateNamespace);
            using (var reader = new System.IO.StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        #region Font Size

        public int ReportFontScale
        {
            get
            {
                // Removes the percent sign, so "120%" gives 120; text that cannot be converted
                // gives 0.
                return DataConvert.ToInt32(tsFontSize.Text.Replace("%", ""), 0);
            }
            set
            {
                tsFontSize.Text = value + "%";
            }
        }

        /// <summary>
        /// Write-only. It shows or hides the label, combo and separator together; the designer
        /// starts them hidden and the constructor turns them on.
        /// </summary>
        public bool UseFontScale
        {
            set
            {
                tsFontSize.Visible = value;
                tsFontSizeLabel.Visible = value;
                tsFontSizeSeparator.Visible = value;
            }
        }

        private void tsFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves under the same per-type key the constructor reads, so the next dialog of this
            // type opens with the same scale.
            AppRegistry.Instance.UserKey.SetValue(GetType().ToString(), ReportFontScale);
        }
        private void btSendPdf_Click(object sender, EventArgs e)
        {
            // && binds tighter than ||: the action proceeds when the browser has a body, or when
            // stored HTML exists.
            if (brwReport.Document != null && brwReport.Document.Body != null || _reportHtml != null)
            {

                using (var dlg = new DlgSendEmail(Email))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // With no Document the null-conditional yields null and the stored HTML is
                        // used. Otherwise the first html element's markup is taken, or the body is
                        // wrapped in html tags when there is no html element.
                        var htmlElements = brwReport.Document?.GetElementsByTagName("html");
                        string html = string.Empty;
                        if (htmlElements == null)
                        {
                            html = _reportHtml;
                        }
                        else if (htmlElements.Count > 0)
                        {
                            html = brwReport.Document.GetElementsByTagName("html")[0].OuterHtml.Trim();
                        }
                        else
                        {
                            html = string.Format("<html>{0}</html>", brwReport.Document.Body.OuterHtml);
                        }

                        // Converts the HTML to PDF bytes with a default global configuration.
                        var simplePechkin = new Pechkin.SimplePechkin(new Pechkin.GlobalConfig());

                        var pdf = simplePechkin.Convert(html);
                        // The PDF is inserted first so that its Id exists for the link row below.
                        var filestore = new Filestore()
                        {
                            Name = "intellibody.pdf",
                            FileData = pdf,
                            FileType = 20,
                            FileStoreMode = 1
                        };
                        filestore.Insert();

                        // The mail is recorded with this machine's host name and the contact
                        // chosen in the dialog.
                        var sendMail = new SendMail()
                        {
                            Content = this.EmailContent,
                            HostName = Dns.GetHostName(),
                            Subject = this.EmailSubject,
                            MailTo = dlg.Email,
                            AcademyContactId = dlg.AcademyContactId,
                        };

                        // The address field may hold several addresses separated by ';'. Only the
                        // first is looked up to attach a PersonId.
                        var emailSplit = dlg.Email.Split(';');
                        if (emailSplit.Length > 0)
                        {
                            var person = Person.SelectByEmail(emailSplit[0]);
                            if (person != null)
                            {
                                sendMail.PersonId = person.Id;
                            }
                        }

                        sendMail.Insert();

                        // Joins the stored PDF and the mail record. Both Ids come from the earlier
                        // inserts, so this insert has to come last.
                        var relSendMailFileStore = new RelSendMailFileStore()
                        {
                            FilestoreId = filestore.Id,
                            SendMailId = sendMail.Id
                        };

                        relSendMailFileStore.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// EmailContent and EmailSubject get defaults in the constructor; Email pre-fills
        /// DlgSendEmail.
        /// </summary>
        public string EmailContent { get; set; }
        public string EmailSubject { get; set; }
        public string Email { get; set; }

        private void btnSavePdf_Click(object sender, EventArgs e)
        {
            // Same condition as sending; the HTML is chosen the same way before conversion.
            if (brwReport.Document != null && brwReport.Document.Body != null || _reportHtml != null)
            {

                using (var dlg = new SaveFileDialog())
                {
                    dlg.Filter = "Arquivos Pdf (*.pdf)|*.pdf";
                    dlg.FilterIndex = 0;
                    dlg.RestoreDirectory = true;
                    dlg.CreatePrompt = true;
                    dlg.Title = "Salvar arquivo em";
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        var htmlElements = brwReport.Document?.GetElementsByTagName("html");
                        string html = string.Empty;
                        if (htmlElements == null)
                        {
                            html = _reportHtml;
                        }
                        else if (htmlElements.Count > 0)
                        {
                            html = brwReport.Document.GetElementsByTagName("html")[0].OuterHtml.Trim();
                        }
                        else
                        {
                            html = string.Format("<html>{0}</html>", brwReport.Document.Body.OuterHtml);
                        }

                        var simplePechkin = new Pechkin.SimplePechkin(new Pechkin.GlobalConfig());

                        byte[] pdf = simplePechkin.Convert(html);
                        // Writes the chosen path, replacing any existing file.
                        File.WriteAllBytes(dlg.FileName, pdf);
                    }
                }
            }
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout from top to bottom: a white title panel, the filter panel, the toolbar, and the
        /// report panel holding the browser, with a status strip at the bottom. The font combo
        /// offers fixed values from 50% to 200%.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DlgReportRazorBase));
            this.pnlTitle = new Panel();
            this.picIcon = new PictureBox();
            this.lblDescription = new Label();
            this.lblTitle = new Label();
            this.pnlFilter = new Panel();
            this.toolBar = new ToolStrip();
            this.btGenerateReport = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btPrint = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnSavePdf = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btSendPdf = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tsFontSizeLabel = new ToolStripLabel();
            this.tsFontSize = new ToolStripComboBox();
            this.tsFontSizeSeparator = new ToolStripSeparator();
            this.btClose = new ToolStripButton();
            this.pnlReport = new Panel();
            this.brwReport = new WebBrowser();
            this.statusPane = new StatusStrip();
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
            this.btGenerateReport,
            this.toolStripSeparator2,
            this.btPrint,
            this.toolStripSeparator1,
            this.btnSavePdf,
            this.toolStripSeparator3,
            this.btSendPdf,
            this.toolStripSeparator4,
            this.tsFontSizeLabel,
            this.tsFontSize,
            this.tsFontSizeSeparator,
            this.btClose});
            this.toolBar.Location = new Point(0, 113);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new Size(613, 25);
            this.toolBar.TabIndex = 2;
            this.toolBar.Text = "toolStrip1";
            // 
            // btGenerateReport
            // 
            this.btGenerateReport.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btGenerateReport.Image = ((Image)(resources.GetObject("btGenerateReport.Image")));
            this.btGenerateReport.ImageTransparentColor = Color.Magenta;
            this.btGenerateReport.Name = "btGenerateReport";
            this.btGenerateReport.Size = new Size(89, 22);
            this.btGenerateReport.Text = "&Gerar Relatório";
            this.btGenerateReport.Click += new EventHandler(this.btGenerateReport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // btPrint
            // 
            this.btPrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.btPrint.ImageTransparentColor = Color.Magenta;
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
            // btnSavePdf
            // 
            this.btnSavePdf.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSavePdf.ImageTransparentColor = Color.Magenta;
            this.btnSavePdf.Name = "btnSavePdf";
            this.btnSavePdf.Size = new Size(63, 22);
            this.btnSavePdf.Text = "&Salvar Pdf";
            this.btnSavePdf.Click += new EventHandler(this.btnSavePdf_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // btSendPdf
            // 
            this.btSendPdf.ImageAlign = ContentAlignment.MiddleLeft;
            this.btSendPdf.ImageTransparentColor = Color.Magenta;
            this.btSendPdf.Name = "btSendPdf";
            this.btSendPdf.Size = new Size(96, 22);
            this.btSendPdf.Text = "&Enviar por Email";
            this.btSendPdf.Click += new EventHandler(this.btSendPdf_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(6, 25);
            // 
            // tsFontSizeLabel
            // 
            this.tsFontSizeLabel.Name = "tsFontSizeLabel";
            this.tsFontSizeLabel.Size = new Size(45, 22);
            this.tsFontSizeLabel.Text = "Fontes:";
            this.tsFontSizeLabel.Visible = false;
            // 
            // tsFontSize
            // 
            this.tsFontSize.DropDownStyle = ComboBoxStyle.DropDownList;
            this.tsFontSize.Items.AddRange(new object[] {
            "50%",
            "55%",
            "60%",
            "65%",
            "80%",
            "85%",
            "90%",
            "95%",
            "100%",
            "105%",
            "110%",
            "115%",
            "120%",
            "125%",
            "130%",
            "135%",
            "140%",
            "145%",
            "150%",
            "200%"});
            this.tsFontSize.Name = "tsFontSize";
            this.tsFontSize.Size = new Size(80, 25);
            this.tsFontSize.Visible = false;
            this.tsFontSize.SelectedIndexChanged += new EventHandler(this.tsFontSize_SelectedIndexChanged);
            // 
            // tsFontSizeSeparator
            // 
            this.tsFontSizeSeparator.Name = "tsFontSizeSeparator";
            this.tsFontSizeSeparator.Size = new Size(6, 25);
            this.tsFontSizeSeparator.Visible = false;
            // 
            // btClose
            // 
            this.btClose.ImageTransparentColor = Color.Magenta;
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
            this.pnlReport.Size = new Size(613, 253);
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
            this.brwReport.Size = new Size(613, 251);
            this.brwReport.TabIndex = 0;
            // 
            // statusPane
            // 
            this.statusPane.Location = new Point(0, 391);
            this.statusPane.Name = "statusPane";
            this.statusPane.Size = new Size(613, 22);
            this.statusPane.TabIndex = 4;
            this.statusPane.Text = "statusStrip1";
            // 
            // DlgReportRazorBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(613, 413);
            this.Controls.Add(this.pnlReport);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.pnlFilter);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.statusPane);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "DlgReportRazorBase";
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
