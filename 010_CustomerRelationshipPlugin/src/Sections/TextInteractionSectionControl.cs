/*
 * Lists standard text interactions by description from the TextInteraction data object, and
 * supports insert, edit and remove. The constructor wires the filter, an insert input and one edit
 * input held in a field, then loads the grid. Selecting a row binds it to that edit input,
 * OnRowUpdateRequest reloads a record and rebinds it, and removal confirms before deleting by id.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using System;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Sections
{
    [PermissionRequired("Relacionamento com Clientes\\Interações Padrão\\Visualizar Seção")]
    public class TextInteractionSectionControl : TableSectionControl
    {
        /// <summary>
        /// FilterText is used only while the base reports an active filter.
        /// </summary>
        private GenericFilterControl mobjFilter = new GenericFilterControl();

        /// <summary>
        /// One instance for all selections; AddInput receives a different one.
        /// </summary>
        private CustomerRelationshipPlugin.Sections.Inputs.TextInteractionInputControl mobjEditControl =
            new CustomerRelationshipPlugin.Sections.Inputs.TextInteractionInputControl();

        public TextInteractionSectionControl()
        {
            // Precedes ConfigGridHeaders, which needs the imageListIcon created here.
            InitializeComponent();

            this.AddInput(
                "Interações Padrão",
                new
                    CustomerRelationshipPlugin.
                        Sections.Inputs.TextInteractionInputControl());

            TabSelected = 0;
            FilterControl = mobjFilter;

            ConfigGridHeaders();

            mobjEditControl.InputRole =
                Caldazo.Academy.Lib.Sections.Inputs.
                    InputControl.InputRoles.Edit;

            AdjustEditBounds(mobjEditControl);

            // Runs last, so the first load sees the filter and the configured column.
            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("description", "Descrição", 609);

            SetImageIcon(imageListIcon);
        }

        #region auto generated

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListIcon;

        /// <summary>
        /// Loads everything in one FillTable call, ignoring offset and length, and returns -1
        /// whatever the input; an empty string replaces the filter text when hasFilter is false.
        /// </summary>
        protected override
            int OnTableUpdateRequest(
                int offset, int length, bool hasFilter)
        {
            FillTable(
                Caldazo.Academy.Lib.DataObjects.TextInteraction.SelectToGridView(
                    hasFilter ? mobjFilter.FilterText : String.Empty), false);

            return -1;
        }

        /// <summary>
        /// Reloads the record, swaps it into the grid and rebinds the edit input to the reloaded
        /// row.
        /// </summary>
        public override void OnRowUpdateRequest(System.Data.DataRow oldDataRow)
        {
            System.Data.DataRow row =
                Caldazo.Academy.Lib.DataObjects.TextInteraction.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, row);

            mobjEditControl.InputDataRow = row;
        }

        /// <summary>
        /// A null row removes the edit area; a row attaches the shared edit input first, then sets
        /// its InputDataRow.
        /// </summary>
        protected override void
            OnRowSelectionChanged(
                System.Data.DataRow dataRow)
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

        protected override bool
            OnRowRemoved(
                System.Data.DataRow dataRow)
        {
            // The null check short-circuits before the prompt. True is returned only after Yes and
            // a Delete that returns, as Delete exceptions are not caught.
            if (
                dataRow != null &&
                    MessageBox.Show(
                        this,
                        String.Format(
                            "Você deseja remover a interação padrão '{0}' ?",
                            dataRow["description"]),
                        "Atenção",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes
                )
            {
                new
                    Caldazo.Academy.Lib.DataObjects.TextInteraction(
                        Convert.ToInt64(dataRow["id"])).Delete();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> if managed resources should be disposed; otherwise, <see langword="false" />.</param>
        protected override void
            Dispose(
                bool disposing)
        {
            // Disposes components, which owns imageListIcon.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextInteractionSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover interações padrão" +
    ".";
            this.hdHeader.Image = global::CustomerRelationshipPlugin.Properties.Resources.edu_languages_48;
            this.hdHeader.Size = new System.Drawing.Size(885, 73);
            this.hdHeader.Title = "Respostas Padronizadas";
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
            this.imageListIcon.Images.SetKeyName(0, "edu_languages-16.png");
            // 
            // TextInteractionSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Image = global::CustomerRelationshipPlugin.Properties.Resources.edu_languages_32;
            this.Name = "TextInteractionSectionControl";
            this.Size = new System.Drawing.Size(885, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion

        #endregion
    }
}
