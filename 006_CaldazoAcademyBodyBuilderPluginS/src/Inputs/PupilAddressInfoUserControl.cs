/*
 * Specializes the person address panel for pupils. The constructor that takes a PupilInfoControl
 * passes it to the base class and subscribes to its pupil-selection event. A link handler opens a
 * modal dialog for browsing the districts sub-table.
 */
namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    using Caldazo.Academy.BodyBuilderPlugin.Sections.Controls;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Controls;
    using Caldazo.Academy.Lib.Sections.Dialogs;
    using Caldazo.Academy.Lib.Sections.SubSections;
    using System.Windows.Forms;

    public partial class PupilAddressInfoUserControl : PersonAddressInfoUserControl
    {
        public event ChangePupilSelectedDelegate ChangePupilSelected;

        public PupilAddressInfoUserControl()
        {
            this.InitializeComponent();
        }

        public PupilAddressInfoUserControl(PupilInfoControl pupilInfoUserControl) : base(pupilInfoUserControl)
        {
            this.InitializeComponent();
            // The handler body is empty, so a selection has no effect here. The subscription does
            // keep this control referenced by pupilInfoUserControl for as long as that control
            // lives.
            pupilInfoUserControl.ChangePupilSelected += new ChangePupilSelectedDelegate(this.pupilInfoUserControl_ChangePupilSelected);
        }

        private void pupilInfoUserControl_ChangePupilSelected(Pupil pupil, Person person)
        {
        }

        public void ClearFields()
        {
            // Resets only what the base class resets, because this class declares no input fields
            // of its own.
            base.ClearFields();
        }

        protected void OnDisctricLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The using block disposes the dialog once the modal ShowDialog call returns, whatever
            // the user chose.
            using (DlgSubTableContainer container = new DlgSubTableContainer())
            {
                DistrictSubTableControl districtControl = new DistrictSubTableControl();
                container.InnerControl = districtControl;
                // The format string has no placeholders, so string.Format with an empty argument
                // array returns the text unchanged.
                container.Text = string.Format("Bairros...", new object[0]);
                // Passing this as the owner keeps the dialog in front of the window that holds
                // this control and blocks until it closes.
                container.ShowDialog(this);
            }
        }
    }
}
