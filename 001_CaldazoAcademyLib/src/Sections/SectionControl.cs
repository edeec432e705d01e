/*
 * Base section control whose white pnlUserArea panel fills the whole control and is protected so
 * derived sections add their content to it; HasUseStarted starts false.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TalnoZa;

namespace Caldazo.Academy.Lib.Sections
{
    public class SectionControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        protected Panel pnlUserArea;

        public SectionControl()
        {
            HasUseStarted = false;
            InitializeComponent();
        }

        public bool HasUseStarted { get; set; }

        /// <summary>
        /// Browsable exposes Image in the designer; virtual lets derived sections supply it.
        /// </summary>
        [Browsable(true)]
        public virtual Image Image { get; set; }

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
            // SectionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.pnlUserArea);
            this.Name = "SectionControl";
            this.Size = new Size(490, 324);
            this.ResumeLayout(false);
        }
    }
}
