using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections.Controls
{
    public partial class PersonContactInfoUserControl
    {


        protected TalnoZa.KurupiText.KurupiTextBox htbMail;
        protected TalnoZa.KurupiText.KurupiTextBox htbCellphone;
        protected TalnoZa.KurupiText.KurupiTextBox htbPhone;
        protected Label label18;
        protected Label label13;
        protected Label label16;

        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
            this.htbMail = new TalnoZa.KurupiText.KurupiTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.htbCellphone = new TalnoZa.KurupiText.PhoneTextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.htbPhone = new TalnoZa.KurupiText.PhoneTextBox();
            this.SuspendLayout();
            // 
            // htbMail
            // 
            this.htbMail.Blocked = false;
            this.htbMail.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbMail.DontProcessValidating = false;
            this.htbMail.DontValidate = false;
            this.htbMail.IsDigits = false;
            this.htbMail.IsDropDown = false;
            this.htbMail.Location = new System.Drawing.Point(20, 26);
            this.htbMail.MaxTextLength = 2147483647;
            this.htbMail.Name = "htbMail";
            this.htbMail.SelectedItem = null;
            this.htbMail.ShowPopDown = false;
            this.htbMail.Size = new System.Drawing.Size(362, 20);
            this.htbMail.TabIndex = 0;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(385, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(107, 13);
            this.label13.TabIndex = 64;
            this.label13.Text = "Telefone Residencial";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(17, 10);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(36, 13);
            this.label18.TabIndex = 66;
            this.label18.Text = "E-Mail";
            // 
            // htbCellphone
            // 
            this.htbCellphone.Blocked = false;
            this.htbCellphone.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbCellphone.DontProcessValidating = false;
            this.htbCellphone.DontValidate = false;
            this.htbCellphone.IsDigits = false;
            this.htbCellphone.IsDropDown = false;
            this.htbCellphone.Location = new System.Drawing.Point(503, 26);
            this.htbCellphone.MaxTextLength = 2147483647;
            this.htbCellphone.Name = "htbCellphone";
            this.htbCellphone.SelectedItem = null;
            this.htbCellphone.ShowPopDown = false;
            this.htbCellphone.Size = new System.Drawing.Size(111, 20);
            this.htbCellphone.TabIndex = 2;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(500, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(39, 13);
            this.label16.TabIndex = 65;
            this.label16.Text = "Celular";
            // 
            // htbPhone
            // 
            this.htbPhone.Blocked = false;
            this.htbPhone.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbPhone.DontProcessValidating = false;
            this.htbPhone.DontValidate = false;
            this.htbPhone.IsDigits = false;
            this.htbPhone.IsDropDown = false;
            this.htbPhone.Location = new System.Drawing.Point(388, 26);
            this.htbPhone.MaxTextLength = 2147483647;
            this.htbPhone.Name = "htbPhone";
            this.htbPhone.SelectedItem = null;
            this.htbPhone.ShowPopDown = false;
            this.htbPhone.Size = new System.Drawing.Size(109, 20);
            this.htbPhone.TabIndex = 1;
            // 
            // PersonContactInfoUserControl
            // 
            this.Controls.Add(this.htbMail);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.htbCellphone);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.htbPhone);
            this.Name = "PersonContactInfoUserControl";
            this.Size = new System.Drawing.Size(625, 170);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


    }
}
