namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    using System.ComponentModel;

    public partial class PupilAddressInfoUserControl
    {
        private IContainer components;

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
            base.SuspendLayout();
            this.htbDistrict.IsDropDown = false;
            this.htbDistrict.TabIndex = 1;
            base.Name = "PupilAddressInfoUserControl";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
