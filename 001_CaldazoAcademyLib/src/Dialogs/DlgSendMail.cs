/*
 * Dialog that lets the user write an HTML body and a subject, choose a priority and, on Enviar,
 * send to every recipient in Mail by one of two paths picked by cmbType. Callers must set Mail
 * before the user clicks Enviar. In the first path, BtOkClick checks the SMTP settings from
 * AppRegistry and turns $NOME_DO_ALUNO$ and $NOME_DA_ACADEMIA$ into format slots. It then hands a
 * loop that inserts SendMail records to a thread-pool work item, while a DlgProgress shown on
 * WaitThread.MainForm tracks the count. The second path makes blocking HTTP calls to a remote
 * email-marketing API on the UI thread: it creates a list, adds the contacts, posts the message
 * and deletes the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Mail;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using MSDN.Html.Editor;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Newtonsoft.Json;
using System.IO;

namespace Caldazo.Academy.Lib.Dialogs
{
	public class DlgSendMail : Form
	{
		public TableSectionControl SectionOnwer { get; set; }

		private decimal _productValue;
		public decimal ProductValue
		{
			get { return _productValue; }
			set { _productValue = value; }
		}

		/// <summary>
		/// Read by both send paths without a null check, so it must be assigned before Enviar is
		/// clicked.
		/// </summary>
		private EmailData[] _mail;
		public EmailData[] Mail
		{
			get { return _mail; }
			set { _mail = value; }
		}

        /// <summary>
        /// Created again on each send in the first path and shared with the worker closure, which
        /// updates it and finally closes it.
        /// </summary>
        private DlgProgress _dlgProgress;

        private IContainer components = null;
        private Panel pnlTitle;
        private Panel pnlActionButtons;
        private Button btOK;
        private Label lblDescription;
        private Label lblTitle;
        private Button btnCancelar;
        private TextBox txtSubject;
        private Label label4;
        private ComboBox cmbType;
        private Label label2;
        private Button btnImage;
        private HtmlEditorControl htmlEditorControl;
        private KurupiTextBox ktbPriotiry;
        private Label label1;

		public DlgSendMail()
		{
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            SectionOnwer = null;
			InitializeComponent();
            // Must run after InitializeComponent, because ktbPriotiry is only created there.
            ktbPriotiry.FillWithEnum<EnumSendMailPriority>();
		}
		
        /// <summary>
        /// Hooked to the form's Paint event; it draws an etched line along the top of a rectangle
        /// at the form's origin, sized to pnlActionButtons.
        /// </summary>
        private void OnPaint(Object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, pnlActionButtons.Width, pnlActionButtons.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        /// <summary>
        /// btOK carries DialogResult.OK, so the form closes after this handler unless a branch
        /// resets DialogResult to None; each settings check below does that so the user can fix the
        /// setting and retry.
        /// </summary>
        private void BtOkClick(Object sender, EventArgs e)
		{
            if (cmbType.SelectedIndex == 0)
            {
                // The host comes from the registry; an empty host means nothing was configured,
                // and the dialog stays open with a warning.
                var smtp = new SmtpClient(SingletonPattern<AppRegistry>.Instance.Smtp);
                if (smtp.Host == "")
                {
                    MessageBox.Show("Você deve cadastrar o Smtp do seu e-mail em 'Manutenção -> Configurações do sistema'.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }

                // Address and password come from the same registry singleton; the checks below
                // reject either one when it is empty, before any record is written.
                var credentials = new NetworkCredential(SingletonPattern<AppRegistry>.Instance.Mail, SingletonPattern<AppRegistry>.Instance.Password);
                if (credentials.UserName == "")
                {
                    MessageBox.Show("Você deve cadastrar o e-mail da academia em 'Manutenção -> Configurações do sistema'.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }

                if (credentials.Password == "")
                {
                    MessageBox.Show("Você deve cadastrar a senha do e-mail da academia em 'Manutenção -> Configurações do sistema'.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.None;
                    return;
                }

                smtp.UseDefaultCredentials = false;
                smtp.Credentials = credentials;

                // Throws if AcademyInfo returns no rows, since the first entry is indexed
                // directly.
                string academyName = AcademyInfo.SelectAll()[0].Name;
                string baseContent = htmlEditorControl.DocumentHtml;
                string baseSubject = txtSubject.Text;
                short priority = DataConvert.ToInt16(ktbPriotiry.SelectedValue, 0);

                // Braces are doubled first so that literal braces in the HTML survive
                // string.Format, and only then do the placeholders become slots 0 and 1. For
                // example, 'Oi $NOME_DO_ALUNO$ {x}' becomes 'Oi {0} {{x}}' and formats to 'Oi
                // <student name> {x}'. Swapping the order would double the braces of the new
                // slots.
                baseContent = baseContent.Replace("{", "{{").Replace("}", "}}").Replace("$NOME_DO_ALUNO$", "{0}").Replace("$NOME_DA_ACADEMIA$", "{1}");
                baseSubject = baseSubject.Replace("{", "{{").Replace("}", "}}").Replace("$NOME_DO_ALUNO$", "{0}").Replace("$NOME_DA_ACADEMIA$", "{1}");

                // The handle is forced here, on the UI thread, before any ...ByMainForm call
                // reaches the dialog; the maximum is the recipient count.
                _dlgProgress = new DlgProgress();
                if (!_dlgProgress.IsHandleCreated)
                    _dlgProgress.CreateControl();
                _dlgProgress.SetTextByMainForm("Gerando registros. Aguarde...");
                _dlgProgress.SetMaxProgressByMainForm(Mail.Length);
                _dlgProgress.Owner = this;

                // The handler returns right after queueing, so with DialogResult OK the form
                // closes while this work item is still inserting rows.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    // ShowDialog is posted to the main form's thread so that its modal loop runs
                    // there and does not block this worker.
                    WaitThread.MainForm.BeginInvoke(new Action(() =>
                    {
                        _dlgProgress.ShowDialog();                        
                    }));

                    try
                    {
                        for (int i = 0; i < Mail.Length; i++)
                        {
                            // Each recipient becomes one SendMail row with the personalised
                            // subject and body, the local machine name and the chosen priority;
                            // all spaces are removed from the address.
                            var mail = new SendMail()
                            {
                                Content = string.Format(baseContent, Mail[i].PersonName, academyName),
                                Subject = string.Format(baseSubject, Mail[i].PersonName, academyName),
                                MailTo = Mail[i].Email.Replace(" ", ""), // Exemplo: "abc ef@mail.com", deste modo não é enviado
                                HostName = Dns.GetHostName(),
                                PersonId = Mail[i].PersonId,
                                CreateDate = DateTime.Now,
                                Priority = priority
                            };
                            mail.MailType = -1;
                            mail.Insert();

                            // Progress is reported on iterations 0, 10, 20 and so on; with 25
                            // recipients the bar last shows 20 before the dialog closes.
                            if (i % 10 == 0)
                            {
                                _dlgProgress.SetProgressByMainForm(i);
                                Application.DoEvents();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception ends the loop: rows already inserted stay, the rest are
                        // skipped, and the message is shown on the main form's thread.
                        WaitThread.MainForm.BeginInvoke(new Action(() =>
                        {
                            MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    finally
                    {
                        // Close is posted after both a finished and a failed loop.
                        WaitThread.MainForm.BeginInvoke(new Action(() =>
                        {
                            _dlgProgress.Close();                            
                        }));
                    }
                });
            }
            else
            {
                #region Localweb
                // This path runs synchronously on the UI thread, and each request below uses a new
                // WebClient with the same token and JSON content headers.
                Uri uri = new Uri("https://emailmarketing.locaweb.com.br/api/v1/accounts/YOUR_ACCOUNT_ID/lists");
                var serializer = new JsonSerializer();
                var sb = new StringBuilder();
                var stringWriter = new StringWriter(sb);
                
                var list = new
                {
                    list = new { name = "Intelitools", description = "Caldazo lista" }
                };

                serializer.Serialize(stringWriter, list);
                string jsonString = sb.ToString();

                WebClient client = new WebClient();
                client.Headers["X-Auth-Token"] = "YOUR_AUTH_TOKEN";
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // The list is created first and its id is read from the JSON reply; this call has
                // no try, so a failure here leaves the handler with an exception before any
                // contact is sent.
                string json = client.UploadString(uri, jsonString);
                dynamic obj = JsonConvert.DeserializeObject(json);

                string listId = obj.id;

                // -- Cria os contatos
                uri = new Uri("https://emailmarketing.locaweb.com.br/api/v1/accounts/YOUR_ACCOUNT_ID/contacts");
                // One contact request per recipient; a failed request is caught and the loop goes
                // on to the next one.
                foreach (EmailData d in Mail)
                {
                    // -- Gera uma lista (Contatos)
                    serializer = new JsonSerializer();
                    sb = new StringBuilder();
                    stringWriter = new StringWriter(sb);
                    var contacts = new
                    {
                        contact = new
                        {
                            email = d,
                            lists = new EmailData[] { d },
                            custom_fields = new
                            {
                                custom_field1 = "teste name",
                                custom_field2 = "Curitiba",
                                custom_field3 = "01/01/2012"
                            }
                        }
                    };
                    serializer.Serialize(stringWriter, contacts);
                    jsonString = sb.ToString();

                    client = new WebClient();
                    client.Headers["X-Auth-Token"] = "YOUR_AUTH_TOKEN";
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    try
                    {
                        json = client.UploadString(uri, jsonString);
                    }
                    catch (Exception x) { var err = x.ToString(); }

                }

                // -- Gera a mensagem
                uri = new Uri("https://emailmarketing.locaweb.com.br/api/v1/accounts/YOUR_ACCOUNT_ID/messages");

                serializer = new JsonSerializer();
                sb = new StringBuilder();
                stringWriter = new StringWriter(sb);
                // The message targets the list created above through listId, carries the editor
                // HTML and subject, and asks to be queued at once.
                var message = new
                {
                    message = new
                    {
                        from = "YOUR_SENDER_ID",
                        outputs = "<p> Testando <p>",
                        content = htmlEditorControl.DocumentHtml,
                        list = new string[]{ listId },
                        name = "Mensagem",
                        from_name = "remetente",
                        from_address = "remetente@empresa.example",
                        subject = txtSubject.Text,
                        enqueue_at = "now"
                    }
                };
                serializer.Serialize(stringWriter, message);
                jsonString = sb.ToString();

                client = new WebClient();
                client.Headers["X-Auth-Token"] = "YOUR_AUTH_TOKEN";
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                try
                {
                    json = client.UploadString(uri, jsonString);
                }
                catch (Exception x) { var err = x.ToString(); }

                // -- Deleta a lista
                uri = new Uri("https://emailmarketing.locaweb.com.br/api/v1/accounts/YOUR_ACCOUNT_ID/lists/" + listId);
                client = new WebClient();
                client.Headers["X-Auth-Token"] = "YOUR_AUTH_TOKEN";
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                try
                {
                    // UploadString with the DELETE method and an empty body removes the list; an
                    // error is caught and kept only in a local.
                    json = client.UploadString(uri, "DELETE", "");
                }
                catch (Exception x) { var err = x.ToString(); }
                #endregion

                return;
            }
		}

        /// <summary>
        /// Adds the two send options and selects the first, which is the record-queue branch of
        /// BtOkClick; cmbType is hidden in the designer, so the user cannot change it on this form.
        /// </summary>
        private void DlgSendMailLoad(object sender, EventArgs e)
        {
            cmbType.Items.Add("Intellibody");
            cmbType.Items.Add("Localweb");
            cmbType.SelectedIndex = 0;
        }

        /// <summary>
        /// On OK, maps the chosen file-store name to a local path, inserts that path as an image in
        /// the editor and returns focus to it.
        /// </summary>
        private void btnImage_Click(object sender, EventArgs e)
        {
            var form = new ImageFileStoreSelect();
            if (form.ShowDialog() == DialogResult.OK)
            {
                string path = FileStoreUtil.GetLocalPath(form.FileName);
                htmlEditorControl.InsertImage(path);
                htmlEditorControl.Focus();
            }
        }

        private void GenerateMails(EmailData[] mailArray, string baseContent, string baseSubject, string academyName,
                                    short priority, DlgProgress dlgProgress)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was created and only on an explicit dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the title panel docks top, the button panel docks bottom, and the
        /// editor anchors on all four sides so it grows with the maximized form.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTitle = new Panel();
            this.lblDescription = new Label();
            this.lblTitle = new Label();
            this.pnlActionButtons = new Panel();
            this.btnCancelar = new Button();
            this.btOK = new Button();
            this.label2 = new Label();
            this.cmbType = new ComboBox();
            this.txtSubject = new TextBox();
            this.label4 = new Label();
            this.btnImage = new Button();
            this.htmlEditorControl = new HtmlEditorControl();
            this.ktbPriotiry = new KurupiTextBox();
            this.label1 = new Label();
            this.pnlTitle.SuspendLayout();
            this.pnlActionButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = Color.White;
            this.pnlTitle.Controls.Add(this.lblDescription);
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Location = new Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(751, 53);
            this.pnlTitle.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 31);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(319, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Nesta tela você pode enviar e-mails para os alunos selecionados.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(242, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Enviar e-mail para os alunos selecionados";
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.Controls.Add(this.btnCancelar);
            this.pnlActionButtons.Controls.Add(this.btOK);
            this.pnlActionButtons.Controls.Add(this.label2);
            this.pnlActionButtons.Controls.Add(this.cmbType);
            this.pnlActionButtons.Dock = DockStyle.Bottom;
            this.pnlActionButtons.Location = new Point(0, 431);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Size = new Size(751, 50);
            this.pnlActionButtons.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(664, 15);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(566, 15);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "&Enviar";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.BtOkClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(91, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Enviar e-mail por:";
            this.label2.Visible = false;
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new Point(15, 15);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new Size(172, 21);
            this.cmbType.TabIndex = 9;
            this.cmbType.Visible = false;
            // 
            // txtSubject
            // 
            this.txtSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtSubject.Location = new Point(15, 81);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new Size(448, 21);
            this.txtSubject.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 65);
            this.label4.Name = "label4";
            this.label4.Size = new Size(79, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Título do E-mail";
            // 
            // btnImage
            // 
            this.btnImage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnImage.Location = new Point(591, 80);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new Size(145, 21);
            this.btnImage.TabIndex = 43;
            this.btnImage.Text = "Inserir Imagem";
            this.btnImage.UseVisualStyleBackColor = true;
            this.btnImage.Click += new EventHandler(this.btnImage_Click);
            // 
            // htmlEditorControl
            // 
            this.htmlEditorControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.htmlEditorControl.InnerText = null;
            this.htmlEditorControl.Location = new Point(15, 108);
            this.htmlEditorControl.Name = "htmlEditorControl";
            this.htmlEditorControl.Size = new Size(721, 290);
            this.htmlEditorControl.TabIndex = 42;
            // 
            // ktbPriotiry
            // 
            this.ktbPriotiry.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ktbPriotiry.Blocked = false;
            this.ktbPriotiry.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.ktbPriotiry.DontProcessValidating = false;
            this.ktbPriotiry.DontValidate = false;
            this.ktbPriotiry.InputType = default(KurupiTextBox.InputTypes);
            this.ktbPriotiry.IsDigits = false;
            this.ktbPriotiry.IsDropDown = true;
            this.ktbPriotiry.IsFloat = false;
            this.ktbPriotiry.Location = new Point(470, 81);
            this.ktbPriotiry.MaxTextLength = int.MaxValue;
            this.ktbPriotiry.Name = "ktbPriotiry";
            this.ktbPriotiry.PopupTimeout = 1000;
            this.ktbPriotiry.SelectedItem = null;
            this.ktbPriotiry.ShowPopDown = true;
            this.ktbPriotiry.ShowPopupOnEnter = false;
            this.ktbPriotiry.Size = new Size(115, 21);
            this.ktbPriotiry.TabIndex = 44;
            this.ktbPriotiry.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(467, 65);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 13);
            this.label1.TabIndex = 45;
            this.label1.Text = "Prioridade:";
            // 
            // DlgSendMail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(751, 481);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ktbPriotiry);
            this.Controls.Add(this.btnImage);
            this.Controls.Add(this.htmlEditorControl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlActionButtons);
            this.Font = new Font("Tahoma", 8.25F);
            this.Name = "DlgSendMail";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Enviar e-mail";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.DlgSendMailLoad);
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlActionButtons.ResumeLayout(false);
            this.pnlActionButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
