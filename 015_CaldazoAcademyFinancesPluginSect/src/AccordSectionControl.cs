/*
 * Shows accords as a table with name and discount columns, plus a filter, an insert tab, an edit
 * panel and removal. The constructor wires the filter and inputs, sets up the headers and then
 * loads the table. After that, the base section calls the overrides below to refresh the table,
 * count pages, refresh a row, follow the selection and remove a row. Removal runs through
 * PermissionManager, and the outcome comes back through a shared flag because the evaluated lambda
 * returns nothing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;

using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;

using Bridevan.Biblioteca.DatabaseLib.DataObject;

using TalnoZa.Patterns;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [SectionPermissionRequired(@"Secretaria\Seção de Convênios")]
    [PermissionRequired(@"Secretaria\Convênios\Visualizar Seção")]
    public class AccordSectionControl : TableSectionControl
    {
        /// <summary>
        /// Written by RemoveAccord and read by OnRowRemoved straight after the permission-evaluated
        /// call.
        /// </summary>
        private bool _wasAccordRemoved;
        private IContainer components;
        private ImageList imageListIcon;
        private readonly AccordFilterControl _filter = new AccordFilterControl();
        /// <summary>
        /// One instance is reused for every selected row, separate from the instance added as the
        /// insert tab.
        /// </summary>
        private readonly AccordInputControl _editControl = new AccordInputControl();

        /// <summary>
        /// Parameter order matches the object array passed to WaitThread.Execute in GetPagesCount.
        /// </summary>
        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);

        #region Construtor

        public AccordSectionControl()
        {
            InitializeComponent();

            // This is a separate instance from _editControl, so inserting and editing do not share
            // state.
            AddInput("Convênios", new AccordInputControl());

            TabSelected = 0;

            FilterControl = _filter;

            ConfigGridHeaders();

            _editControl.InputRole = InputControl.InputRoles.Edit;

            AdjustEditBounds(_editControl);

            // Runs last because it reads _filter and needs the columns already defined.
            RefreshTable();
        }

        #endregion

        #region Tabela

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // The offset and length are ignored, and the whole filtered set is loaded in one call.
            FillTable(Accord.SelectToGridView(hasFilter ? _filter.FilterText : string.Empty), false);
            return -1; //não há controle de paginação. Faz tudo de uma vez.
        }


        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var waitThread = new WaitThread<int, GetPagesCountHandler>(this,
                                                                Accord.GetPagesCount);
            // The arguments are the rows per page, the filter text (empty when no filter is on)
            // and the literal "1" as the product type.
            return waitThread.Execute(new object[]{rowsPerPage,
                                                   hasFilter ? _filter.FilterText : string.Empty,
                                                   "1"}
                                                   );
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var newDataRow = Accord.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, newDataRow);

            // Keeps the edit panel bound to the freshly loaded row instead of the stale one.
            _editControl.InputDataRow = newDataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
            }
            else
            {
                // Clearing the selection removes the edit panel.
                EditControl = null;
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // Reset first so that false is reported whenever RemoveAccord does not run or the user
            // declines.
            _wasAccordRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveAccord(dataRow));
            return _wasAccordRemoved;
        }

        #endregion
        
        #region Métodos privados

        private void ConfigGridHeaders()
        {
            AddColumnField("Name","Nome", 409);
            AddColumnField("Discount", "Desconto", "{0}%", 200);
            SetImageIcon(imageListIcon);
        }

        [PermissionRequired(@"Secretaria\Convênios\Remover")]
        public void RemoveAccord(DataRow dataRow)
        {
			if (dataRow == null) return;
			if (MessageBox.Show(this,
					string.Format("Você deseja remover o convênio '{0}' ?", dataRow["name"]),
					"Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				// The accord is deleted only after the user answers Yes, using the row's id
				// converted to long.
				var accord = new Accord(Convert.ToInt64(dataRow["id"]));

				accord.Delete();

				_wasAccordRemoved = true;
			}
			else
				_wasAccordRemoved = false;
		}

		#endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // components owns imageListIcon, so disposing it releases the icon list too.
            if (disposing && (components != null)) 
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(AccordSectionControl));
            imageListIcon = new ImageList(components);
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os convênios.";
            hdHeader.Image = Properties.Resources.accord_48;
            hdHeader.Title = "Convênios";
            // 
            // imageListIcon
            // 
            imageListIcon.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcon.ImageStream");
            imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            imageListIcon.Images.SetKeyName(0, "fiche-16.png");
            // 
            // AccordSectionControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Image = (System.Drawing.Image)resources.GetObject("$this.Image");
            Name = "AccordSectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
