/*
 * Lists result records from the ContactMotivation data object with description and
 * associated-status columns, and supports insert, edit and remove. The constructor sets up the
 * filter, an insert input and one reused edit input before loading the grid. While items are
 * filled, OnItemFill replaces the raw status number with the description of the matching
 * EnumPersonContactFinalResult value. Selecting a row binds the edit input, OnRowUpdateRequest
 * reloads and rebinds a record, and removal confirms before deleting by id.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using System;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Sections
{
    [PermissionRequired("Relacionamento com Clientes\\Cadastro de Resultados\\Visualizar Seção")]
    public class MotivationSectionControl :
        Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        /// <summary>
        /// Its FilterText reaches SelectToGridView only when the base reports an active filter.
        /// </summary>
        private GenericFilterControl mobjFilter = new GenericFilterControl();

        private Sections.Inputs.ContactMotivationInputControl mobjEditControl =
            new CustomerRelationshipPlugin.Sections.Inputs.ContactMotivationInputControl();

        public MotivationSectionControl()
        {
            // Creates imageListIcon before ConfigGridHeaders hands it to SetImageIcon.
            InitializeComponent();

            this.AddInput(
                "Motivo de Contato",
                new
                    CustomerRelationshipPlugin.
                    Sections.Inputs.ContactMotivationInputControl());

            TabSelected = 0;
            FilterControl = mobjFilter;

            ConfigGridHeaders();

            // Only this reused instance is put in the Edit role.
            mobjEditControl.InputRole =
                Caldazo.Academy.Lib.Sections.Inputs.InputControl.
                    InputRoles.Edit;

            AdjustEditBounds(mobjEditControl);

            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("description", "Descrição", 609);

            AddColumnField("status", "Status Associado", 609);
            SetImageIcon(imageListIcon);
        }

        #region auto generated

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListIcon;

        /// <summary>
        /// offset and length are unused and -1 is always returned; the filter text is sent only
        /// when hasFilter is true, otherwise an empty string.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillTable(
                Caldazo.Academy.Lib.DataObjects.ContactMotivation.SelectToGridView(
                    hasFilter ? mobjFilter.FilterText : String.Empty), false);

            return -1;
        }

        /// <summary>
        /// Re-selects the record, swaps it into the grid, then rebinds the edit input to the new
        /// row.
        /// </summary>
        public override void OnRowUpdateRequest(System.Data.DataRow oldDataRow)
        {
            System.Data.DataRow row =
                Caldazo.Academy.Lib.DataObjects.ContactMotivation.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, row);

            mobjEditControl.InputDataRow = row;
        }

        protected override void OnRowSelectionChanged(System.Data.DataRow dataRow)
        {
            if (dataRow != null)
            {
                this.EditControl = mobjEditControl;
                this.EditControl.InputDataRow = dataRow;
            }
            else
            {
                this.EditControl = null;
            }
        }

        /// <summary>
        /// True only after a Yes answer and a Delete that returns; Delete exceptions are not caught
        /// here.
        /// </summary>
        protected override bool OnRowRemoved(System.Data.DataRow dataRow)
        {
            if (
                dataRow != null &&
                    MessageBox.Show(
                        this,
                        String.Format(
                            "Você deseja remover o motivo '{0}' ?",
                            dataRow["description"]),
                        "Atenção",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes
                )
            {
                new
                    Caldazo.Academy.Lib.DataObjects.ContactMotivation(
                        Convert.ToInt64(dataRow["id"])).Delete();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Lets the base fill the item first, then overwrites the status sub-item text.
        /// </summary>
        protected override void OnItemFill(
            System.Windows.Forms.ListViewItem item, System.Data.DataRow row)
        {
            base.OnItemFill(item, row);

            // Converts the status column to a short, passing 0 as the second argument.
            short status = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(row["status"], 0);
            // The sub-item is looked up by the key "status", the same name given to
            // AddColumnField. For a stored 2, the cell shows the description of the enum member
            // whose value is 2.
            item.SubItems["status"].Text = ((Caldazo.Academy.Lib.EnumsUtil.EnumPersonContactFinalResult)status).GetDescription();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> if managed resources should be disposed; otherwise, <see langword="false" />.</param>
        protected override void Dispose(bool disposing)
        {
            // imageListIcon belongs to components, so this disposes it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotivationSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os resultados.";
            this.hdHeader.Image = ((System.Drawing.Image)(resources.GetObject("hdHeader.Image")));
            this.hdHeader.Size = new System.Drawing.Size(885, 73);
            this.hdHeader.Title = "Cadastro de Resultados";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Size = new System.Drawing.Size(885, 21);
            // 
            // mhcInsert
            // 
            this.mhcInsert.Size = new System.Drawing.Size(885, 20);
            // 
            // mhcEdit
            // 
            this.mhcEdit.Size = new System.Drawing.Size(885, 20);
            // 
            // pnlInputsArea
            // 
            this.pnlInputsArea.Size = new System.Drawing.Size(885, 73);
            // 
            // dlvTable
            // 
            this.dlvTable.Size = new System.Drawing.Size(885, 226);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(885, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 360);
            this.pnlUserArea.Size = new System.Drawing.Size(885, 386);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "green_percent-16.png");
            // 
            // MotivationSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Image = global::CustomerRelationshipPlugin.Properties.Resources.green_percent_321;
            this.Name = "MotivationSectionControl";
            this.Size = new System.Drawing.Size(885, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
