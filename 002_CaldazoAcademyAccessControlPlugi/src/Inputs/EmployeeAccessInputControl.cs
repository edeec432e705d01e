/*
 * Shows whose employee access ticket is open. After base.LoadFields, LoadFields turns the row's ID
 * into an AccessTicket, loads its Person, and fills the picture box and the name label. Cancel
 * hides any message the base InputControl is showing.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.ListView;
using static Caldazo.Academy.Lib.Util.Constants;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.AccessControlPlugin.Sections.Inputs
{
    public partial class EmployeeAccessInputControl : InputControl
    {
        private AccessTicket _accessTicket;

        protected System.Windows.Forms.PictureBox pbPicture;
        private System.Windows.Forms.Label txtPupilName;
        private Label label4;

        public EmployeeAccessInputControl()
            : base()
        {
            InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            // Convert.ToInt64 throws when the row's ID is DBNull or not numeric, so the load stops
            // before any field changes.
            _accessTicket = new AccessTicket(Convert.ToInt64(InputDataRow["ID"]));

            Person person = new Person(_accessTicket.PersonId);

            // A person without a stored picture gets the bundled avatar; either image is resized
            // to the box's current 320 by 240 size.
            pbPicture.Image = ImageUtil.Resizer(PersonPicture.SelectByPerson(person.Id).Picture ?? Properties.Resources.avatar, pbPicture.Width, pbPicture.Height, false);
            // Code and name are joined by three spaces, so code 42 gives "42   " followed by the
            // name.
            txtPupilName.Text = person.Code.ToString() + "   " + person.Name;
        }

        private bool ValidateFields()
        {
            HideMessage();

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                switch (InputRole)
                {
                    default:
                        break;
                }
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            ClearFields();
            HideMessage();
        }

        private void ClearFields()
        {
        }

        private void OnPupilClassesItemFill(object sender, DataListViewArgs e)
        {
            e.Item.SubItems["DAY_OF_WEEK"].Text = DaysOfWeekConst.GetNameByValue(e.Row["DAY_OF_WEEK"]);
        }
    }
}
