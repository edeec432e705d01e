/*
 * Edits or creates a pre-built fiche, one saved without a pupil, from a name and an optional
 * employee. Insert mode creates the Fiche, appends its row and clears the form. Edit mode updates
 * name and employee on the row's Id and refreshes that row. AsyncLoadData and LoadFields fill the
 * form for editing.
 */
using System;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa;
using Caldazo.Academy.Lib.Sections.Inputs;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    class FicheItem
    {
        public string Name { get; set; }
        public long Id { get; set; }
    }

    public partial class DefaultFicheInputControl : InputControl
    {
        public DefaultFicheInputControl()
        {
            InitializeComponent();
            LoadHyperTextControls();
        }

        private void LoadHyperTextControls()
        {
        }

        private bool ValidateFields()
        {
            HideMessage();

            // The fiche name is the only required field.
            if (ErrorOnTextEmpty(htbFicheName, true, true, "É necessário preencher o campo Nome do Treino."))
            {
                return false;
            }

            return true;
        }

        protected override void OnConfirmClicked()
        {
            if (ValidateFields())
            {
                switch (InputRole)
                {
                    case InputRoles.Edit:
                        // Edit writes only Name and EmployeeId; with no employee selected, the
                        // DataConvert fallback stores 0.
                        new Fiche(Convert.ToInt64(InputDataRow["id"]))
                        {
                            Name = htbFicheName.Text,
                            EmployeeId = DataConvert.ToInt64(ktbEmployee.SelectedValue, 0),
                        }.Update();
                        RefreshRow(InputDataRow);
                        HideMessage();
                        break;
                    case InputRoles.Insert:
                        var obj = new Fiche
                        {
                            PupilId = null,
                            Name = htbFicheName.Text,
                            EmployeeId = DataConvert.ToInt64(ktbEmployee.SelectedValue, 0),
                            CreateDate = DateTime.Now
                        };

                        // Inserted first so that obj.Id is set for SelectRow; the form is then
                        // cleared for the next entry, which edit mode does not do.
                        obj.Insert();

                        AddNewRow(Fiche.SelectRow(obj.Id));
                        ClearFields();
                        HideMessage();
                        break;
                }

                htbFicheName.Focus();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            ClearFields();
        }

        protected override void LoadFields(Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow row)
        {
            this.htbFicheName.Text = row["name"].ToString();

            // An empty employee name clears the box instead of selecting an item with Id 0.
            var employeeName = DataConvert.ToString(row["employee_name"], "");
            if (employeeName != string.Empty)
            {
                this.ktbEmployee.SetSelectedItem(employeeName,
                    DataConvert.ToInt64(row["employee_id"], 0));
            }
            else
            {
                this.ktbEmployee.Clear();
            }

            Enabled = true;
        }

        protected override object AsyncLoadData(object id)
        {
            return Fiche.Select(Convert.ToInt64(id));
        }

        /// <summary>
        /// Clears only the name; the employee selection is left as it is.
        /// </summary>
        public void ClearFields()
        {
            htbFicheName.Clear();
        }
    }
}
