/*
 * Lists contact records with email and SMTP columns from the AcademyContact data object, and lets
 * the user insert, edit and remove them. The constructor wires the filter, an insert input and one
 * reused edit input, then loads the grid. Selecting a row binds it to the edit input, and
 * OnRowUpdateRequest reloads a record and rebinds it. Removal asks for confirmation and deletes by
 * id.
 */
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using System;
using System.Data;
using System.Windows.Forms;

namespace CustomerRelationshipPlugin.Sections
{
    [PermissionRequired("Relacionamento com Clientes\\Formas de Contato\\Visualizar Seção")]
    public class AcademyContactSectionControl :
        Caldazo.Academy.Lib.Sections.TableSectionControl
    {
        private GenericFilterControl mobjFilter = new GenericFilterControl();

        /// <summary>
        /// Reused for every selected row; the insert tab receives a separate instance created in
        /// the constructor.
        /// </summary>
        private Inputs.AcademyContactInputControl mobjEditControl =
            new Inputs.AcademyContactInputControl();

        public AcademyContactSectionControl()
        {
            // Must run first: it creates imageListIcon, which ConfigGridHeaders passes to
            // SetImageIcon.
            InitializeComponent();

            this.AddInput(
                "Novo Contato/Email Auxiliar",
                new
                    CustomerRelationshipPlugin.Sections.Inputs.
                        AcademyContactInputControl());

            TabSelected = 0;
            FilterControl = mobjFilter;

            ConfigGridHeaders();

            mobjEditControl.InputRole =
                Caldazo.Academy.Lib.Sections.Inputs.
                    InputControl.InputRoles.Edit;

            AdjustEditBounds(mobjEditControl);

            // Runs last so the filter, columns and edit input exist before the first load.
            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("EMAIL_ADDRESS", "Email", 609);

            AddColumnField("SMTP", "Smtp", 609);

            SetImageIcon(imageListIcon);
        }

        #region auto generated

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListIcon;

        /// <summary>
        /// offset and length go unused: the whole SelectToGridView result goes to FillTable at
        /// once, and -1 is returned every time. When hasFilter is false an empty string is passed,
        /// whatever text sits in the filter.
        /// </summary>
        protected override
            int OnTableUpdateRequest(
                int offset, int length, bool hasFilter)
        {
            FillTable(
                Caldazo.Academy.Lib.DataObjects.AcademyContact.SelectToGridView(
                    hasFilter ? mobjFilter.FilterText : String.Empty), false);

            return -1;
        }

        /// <summary>
        /// Re-reads the record behind oldDataRow and swaps it into the grid, then rebinds the edit
        /// input so it shows the reloaded values, not the old row.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            DataRow row = Caldazo.Academy.Lib.DataObjects.AcademyContact.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, row);

            mobjEditControl.InputDataRow = row;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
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

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // The && short-circuits, so a null row gets no prompt. Returns true only after a Yes
            // answer and a Delete that returns; an exception from Delete is not caught here.
            if (
                dataRow != null &&
                    MessageBox.Show(
                        this,
                        String.Format(
                            "Você deseja remover o email '{0}'?",
                            dataRow["EMAIL_ADDRESS"]),
                        "Atenção",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes
                )
            {
                new Caldazo.Academy.Lib.DataObjects.AcademyContact(
                    Convert.ToInt64(dataRow["id"])).Delete();

                return true;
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
        protected override void Dispose(bool disposing)
        {
            // imageListIcon was created inside components, so disposing the container also
            // releases the icon list.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcademyContactSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover formas de contato";
            this.hdHeader.Image = global::CustomerRelationshipPlugin.Properties.Resources.contacts_481;
            this.hdHeader.Size = new System.Drawing.Size(885, 73);
            this.hdHeader.Title = "Formas de Contato";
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
            this.dlvTable.SmallImageList = this.imageListIcon;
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
            this.imageListIcon.Images.SetKeyName(0, "contacts-16.png");
            // 
            // AcademyContactSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Image = global::CustomerRelationshipPlugin.Properties.Resources.contacts_32;
            this.Name = "AcademyContactSectionControl";
            this.Size = new System.Drawing.Size(885, 428);
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
