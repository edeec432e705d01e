namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections.SubSections
{
    partial class AssessmentSubTableControl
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
            this.SuspendLayout();
            // 
            // AssessmentSubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Size = new System.Drawing.Size(602, 130);
            this.Name = "FicheSubTableControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
