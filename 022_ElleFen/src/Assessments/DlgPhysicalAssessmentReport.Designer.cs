namespace ElleFen.Assessments
{
    partial class DlgPhysicalAssessmentReport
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

        #region Source Designer Component

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPhysicalAssessmentReport));
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(128, 13);
            this.lblDescription.Text = "Avaliação física do aluno.";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(171, 13);
            this.lblTitle.Text = "Relatório de Avaliação Física.";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Size = new System.Drawing.Size(689, 1);
            // 
            // DlgPhysicalAssessmentReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(689, 312);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgPhysicalAssessmentReport";
            this.Text = "Relatório de Avaliação Física.";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
