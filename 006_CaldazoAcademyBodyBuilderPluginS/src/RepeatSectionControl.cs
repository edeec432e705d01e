/*
 * Shows series records in a table section. The constructor builds the designer parts, adds an
 * input tab, the filter control, the grid column and an edit control, then loads the rows. The
 * base table calls the overridden hooks: a refresh reads rows through Repeat, using the filter
 * text only when a filter is active. Selecting a row binds it to the shared edit control, an
 * update reloads the row from Repeat, and removal asks the user before deleting by id.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    [SectionPermissionRequired("Musculação\\Seção de Séries")]
    [PermissionRequired("Musculação\\Séries\\Visualizar Seção")]
    public class RepeatSectionControl : TableSectionControl
    {
        private System.ComponentModel.IContainer components;
        private ImageList imageListIcon;
        private readonly RepeatFilterControl mobjFilter = new RepeatFilterControl();
        private readonly RepeatInputControl mobjEditControl = new RepeatInputControl();
        
        public RepeatSectionControl()
        {
            // This must run first because ConfigGridHeaders reads imageListIcon, which is only
            // created here.
            InitializeComponent();

            // The input tab gets its own instance, separate from mobjEditControl, which edits the
            // selected rows.
            AddInput("Séries", new RepeatInputControl());

            //Exibe a aba de dados gerais.
            TabSelected = 0;

            //Coloca o controle de filtro, nesta seção.
            FilterControl = mobjFilter;
            
            //Cabeçalhos do grid.
            ConfigGridHeaders();

            //Ajusta o controle de edição.
            mobjEditControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(mobjEditControl);

            //Mostra os registros.
            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("NAME", "Séries", 609);
            SetImageIcon(imageListIcon);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            //Gets the selected items in the database.
            FillTable(Repeat.SelectToGridView(hasFilter ? mobjFilter.FilterText : String.Empty), false);

            return -1;
        }

        public override void OnRowUpdateRequest(System.Data.DataRow oldDataRow)
        {
            // The row is reloaded so that the grid and the open editor both show the stored
            // values.
            var newDataRow = Repeat.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, newDataRow);
            mobjEditControl.InputDataRow = newDataRow;
        }

        protected override void OnRowSelectionChanged(System.Data.DataRow dataRow)
        {
            // A null row means nothing is selected, so the edit area is cleared.
            if (dataRow != null)
            {
                EditControl = mobjEditControl;
                EditControl.InputDataRow = dataRow;
            }
            else
                EditControl = null;
        }

        protected override bool OnRowRemoved(System.Data.DataRow dataRow)
        {
            //Confirmação de exclusão de um registro.
            if ((dataRow != null) && (MessageBox.Show(this,
                String.Format("Você deseja remover a série '{0}'?", dataRow["name"]), "Atenção",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes))
            {
                // Only the id column is used to delete. Returning true lets the base drop the row,
                // while a null row or a No answer returns false with nothing deleted.
                var command = new Repeat(Convert.ToInt64(dataRow["id"]));
                command.Delete();
                
                return true;
            }
            
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepeatSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover alguns modelos de séries.";
            this.hdHeader.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.repeat_48;
            this.hdHeader.Title = "Séries";
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "Exercise-16.png");
            // 
            // RepeatSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.repeat_32;
            this.Name = "RepeatSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
