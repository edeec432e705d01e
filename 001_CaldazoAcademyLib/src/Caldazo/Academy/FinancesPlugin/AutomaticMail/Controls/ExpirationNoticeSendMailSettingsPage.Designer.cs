namespace Caldazo.Academy.FinancesPlugin.AutomaticMail.Controls
{
    partial class ExpirationNoticeSendMailSettingsPage
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private System.Windows.Forms.CheckBox chbActivateAutomaticEmails;
        private System.Windows.Forms.TextBox txbMissingDaysToSendEmail;
        private System.Windows.Forms.Label label3;
        private TalnoZa.HyperTextBox htbMailSubject;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbSettings;
        private TalnoZa.HyperTextBox htbOtherAddress;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnImage;
        private MSDN.Html.Editor.HtmlEditorControl htmlEditorControl;
        private TalnoZa.KurupiText.KurupiTextBox ktbSchemeFidelity;

        private void InitializeComponent() {
            this.chbActivateAutomaticEmails = new System.Windows.Forms.CheckBox();
            this.txbMissingDaysToSendEmail = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.htbMailSubject = new TalnoZa.HyperTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbSettings = new System.Windows.Forms.ComboBox();
            this.htbOtherAddress = new TalnoZa.HyperTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnImage = new System.Windows.Forms.Button();
            this.htmlEditorControl = new MSDN.Html.Editor.HtmlEditorControl();
            this.ktbSchemeFidelity = new TalnoZa.KurupiText.KurupiTextBox();
            this.SuspendLayout();
            // 
            // chbActivateAutomaticEmails
            // 
            this.chbActivateAutomaticEmails.AutoSize = true;
            this.chbActivateAutomaticEmails.Location = new System.Drawing.Point(16, 13);
            this.chbActivateAutomaticEmails.Name = "chbActivateAutomaticEmails";
            this.chbActivateAutomaticEmails.Size = new System.Drawing.Size(291, 17);
            this.chbActivateAutomaticEmails.TabIndex = 22;
            this.chbActivateAutomaticEmails.Text = "Ativar envio de e-mails automáticos para planos faltando";
            this.chbActivateAutomaticEmails.UseVisualStyleBackColor = true;
            this.chbActivateAutomaticEmails.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // txbMissingDaysToSendEmail
            // 
            this.txbMissingDaysToSendEmail.Enabled = false;
            this.txbMissingDaysToSendEmail.Location = new System.Drawing.Point(313, 11);
            this.txbMissingDaysToSendEmail.Name = "txbMissingDaysToSendEmail";
            this.txbMissingDaysToSendEmail.Size = new System.Drawing.Size(41, 20);
            this.txbMissingDaysToSendEmail.TabIndex = 23;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(360, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "dias para vencer.";
            // 
            // htbMailSubject
            // 
            this.htbMailSubject.Blocked = false;
            this.htbMailSubject.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbMailSubject.DontProcessValidating = false;
            this.htbMailSubject.DontValidate = false;
            this.htbMailSubject.Enabled = false;
            this.htbMailSubject.IsDigits = false;
            this.htbMailSubject.IsDropDown = false;
            this.htbMailSubject.Location = new System.Drawing.Point(60, 36);
            this.htbMailSubject.MaxTextLength = 2147483647;
            this.htbMailSubject.Name = "htbMailSubject";
            this.htbMailSubject.SelectedItem = null;
            this.htbMailSubject.ShowPopDown = false;
            this.htbMailSubject.Size = new System.Drawing.Size(397, 20);
            this.htbMailSubject.TabIndex = 31;
            this.htbMailSubject.Text = "$NOME_DA_ACADEMIA$";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 32;
            this.label4.Text = "Assunto";
            // 
            // cmbSettings
            // 
            this.cmbSettings.DisplayMember = "Text";
            this.cmbSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSettings.FormattingEnabled = true;
            this.cmbSettings.Location = new System.Drawing.Point(60, 62);
            this.cmbSettings.Name = "cmbSettings";
            this.cmbSettings.Size = new System.Drawing.Size(123, 21);
            this.cmbSettings.TabIndex = 34;
            this.cmbSettings.ValueMember = "Tag";
            this.cmbSettings.SelectedIndexChanged += new System.EventHandler(this.cmbSettings_SelectedIndexChanged);
            // 
            // htbOtherAddress
            // 
            this.htbOtherAddress.Blocked = false;
            this.htbOtherAddress.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbOtherAddress.DontProcessValidating = false;
            this.htbOtherAddress.DontValidate = false;
            this.htbOtherAddress.Enabled = false;
            this.htbOtherAddress.IsDigits = false;
            this.htbOtherAddress.IsDropDown = false;
            this.htbOtherAddress.Location = new System.Drawing.Point(189, 62);
            this.htbOtherAddress.MaxTextLength = 2147483647;
            this.htbOtherAddress.Name = "htbOtherAddress";
            this.htbOtherAddress.SelectedItem = null;
            this.htbOtherAddress.ShowPopDown = false;
            this.htbOtherAddress.Size = new System.Drawing.Size(268, 20);
            this.htbOtherAddress.TabIndex = 35;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 65);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 36;
            this.label7.Text = "Enviar";
            // 
            // btnImage
            // 
            this.btnImage.Location = new System.Drawing.Point(481, 59);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(145, 23);
            this.btnImage.TabIndex = 10;
            this.btnImage.Text = "Inserir Imagem";
            this.btnImage.UseVisualStyleBackColor = true;
            this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
            // 
            // htmlEditorControl
            // 
            this.htmlEditorControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.htmlEditorControl.InnerText = null;
            this.htmlEditorControl.Location = new System.Drawing.Point(16, 89);
            this.htmlEditorControl.Name = "htmlEditorControl";
            this.htmlEditorControl.Size = new System.Drawing.Size(610, 261);
            this.htmlEditorControl.TabIndex = 40;
            // 
            // ktbSchemeFidelity
            // 
            this.ktbSchemeFidelity.Blocked = false;
            this.ktbSchemeFidelity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbSchemeFidelity.DontProcessValidating = false;
            this.ktbSchemeFidelity.DontValidate = false;
            this.ktbSchemeFidelity.EnableAsyncSearch = false;
            this.ktbSchemeFidelity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbSchemeFidelity.IsDigits = false;
            this.ktbSchemeFidelity.IsDropDown = false;
            this.ktbSchemeFidelity.IsFloat = false;
            this.ktbSchemeFidelity.Location = new System.Drawing.Point(457, 11);
            this.ktbSchemeFidelity.MaxTextLength = 2147483647;
            this.ktbSchemeFidelity.Name = "ktbSchemeFidelity";
            this.ktbSchemeFidelity.PopupTimeout = 1000;
            this.ktbSchemeFidelity.SelectedItem = null;
            this.ktbSchemeFidelity.ShowPopDown = true;
            this.ktbSchemeFidelity.ShowPopupOnEnter = true;
            this.ktbSchemeFidelity.Size = new System.Drawing.Size(169, 20);
            this.ktbSchemeFidelity.TabIndex = 4;
            this.ktbSchemeFidelity.UseItemsAsHeader = false;
            // 
            // ExpirationNoticeSendMailSettingsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ktbSchemeFidelity);
            this.Controls.Add(this.btnImage);
            this.Controls.Add(this.htmlEditorControl);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.htbOtherAddress);
            this.Controls.Add(this.cmbSettings);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.htbMailSubject);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txbMissingDaysToSendEmail);
            this.Controls.Add(this.chbActivateAutomaticEmails);
            this.Name = "ExpirationNoticeSendMailSettingsPage";
            this.Size = new System.Drawing.Size(640, 387);
            this.Controls.SetChildIndex(this.chbActivateAutomaticEmails, 0);
            this.Controls.SetChildIndex(this.txbMissingDaysToSendEmail, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.htbMailSubject, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.cmbSettings, 0);
            this.Controls.SetChildIndex(this.htbOtherAddress, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.htmlEditorControl, 0);
            this.Controls.SetChildIndex(this.btnImage, 0);
            this.Controls.SetChildIndex(this.ktbSchemeFidelity, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
