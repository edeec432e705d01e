namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs.DiscountRuleControls
{
    partial class FamilyMemberRuleControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbFamilyMember = new System.Windows.Forms.Label();
            this.htbFamilyMember = new TalnoZa.KurupiText.KurupiTextBox();
            this.SuspendLayout();
            // 
            // lbFamilyMember
            // 
            this.lbFamilyMember.AutoSize = true;
            this.lbFamilyMember.Location = new System.Drawing.Point(-3, 0);
            this.lbFamilyMember.Name = "lbFamilyMember";
            this.lbFamilyMember.Size = new System.Drawing.Size(97, 13);
            this.lbFamilyMember.TabIndex = 55;
            this.lbFamilyMember.Text = "Membro da Família";
            // 
            // htbFamilyMember
            // 
            this.htbFamilyMember.Blocked = false;
            this.htbFamilyMember.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.htbFamilyMember.DontProcessValidating = false;
            this.htbFamilyMember.DontValidate = false;
            this.htbFamilyMember.IsDigits = false;
            this.htbFamilyMember.IsDropDown = true;
            this.htbFamilyMember.Location = new System.Drawing.Point(0, 16);
            this.htbFamilyMember.MaxTextLength = 2147483647;
            this.htbFamilyMember.Name = "htbFamilyMember";
            this.htbFamilyMember.SelectedItem = null;
            this.htbFamilyMember.ShowPopDown = true;
            this.htbFamilyMember.Size = new System.Drawing.Size(124, 20);
            this.htbFamilyMember.TabIndex = 54;
            // 
            // FamilyMemberRuleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbFamilyMember);
            this.Controls.Add(this.htbFamilyMember);
            this.Name = "FamilyMemberRuleControl";
            this.Size = new System.Drawing.Size(137, 46);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbFamilyMember;
        private TalnoZa.KurupiText.KurupiTextBox htbFamilyMember;
    }
}
