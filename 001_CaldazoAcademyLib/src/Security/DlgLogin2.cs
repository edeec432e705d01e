/*
 * Shows a modal login form that takes a user name or email and a password, or fills both from a
 * fingerprint reader, and lists the access profiles the chosen user may log in with. Leaving the
 * user box reloads that profile list. OK or Return sets DialogResult to OK only when a profile is
 * checked. The FormClosing handler then checks the fields and asks the login provider to validate
 * the credentials, cancelling the close on failure. On success it writes the user name, person id,
 * session time and checked profile ids into the CurrentUser and LastAuthenticatedPerson
 * singletons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Util;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.Security
{
    /// <summary>
    /// Login dialog.
    /// </summary>
    public class DlgLogin2 : Form
    {        
        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.Container components = null;
        private ILoginProvider _loginProvider;
        private Panel pnlInfo;
        private Panel pnlControlArea;
        private Panel pnlButtons;
        private Button btCancel;
        private Button btOK;
        private Label labelPassword;
        private Label labelUsername;        
        private HeaderControl hdHeader;
        private Label lblInfo;
        private Timer tmrToolTip;
        private TalnoZa.Messages.MessageControl msgControl;
        private ListView lstAccessProfile;
        private ColumnHeader columnHeader1;
        private Label label1;
        /// <summary>
        /// Set by the Load handler so its provider check runs only once.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// Keeps the arrow-key hint from being shown more than once per form instance.
        /// </summary>
        private bool _hasMessageAppeared;
        private TalnoZa.KurupiText.KurupiTextBox txtPassword;
        protected Button btnGetFingerPrint;
        private LinkLabel lnkChangeReader;
        private readonly ToolTip _toolTip = new ToolTip();
        private Timer trmStartWithoutBug;
        private ComboBox cmbEmail;

        /// <summary>
        /// Must be set before the form is shown: the Load handler throws InvalidOperationException
        /// while it is null, and OnFormClosing calls IsValidLogin on it.
        /// </summary>
        public ILoginProvider LoginProvider
        {
            get { return _loginProvider; }
            set
            {
                _loginProvider = value;
            }
        }

        /// <summary>
        /// Create a new instance of DlgLogin2 class.
        /// </summary>
        public DlgLogin2()
        {
            //Required designer instance.
            InitializeComponent();

            // Stays disabled until trmStartWithoutBug first ticks, 1000 ms after
            // InitializeComponent enables it, so no input is taken during that time.
            pnlControlArea.Enabled = false;

            // Fills the user list with the mail of each employee with status 1 who has a user
            // passport, a mail set and an access_mode above 0, plus the row whose mail is
            // 'intelliuser'.
            DataObjectRow.Select("select p.mail from person p \r\n                                            inner join employee e on p.id=e.person_id\r\n                                            inner join user_passport up on p.id=up.person_id\r\n                                                                where ( e.status=1 and mail <> '' and access_mode>0) or mail='intelliuser'").ForEach((row) => cmbEmail.Items.Add(row["mail"]));
            
            cmbEmail.Focus();
            cmbEmail.Select();

            // Drops the placeholder rows the designer added, so the list stays empty until
            // RefreshPermissions fills it.
            lstAccessProfile.Items.Clear();            
            
            // Shows the reader-switch link only when the device manager reports more than one
            // fingerprint reader.
            lnkChangeReader.Visible = SingletonPattern<Academy.Lib.Util.Devices>.Instance.Manager.GetFingerPrintReaders().Count > 1;
        }

        private void LoadMachineUserNames()
        {
            var usernames = Academy.Lib.Util.PersonUtil.GetMachineUserNames();
            foreach (string username in usernames)
            {
                cmbEmail.Items.Add(username);
            }
        }

        /// <summary>
        /// Raised as Load from base.OnLoad in the override below; fails fast when LoginProvider was
        /// never set.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            if (_isLoaded) return;
            if (_loginProvider == null) throw new InvalidOperationException("Não foi informado nenhum provedor de login");
            
            _isLoaded = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!IsHandleCreated)
                CreateHandle();

            // Queued to run after the current message is handled, so activating the form and
            // selecting the whole user text happen once loading has finished; the handle is
            // created first because BeginInvoke needs one.
            BeginInvoke(new Action(() =>
            {                
                Activate();
                Focus();
                Select();                            
                cmbEmail.Focus();
                cmbEmail.Select(0, cmbEmail.Text.Length);                
            }));
            
        }

        private void OnPnlHeaderPaint(object sender, PaintEventArgs e)
        {            
            Panel p = (Panel)sender;
            // Shared Paint handler for the three panels: draws an etched line along each panel's
            // top edge.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, p.Width, p.Height), Border3DStyle.Etched, Border3DSide.Top);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK result is checked; any other result closes the form with no validation.
            if (DialogResult == DialogResult.OK)
            {                
                // An empty user or password keeps the form open with the password text selected
                // for retyping.
                if (!ValidateFields())
                {
                    OnTxtPasswordEnter(txtPassword, EventArgs.Empty);
                    e.Cancel = true;
                    return;
                }

                var chkdItems = lstAccessProfile.Items.Cast<ListViewItem>().Where((item) => item.Checked).ToList();

                // Profile ids come from each checked item's Tag, set in RefreshPermissions; a Tag
                // that cannot convert becomes 0. For example, checked items tagged 3 and 7 give
                // [3, 7].
                var profilesId = chkdItems.Select((item) => DataConvert.ToInt64(item.Tag, 0L)).ToList();               

                // The support user's passport takes the password issued now before it is checked; the
                // profiles it gets here are asked for only once the password is right.
                EmployeeUtil.UpdateIntelliuser(null);
                // On rejected credentials the close is cancelled, so nothing below runs and
                // CurrentUser is left unchanged.
                if (!_loginProvider.IsValidLogin(cmbEmail.Text, txtPassword.Text))
                {
                    ShowErrorMessage("Senha inválida ou email incorreto.");
                    txtPassword.Focus();                    
                    OnTxtPasswordEnter(txtPassword, EventArgs.Empty);
                    e.Cancel = true;
                    return;
                }                
                // Runs only after the password was accepted, so the support user's permissions
                // dialog opens only for a valid login.
                UpdateIntelliuserLogin(cmbEmail.Text, profilesId);

                // Session state is written only here: the passport found by the typed name gives
                // the person, whose id goes to CurrentUser and LastAuthenticatedPerson, along with
                // the current time for the session permission.
                var userPassport = UserPassport.SelectByUserName(cmbEmail.Text);
                Person person = Person.GetFromUserPassportId(userPassport.Id);                
                CurrentUser.Instance.Name = userPassport.UserName;
                CurrentUser.Instance.PersonId = person.Id;
                CurrentUser.Instance.SetSessionPermissonPassword(person.Id, DateTime.Now);
                SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId = person.Id;
                // The else branch assigns a fresh empty list, so AccessProfileId never keeps
                // profiles from an earlier login.
                if (chkdItems.Count > 0)
                {
                    CurrentUser.Instance.AccessProfileId = new List<long>(profilesId);
                }
                else
                {
                    CurrentUser.Instance.AccessProfileId = new List<long>();
                }
            }
        }

        /// <summary>
        /// Checks the user first, then the password; only the first missing field is reported.
        /// </summary>
        private bool ValidateFields()
        {
            if (cmbEmail.Text.Length <= 0)
            {
                ShowErrorMessage("Preencha o usuário ou email");
                return false;

            }
            if (txtPassword.Text.Length <= 0)
            {
                ShowErrorMessage("Preencha a senha");
                return false;
            }

            return true;
        }

        private void OnEmailEnter(object sender, EventArgs e)
        {
            _toolTip.IsBalloon = true;
            _toolTip.SetToolTip(cmbEmail, "");
            _toolTip.UseAnimation = true;
        }

        private void OnTmrToolTipTick(object sender, EventArgs e)
        {
            if (!_hasMessageAppeared)
            {                
                // Placed 45 pixels above the user box, in pnlControlArea's coordinates.
                _toolTip.Show("Aperte a seta para baixo de seu teclado", pnlControlArea, cmbEmail.Location.X, cmbEmail.Location.Y - 45);
                _hasMessageAppeared = true;
            }
            // The timer stops on every tick, whether or not the hint was shown.
            tmrToolTip.Stop();
        }

        private void OnTxtPasswordEnter(object sender, EventArgs e)
        {
            txtPassword.Select(0, txtPassword.TextLength);
        }

        private void ShowErrorMessage(string message)
        {
            // Hiding before showing makes a new message redisplay even when the control is already
            // visible.
            msgControl.Hide();
            msgControl.Message = message;
            msgControl.Show();
        }

        private void UpdateIntelliuserLogin(string email, List<long> accessProfiles)
        {
            // Only the 'intelliuser' name, in any letter case, opens the permissions dialog; every
            // other user returns at once.
            if (email.ToLower() != "intelliuser")
            {
                return;
            }            
            using (var dlg = new DlgIntelliuserPermissions())
                dlg.ShowDialog();
        }

        public void ClearFields()
        {
            cmbEmail.Text = "";
            txtPassword.Clear();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            OnConfirm();
        }

        /// <summary>
        /// Setting DialogResult on a modal form starts closing it, which hands the real checks to
        /// OnFormClosing. With no profile checked the form stays open and only the message appears.
        /// </summary>
        private void OnConfirm()
        {
            if (lstAccessProfile.Items.Cast<ListViewItem>().Where((item) => item.Checked).Any())
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                ShowErrorMessage("Marque um perfil de acesso para fazer o login no programa");
                return;                
            }
            
        }

        /// <summary>
        /// Return in the profile list confirms just like OK.
        /// </summary>
        private void lstAccessProfile_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnConfirm();
            }
        }        

        private void htbEmail_Validating(object sender, CancelEventArgs e)
        {
            RefreshPermissions();
        }

        /// <summary>
        /// Rebuilds the profile list for the name in the user box. A user whose passport has a
        /// PERSON_ID gets the profiles linked to their employee record, and 'intelliuser' gets
        /// every profile. In both cases the first item is pre-checked so OK works straight away.
        /// Any other name leaves the list empty, which makes OnConfirm refuse.
        /// </summary>
        private void RefreshPermissions()
        {
            var userPassport = UserPassport.SelectByUserName(cmbEmail.Text);
            lstAccessProfile.Items.Clear();
            if (userPassport["PERSON_ID"] != null && cmbEmail.Text.ToLower() != "intelliuser")
            {
                var employee = Employee.GetByPersonId(Convert.ToInt64(userPassport["PERSON_ID"]), null);
                var profiles = RelEmployeeAccessProfile.SelectByEmployee(employee.Id);
                foreach (var profile in profiles)
                {
                    var accessProfile = new AccessProfile(profile.AccessProfileId);
                    // The profile id goes into Tag, where OnFormClosing reads it back.
                    lstAccessProfile.Items.Add(new ListViewItem(accessProfile.Description)).Tag = accessProfile.Id;
                }
                if (lstAccessProfile.Items.Count > 0)
                {                    
                    lstAccessProfile.Items[0].Checked = true;
                }
            }
            else if (cmbEmail.Text.ToLower() == "intelliuser")
            {
                foreach (var profile in AccessProfile.SelectAll())
                {
                    lstAccessProfile.Items.Add(profile.Description).Tag = profile.Id;
                }

                if (lstAccessProfile.Items.Count > 0)
                {
                    lstAccessProfile.Items[0].Checked = true;
                }
            }
        }

        /// <summary>
        /// Wired to both the password box and the form's KeyUp, so Return confirms from either.
        /// </summary>
        private void txtPassword_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnConfirm();
            }
        }

        private void btnGetFingerPrint_Click(object sender, EventArgs e)
        {
            long personId = 0;
            // A person id above 0 means the reader matched someone; any other value leaves the
            // fields unchanged. The provider used is the one chosen through lnkChangeReader.
            personId = SingletonPattern<Academy.Lib.Util.Devices>.Instance.Manager.GetPersonByBiometrics(this, SingletonPattern<AppRegistry>.Instance.UseBioAuthorizationProvider);
            if (personId > 0)
            {
                Caldazo.Academy.Lib.DataObjects.Person person = new Caldazo.Academy.Lib.DataObjects.Person(personId);
                cmbEmail.Text = person.Mail;
                txtPassword.Text = DataObjects.UserPassport.SelectByPersonId(person.Id).Password;
                // Filling the text does not raise Validating, so the profiles are reloaded here;
                // focus then moves to OK.
                this.RefreshPermissions();
                this.btOK.Focus();
            }

        }

        private void lnkChangeReader_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Stores the chosen provider in AppRegistry, where the next fingerprint read picks it
            // up.
            SingletonPattern<AppRegistry>.Instance.UseBioAuthorizationProvider = SingletonPattern<Academy.Lib.Util.Devices>.Instance.Manager.SelectBioProvider();
        }

        private void trmStartWithoutBug_Tick(object sender, EventArgs e)
        {
            // Disabled first so this handler runs only once; it then enables the input panel and
            // repeats the focus steps from OnLoad now that input is allowed.
            trmStartWithoutBug.Enabled = false;
            pnlControlArea.Enabled = true;
            cmbEmail.Focus();
            Activate();
            Focus();
            Select();
            cmbEmail.Focus();
            cmbEmail.Select(0, cmbEmail.Text.Length);
        }

        /// <summary>
        /// Raised when focus leaves the user box, so the profile list follows the typed or picked
        /// name.
        /// </summary>
        private void cmbEmail_Validating(object sender, CancelEventArgs e)
        {
            RefreshPermissions();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the two timers registered in components along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLogin2));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("olaaaaaaaaaaaaaaaaaaaa");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("");
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("olaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa");
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.lnkChangeReader = new System.Windows.Forms.LinkLabel();
            this.btnGetFingerPrint = new System.Windows.Forms.Button();
            this.txtPassword = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lstAccessProfile = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lblInfo = new System.Windows.Forms.Label();
            this.msgControl = new TalnoZa.Messages.MessageControl();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.tmrToolTip = new System.Windows.Forms.Timer(this.components);
            this.trmStartWithoutBug = new System.Windows.Forms.Timer(this.components);
            this.cmbEmail = new System.Windows.Forms.ComboBox();
            this.pnlInfo.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.hdHeader);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(285, 71);
            this.pnlInfo.TabIndex = 0;
            this.pnlInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlHeaderPaint);
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Entre com seu email e senha.";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdHeader.GifAnimated = null;
            this.hdHeader.GifAnimatedX = null;
            this.hdHeader.GifAnimatedY = null;
            this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(285, 71);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "Login";
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.cmbEmail);
            this.pnlControlArea.Controls.Add(this.lnkChangeReader);
            this.pnlControlArea.Controls.Add(this.btnGetFingerPrint);
            this.pnlControlArea.Controls.Add(this.txtPassword);
            this.pnlControlArea.Controls.Add(this.label1);
            this.pnlControlArea.Controls.Add(this.lstAccessProfile);
            this.pnlControlArea.Controls.Add(this.lblInfo);
            this.pnlControlArea.Controls.Add(this.msgControl);
            this.pnlControlArea.Controls.Add(this.labelPassword);
            this.pnlControlArea.Controls.Add(this.labelUsername);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(285, 292);
            this.pnlControlArea.TabIndex = 0;
            this.pnlControlArea.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlHeaderPaint);
            // 
            // lnkChangeReader
            // 
            this.lnkChangeReader.AutoSize = true;
            this.lnkChangeReader.Location = new System.Drawing.Point(19, 247);
            this.lnkChangeReader.Name = "lnkChangeReader";
            this.lnkChangeReader.Size = new System.Drawing.Size(210, 13);
            this.lnkChangeReader.TabIndex = 5;
            this.lnkChangeReader.TabStop = true;
            this.lnkChangeReader.Text = "Clique aqui para alterar o Leitor Biométrico";
            this.lnkChangeReader.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkChangeReader_LinkClicked);
            // 
            // btnGetFingerPrint
            // 
            this.btnGetFingerPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnGetFingerPrint.Image")));
            this.btnGetFingerPrint.Location = new System.Drawing.Point(242, 64);
            this.btnGetFingerPrint.Name = "btnGetFingerPrint";
            this.btnGetFingerPrint.Size = new System.Drawing.Size(25, 23);
            this.btnGetFingerPrint.TabIndex = 2;
            this.btnGetFingerPrint.UseVisualStyleBackColor = true;
            this.btnGetFingerPrint.Click += new System.EventHandler(this.btnGetFingerPrint_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Blocked = false;
            this.txtPassword.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.txtPassword.DontProcessValidating = false;
            this.txtPassword.DontValidate = false;
            this.txtPassword.EnableAsyncSearch = false;
            this.txtPassword.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.txtPassword.IsDigits = false;
            this.txtPassword.IsDropDown = false;
            this.txtPassword.IsFloat = false;
            this.txtPassword.Location = new System.Drawing.Point(22, 110);
            this.txtPassword.MaxTextLength = 2147483647;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.PopupTimeout = 1000;
            this.txtPassword.SelectedItem = null;
            this.txtPassword.ShowPopDown = false;
            this.txtPassword.ShowPopupOnEnter = false;
            this.txtPassword.Size = new System.Drawing.Size(245, 21);
            this.txtPassword.TabIndex = 9;
            this.txtPassword.UseItemsAsHeader = false;
            this.txtPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Perfis:";
            // 
            // lstAccessProfile
            // 
            this.lstAccessProfile.CheckBoxes = true;
            this.lstAccessProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstAccessProfile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.StateImageIndex = 0;
            listViewItem3.StateImageIndex = 0;
            listViewItem4.StateImageIndex = 0;
            listViewItem5.StateImageIndex = 0;
            listViewItem6.StateImageIndex = 0;
            listViewItem7.StateImageIndex = 0;
            listViewItem8.StateImageIndex = 0;
            this.lstAccessProfile.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8});
            this.lstAccessProfile.Location = new System.Drawing.Point(22, 158);
            this.lstAccessProfile.Name = "lstAccessProfile";
            this.lstAccessProfile.Size = new System.Drawing.Size(246, 79);
            this.lstAccessProfile.TabIndex = 4;
            this.lstAccessProfile.UseCompatibleStateImageBehavior = false;
            this.lstAccessProfile.View = System.Windows.Forms.View.Details;
            this.lstAccessProfile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstAccessProfile_KeyUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Perfis";
            this.columnHeader1.Width = 208;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(19, 3);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(260, 46);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Entre com seu email e senha cadastrados no sistema.";
            // 
            // msgControl
            // 
            this.msgControl.BackColor = System.Drawing.Color.Transparent;
            this.msgControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.msgControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msgControl.Location = new System.Drawing.Point(0, 266);
            this.msgControl.Message = "";
            this.msgControl.MsgImage = ((System.Drawing.Image)(resources.GetObject("msgControl.MsgImage")));
            this.msgControl.MsgType = TalnoZa.Messages.MessageControl.EnumMessageTypes.Error;
            this.msgControl.Name = "msgControl";
            this.msgControl.Size = new System.Drawing.Size(285, 26);
            this.msgControl.TabIndex = 2;
            this.msgControl.Visible = false;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(19, 93);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(41, 13);
            this.labelPassword.TabIndex = 3;
            this.labelPassword.Text = "Senha:";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(19, 49);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(89, 13);
            this.labelUsername.TabIndex = 1;
            this.labelUsername.Text = "Usuário ou email:";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Controls.Add(this.btOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 363);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(285, 38);
            this.pnlButtons.TabIndex = 0;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlHeaderPaint);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(192, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancelar";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(111, 6);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // tmrToolTip
            // 
            this.tmrToolTip.Interval = 1500;
            this.tmrToolTip.Tick += new System.EventHandler(this.OnTmrToolTipTick);
            // 
            // trmStartWithoutBug
            // 
            this.trmStartWithoutBug.Enabled = true;
            this.trmStartWithoutBug.Interval = 1000;
            this.trmStartWithoutBug.Tick += new System.EventHandler(this.trmStartWithoutBug_Tick);
            // 
            // cmbEmail
            // 
            this.cmbEmail.FormattingEnabled = true;
            this.cmbEmail.Location = new System.Drawing.Point(22, 64);
            this.cmbEmail.Name = "cmbEmail";
            this.cmbEmail.Size = new System.Drawing.Size(214, 21);
            this.cmbEmail.TabIndex = 8;
            this.cmbEmail.Validating += new System.ComponentModel.CancelEventHandler(this.cmbEmail_Validating);
            // 
            // DlgLogin2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(285, 401);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLogin2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyUp);
            this.pnlInfo.ResumeLayout(false);
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
