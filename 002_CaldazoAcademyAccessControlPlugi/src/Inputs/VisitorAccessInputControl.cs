/*
 * Shows the person behind an access ticket. LoadFields loads the ticket by the row's ID, then
 * shows that person's photo, code and name. Confirm only hides any message, and Cancel clears the
 * fields and hides the message, so this control writes no data.
 */
using Caldazo.Academy.AccessControlPlugin.Properties;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using System;
using System.Windows.Forms;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.ListView;

namespace Caldazo.Academy.AccessControlPlugin.Sections.Inputs
{
    public partial class VisitorAccessInputControl : InputControl
    {
        private AccessTicket _accessTicket;

        public VisitorAccessInputControl()
        {
            this.InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();

            _accessTicket = new AccessTicket(Convert.ToInt64(this.InputDataRow["ID"]));

            // Pessoa
            Person objPerson = new Person(_accessTicket.PersonId);
            // A person with no stored picture gets the bundled avatar instead, and the image is
            // scaled to the picture box, which is 320 by 240 in the designer.
            this.pbPicture.Image = Caldazo.Academy.Lib.Util.ImageUtil.Resizer(
                PersonPicture.SelectByPerson(objPerson.Id).Picture ?? Resources.avatar, 
                this.pbPicture.Width, 
                this.pbPicture.Height, 
                false);

            // Nome
            txtPupilName.Text = objPerson.Code
                                + "   " 
                                + objPerson.Name;
        }

        private bool ValidateFields()
        {
            this.HideMessage();
            return true;
        }

        protected override void OnConfirmClicked()
        {
            this.ValidateFields();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            this.ClearFields();
            this.HideMessage();
        }

        private void ClearFields()
        {
        }

        private void OnPupilClassesItemFill(object sender, DataListViewArgs e)
        {
            // Replaces a list item's raw DAY_OF_WEEK value with the matching day name.
            e.Item.SubItems["DAY_OF_WEEK"].Text = DaysOfWeekConst.GetNameByValue(e.Row["DAY_OF_WEEK"]);
        }
    }
}
