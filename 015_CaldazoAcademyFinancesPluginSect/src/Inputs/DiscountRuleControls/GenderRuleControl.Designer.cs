namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class GenderRuleControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        private void InitializeComponent()
        {
            this.lbFamilyMember = new System.Windows.Forms.Label();
            this.htbGender = new TalnoZa.KurupiText.KurupiTextBox();
            this.SuspendLayout();
            // 
            // lbFamilyMember
            // 
            this.lbFamilyMember.AutoSize = true;
            this.lbFamilyMember.Location = new System.Drawing.Point(-3, 0);
            this.lbFamilyMember.Name = "lbFamilyMember";
            this.lbFamilyMember.Size = new System.Drawing.Size(34, 13);
            this.lbFamilyMember.TabIndex = 55;
            this.lbFamilyMember.Text = "Sexo:";
            // 
            // htbGender
            // 
            this.htbGender.Blocked = false;
            this.htbGender.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbGender.DontProcessValidating = false;
            this.htbGender.DontValidate = false;
            this.htbGender.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbGender.IsDigits = false;
            this.htbGender.IsDropDown = true;
            this.htbGender.IsFloat = false;
            this.htbGender.Location = new System.Drawing.Point(0, 16);
            this.htbGender.MaxTextLength = 2147483647;
            this.htbGender.Name = "htbGender";
            this.htbGender.PopupTimeout = 1000;
            this.htbGender.SelectedItem = null;
            this.htbGender.ShowPopDown = true;
            this.htbGender.ShowPopupOnEnter = true;
            this.htbGender.Size = new System.Drawing.Size(124, 20);
            this.htbGender.TabIndex = 54;
            this.htbGender.UseItemsAsHeader = false;
            // 
            // GenderRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbFamilyMember);
            this.Controls.Add(this.htbGender);
            this.Name = "GenderRuleControl";
            this.Size = new System.Drawing.Size(137, 46);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbFamilyMember;
        private TalnoZa.KurupiText.KurupiTextBox htbGender;
    }
}
