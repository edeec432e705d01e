/*
 * Shows activities as a one-column grid with a single icon, an edit panel for the selected row and
 * a collapsible panel listing the examinations tied to that activity. The constructor builds the
 * designer controls, then wires the filter, the grid columns, the edit input and the examination
 * sub-table before loading the table. Selecting a row points both the edit control and the
 * sub-table at that row. Removal goes through the permission manager, which calls RemoveActivity.
 * RemoveActivity reports its outcome back through the _wasActivityRemoved flag that OnRowRemoved
 * reads afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.FinancesPlugin.Properties;
using Caldazo.Academy.FinancesPlugin.Sections.Filters;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.FinancesPlugin.Sections.SubSections;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa;
using TalnoZa.Patterns;
using ActivityFilterControl = Caldazo.Academy.FinancesPlugin.Sections.Filters.ActivityFilterControl;

namespace Caldazo.Academy.FinancesPlugin.Sections
{
    [PermissionRequired(@"Secretaria\Atividades\Visualizar Seção")]
    public class ActivitySectionControl : TableSectionControl
    {
        /// <summary>
        /// The same filter instance is handed to the base class as FilterControl, so its FilterText
        /// is what the table queries read.
        /// </summary>
        private readonly ActivityFilterControl _filter = new ActivityFilterControl();
        /// <summary>
        /// Kept apart from the insert input added in the constructor: this instance is only used
        /// for editing the currently selected row.
        /// </summary>
        private readonly ActivityInputControl _editControl = new ActivityInputControl();

        private readonly RelActivityExaminationSubTableControl _examinationSubTableControl =
            new RelActivityExaminationSubTableControl();

        /// <summary>
        /// Written by RemoveActivity and read by OnRowRemoved; it is true only after the user
        /// confirmed and Delete ran.
        /// </summary>
        private bool _wasActivityRemoved;

        private System.ComponentModel.IContainer components;
        private ImageList imageListIcon;
        private MotionHiddenContainer mhcExamination;

        private delegate int GetPagesCountHandler(int rowsPerPage, string find, string strProductType);

        /// <summary>
        /// InitializeComponent must run first because it creates mhcExamination and the image list.
        /// It also sets mhcExamination.InnerControl to null, so the sub-table is attached
        /// afterwards.
        /// </summary>
        public ActivitySectionControl()
        {
            InitializeComponent();

            // A fresh ActivityInputControl serves the insert tab, separate from _editControl, so
            // inserting and editing never share state.
            AddInput("Atividades", new ActivityInputControl());
            TabSelected = 0;

            FilterControl = _filter;
            ConfigGridHeaders();

            _editControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(_editControl);

            mhcExamination.InnerControl = _examinationSubTableControl;
            _examinationSubTableControl.SectionOwner = this;

            RefreshTable();
        }

        /// <summary>
        /// Offset and length are not passed to the query, so it receives only the filter text, or
        /// an empty string without a filter. The method returns -1 instead of a page count.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillTable(
                Activity.SelectToGridView
                (
                    hasFilter
                    ? _filter.FilterText 
                    : string.Empty
                ),
                false
            );

            return -1;
        }

        /// <summary>
        /// Runs Activity.GetPagesCount through WaitThread, passing the filter text only when a
        /// filter is active and the literal "1" as the third argument.
        /// </summary>
        protected override int GetPagesCount(int rowsPerPage, bool hasFilter)
        {
            var getPagesCountWait = new 
            WaitThread<int, GetPagesCountHandler>(this, Activity.GetPagesCount)
            ;

            return getPagesCountWait.Execute(
                        rowsPerPage, 
                        hasFilter 
                        ? _filter.FilterText 
                        : string.Empty,
                        "1"
                    )
            ;
        }

        /// <summary>
        /// Reloads the row from the database, swaps it into the grid, and rebinds the edit control
        /// so the form shows the fresh values rather than the stale row.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            DataRow newDataRow = 
                Activity.SelectRow(oldDataRow)
            ;

            UpdateRow(oldDataRow, newDataRow);

            _editControl.InputDataRow = newDataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            UpdateInputControls(dataRow);
        }

        /// <summary>
        /// The sub-table row is set before the null check, so clearing the selection also clears
        /// the examination list. The caption is built from the row's NAME column.
        /// </summary>
        public void UpdateInputControls(DataRow dataRow)
        {
            _examinationSubTableControl.Row = dataRow;

            if (dataRow != null)
            {
                EditControl = _editControl;
                EditControl.InputDataRow = dataRow;
                mhcExamination.Caption = string.Format
                (
                    "Exames obrigarórios para a atividade {0}", 
                    dataRow["NAME"]
                )
                ;
            }
            else
            {
                EditControl = null;
                mhcExamination.Caption = string.Format("Exames");
            }
        }

        /// <summary>
        /// The flag is reset before the call, so if the permission manager does not run the lambda,
        /// the method returns false and the row stays.
        /// </summary>
        protected override bool OnRowRemoved(DataRow dataRow)
        {
            _wasActivityRemoved = false;
            SingletonPattern<PermissionManager>.Instance.Evaluate
            (
                () => RemoveActivity(dataRow)
            )
            ;

            return _wasActivityRemoved;
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("Name", "Nome", 609);
            SetImageIcon(imageListIcon);
        }

        [PermissionRequired(@"Secretaria\Atividades\Remover")]
        public void RemoveActivity(DataRow dataRow)
        {
            _wasActivityRemoved = false;

            // Returns before reading the ID; the flag has already been reset to false.
            if (dataRow == null) return;
            long id = Convert.ToInt64(dataRow["ID"]);

            Activity activity = new Activity(id);

            // An activity with any class returned by PupilClass.GetFromActivity is refused before
            // the confirmation prompt is shown.
            if (PupilClass.GetFromActivity(activity.Id, 1).Count > 0)
            {
                MessageBox.Show(
                    string.Format("Não foi possível remover a atividade {0}, ela possui turmas associadas.",
                    activity.Name),
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            if (MessageBox.Show(this, string.Format("Você deseja remover a atividade '{0}' ?", activity.Name),
                                "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                DialogResult.Yes)
            {
                activity.Delete();
                _wasActivityRemoved = true;
            }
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
        /// Each SetChildIndex(..., 0) moves a control to the front. That leaves dlvTable at index
        /// 0, followed by panel2, mhcFilter, mhcExamination, mhcEdit, mhcInsert and pnlInputsArea,
        /// and this z-order decides how the docked panels stack.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ActivitySectionControl));
            imageListIcon = new ImageList(components);
            mhcExamination = new MotionHiddenContainer();
            pnlInputsArea.SuspendLayout();
            pnlUserArea.SuspendLayout();
            SuspendLayout();
            // 
            // hdHeader
            // 
            hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover as atividades.";
            hdHeader.Image = Resources.activity_48;
            hdHeader.Title = "Atividades";
            // 
            // mhcFilter
            // 
            mhcFilter.Location = new Point(0, 133);
            // 
            // dlvTable
            // 
            dlvTable.Location = new Point(0, 180);
            dlvTable.Size = new Size(465, 206);
            // 
            // panel2
            // 
            panel2.Location = new Point(0, 154);
            // 
            // pnlUserArea
            // 
            pnlUserArea.AutoScrollMinSize = new Size(465, 380);
            pnlUserArea.Controls.Add(mhcExamination);
            pnlUserArea.Controls.SetChildIndex(pnlInputsArea, 0);
            pnlUserArea.Controls.SetChildIndex(mhcInsert, 0);
            pnlUserArea.Controls.SetChildIndex(mhcEdit, 0);
            pnlUserArea.Controls.SetChildIndex(mhcExamination, 0);
            pnlUserArea.Controls.SetChildIndex(mhcFilter, 0);
            pnlUserArea.Controls.SetChildIndex(panel2, 0);
            pnlUserArea.Controls.SetChildIndex(dlvTable, 0);
            // 
            // imageListIcon
            // 
            imageListIcon.ImageStream = (ImageListStreamer)resources.GetObject("imageListIcon.ImageStream");
            imageListIcon.TransparentColor = Color.Transparent;
            imageListIcon.Images.SetKeyName(0, "activity-16.png");
            // 
            // mhcExamination
            // 
            mhcExamination.Caption = "Exames";
            mhcExamination.Dock = DockStyle.Top;
            mhcExamination.Expanded = false;
            mhcExamination.InnerControl = null;
            mhcExamination.Location = new Point(0, 113);
            mhcExamination.Name = "mhcExamination";
            mhcExamination.Padding = new Padding(0, 20, 0, 0);
            mhcExamination.Size = new Size(465, 20);
            mhcExamination.TabIndex = 15;
            // 
            // ActivitySectionControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            Image = Resources.activity_32;
            Name = "ActivitySectionControl";
            pnlInputsArea.ResumeLayout(false);
            pnlUserArea.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
