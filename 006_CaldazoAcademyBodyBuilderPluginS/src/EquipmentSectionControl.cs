/*
 * Lists equipment records in a table section with a text filter and an edit panel. The constructor
 * builds the designer parts, registers an input tab, attaches the filter, defines two grid
 * columns, prepares the edit control and then loads the table. The table reload asks the equipment
 * data object for grid rows, passing the filter text only when the base class reports that a
 * filter is active. Selecting a row loads it into one shared edit control. Removal asks for
 * confirmation and then deletes by the row's "id" column.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    [SectionPermissionRequiredAttribute("Musculação\\Seção de Equipamentos")]
    [PermissionRequiredAttribute("Musculação\\Equipamentos\\Visualisar Seção")]
    public class EquipmentSectionControl : Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        /// <summary>
        /// Held here so that OnTableUpdateRequest can read its FilterText on each reload.
        /// </summary>
        private Caldazo.Academy.BodyBuilderPlugin.Sections.Filters.EquipmentFilterControl mobjFilter = new Filters.EquipmentFilterControl();
        /// <summary>
        /// One instance is reused for every selected row rather than being created per selection.
        /// </summary>
        private Inputs.EquipmentInputControl mobjEditControl = new Inputs.EquipmentInputControl();

        public EquipmentSectionControl()
        {
            this.InitializeComponent();
            // The tab gets its own EquipmentInputControl, separate from mobjEditControl, so it
            // never shares a loaded row with the edit panel.
            this.AddInput("Equipamentos", new Inputs.EquipmentInputControl());
            TabSelected = 0;
            FilterControl = mobjFilter;
            // This runs before RefreshTable, so the columns and icon exist when the first fill
            // happens.
            this.ConfigGridHeaders();
            // The edit control takes the edit role and is sized before any row selection
            // assigns it as EditControl.
            mobjEditControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(mobjEditControl);
            this.RefreshTable();
        }

        private void ConfigGridHeaders()
        {

            this.AddColumnField("code_identifier", "Código Identificador", 259);
            this.AddColumnField("equipment_type", "Tipo do Aparelho", 350);

            // imageListIcon is created in InitializeComponent, which must have run before this
            // call.
            this.SetImageIcon(imageListIcon);
        }

        /// <summary>
        /// Offset and length are ignored, and the whole filtered result is loaded at once. When
        /// hasFilter is false an empty string is passed, so text typed in the filter has no effect.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            this.FillTable(Lib.DataObjects.Equipment.SelectToGridView(hasFilter ? mobjFilter.FilterText : String.Empty));
            return -1;

        }

        /// <summary>
        /// The row is reread through the data object and swapped into the grid. The edit control is
        /// then pointed at the fresh row so it does not keep showing the old values.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            DataRow row = Lib.DataObjects.Equipment.SelectRow(oldDataRow);
            this.UpdateRow(oldDataRow, row);
            this.mobjEditControl.InputDataRow = row;
        }

        /// <summary>
        /// A null selection clears EditControl so no edit panel is shown. Otherwise the shared
        /// control is attached and loaded with the row.
        /// </summary>
        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null)
            {
                this.EditControl = mobjEditControl;
                this.EditControl.InputDataRow = dataRow;
            }
            else
                this.EditControl = null;
        }

        /// <summary>
        /// Returns true only when Delete completes. A null row, a "No" answer or any exception all
        /// fall through to false.
        /// </summary>
        protected override bool OnRowRemoved(DataRow dataRow)
        {

            if (dataRow != null)
                if (MessageBox.Show(this, string.Format("Você deseja remover o equipamento ?"), "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // The "id" column is converted to Int64 to build the data object that performs
                    // the delete.
                    Lib.DataObjects.Equipment objEquipment = new Lib.DataObjects.Equipment(Convert.ToInt64(dataRow["id"]));
                    try
                    {
                        objEquipment.Delete();
                        return true;
                    }
                    catch (Exception)
                    {
                        // Every exception from Delete leads to this message, which reads the code
                        // and type back from objEquipment.
                        MessageBox.Show(string.Format("Não foi possível remover o equipamento '({0}) {1}', existem exercicios associados a este equipamentos.", objEquipment.CodeIdentifier, objEquipment.EquipmentType),
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            return false;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ImageList imageListIcon;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EquipmentSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os equipamentos.";
            this.hdHeader.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.equipment_48;
            this.hdHeader.Title = "Equipamentos";
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "equipment-16.png");
            // 
            // EquipmentSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.equipments_32;
            this.Name = "EquipmentSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
