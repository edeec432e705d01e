/*
 * Links an activity to a scheme. The activity is picked from a data-bound box that lists ACTIVITY
 * names with their ID values. LoadFields shows the current activity name for the row in
 * InputDataRow. OnConfirmClicked validates the input, then either inserts a new link using PupilId
 * as SchemeId or updates the ActivityId of the existing link. The host must set PupilId before an
 * insert, because it starts at -1. The box's Validating handler warns as soon as focus leaves an
 * empty box.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Bridevan.Biblioteca.DatabaseLib.DataObject;

using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class RelSchemeActivityInputControl : InputControl
    {
        private RelSchemeActivity _mobjRelSchemeActivity;

        /// <summary>
        /// Holds -1 until the host assigns it, and is used only as SchemeId when inserting.
        /// </summary>
        public long PupilId
        {
            get { return mlngPupilID; }
            set { mlngPupilID = value; }
        } private long mlngPupilID = -1;

        public RelSchemeActivityInputControl()
        {
            InitializeComponent();
        }

        #region Validação
        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbActivity, true, true, "É necessário selecionar alguma opção para o campo Atividade."))
                return false;

            return true;
        }
        #endregion

        /// <summary>
        /// Only the activity box is cleared, and the message stays as it was.
        /// </summary>
        protected override void OnCancelClicked()
        {
            htbActivity.Clear();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            this._mobjRelSchemeActivity = new RelSchemeActivity(Convert.ToInt64(InputDataRow["id"]));
            
            // Only the displayed name is set here, from the activity_name column.
            DataObjectRow dorSchemeActivity = RelSchemeActivity.Select(Convert.ToInt64(InputDataRow["id"]));

            htbActivity.Text = dorSchemeActivity["activity_name"].ToString();
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                switch (InputRole)
                {
                    case Caldazo.Academy.Lib.Sections.Inputs.InputControl.InputRoles.Insert:
                        {
                            // ActivityId comes from SelectedValue, which is the ID column of the
                            // chosen entry, not from the displayed text.
                            new RelSchemeActivity
                            {
                                // The owner is the one the host set in PupilId.
                                SchemeId = PupilId,
                                ActivityId = Convert.ToInt64(htbActivity.SelectedValue)
                            }.Insert();                            
                        }
                        break;
                    case Caldazo.Academy.Lib.Sections.Inputs.InputControl.InputRoles.Edit:
                        {
                            // Only ActivityId is assigned before Update, so the link keeps its
                            // scheme.
                            new RelSchemeActivity(Convert.ToInt64(InputDataRow["ID"]))
                            {
                                ActivityId = Convert.ToInt64(htbActivity.SelectedValue)
                            }.Update();                            
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Gives the same warning as ValidateFields when the box is empty and pulls focus back with
        /// Focus() without setting e.Cancel. When the box is not empty, it hides any message.
        /// </summary>
        private void htbActivity_Validating(object sender, CancelEventArgs e)
        {
            if (htbActivity.Text == String.Empty)
            {
                ShowMessage(MessageTypes.Warning, "É necessário selecionar alguma opção para o campo Atividade.");
                htbActivity.Focus();
            }
            else
                HideMessage();
        }

    }
}
