namespace Caldazo.Academy.Lib.AccessProfilePermissions
{
    using Caldazo.Academy.Lib.Sections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class DlgGeneralAccessProfile : Form
    {
        private IContainer components;
        private AccessProfileSectionControl accessProfileSectionControl1;

        public DlgGeneralAccessProfile()
        {
            // Must run first, since it sets HasUseStarted to false and would otherwise undo the
            // setting below.
            this.InitializeComponent();
            // Skipped in the designer, so the section control starts its use only when the window
            // runs.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.accessProfileSectionControl1.HasUseStarted = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(DlgGeneralAccessProfile));
            this.accessProfileSectionControl1 = new AccessProfileSectionControl();
            base.SuspendLayout();
            this.accessProfileSectionControl1.AutoScroll = true;
            this.accessProfileSectionControl1.BackColor = SystemColors.Control;
            this.accessProfileSectionControl1.Dock = DockStyle.Fill;
            this.accessProfileSectionControl1.EditControl = null;
            this.accessProfileSectionControl1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.accessProfileSectionControl1.HasUseStarted = false;
            this.accessProfileSectionControl1.Image = (Image) manager.GetObject("accessProfileSectionControl1.Image");
            this.accessProfileSectionControl1.Location = new Point(0, 0);
            this.accessProfileSectionControl1.Name = "accessProfileSectionControl1";
            this.accessProfileSectionControl1.Size = new Size(0x353, 0x1b2);
            this.accessProfileSectionControl1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x353, 0x1b2);
            base.Controls.Add(this.accessProfileSectionControl1);
            base.Name = "DlgGeneralAccessProgile";
            this.Text = "Controle Geral de Perfis de Acesso";
            base.WindowState = FormWindowState.Maximized;
            base.ResumeLayout(false);
        }
    }
}
