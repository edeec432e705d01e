/*
 * Shows schedule configurations in a paged table, with a text filter, an edit panel and a
 * collapsible sub-table of schedule items for the selected row. The class overrides hooks of
 * TableSectionControl. OnTableUpdateRequest loads the page data and count, OnRowSelectionChanged
 * wires the selected row into the editor and sub-table, and OnRowRemoved sends deletion through
 * the PermissionManager. RemoveDiscount reports its outcome back to OnRowRemoved only through the
 * _wasScheduleConfigRemoved field.
 */
using System;
using Caldazo.Academy.Lib.Sections.Filters;
using System.Data;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Sections.SubSections;


namespace Caldazo.Academy.Lib.Sections
{
    [PermissionRequired("Área Comum\\Configuração de Agendas\\Visualizar Seção")]
    public class ScheduleConfigSectionControl : TableSectionControl
    {
        private readonly ScheduleConfigFilterControl _filter = new ScheduleConfigFilterControl();
        private readonly Caldazo.Academy.Lib.Sections.Inputs.ScheduleConfigInputControl _editControl = new Inputs.ScheduleConfigInputControl();
        private readonly ScheduleConfigItemSubTableControl _categoryScheduleControl = new ScheduleConfigItemSubTableControl();
        /// <summary>
        /// Written by RemoveDiscount and read by OnRowRemoved right after Evaluate returns.
        /// </summary>
        private bool _wasScheduleConfigRemoved;

        private System.ComponentModel.IContainer components;
        private ImageList imageListIcon;
        private TalnoZa.MotionHiddenContainer mhcScheduleConfigSchedule;

        public ScheduleConfigSectionControl()
        {
            // Must run first, because it creates mhcScheduleConfigSchedule and imageListIcon,
            // which are used further down.
            InitializeComponent();
            // Registers a new input instance, separate from _editControl.
            AddInput("Horários da Agenda", new Inputs.ScheduleConfigInputControl());
            TabSelected = 0;

            FilterControl = _filter;

            ConfigGridHeaders();

            _editControl.InputRole = Inputs.InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);

            mhcScheduleConfigSchedule.InnerControl = _categoryScheduleControl;

            // Loads the table only after the filter and column headers are in place.
            RefreshTable();
        }

        protected override int OnTableUpdateRequest(int offset, int rowsPerPage, bool hasFilter)
        {
            int iPagesCount = -1;
            // The filter text is read into a local before the lambda, which captures it.
            var filterText = _filter.FilterText;

            Func<DataSet> futureData = () =>
            {
                // The captured iPagesCount is assigned when the lambda runs. It stays -1 only if
                // the lambda never runs.
                iPagesCount = DataObjects.ScheduleConfig.GetPagesCount(rowsPerPage, hasFilter ? filterText : string.Empty, "1");

                return DataObjects.ScheduleConfig.SelectToGridView(hasFilter ? filterText : string.Empty);
            };

            FillTable(WaitThreadEx.Func<DataSet>(futureData), false);

            return iPagesCount;
        }

        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            // Re-reads the row from the data layer so that both the grid and the editor show its
            // current values.
            DataRow actualRow = DataObjects.ScheduleConfig.SelectRow(oldDataRow);

            UpdateRow(oldDataRow, actualRow);

            _editControl.InputDataRow = actualRow;
        }

        delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // The sub-table gets the row even when it is null, so it can react to an empty
            // selection.
            _categoryScheduleControl.Row = dataRow;

            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                mhcScheduleConfigSchedule.Caption = string.Format("Horários da Agenda '{0}'", dataRow["DESCRIPTION"]);
            }
            else
            {
                EditControl = null;
                // Restores the caption the designer sets initially.
                mhcScheduleConfigSchedule.Caption = string.Format("Grades");
            }
        }

        protected override bool OnRowRemoved(DataRow dataRow)
        {
            // RemoveDiscount only runs if the permission check allows it; otherwise the flag stays
            // false.
            _wasScheduleConfigRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => RemoveDiscount(dataRow));

            return _wasScheduleConfigRemoved;
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("DESCRIPTION", "Descrição", 609);

            SetImageIcon(imageListIcon);
        }

        [PermissionRequired("Área Comum\\Configuração de Agendas\\Remover")]
        public void RemoveDiscount(DataRow dataRow)
        {
            // Stays false on a null row or a declined confirmation, so OnRowRemoved reports no
            // removal.
            _wasScheduleConfigRemoved = false;

            if (dataRow == null)
            {
                return;
            }

            // The record is loaded by ID so that the confirmation can show its description.
            DataObjects.ScheduleConfig scheduleConfig = new DataObjects.ScheduleConfig(Convert.ToInt64(dataRow["ID"]));

            if (MessageBox.Show(
                this,
                string.Format("Você deseja remover o horário '{0}' ?", scheduleConfig.Description),
                "Atenção",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;

            scheduleConfig.Delete();

            // Set only after Delete returns without throwing.
            _wasScheduleConfigRemoved = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) moves a control to the front. The last call therefore leaves
        /// dlvTable at index 0 and pushes the earlier ones back.
        /// </summary>
        private void InitializeComponent()
        {
            this.imageListIcon = new System.Windows.Forms.ImageList();
            this.mhcScheduleConfigSchedule = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover as regras de horários dos seus produtos.";
            this.hdHeader.Image = global::Caldazo.Academy.Lib.Properties.Resources.schedule_config_48;
            this.hdHeader.Title = "Configuração de  Agendas";
            // 
            // mhcFilter
            // 
            this.mhcFilter.Location = new System.Drawing.Point(0, 133);
            // 
            // dlvTable
            // 
            this.dlvTable.Location = new System.Drawing.Point(0, 180);
            this.dlvTable.Size = new System.Drawing.Size(465, 206);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 154);
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.AutoScrollMinSize = new System.Drawing.Size(465, 380);
            this.pnlUserArea.Controls.Add(this.mhcScheduleConfigSchedule);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcScheduleConfigSchedule, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcon.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mhcScheduleConfigSchedule
            // 
            this.mhcScheduleConfigSchedule.Caption = "Grades";
            this.mhcScheduleConfigSchedule.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcScheduleConfigSchedule.Expanded = false;
            this.mhcScheduleConfigSchedule.InnerControl = null;
            this.mhcScheduleConfigSchedule.Location = new System.Drawing.Point(0, 113);
            this.mhcScheduleConfigSchedule.Name = "mhcScheduleConfigSchedule";
            this.mhcScheduleConfigSchedule.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcScheduleConfigSchedule.Size = new System.Drawing.Size(465, 20);
            this.mhcScheduleConfigSchedule.TabIndex = 11;
            // 
            // ScheduleConfigSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = global::Caldazo.Academy.Lib.Properties.Resources.schedule_config_32;
            this.Name = "ScheduleConfigSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
