using System.Drawing;
using System.Windows.Forms;
using Caldazo.Wizard;

namespace Caldazo.Academy.Lib.Wizard.NetworkConfigWizard
{
    /// <summary>
    /// Base of the configuration wizard pages: a white header with the step title and its
    /// description, and the user area below it for the page's own controls.
    /// </summary>
    public class ModelPage : WizardPageControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These members are protected so derived pages can set the title and description and add
        /// their controls to pnlUserArea.
        /// </summary>
        protected Panel pnlHeader;
        protected Label lblTitle;
        protected Label lblDescription;
        protected Panel pnlUserArea;

        public ModelPage()
        {
            InitializeComponent();
        }

        private void pnlHeader_Paint(object sender, PaintEventArgs e)
        {
            // Draws an etched separator along the header's bottom 2 pixels; for example, at height
            // 56 it starts at y = 54.
            ControlPaint.DrawBorder3D(e.Graphics, 0, pnlHeader.Height - 2, pnlHeader.Width, 2, Border3DStyle.Etched, Border3DSide.Top);
        }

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
        /// pnlUserArea is added before pnlHeader. Docking follows reverse order, so the header
        /// takes the top first and Fill gets only the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlUserArea = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(552, 56);
            this.pnlHeader.TabIndex = 0;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHeader_Paint);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(24, 22);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(327, 30);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Descrição da etapa.";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(92, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Título da etapa";
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlUserArea.Location = new System.Drawing.Point(0, 56);
            this.pnlUserArea.Name = "pnlUserArea";
            this.pnlUserArea.Size = new System.Drawing.Size(552, 245);
            this.pnlUserArea.TabIndex = 1;
            // 
            // ModelPage
            // 
            this.Controls.Add(this.pnlUserArea);
            this.Controls.Add(this.pnlHeader);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ModelPage";
            this.Size = new System.Drawing.Size(552, 301);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
