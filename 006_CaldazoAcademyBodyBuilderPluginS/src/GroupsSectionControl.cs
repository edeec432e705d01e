/*
 * Shows muscle groups in a grid with a filter bar, an insert tab and an edit panel. The
 * constructor sets up the filter, columns and edit control before the first RefreshTable, because
 * loading depends on them. Grid loads go through OnTableUpdateRequest. Selecting a row binds it to
 * the single edit control, and an updated row is re-read from the database and pushed into both
 * the grid and the editor. Removal asks for confirmation and reports a database failure instead of
 * throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    [PermissionRequired("Musculação\\Grupos Musculares\\Visualizar Seção")]
    public class GroupsSectionControl : Lib.Sections.TableSectionControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListIcon;
        readonly Filters.GroupsFilterControl _mobjFilter = new Filters.GroupsFilterControl();
        readonly Inputs.GroupsInputControl _mobjEditControl = new Inputs.GroupsInputControl();

        public GroupsSectionControl()
        {
            InitializeComponent();
            // The tab gets its own GroupsInputControl instance, separate from _mobjEditControl,
            // which serves only for editing.
            AddInput("Grupos", new Sections.Inputs.GroupsInputControl());
            TabSelected = 0;
            FilterControl = _mobjFilter;
            ConfigGridHeaders();
            _mobjEditControl.InputRole = Lib.Sections.Inputs.InputControl.InputRoles.Edit;
            AdjustEditBounds(_mobjEditControl);
            // Runs last, after the filter and columns are set.
            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("Name", "Nome", 609);
            SetImageIcon(imageListIcon);
        }

        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            // Ignores offset and length and loads every matching row at once; with no filter it
            // passes an empty string.
            FillTable(GroupMuscle.SelectToGridView(hasFilter ? _mobjFilter.FilterText : string.Empty));
            return -1;
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // re-seleciona a linha a partir do banco
            var newDataRow = GroupMuscle.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, newDataRow);
            // Keeps the editor on the freshly read row instead of the old one.
            _mobjEditControl.InputDataRow = newDataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null)
            {
                // The same edit control is reused for every selected row; only its data row
                // changes.
                EditControl = _mobjEditControl;
                EditControl.InputDataRow = dataRow;
            }
            else
            {
                EditControl = null;
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            if (dataRow != null)
            {
                // Returns false without touching the database when the user answers No.
                if (MessageBox.Show(this, string.Format("Você deseja remover o grupo '{0}' ?", dataRow["name"]),
                                "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    var group = new GroupMuscle(Convert.ToInt64(dataRow["id"]));
                    try
                    {
                        group.Delete();
                        return true;
                    }
                    catch
                    {
                        MessageBox.Show(string.Format("Não é possível remover o grupo muscular '{0}'. Existem exercicios associados a este grupo.", group.Name), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupsSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os grupos.";
            this.hdHeader.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.group_muscle_48;
            this.hdHeader.Title = "Grupos Musculares";
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "group_muscle-16.png");
            // 
            // GroupsSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.BodyBuilderPlugin.Properties.Resources.group_muscle_32;
            this.Name = "GroupsSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
