/*
 * Lists contact-origin records by description from the ContactOrigin data object, with insert,
 * edit and remove. The constructor installs the filter, an insert input and a single edit input
 * kept in a field, then fills the grid. Row selection hands the row to that edit input, and
 * OnRowUpdateRequest re-reads a record and rebinds it. Removal asks first, deletes by id, and
 * turns a failed delete into a message and a false result.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using System;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Sections
{
    [PermissionRequired("Relacionamento com Clientes\\Fontes de Divulgação\\Visualizar Seção")]
    public class ContactOriginSectionControl :
        Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        /// <summary>
        /// Its FilterText feeds SelectToGridView only while a filter is active.
        /// </summary>
        private GenericFilterControl mobjFilter = new GenericFilterControl();

        /// <summary>
        /// Shared by every selection, unlike the insert tab's own instance built in the
        /// constructor.
        /// </summary>
        private Sections.Inputs.ContactOriginInputControl mobjEditControl =
            new Inputs.ContactOriginInputControl();

        public ContactOriginSectionControl()
        {
            // Has to come first: imageListIcon, used by ConfigGridHeaders, is created here.
            InitializeComponent();

            this.AddInput(
                "Motivo de Contato",
                new
                    CustomerRelationshipPlugin.
                    Sections.Inputs.ContactOriginInputControl());

            TabSelected = 0;
            FilterControl = mobjFilter;

            ConfigGridHeaders();

            mobjEditControl.InputRole =
                Caldazo.Academy.Lib.Sections.Inputs.
                    InputControl.InputRoles.Edit;

            AdjustEditBounds(mobjEditControl);

            // Loads the grid only after the filter and columns are configured.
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
        /// The paging arguments are unused; the full result is passed to FillTable and -1 comes
        /// back every time. With hasFilter false, the query gets an empty string.
        /// </summary>
        protected override
            int OnTableUpdateRequest(
                int offset, int length, bool hasFilter)
        {
            FillTable(
                Caldazo.Academy.Lib.DataObjects.ContactOrigin.SelectToGridView(
                    hasFilter ? mobjFilter.FilterText : String.Empty), false);

            return -1;
        }

        /// <summary>
        /// Refreshes one grid row from the store and rebinds the edit input so it shows the re-read
        /// values.
        /// </summary>
        public override void OnRowUpdateRequest(System.Data.DataRow oldDataRow)
        {
            System.Data.DataRow row =
                Caldazo.Academy.Lib.DataObjects.ContactOrigin.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, row);

            mobjEditControl.InputDataRow = row;
        }

        /// <summary>
        /// Clearing the selection gives a null row, which removes the edit area.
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
            // The && keeps the prompt from appearing for a null row; the prompt text shows the
            // row's description.
            if (
                dataRow != null &&
                    MessageBox.Show(
                        this,
                        String.Format(
                            "Você deseja remover a natureza do contato '{0}'?",
                            dataRow["description"]),
                        "Atenção",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes
                )
            {
                // The catch covers every exception type, so any Delete failure shows one fixed
                // message and ends in return false.
                try
                {
                    new
                            Caldazo.Academy.Lib.DataObjects.ContactOrigin(
                                Convert.ToInt64(dataRow["id"])).Delete();

                    return true;
                }
                catch (Exception)
                {
                    MessageBox.Show("Não foi possível remover esse registro, pois está relacionado a outro registro.");
                }
            }

            return false;
        }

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
            // imageListIcon lives in components, so disposing the container disposes the icons
            // too.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactOriginSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou removeras naturezas de co" +
    "ntato.";
            this.hdHeader.Image = global::CustomerRelationshipPlugin.Properties.Resources.voice_chat_48;
            this.hdHeader.Size = new System.Drawing.Size(885, 73);
            this.hdHeader.Title = "Fontes de Divulgação";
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
            // ContactOriginSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Image = global::CustomerRelationshipPlugin.Properties.Resources.voice_chat_32;
            this.Name = "ContactOriginSectionControl";
            this.Size = new System.Drawing.Size(885, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
