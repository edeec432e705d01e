namespace Caldazo.Academy.Lib.Security
{
    partial class DlgLogin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLogin));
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
            this.htbEmail = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.tmrToolTip = new System.Windows.Forms.Timer(this.components);
            this.trmStartWithoutBug = new System.Windows.Forms.Timer(this.components);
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
            this.pnlControlArea.Controls.Add(this.lnkChangeReader);
            this.pnlControlArea.Controls.Add(this.btnGetFingerPrint);
            this.pnlControlArea.Controls.Add(this.txtPassword);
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
            this.lnkChangeReader.TabIndex = 12;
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
            this.btnGetFingerPrint.TabIndex = 11;
            this.btnGetFingerPrint.UseVisualStyleBackColor = true;
            this.btnGetFingerPrint.Click += new System.EventHandler(this.btnGetFingerPrint_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Blocked = false;
            this.txtPassword.CollectionBehavior = default(TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior);
            this.txtPassword.DontProcessValidating = false;
            this.txtPassword.DontValidate = false;
            this.txtPassword.EnableAsyncSearch = false;
            this.txtPassword.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.txtPassword.IsDigits = false;
            this.txtPassword.IsDropDown = false;
            this.txtPassword.IsFloat = false;
            this.txtPassword.Location = new System.Drawing.Point(22, 110);
            this.txtPassword.MaxTextLength = int.MaxValue;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.PopupTimeout = 1000;
            this.txtPassword.SelectedItem = null;
            this.txtPassword.ShowPopDown = false;
            this.txtPassword.ShowPopupOnEnter = false;
            this.txtPassword.Size = new System.Drawing.Size(245, 21);
            this.txtPassword.TabIndex = 1;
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
            this.lstAccessProfile.TabIndex = 2;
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
            this.msgControl.MsgType = default(TalnoZa.Messages.MessageControl.EnumMessageTypes);
            this.msgControl.Name = "msgControl";
            this.msgControl.Size = new System.Drawing.Size(285, 26);
            this.msgControl.TabIndex = 2;
            this.msgControl.Visible = false;
            // 
            // htbEmail
            // 
            this.htbEmail.Blocked = false;
            this.htbEmail.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbEmail.DataFieldOrderBy = "";
            this.htbEmail.DataFieldText = "";
            this.htbEmail.DataFieldValue = "";
            this.htbEmail.DontProcessValidating = true;
            this.htbEmail.DontValidate = true;
            this.htbEmail.EnableAsyncSearch = true;
            this.htbEmail.InputType = default(TalnoZa.KurupiText.KurupiTextBox.InputTypes);
            this.htbEmail.IsDigits = false;
            this.htbEmail.IsDropDown = true;
            this.htbEmail.IsFloat = false;
            this.htbEmail.Limit = 10;
            this.htbEmail.Location = new System.Drawing.Point(22, 65);
            this.htbEmail.MaxTextLength = int.MaxValue;
            this.htbEmail.Name = "htbEmail";
            this.htbEmail.PopupTimeout = 300;
            this.htbEmail.QuerySQL = "";
            this.htbEmail.SelectedItem = null;
            this.htbEmail.ShowPopDown = true;
            this.htbEmail.ShowPopupOnEnter = false;
            this.htbEmail.Size = new System.Drawing.Size(220, 21);
            this.htbEmail.TabIndex = 0;
            this.htbEmail.UseItemsAsHeader = false;
            this.htbEmail.Enter += new System.EventHandler(this.OnEmailEnter);
            this.htbEmail.Validating += new System.ComponentModel.CancelEventHandler(this.htbEmail_Validating);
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
            // DlgLogin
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
            this.Name = "DlgLogin";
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

        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Panel pnlControlArea;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox htbEmail;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUsername;
        private Caldazo.Academy.Lib.Sections.HeaderControl hdHeader;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Timer tmrToolTip;
        private TalnoZa.Messages.MessageControl msgControl;
        private System.Windows.Forms.ListView lstAccessProfile;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox txtPassword;
        protected System.Windows.Forms.Button btnGetFingerPrint;
        private System.Windows.Forms.LinkLabel lnkChangeReader;
        private System.Windows.Forms.Timer trmStartWithoutBug;
    }
}
