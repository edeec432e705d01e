using System.Drawing;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.Sections
{
    /// <summary>
    /// Base for sections shown as their own window: derived forms place their content in
    /// pnlUserArea, which fills the form on white, as SectionControl does for docked sections.
    /// </summary>
    public class SectionForm : Form
    {
        private System.ComponentModel.IContainer components;
        protected Panel pnlUserArea;

        public SectionForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlUserArea = new Panel();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.BackColor = Color.White;
            this.pnlUserArea.Dock = DockStyle.Fill;
            this.pnlUserArea.Location = new Point(0, 0);
            this.pnlUserArea.Name = "pnlUserArea";
            this.pnlUserArea.Size = new Size(490, 324);
            this.pnlUserArea.TabIndex = 1;
            // 
            // SectionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(490, 324);
            this.Controls.Add(this.pnlUserArea);
            this.Name = "SectionForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
