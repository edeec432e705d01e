/*
 * Shows goals in a filterable single-column grid with an edit panel for the selected row. The
 * constructor wires the filter and the edit control, then loads the table. The overrides supply
 * the data, refresh a row, switch the edit panel on selection and delete after confirmation.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    [SectionPermissionRequired("Musculação\\Seção de Objetivos")]
    [PermissionRequired("Musculação\\Objetivos\\Visualisar Seção")]
    public class GoalSectionControl : TableSectionControl
    {
        private IContainer components;
        /// <summary>
        /// Its trimmed text drives filtering on each refresh.
        /// </summary>
        private GoalFilterControl mobjFilter = new GoalFilterControl();
        /// <summary>
        /// Reused for every selected row; the input tab gets its own instance.
        /// </summary>
        private GoalInputControl mobjEditControl = new GoalInputControl();
        private ImageList imageListIcon;

        public GoalSectionControl()
        {
            // Runs first so that imageListIcon exists for ConfigGridHeaders.
            InitializeComponent();

            AddInput("Objetivos", new GoalInputControl());
            TabSelected = 0;

            FilterControl = mobjFilter;

            ConfigGridHeaders();

            mobjEditControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(mobjEditControl);

            // Runs last, so the filter and the column are set before the first fill.
            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("Name", "Nome", 609);
            SetImageIcon(imageListIcon);
        }
       
        /// <summary>
        /// Loads the full result whatever the offset and length are.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillTable(Goal.SelectToGridView(hasFilter ? mobjFilter.FilterText : string.Empty), false);
            return -1;
        }
       
        /// <summary>
        /// Replaces the grid row with a fresh copy from the database and passes it to the edit
        /// control.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var dataRow = Goal.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, dataRow);

            mobjEditControl.InputDataRow = dataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            if (dataRow != null)
            {
                EditControl = mobjEditControl;
                EditControl.InputDataRow = dataRow;
            }
            else
            {
                EditControl = null;
            }
        }

        /// <summary>
        /// There is no related-record check or catch here, so an exception from Delete leaves this
        /// method.
        /// </summary>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            if (dataRow != null)
            {
                if (MessageBox.Show(this, string.Format("Você deseja remover o objetivo '{0}' ?", dataRow["name"]),
                                    "Atenção", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    var goal = new Goal(System.Convert.ToInt64(dataRow["id"]));
                    goal.Delete();
                    return true;
                }
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The image list is created inside the components container, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoalSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList(this.components);
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os objetivos.";
            this.hdHeader.Image = Properties.Resources.goal_48;
            this.hdHeader.Title = "Objetivos";
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "goal-16.png");
            // 
            // GoalSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = Properties.Resources.goal_32;
            this.Name = "GoalSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
