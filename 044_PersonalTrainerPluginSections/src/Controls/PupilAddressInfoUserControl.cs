/*
 * Adapts the person address panel for pupils. When built with a PupilInfoUserControl, it
 * subscribes to that control's pupil selection event, though the handler has no body. Clicking the
 * district link opens a modal dialog that hosts the district sub-table. The designer step turns
 * off the district box's drop-down and sets its tab index to 1.
 */
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;

namespace PersonalTrainerPlugin.Sections.Controls
{
    public class PupilAddressInfoUserControl : PersonAddressInfoUserControl
    {
		private System.ComponentModel.IContainer components;

		public PupilAddressInfoUserControl()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Only this constructor subscribes to pupil selection. The parameterless one, used by the
        /// designer, does not.
        /// </summary>
        public PupilAddressInfoUserControl(PupilInfoUserControl pupilInfoUserControl)
            :base(pupilInfoUserControl)
        {
            InitializeComponent();
            pupilInfoUserControl.ChangePupilSelected += pupilInfoUserControl_ChangePupilSelected;
        }

        private void pupilInfoUserControl_ChangePupilSelected(Pupil pupil, Person person)
        {
		}

        public void ClearFields()
        {
            base.ClearFields();
        }

        /// <summary>
        /// The dialog is owned by this control and disposed by the using block once it closes. The
        /// district box is not refreshed afterwards.
        /// </summary>
        protected override void OnDisctricLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (DlgSubTableContainer dialog = new DlgSubTableContainer())
            {
                // A new sub-table control is created for each click and handed to the dialog as
                // its inner control.
                DistrictSubTableControl districtSubContainer = new DistrictSubTableControl();
                dialog.InnerControl = districtSubContainer;
                dialog.Text = string.Format("Bairros...");
                dialog.ShowDialog(this);
            }
        }

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only changes members inherited from the base panel and this control's name; it adds no
		/// controls of its own.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// htbDistrict
			// 
			this.htbDistrict.IsDropDown = false;
			this.htbDistrict.TabIndex = 1;
			// 
			// PupilAddressInfoUserControl
			// 
			this.Name = "PupilAddressInfoUserControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
