/*
 * Shows manual-access-release reasons in a grid section with a text filter, an insert tab and an
 * edit panel, each backed by AccessRason queries. Filling, refreshing and deleting rows go through
 * the base TableSectionControl overrides below. A selected row is handed to one shared edit
 * control, which is also repointed whenever its row is reloaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.AccessControlPlugin.Sections.Filters;
using Caldazo.Academy.AccessControlPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.AccessControlPlugin.Sections
{
    [PermissionRequired("Controle de Acesso\\Motivos de Acesso Manual\\Visualizar Seção")]
    public partial class AccessMotiveRasonSectionControl : Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        /// <summary>
        /// Supplies the filter text when the base asks for a filtered refresh.
        /// </summary>
        private GenericFilterControl mobjFilter = new GenericFilterControl();
        /// <summary>
        /// A single edit instance is reused for every selected row; the constructor sets it to the
        /// Edit role.
        /// </summary>
        private AccessMotiveRasonInputControl mobjEditControl = new AccessMotiveRasonInputControl();

        public AccessMotiveRasonSectionControl()
        {
            InitializeComponent();
            this.AddInput("Motivos de liberação de Acesso", new AccessMotiveRasonInputControl());
            this.TabSelected = 0;
            this.FilterControl = mobjFilter;
            ConfigGridHeaders();
            mobjEditControl.InputRole = Caldazo.Academy.Lib.Sections.Inputs.InputControl.InputRoles.Edit;
            AdjustEditBounds(mobjEditControl);
            RefreshTable();
        }
        
        private void ConfigGridHeaders()
        {
            AddColumnField("description", "Descrição", 609);
            SetImageIcon(imageListIcon);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Offset and length are not used, so every matching reason is loaded at once; without
            // a filter an empty string is passed.
            FillTable(
                AccessRason.SelectToGridView((hasFilter ? mobjFilter.FilterText : String.Empty)), false);
            return -1;
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            DataRow _newDataRow = AccessRason.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, _newDataRow);
            // Repoints the edit control at the reloaded row so it doesn't keep showing the old
            // values.
            mobjEditControl.InputDataRow = _newDataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null)
            {
                EditControl = mobjEditControl;
                EditControl.InputDataRow = dataRow;
            }
            else
                EditControl = null;
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Deletion happens only when a row exists and the user answers Yes; returning false
            // leaves the row in the grid.
            if (dataRow != null &&
                MessageBox.Show(this, String.Format("Você deseja remover a atividade '{0}' ?", dataRow["name"]), "Atenção",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                new AccessRason(Convert.ToInt64(dataRow["id"])).Delete();
                return true;
            }
            return false;
        }
    }
}
