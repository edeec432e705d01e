namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class TeacherInputControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.htbName = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.htbEmail = new TalnoZa.HyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.htbPassword = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.htbStatus = new TalnoZa.KurupiText.KurupiTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label14);
            this.pnlUserArea.Controls.Add(this.htbStatus);
            this.pnlUserArea.Controls.Add(this.htbEmail);
            this.pnlUserArea.Controls.Add(this.htbPassword);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbName);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbName, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbPassword, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbEmail, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbStatus, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label14, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 95);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // btCancel
            // 
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 124);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // htbName
            // 
            this.htbName.Blocked = false;
            this.htbName.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbName.DontProcessValidating = false;
            this.htbName.DontValidate = false;
            this.htbName.IsDigits = false;
            this.htbName.IsDropDown = false;
            this.htbName.Location = new System.Drawing.Point(20, 26);
            this.htbName.MaxTextLength = 2147483647;
            this.htbName.Name = "htbName";
            this.htbName.SelectedItem = null;
            this.htbName.ShowPopDown = false;
            this.htbName.Size = new System.Drawing.Size(583, 20);
            this.htbName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Nome";
            // 
            // htbEmail
            // 
            this.htbEmail.Blocked = false;
            this.htbEmail.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbEmail.DontProcessValidating = false;
            this.htbEmail.DontValidate = false;
            this.htbEmail.IsDigits = false;
            this.htbEmail.IsDropDown = false;
            this.htbEmail.Location = new System.Drawing.Point(20, 69);
            this.htbEmail.MaxTextLength = 2147483647;
            this.htbEmail.Name = "htbEmail";
            this.htbEmail.SelectedItem = null;
            this.htbEmail.ShowPopDown = false;
            this.htbEmail.Size = new System.Drawing.Size(293, 20);
            this.htbEmail.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(17, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "E-mail";
            // 
            // htbPassword
            // 
            this.htbPassword.Blocked = false;
            this.htbPassword.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbPassword.DontProcessValidating = false;
            this.htbPassword.DontValidate = false;
            this.htbPassword.IsDigits = false;
            this.htbPassword.IsDropDown = false;
            this.htbPassword.Location = new System.Drawing.Point(319, 69);
            this.htbPassword.MaxTextLength = 8;
            this.htbPassword.Name = "htbPassword";
            this.htbPassword.PasswordChar = '*';
            this.htbPassword.SelectedItem = null;
            this.htbPassword.ShowPopDown = false;
            this.htbPassword.Size = new System.Drawing.Size(139, 20);
            this.htbPassword.TabIndex = 2;
            this.htbPassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.htbPassword_MouseClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(316, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Senha";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(466, 53);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(37, 13);
            this.label14.TabIndex = 113;
            this.label14.Text = "Status";
            // 
            // htbStatus
            // 
            this.htbStatus.Blocked = true;
            this.htbStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbStatus.DontProcessValidating = false;
            this.htbStatus.DontValidate = false;
            this.htbStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbStatus.IsDigits = false;
            this.htbStatus.IsDropDown = true;
            this.htbStatus.IsFloat = false;
            this.htbStatus.Location = new System.Drawing.Point(469, 69);
            this.htbStatus.MaxTextLength = 2147483647;
            this.htbStatus.Name = "htbStatus";
            this.htbStatus.PopupTimeout = 1000;
            this.htbStatus.SelectedItem = null;
            this.htbStatus.ShowPopDown = true;
            this.htbStatus.ShowPopupOnEnter = true;
            this.htbStatus.Size = new System.Drawing.Size(134, 20);
            this.htbStatus.TabIndex = 112;
            this.htbStatus.UseItemsAsHeader = false;
            // 
            // TeacherInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "TeacherInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TalnoZa.HyperTextBox htbName;
        private System.Windows.Forms.Label label1;
        private TalnoZa.HyperTextBox htbEmail;
        private TalnoZa.HyperTextBox htbPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label14;
        private TalnoZa.KurupiText.KurupiTextBox htbStatus;
    }
}
