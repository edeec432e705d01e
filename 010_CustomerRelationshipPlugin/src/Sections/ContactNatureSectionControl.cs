/*
 * Lists contact-nature records by description from the ContactNature data object, and lets the
 * user insert, edit and remove them. The constructor sets up the filter, an insert input and one
 * reused edit input, then loads the grid. Row selection binds the edit input, and
 * OnRowUpdateRequest reloads a record and rebinds it. Removal confirms first, deletes by id, and
 * reports a failed delete instead of letting it escape.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using System;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Sections
{
    [PermissionRequired("Relacionamento com Clientes\\Motivos de Mudança de Situação\\Visualizar Seção")]
    public class ContactNatureSectionControl :
        Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        /// <summary>
        /// FilterText is read only when the base signals an active filter.
        /// </summary>
        private GenericFilterControl mobjFilter = new GenericFilterControl();

        private Sections.Inputs.ContactNatureInputControl mobjEditControl =
            new Inputs.ContactNatureInputControl();

        public ContactNatureSectionControl()
        {
            // Creates imageListIcon, which ConfigGridHeaders needs, so it precedes that call.
            InitializeComponent();

            this.AddInput(
                "Motivo de Contato",
                new
                    CustomerRelationshipPlugin.
                    Sections.Inputs.ContactNatureInputControl());

            TabSelected = 0;
            FilterControl = mobjFilter;

            ConfigGridHeaders();

            // Only this instance gets the Edit role; the one passed to AddInput is a separate
            // object.
            mobjEditControl.InputRole =
                Caldazo.Academy.Lib.Sections.Inputs.
                    InputControl.InputRoles.Edit;

            AdjustEditBounds(mobjEditControl);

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
        /// Ignores offset and length and loads the full filtered result in one FillTable call,
        /// returning -1 in all cases; an inactive filter sends an empty string.
        /// </summary>
        protected override
            int OnTableUpdateRequest(
                int offset, int length, bool hasFilter)
        {
            FillTable(
                Caldazo.Academy.Lib.DataObjects.ContactNature.SelectToGridView(
                    hasFilter ? mobjFilter.FilterText : String.Empty), false);

            return -1;
        }

        /// <summary>
        /// Pairs the old grid row with a freshly selected one via UpdateRow, then points the edit
        /// input at the fresh row.
        /// </summary>
        public override void OnRowUpdateRequest(System.Data.DataRow oldDataRow)
        {
            System.Data.DataRow row = Caldazo.Academy.Lib.DataObjects.ContactNature.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, row);

            mobjEditControl.InputDataRow = row;
        }

        /// <summary>
        /// A null row clears the edit area; otherwise the shared edit input is attached before its
        /// InputDataRow is set through EditControl.
        /// </summary>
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

        protected override bool
            OnRowRemoved(
                System.Data.DataRow dataRow)
        {
            if (
                dataRow != null &&
                    System.Windows.Forms.MessageBox.Show(
                        this,
                        String.Format("Você deseja remover a natureza do contato '{0}'?", dataRow["description"]),
                        "Atenção",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                // Any exception from Delete, whatever its cause, shows the same related-record
                // message and falls through to return false.
                try
                {
                    new Caldazo.Academy.Lib.DataObjects.ContactNature(Convert.ToInt64(dataRow["id"])).Delete();

                    return true;
                }
                catch (Exception)
                {
                    MessageBox.Show("Não foi possível remover esse registro, pois está relacionado a outro registro.");
                }

            }

            // Reached on a null row, a No answer, or a failed delete.
            return false;
        }

        /// <summary>
        /// Only forwards to the base; no per-item formatting is done for this section.
        /// </summary>
        protected override void OnItemFill(
            System.Windows.Forms.ListViewItem item, System.Data.DataRow row)
        {
            base.OnItemFill(item, row);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> if managed resources should be disposed; otherwise, <see langword="false" />.</param>
        protected override void
            Dispose(
                bool disposing)
        {
            // components holds imageListIcon, so disposing it frees the icon list before the base
            // cleans up.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactNatureSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou removeras naturezas de co" +
    "ntato. A natureza significa a razão de existir de um contato.";
            this.hdHeader.Image = global::CustomerRelationshipPlugin.Properties.Resources.voice_chat_48;
            this.hdHeader.Size = new System.Drawing.Size(885, 73);
            this.hdHeader.Title = "Natureza do Contato";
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
            this.dlvTable.Size = new System.Drawing.Size(885, 233);
            // 
            // panel2
            // 
            this.panel2.Size = new System.Drawing.Size(885, 26);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 360);
            this.pnlUserArea.Size = new System.Drawing.Size(885, 393);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "voice_chat-16.png");
            // 
            // ContactNatureSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Image = global::CustomerRelationshipPlugin.Properties.Resources.voice_chat_32;
            this.Name = "ContactNatureSectionControl";
            this.Size = new System.Drawing.Size(885, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
