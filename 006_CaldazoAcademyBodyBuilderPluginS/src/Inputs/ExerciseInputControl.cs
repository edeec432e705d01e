/*
 * Form section for creating and editing exercise records, with a name, a muscle group chosen from
 * the GROUP_MUSCLE drop-down, and a status. On confirm it checks the two text fields, then acts on
 * the base class's InputRole: it either builds a new Exercise and inserts it, or reloads the
 * Exercise named by the ID column of InputDataRow and updates it. The base class fills the fields
 * through LoadFields from a row that AsyncLoadData fetches by id. The base class also owns the
 * message area, the table refresh and the success messages used here.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

using TalnoZa;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class ExerciseInputControl : InputControl
    {
        public ExerciseInputControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because htbStatus must already exist; the status list
            // is filled once per control instance and starts on the enabled status.
            LoadStatus();
        }

        /// <summary>
        /// Adds one item for each general status name/value pair, then selects an item by its
        /// display text, looking up the name that belongs to the Enable value.
        /// </summary>
        private void LoadStatus()
        {
            foreach (TalnoZa.ConstantsList.NameValue item in Constants.GetGeneralStatus())
            {
                htbStatus.Items.Add(new HyperTextItem(item.Name, item.Value));
            }
            htbStatus.SelectItemByText(Constants.StatusConst.GetNameByValue(Constants.Status.Enable));
        }

        public long GroupId
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Clears any earlier message first, then checks Nome before Grupo Muscular, so only the
        /// first empty field's message is shown and false is returned for it.
        /// </summary>
        private bool ValidateFields()
        {
            base.HideMessage();
            if (base.ErrorOnTextEmpty(htbName, true, true, "É necessário preencher o campo Nome."))
                return false;

            if (base.ErrorOnTextEmpty(htbGroupMuscle, true, true, "É necessário preencher o campo Grupo Muscular."))
                return false;

            return true;
        }

        protected override void OnConfirmClicked()
        {
            // Nothing is saved when validation fails or when InputRole is neither Insert nor Edit.
            if (this.ValidateFields())
            {
                switch (base.InputRole)
                {
                    case InputRoles.Insert:
                        Exercise objInsert = new Exercise();
                        objInsert.GroupMuscleID = Convert.ToInt64(htbGroupMuscle.SelectedValue);
                        objInsert.Name = htbName.Text;
                        // With no status item selected the record falls back to the enabled
                        // status; otherwise the selected item's Tag is converted to a 16-bit
                        // value.
                        objInsert.Status = (htbStatus.SelectedItem == null) ? Constants.Status.Enable : Convert.ToInt16(htbStatus.SelectedItem.Tag);
                        objInsert.Insert();
                        // The table is refreshed and the form cleared only after Insert returns,
                        // so the new row is listed and the form is ready for the next entry; the
                        // status choice is left as it was.
                        base.RefreshTable();
                        this.ClearFields();
                        base.HideMessage();
                        base.ShowRegisterSuccessfulMessage(htbName);
                        break;

                    case InputRoles.Edit:
                        // Edit mode takes the record key from the ID column of the row the base
                        // class loaded, reads that Exercise and overwrites its name, muscle group
                        // and status.
                        long loId = Convert.ToInt64(base.InputDataRow["ID"]);
                        Exercise objUpdate = new Exercise(loId);
                        objUpdate.Name = htbName.Text;
                        objUpdate.GroupMuscleID = Convert.ToInt64(htbGroupMuscle.SelectedValue);
                        objUpdate.Status = (htbStatus.SelectedItem == null) ? Constants.Status.Enable : Convert.ToInt16(htbStatus.SelectedItem.Tag);
                        objUpdate.Update();
                        // Only the edited row is refreshed, and the fields keep their values after
                        // saving.
                        base.RefreshRow(base.InputDataRow);
                        base.HideMessage();
                        base.ShowEditionSuccessfulMessage(htbName);
                        break;
                    default:
                        break;
                }
            }
        }

        private void ClearFields()
        {
            this.htbName.Text = string.Empty;
            this.htbGroupMuscle.Clear();
        }

        protected override void OnCancelClicked()
        {
            // Only the name is emptied here; the muscle group and status keep their values.
            this.htbName.Text = string.Empty;            

            base.HideMessage();
        }

        /// <summary>
        /// Fills the form from a row with name, group_muscle_name and status columns; the muscle
        /// group is set through its text only, and the status item is chosen by the name matched to
        /// the stored value.
        /// </summary>
        protected override void LoadFields(DataObjectRow row)
        {
            base.HideMessage();
            this.htbName.Text = DataConvert.ToString(row["name"], "");          
            this.htbGroupMuscle.Text = DataConvert.ToString(row["group_muscle_name"], "");
            htbStatus.SelectItemByText(Constants.StatusConst.GetNameByValue(DataConvert.ToInt32(row["status"], 0)));
            Enabled = true;
        }

        /// <summary>
        /// Called by the base class with the record id, which is converted to long before the
        /// matching Exercise is selected and returned.
        /// </summary>
        protected override object AsyncLoadData(object id)
        {
            return Exercise.Select(Convert.ToInt64(id));
        }
    }
}
