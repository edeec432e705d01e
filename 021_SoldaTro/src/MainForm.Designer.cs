using TalnoZa.KurupiText;
using TalnoZa.Messages;

namespace SoldaTro {
    partial class MainForm {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer tmrToolTip;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Label lblInfo;
        private TalnoZa.Messages.MessageControl msgControl;
        private TalnoZa.KurupiText.KurupiTextBox htbEmail;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private TalnoZa.KurupiText.KurupiTextBox txtPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlControlArea;
        private System.Windows.Forms.Panel pnlInfo;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Timer timerVerifyServers;
        private TalnoZa.KurupiText.KurupiTextBox ktbSearch;
        private System.Windows.Forms.Label label2;
        private ListViewDoubleBuffer lstAccessProfile;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tmrToolTip = new System.Windows.Forms.Timer(this.components);
            this.btCancel = new System.Windows.Forms.Button();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.lstAccessProfile = new ListViewDoubleBuffer();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.pnlControlArea = new System.Windows.Forms.Panel();
            this.ktbSearch = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassword = new TalnoZa.KurupiText.KurupiTextBox();
            this.msgControl = new TalnoZa.Messages.MessageControl();
            this.htbEmail = new TalnoZa.KurupiText.KurupiTextBox();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.hdHeader = new Caldazo.Academy.Lib.Sections.HeaderControl();
            this.timerVerifyServers = new System.Windows.Forms.Timer(this.components);
            this.pnlButtons.SuspendLayout();
            this.pnlControlArea.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrToolTip
            // 
            this.tmrToolTip.Interval = 1500;
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(396, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Fechar";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 486);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(489, 38);
            this.pnlButtons.TabIndex = 1;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(394, 96);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 3;
            this.btOK.Text = "&OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(20, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(460, 20);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Digite o campo abaixo o email que registrou em seu software para conexão através da nuvem.";
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(265, 83);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(41, 13);
            this.labelPassword.TabIndex = 3;
            this.labelPassword.Text = "Senha:";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(23, 83);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(35, 13);
            this.labelUsername.TabIndex = 1;
            this.labelUsername.Text = "Email:";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nome";
            this.columnHeader1.Width = 260;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(205, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Selecione a unidade que deseja acessar :";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // lstAccessProfile
            // 
            this.lstAccessProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstAccessProfile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lstAccessProfile.FullRowSelect = true;
            this.lstAccessProfile.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstAccessProfile.Location = new System.Drawing.Point(23, 147);
            this.lstAccessProfile.Name = "lstAccessProfile";
            this.lstAccessProfile.Size = new System.Drawing.Size(446, 221);
            this.lstAccessProfile.TabIndex = 4;
            this.lstAccessProfile.UseCompatibleStateImageBehavior = false;
            this.lstAccessProfile.View = System.Windows.Forms.View.Details;
            this.lstAccessProfile.DoubleClick += new System.EventHandler(this.lstAccessProfile_DoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Servidor";
            this.columnHeader2.Width = 93;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Status";
            this.columnHeader3.Width = 71;
            // 
            // pnlControlArea
            // 
            this.pnlControlArea.Controls.Add(this.ktbSearch);
            this.pnlControlArea.Controls.Add(this.label2);
            this.pnlControlArea.Controls.Add(this.txtPassword);
            this.pnlControlArea.Controls.Add(this.btOK);
            this.pnlControlArea.Controls.Add(this.label1);
            this.pnlControlArea.Controls.Add(this.lstAccessProfile);
            this.pnlControlArea.Controls.Add(this.lblInfo);
            this.pnlControlArea.Controls.Add(this.msgControl);
            this.pnlControlArea.Controls.Add(this.htbEmail);
            this.pnlControlArea.Controls.Add(this.labelPassword);
            this.pnlControlArea.Controls.Add(this.labelUsername);
            this.pnlControlArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlArea.Location = new System.Drawing.Point(0, 71);
            this.pnlControlArea.Name = "pnlControlArea";
            this.pnlControlArea.Size = new System.Drawing.Size(489, 415);
            this.pnlControlArea.TabIndex = 2;
            // 
            // ktbSearch
            // 
            this.ktbSearch.Blocked = false;
            this.ktbSearch.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.ktbSearch.DontProcessValidating = false;
            this.ktbSearch.DontValidate = false;
            this.ktbSearch.EnableAsyncSearch = false;
            this.ktbSearch.InputType = default(KurupiTextBox.InputTypes);
            this.ktbSearch.IsDigits = false;
            this.ktbSearch.IsDropDown = false;
            this.ktbSearch.IsFloat = false;
            this.ktbSearch.Location = new System.Drawing.Point(23, 55);
            this.ktbSearch.MaxTextLength = 2147483647;
            this.ktbSearch.Name = "ktbSearch";
            this.ktbSearch.PopupTimeout = 1000;
            this.ktbSearch.SelectedItem = null;
            this.ktbSearch.ShowPopDown = false;
            this.ktbSearch.ShowPopupOnEnter = false;
            this.ktbSearch.Size = new System.Drawing.Size(446, 20);
            this.ktbSearch.TabIndex = 0;
            this.ktbSearch.UseItemsAsHeader = false;
            this.ktbSearch.Validated += new System.EventHandler(this.ktbSearch_Validated);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(199, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Palavra chave para busca de unidades :";
            // 
            // txtPassword
            // 
            this.txtPassword.Blocked = false;
            this.txtPassword.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.txtPassword.DontProcessValidating = false;
            this.txtPassword.DontValidate = false;
            this.txtPassword.EnableAsyncSearch = false;
            this.txtPassword.InputType = default(KurupiTextBox.InputTypes);
            this.txtPassword.IsDigits = false;
            this.txtPassword.IsDropDown = false;
            this.txtPassword.IsFloat = false;
            this.txtPassword.Location = new System.Drawing.Point(268, 99);
            this.txtPassword.MaxTextLength = 2147483647;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.PopupTimeout = 1000;
            this.txtPassword.SelectedItem = null;
            this.txtPassword.ShowPopDown = false;
            this.txtPassword.ShowPopupOnEnter = false;
            this.txtPassword.Size = new System.Drawing.Size(120, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseItemsAsHeader = false;
            this.txtPassword.Validated += new System.EventHandler(this.txtPassword_Validated);
            // 
            // msgControl
            // 
            this.msgControl.BackColor = System.Drawing.Color.Transparent;
            this.msgControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.msgControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msgControl.Location = new System.Drawing.Point(0, 389);
            this.msgControl.Message = "";
            this.msgControl.MsgImage = ((System.Drawing.Image)(resources.GetObject("msgControl.MsgImage")));
            this.msgControl.MsgType = default(MessageControl.EnumMessageTypes);
            this.msgControl.Name = "msgControl";
            this.msgControl.Size = new System.Drawing.Size(489, 26);
            this.msgControl.TabIndex = 2;
            this.msgControl.Visible = false;
            // 
            // htbEmail
            // 
            this.htbEmail.Blocked = false;
            this.htbEmail.CollectionBehavior = default(KurupiTextBox.CollectionFillingBehavior);
            this.htbEmail.DontProcessValidating = true;
            this.htbEmail.DontValidate = true;
            this.htbEmail.EnableAsyncSearch = false;
            this.htbEmail.InputType = default(KurupiTextBox.InputTypes);
            this.htbEmail.IsDigits = false;
            this.htbEmail.IsDropDown = false;
            this.htbEmail.IsFloat = false;
            this.htbEmail.Location = new System.Drawing.Point(26, 99);
            this.htbEmail.MaxTextLength = 2147483647;
            this.htbEmail.Name = "htbEmail";
            this.htbEmail.PopupTimeout = 1000;
            this.htbEmail.SelectedItem = null;
            this.htbEmail.ShowPopDown = true;
            this.htbEmail.ShowPopupOnEnter = false;
            this.htbEmail.Size = new System.Drawing.Size(236, 20);
            this.htbEmail.TabIndex = 1;
            this.htbEmail.UseItemsAsHeader = false;
            this.htbEmail.Validated += new System.EventHandler(this.htbEmail_Validated);
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = System.Drawing.Color.White;
            this.pnlInfo.Controls.Add(this.hdHeader);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(489, 71);
            this.pnlInfo.TabIndex = 3;
            // 
            // hdHeader
            // 
            this.hdHeader.BackColor = System.Drawing.Color.Transparent;
            this.hdHeader.Description = "Conecte-se através da nuvem.";
            this.hdHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdHeader.GifAnimated = global::SoldaTro.Properties.Resources.blue_circle;
            this.hdHeader.GifAnimatedX = 20;
            this.hdHeader.GifAnimatedY = 26;
            this.hdHeader.Image = global::SoldaTro.Properties.Resources.cloud_blue_48;
            this.hdHeader.Location = new System.Drawing.Point(0, 0);
            this.hdHeader.Name = "hdHeader";
            this.hdHeader.Size = new System.Drawing.Size(489, 71);
            this.hdHeader.TabIndex = 0;
            this.hdHeader.Title = "SoldaTro";
            // 
            // timerVerifyServers
            // 
            this.timerVerifyServers.Enabled = true;
            this.timerVerifyServers.Interval = 5000;
            this.timerVerifyServers.Tick += new System.EventHandler(this.timerVerifyServers_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 524);
            this.Controls.Add(this.pnlControlArea);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlInfo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Conexão pela Nuvem";
            this.pnlButtons.ResumeLayout(false);
            this.pnlControlArea.ResumeLayout(false);
            this.pnlControlArea.PerformLayout();
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
