/*
 * Lets the user create or edit an equipment record made of a code identifier and a type.
 * LoadFields reads the record by the id in InputDataRow and fills both boxes. OnConfirmClicked
 * validates the input and then acts on InputRole: Insert adds a new Equipment, refreshes the table
 * and clears the form, while Edit updates the loaded record and refreshes only its row. Cancel
 * clears both boxes and hides any message.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    public partial class EquipmentInputControl : InputControl
    {
        public EquipmentInputControl()
        {
            InitializeComponent();

            // These two entries are the only preset types, but ValidateFields checks only that the
            // type text is not empty.
            htbType.Items.Add(new HyperTextItem("Máquina"));
            htbType.Items.Add(new HyperTextItem("Barra"));
        }

        protected override void LoadFields(DataObjectRow row)
        {
            HideMessage();

            // The fields come from a new Select keyed by the id column of InputDataRow, converted
            // to long, rather than from the row argument.
            DataObjectRow equipmentRow = Equipment.Select(Convert.ToInt64(InputDataRow["id"]));

            htbCodeIdentifier.Text = equipmentRow["code_identifier"].ToString();
            htbType.Text = equipmentRow["equipment_type"].ToString();
        }

        protected override object AsyncLoadData(object id)
        {
            return Equipment.Select(Convert.ToInt64(id));
        }

        #region Validation

        /// <summary>
        /// The checks run in order and stop at the first failure, so only one warning shows at a
        /// time. The result is true only when the code is non-empty and no longer than 100
        /// characters and the type is non-empty.
        /// </summary>
        private bool ValidateFields()
        {
            HideMessage();

            if (ErrorOnTextEmpty(htbCodeIdentifier,
                                 true,
                                 true,
                                 "É necessário preencher o campo Código."))
                return false;

            // This limit matches MaxTextLength 100 set on the box. For example, 101 characters
            // produces this warning and returns false.
            if (htbCodeIdentifier.Text.Length > 100)
            {
                ShowMessage(MessageTypes.Warning,
                            "O código identificador não pode ter mais de 100 caracteres.");
                return false;
            }

            if (ErrorOnTextEmpty(htbType,
                                 true,
                                 true,
                                 "É necessário preencher o campo Tipo."))
                return false;

            return true;
        }

        #endregion

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                switch (InputRole)
                {
                    case InputRoles.Insert:
                        {
                            Equipment oEquipment = new Equipment
                            {
                                CodeIdentifier = htbCodeIdentifier.Text,
                                EquipmentType = htbType.Text
                            };

                            oEquipment.Insert();

                            // Refreshing the table before clearing the form leaves the form empty
                            // for the next entry, and the success message is anchored on the code
                            // box.
                            RefreshTable();
                            ClearFields();

                            HideMessage();
                            ShowRegisterSuccessfulMessage(htbCodeIdentifier);
                            break;
                        }
                    case InputRoles.Edit:
                        {
                            // The id comes from InputDataRow, so Update targets the record that
                            // LoadFields loaded. The fields are not cleared afterward, so they
                            // keep the edited values.
                            Equipment oEquipment = new Equipment(Convert.ToInt64(InputDataRow["id"]))
                            {
                                CodeIdentifier = htbCodeIdentifier.Text,
                                EquipmentType = htbType.Text
                            };

                            oEquipment.Update();

                            RefreshRow(InputDataRow);

                            HideMessage();
                            ShowEditionSuccessfulMessage(htbCodeIdentifier);
                            break;
                        }
                }
            }
        }

        #region "Event Handlers"

        private void ClearFields()
        {
            htbCodeIdentifier.Clear();
            htbType.Clear();
        }

        /// <summary>
        /// The designer wires this handler to btCancel.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            ClearFields();

            HideMessage();
        }

        #endregion
    }
}
