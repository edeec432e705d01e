/*
 * A WinForms dialog for manually releasing passage through the turnstile. It shows the probable
 * block reason from an access ticket and lets the operator pick the person and a release motive
 * and add a note. An employee password authorizes the release, either typed or filled in by a
 * fingerprint read. While the dialog is open it is registered as a biometric observer, so the
 * device manager can call SendPersonId. Every close with OK goes through FormClosing, which
 * validates the password and sets EmployeeId. Callers read PersonId, AccessRasonId, Observation
 * and EmployeeId afterwards.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.Messages;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Security;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.Patterns;
using TalnoZa.Security;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.Sections.Dialogs {
    public class DlgManualAccessRason : Form, IBioIdentifier {
        /// <summary>
        /// Used in FormClosing to check the password before any user lookup.
        /// </summary>
        private readonly Security.DefaultLoginProvider _loginProvider = new Security.DefaultLoginProvider();
        private AccessTicket _accessTicket;
        /// <summary>
        /// Set to true only by SendPersonId. Any later edit of the password clears it, so a typed
        /// password never counts as a biometric confirmation.
        /// </summary>
        public bool _biometricConfirmed;

        private IContainer components;
        private HeaderControl headerControl1;
        private Button btCancel;
        private Button btOK;
        private Panel pnlButtons;
        private Panel pnlInfo;
        private Panel pnlControlArea;
        private Label label3;
        private QueryKurupiTextBox ktbPerson;
        private Label label1;
        private QueryKurupiTextBox ktbAccessMotiveRason;
        private Label lblRason;
        private Label label2;
        private TextBox tbObservation;
        private Label label4;
        protected Label lblInfo;
        private CheckBox chkBiometric;
        private GroupBox gbBiometrics;
        private LinkLabel lnkChangeReader;
        private Label label5;
        private PictureBox pictureBox1;
        private Panel mainPanel;
        protected TalnoZa.Messages.MessageControl msgControl;
        private KurupiTextBox ktbPassword;

        #region contructors

        public DlgManualAccessRason( AccessTicket accessTicket ) {
            InitializeComponent();
            // SendPersonId assigns the password text before setting the flag, so this handler's
            // reset runs first and does not undo the confirmation.
            ktbPassword.TextChanged += ( sender , args ) => _biometricConfirmed = false;
            // If this assignment changes the state, the CheckStateChanged handler wired in
            // InitializeComponent also runs. UpdateProvider is called again below so the panel is
            // set even when the state does not change.
            chkBiometric.Checked = SingletonPattern<AppRegistry>.Instance.UseBioAuthorization;
            UpdateProvider();
            _accessTicket = accessTicket;
            lblRason.Text = string.Empty;

            // Placeholder item with value -1, selected until a real person is chosen.
            ktbPerson.Items.Add( new KurupiTextItem( "Não identificado" , -1 ) );
            ktbPerson.SelectItemByText( "Não identificado" );

            ktbAccessMotiveRason.Items.Add( new KurupiTextItem( "Não especificado" , -1 ) );
            ktbAccessMotiveRason.SelectItemByText( "Não especificado" );
            if( _accessTicket != null ) {
                lblRason.Text = ( (EnumAccessError) _accessTicket.AccessError ).GetDescription();
                if( _accessTicket.PersonId > 0 ) {
                    var person = new Person( _accessTicket.PersonId );
                    // Matches the full_name format built by QuerySQL: the code padded to six
                    // digits, a space, then the name. For example, code 42 gives "000042 "
                    // followed by the name.
                    ktbPerson.SelectItemByText( string.Format( "{0:d6} {1}" , person.Code , person.Name ) );
                }
            }

            // Covers a null ticket or an error whose description is empty.
            if( lblRason.Text == string.Empty ) {
                lblRason.Text = "Nenhum";
            }
        }

        #endregion

        protected override void OnLoad( EventArgs e ) {
            base.OnLoad( e );
            // Paired with the unregister call in OnClosed, so fingerprint reads reach this form
            // only while it is open.
            SingletonPattern<Devices>.Instance.Manager.RegisterBioObserver( this );
            this.ActiveControl = ktbPassword;
        }

        protected override void OnClosed( EventArgs e ) {
            SingletonPattern<Devices>.Instance.Manager.UnregisterBioObserver( this );
            base.OnClosed( e );
        }

        public void SendPersonId( long personId ) {
            // BeginInvoke runs the update on the form's UI thread, whichever thread calls this
            // method.
            BeginInvoke( new Action( () => {
                ktbPassword.Text = UserPassport.SelectByPersonId( personId ).Password;
                if( ktbPassword.Text != string.Empty ) {
                    _biometricConfirmed = true;
                    // Setting DialogResult closes the modal dialog, which still passes through the
                    // FormClosing validation, now with the flag set.
                    DialogResult = DialogResult.OK;
                } else {
                    ShowErrorMessage( "Usuário sem acesso ao sistema" );
                }
            } ) );
        }

        public string ProviderName { get; set; }

        /// <summary>
        /// Enables the biometric group to match the checkbox. It prefers the saved reader if it is
        /// still connected, and otherwise falls back to the first reader and saves that choice.
        /// With no readers, the previous ProviderName is written back unchanged. The change-reader
        /// link is shown only when more than one reader exists.
        /// </summary>
        private void UpdateProvider() {
            gbBiometrics.Enabled = chkBiometric.Checked;
            lnkChangeReader.Visible = SingletonPattern<Devices>.Instance.Manager.GetFingerPrintReaders().Count>1;
            if( !chkBiometric.Checked ) {
                // Fixed name for the disabled state. The saved provider setting is left untouched.
                ProviderName = "XXXXXXXXXXXXXXX";
                return;
            }
            var readers = SingletonPattern<Devices>.Instance.Manager.GetFingerPrintReaders().ToList();
            if( SingletonPattern<AppRegistry>.Instance.UseBioAuthorizationProvider != string.Empty ) {
                if( readers.Any( item => item.Value.Equals( SingletonPattern<AppRegistry>.Instance.UseBioAuthorizationProvider ) ) ) {
                    ProviderName = SingletonPattern<AppRegistry>.Instance.UseBioAuthorizationProvider;
                    return;
                }
            }
            if( readers.Count > 0 ) {
                ProviderName = readers.Select( item => item.Value ).First();
            }
            SingletonPattern<AppRegistry>.Instance.UseBioAuthorizationProvider = ProviderName;
        }

        protected void ShowErrorMessage( string message ) {
            // Hiding first makes a repeated message show again.
            msgControl.Hide();
            msgControl.Message = message;
            msgControl.Show();
        }

        private void DlgManualAccessRason_FormClosing( object sender , FormClosingEventArgs e ) {
            // Only an OK close is validated. Cancel closes without checks.
            if( DialogResult != DialogResult.OK ) {
                return;
            }
            if( ktbPassword.Text == string.Empty ) {
                ShowErrorMessage( "Digite sua senha." );
                e.Cancel = true;
                return;
            }
            if( !_loginProvider.IsValidLogin( ktbPassword.Text ) ) {
                ShowErrorMessage( "Senha inválida." );
                e.Cancel = true;
                return;
            }

            // Looks up the user passport by the password that has just been validated, using its
            // "ID" column.
            var user = new UserPassport( Convert.ToInt64( UserPassport.SelectByPassword( ktbPassword.Text )[ "ID" ] ) );
            // Users with AccessMode 2 may authorize only through a fingerprint read.
            if( user.AccessMode == 2 && !_biometricConfirmed ) {
                ShowErrorMessage( "Você só pode fazer essa operação por biometria." );
                e.Cancel = true;
                return;
            }

            // When the current user is named "intelliuser" and the passport Id is 0, a valid
            // IntelliUser check assigns the fixed EmployeeId -1000 instead of looking up an
            // employee.
            if( CurrentUser.Instance.Name.ToLower() == "intelliuser" && user.Id == 0 ) {
                var intelliuser = new IntelliUser( ktbPassword.Text );
                if( intelliuser.IsValid ) {
                    EmployeeId = -1000;
                    return;
                }
            }
            // Obtém o funcionário que esta liberando o acesso
            EmployeeId = Employee.GetByPersonId( user.PersonId , null ).Id;
        }

        /// <summary>
        /// Returns 0 when the selected value cannot be converted.
        /// </summary>
        public long PersonId {
            get { return DataConvert.ToInt64( ktbPerson.SelectedValue , 0 ); }
        }

        public long AccessRasonId {
            get { return DataConvert.ToInt64( ktbAccessMotiveRason.SelectedValue , 0 ); }
        }

        public string Observation {
            get { return tbObservation.Text; }
        }

        /// <summary>
        /// Assigned only by FormClosing on a successful OK close.
        /// </summary>
        public long EmployeeId { get; set; }

        private void chkBiometric_CheckStateChanged( object sender , EventArgs e ) {
            // Saves the choice to the registry so the next dialog opens with the same state.
            SingletonPattern<AppRegistry>.Instance.UseBioAuthorization = chkBiometric.Checked;
            UpdateProvider();
        }

        private void lnkChangeReader_LinkClicked( object sender , LinkLabelLinkClickedEventArgs e ) {
            // Saves the reader chosen through the device manager and uses it right away.
            SingletonPattern<AppRegistry>.Instance.UseBioAuthorizationProvider = SingletonPattern<Devices>.Instance.Manager.SelectBioProvider();
            ProviderName = SingletonPattern<AppRegistry>.Instance.UseBioAuthorizationProvider;
        }

        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the layout and wires CheckStateChanged, LinkClicked and FormClosing. Both buttons
        /// close the dialog through their DialogResult values.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager( typeof( DlgManualAccessRason ) );
            btCancel = new Button();
            btOK = new Button();
            pnlButtons = new Panel();
            pnlInfo = new Panel();
            headerControl1 = new HeaderControl();
            pnlControlArea = new Panel();
            mainPanel = new Panel();
            ktbPassword = new KurupiTextBox();
            msgControl = new TalnoZa.Messages.MessageControl();
            label3 = new Label();
            chkBiometric = new CheckBox();
            ktbPerson = new QueryKurupiTextBox();
            gbBiometrics = new GroupBox();
            lnkChangeReader = new LinkLabel();
            label5 = new Label();
            pictureBox1 = new PictureBox();
            ktbAccessMotiveRason = new QueryKurupiTextBox();
            label1 = new Label();
            lblInfo = new Label();
            label2 = new Label();
            tbObservation = new TextBox();
            lblRason = new Label();
            label4 = new Label();
            pnlButtons.SuspendLayout();
            pnlInfo.SuspendLayout();
            pnlControlArea.SuspendLayout();
            mainPanel.SuspendLayout();
            gbBiometrics.SuspendLayout();
            ( (ISupportInitialize) pictureBox1 ).BeginInit();
            SuspendLayout();
            //
            // btCancel
            //
            btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point( 247 , 6 );
            btCancel.Name = "btCancel";
            btCancel.Size = new Size( 75 , 23 );
            btCancel.TabIndex = 1;
            btCancel.Text = "&Cancelar";
            btCancel.UseVisualStyleBackColor = true;
            //
            // btOK
            //
            btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btOK.DialogResult = DialogResult.OK;
            btOK.Location = new Point( 166 , 6 );
            btOK.Name = "btOK";
            btOK.Size = new Size( 75 , 23 );
            btOK.TabIndex = 0;
            btOK.Text = "&OK";
            btOK.UseVisualStyleBackColor = true;
            //
            // pnlButtons
            //
            pnlButtons.Controls.Add( btCancel );
            pnlButtons.Controls.Add( btOK );
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Location = new Point( 0 , 459 );
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new Size( 327 , 38 );
            pnlButtons.TabIndex = 13;
            //
            // pnlInfo
            //
            pnlInfo.BackColor = Color.White;
            pnlInfo.Controls.Add( headerControl1 );
            pnlInfo.Dock = DockStyle.Top;
            pnlInfo.Location = new Point( 0 , 0 );
            pnlInfo.Name = "pnlInfo";
            pnlInfo.Size = new Size( 327 , 71 );
            pnlInfo.TabIndex = 11;
            //
            // headerControl1
            //
            headerControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            headerControl1.BackColor = Color.Transparent;
            headerControl1.Description = "Libera manualmente a passagem pela catraca.";
            headerControl1.GifAnimated = null;
            headerControl1.GifAnimatedX = null;
            headerControl1.GifAnimatedY = null;
            headerControl1.Image = Resources.turnstile_silver_48;
            headerControl1.Location = new Point( 0 , 0 );
            headerControl1.Name = "headerControl1";
            headerControl1.Size = new Size( 327 , 71 );
            headerControl1.TabIndex = 0;
            headerControl1.Title = "Liberação Manual";
            //
            // pnlControlArea
            //
            pnlControlArea.Controls.Add( mainPanel );
            pnlControlArea.Dock = DockStyle.Fill;
            pnlControlArea.Location = new Point( 0 , 0 );
            pnlControlArea.Name = "pnlControlArea";
            pnlControlArea.Size = new Size( 327 , 497 );
            pnlControlArea.TabIndex = 12;
            //
            // mainPanel
            //
            mainPanel.Controls.Add( ktbPassword );
            mainPanel.Controls.Add( msgControl );
            mainPanel.Controls.Add( label3 );
            mainPanel.Controls.Add( chkBiometric );
            mainPanel.Controls.Add( ktbPerson );
            mainPanel.Controls.Add( gbBiometrics );
            mainPanel.Controls.Add( ktbAccessMotiveRason );
            mainPanel.Controls.Add( label1 );
            mainPanel.Controls.Add( lblInfo );
            mainPanel.Controls.Add( label2 );
            mainPanel.Controls.Add( tbObservation );
            mainPanel.Controls.Add( lblRason );
            mainPanel.Controls.Add( label4 );
            mainPanel.Location = new Point( 0 , 71 );
            mainPanel.Name = "mainPanel";
            mainPanel.Size = new Size( 327 , 388 );
            mainPanel.TabIndex = 24;
            //
            // ktbPassword
            //
            ktbPassword.Blocked = false;
            ktbPassword.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Simple;
            ktbPassword.DontProcessValidating = false;
            ktbPassword.DontValidate = false;
            ktbPassword.InputType = KurupiTextBox.InputTypes.String;
            ktbPassword.IsDigits = false;
            ktbPassword.IsDropDown = false;
            ktbPassword.IsFloat = false;
            ktbPassword.Location = new Point( 27 , 228 );
            ktbPassword.MaxTextLength = int.MaxValue;
            ktbPassword.Name = "ktbPassword";
            ktbPassword.PasswordChar = '*';
            ktbPassword.PopupTimeout = 1000;
            ktbPassword.SelectedItem = null;
            ktbPassword.ShowPopDown = false;
            ktbPassword.ShowPopupOnEnter = false;
            ktbPassword.Size = new Size( 278 , 20 );
            ktbPassword.TabIndex = 25;
            ktbPassword.UseItemsAsHeader = false;
            //
            // msgControl
            //
            msgControl.BackColor = Color.Transparent;
            msgControl.Dock = DockStyle.Bottom;
            msgControl.Font = new Font( "Tahoma" , 8.25F , FontStyle.Regular , GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            msgControl.Location = new Point( 0 , 362 );
            msgControl.Message = "";
            msgControl.MsgImage = (Image) resources.GetObject( "msgControl.MsgImage" );
            msgControl.MsgType = TalnoZa.Messages.MessageControl.EnumMessageTypes.Info;
            msgControl.Name = "msgControl";
            msgControl.Size = new Size( 327 , 26 );
            msgControl.TabIndex = 24;
            msgControl.Visible = false;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Font = new Font( "Microsoft Sans Serif" , 8.25F , FontStyle.Regular , GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            label3.Location = new Point( 22 , 6 );
            label3.Name = "label3";
            label3.Size = new Size( 38 , 13 );
            label3.TabIndex = 11;
            label3.Text = "Nome:";
            //
            // chkBiometric
            //
            chkBiometric.AutoSize = true;
            chkBiometric.Location = new Point( 31 , 253 );
            chkBiometric.Name = "chkBiometric";
            chkBiometric.Size = new Size( 183 , 17 );
            chkBiometric.TabIndex = 23;
            chkBiometric.Text = "Ativar reconhecimento biométrico";
            chkBiometric.UseVisualStyleBackColor = true;
            chkBiometric.CheckStateChanged += new EventHandler( chkBiometric_CheckStateChanged );
            //
            // ktbPerson
            //
            ktbPerson.Blocked = true;
            ktbPerson.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            ktbPerson.DataFieldOrderBy = "name";
            ktbPerson.DataFieldText = "full_NAME";
            ktbPerson.DataFieldValue = "ID";
            ktbPerson.DontProcessValidating = false;
            ktbPerson.DontValidate = false;
            ktbPerson.InputType = KurupiTextBox.InputTypes.String;
            ktbPerson.IsDigits = false;
            ktbPerson.IsDropDown = true;
            ktbPerson.IsFloat = false;
            ktbPerson.Limit = 20;
            ktbPerson.Location = new Point( 25 , 22 );
            ktbPerson.MaxTextLength = int.MaxValue;
            ktbPerson.Name = "ktbPerson";
            ktbPerson.PopupTimeout = 300;
            ktbPerson.QuerySQL = "select * from ( SELECT per.ID  as id , lpad( per.code,6,'0') || ' ' ||  per.NAME as full_name, per.name FROM  PERSON per )";
            ktbPerson.SelectedItem = null;
            ktbPerson.ShowPopDown = true;
            ktbPerson.ShowPopupOnEnter = false;
            ktbPerson.Size = new Size( 280 , 20 );
            ktbPerson.TabIndex = 0;
            ktbPerson.UseItemsAsHeader = true;
            //
            // gbBiometrics
            //
            gbBiometrics.Controls.Add( lnkChangeReader );
            gbBiometrics.Controls.Add( label5 );
            gbBiometrics.Controls.Add( pictureBox1 );
            gbBiometrics.Location = new Point( 25 , 253 );
            gbBiometrics.Name = "gbBiometrics";
            gbBiometrics.Size = new Size( 280 , 94 );
            gbBiometrics.TabIndex = 22;
            gbBiometrics.TabStop = false;
            //
            // lnkChangeReader
            //
            lnkChangeReader.AutoSize = true;
            lnkChangeReader.Location = new Point( 14 , 66 );
            lnkChangeReader.Name = "lnkChangeReader";
            lnkChangeReader.Size = new Size( 153 , 13 );
            lnkChangeReader.TabIndex = 11;
            lnkChangeReader.TabStop = true;
            lnkChangeReader.Text = "Clique aqui para alterar o Leitor";
            lnkChangeReader.LinkClicked += new LinkLabelLinkClickedEventHandler( lnkChangeReader_LinkClicked );
            //
            // label5
            //
            label5.Location = new Point( 14 , 34 );
            label5.Name = "label5";
            label5.Size = new Size( 159 , 45 );
            label5.TabIndex = 8;
            label5.Text = "Posicione seu dedo no leitor para identificação biométrica.";
            //
            // pictureBox1
            //
            pictureBox1.Image = Resources.fingerprint_reader_48;
            pictureBox1.InitialImage = (Image) resources.GetObject( "pictureBox1.InitialImage" );
            pictureBox1.Location = new Point( 211 , 34 );
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size( 48 , 45 );
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            //
            // ktbAccessMotiveRason
            //
            ktbAccessMotiveRason.Blocked = true;
            ktbAccessMotiveRason.CollectionBehavior = KurupiTextBox.CollectionFillingBehavior.Complex;
            ktbAccessMotiveRason.DataFieldOrderBy = "description";
            ktbAccessMotiveRason.DataFieldText = "description";
            ktbAccessMotiveRason.DataFieldValue = "ID";
            ktbAccessMotiveRason.DontProcessValidating = false;
            ktbAccessMotiveRason.DontValidate = false;
            ktbAccessMotiveRason.InputType = KurupiTextBox.InputTypes.String;
            ktbAccessMotiveRason.IsDigits = false;
            ktbAccessMotiveRason.IsDropDown = true;
            ktbAccessMotiveRason.IsFloat = false;
            ktbAccessMotiveRason.Limit = 20;
            ktbAccessMotiveRason.Location = new Point( 25 , 111 );
            ktbAccessMotiveRason.MaxTextLength = int.MaxValue;
            ktbAccessMotiveRason.Name = "ktbAccessMotiveRason";
            ktbAccessMotiveRason.PopupTimeout = 300;
            ktbAccessMotiveRason.QuerySQL = "select * from access_rason";
            ktbAccessMotiveRason.SelectedItem = null;
            ktbAccessMotiveRason.ShowPopDown = true;
            ktbAccessMotiveRason.ShowPopupOnEnter = false;
            ktbAccessMotiveRason.Size = new Size( 280 , 20 );
            ktbAccessMotiveRason.TabIndex = 1;
            ktbAccessMotiveRason.UseItemsAsHeader = true;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Font = new Font( "Microsoft Sans Serif" , 8.25F , FontStyle.Regular , GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            label1.Location = new Point( 22 , 95 );
            label1.Name = "label1";
            label1.Size = new Size( 103 , 13 );
            label1.TabIndex = 13;
            label1.Text = "Motivo de liberação:";
            //
            // lblInfo
            //
            lblInfo.Location = new Point( 24 , 210 );
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size( 281 , 14 );
            lblInfo.TabIndex = 21;
            lblInfo.Text = "Senha do funcionário responsável pela liberação:";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Font = new Font( "Microsoft Sans Serif" , 8.25F , FontStyle.Regular , GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            label2.Location = new Point( 22 , 50 );
            label2.Name = "label2";
            label2.Size = new Size( 147 , 13 );
            label2.TabIndex = 15;
            label2.Text = "Motivo provável de bloqueio :";
            //
            // tbObservation
            //
            tbObservation.Location = new Point( 25 , 157 );
            tbObservation.Multiline = true;
            tbObservation.Name = "tbObservation";
            tbObservation.Size = new Size( 280 , 44 );
            tbObservation.TabIndex = 2;
            //
            // lblRason
            //
            lblRason.AutoSize = true;
            lblRason.Font = new Font( "Microsoft Sans Serif" , 9.75F , FontStyle.Regular , GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            lblRason.Location = new Point( 22 , 69 );
            lblRason.Name = "lblRason";
            lblRason.Size = new Size( 182 , 16 );
            lblRason.TabIndex = 16;
            lblRason.Text = "Motivo provável de bloqueio ";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Font = new Font( "Microsoft Sans Serif" , 8.25F , FontStyle.Regular , GraphicsUnit.Point , ( (byte) ( 0 ) ) );
            label4.Location = new Point( 22 , 140 );
            label4.Name = "label4";
            label4.Size = new Size( 76 , 13 );
            label4.TabIndex = 17;
            label4.Text = "Observações :";
            //
            // DlgManualAccessRason
            //
            AutoScaleDimensions = new SizeF( 6F , 13F );
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size( 327 , 497 );
            Controls.Add( pnlButtons );
            Controls.Add( pnlInfo );
            Controls.Add( pnlControlArea );
            Name = "DlgManualAccessRason";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Liberação de passagem";
            FormClosing += new FormClosingEventHandler( DlgManualAccessRason_FormClosing );
            pnlButtons.ResumeLayout( false );
            pnlInfo.ResumeLayout( false );
            pnlControlArea.ResumeLayout( false );
            mainPanel.ResumeLayout( false );
            mainPanel.PerformLayout();
            gbBiometrics.ResumeLayout( false );
            gbBiometrics.PerformLayout();
            ( (ISupportInitialize) pictureBox1 ).EndInit();
            ResumeLayout( false );
        }
    }
}
