/*
 * Shows exercises in a filterable grid with an edit panel and a collapsible equipment list for the
 * selected row. The constructor wires the filter, the edit control and the equipment panel, then
 * loads the table. The base class calls the overrides to fill the grid, reload a row, react to
 * selection and remove a row. One edit control is reused across selections, and removal falls back
 * to disabling the exercise when deletion throws.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Filters;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections
{
    [PermissionRequired("Musculação\\Exercícios\\Visualizar Seção")]
    public class ExerciseSectionControl : TableSectionControl
    {
        private IContainer components;
        /// <summary>
        /// The filter's trimmed text is read on every refresh that has filtering on.
        /// </summary>
        private ExerciseFilterControl mobjFilter = new ExerciseFilterControl();
        /// <summary>
        /// Reused for every selected row; the input tab gets its own separate instance.
        /// </summary>
        private ExerciseInputControl mobjEditControl = new ExerciseInputControl();
        private EquipmentSubTableControl mobjEquipmentControl = new EquipmentSubTableControl();
        private ImageList imageListIcon;
        private TalnoZa.MotionHiddenContainer mhcEquipment;

        public ExerciseSectionControl()
        {
            // Must run first because it creates mhcEquipment and imageListIcon, which later steps
            // use.
            InitializeComponent();

            // This is a new instance, not mobjEditControl, so the input tab and the edit panel
            // never share state.
            AddInput("Exercícios", new ExerciseInputControl());
            TabSelected = 0;

            FilterControl = mobjFilter;

            ConfigGridHeaders();

            mobjEditControl.InputRole = InputControl.InputRoles.Edit;
            AdjustEditBounds(mobjEditControl);

            mhcEquipment.InnerControl = mobjEquipmentControl;
            // Runs last so the filter and the columns exist before the first fill.
            RefreshTable();
        }

        private void ConfigGridHeaders()
        {
            AddColumnField("EXERCISE_NAME", "Nome", 409);
            AddColumnField("GROUP_NAME", "Grupo Muscular", 200);
            AddColumnField("EXERCISE_STATUS", "Status", 100);
            SetImageIcon(imageListIcon);
        }
       
        /// <summary>
        /// offset and length are ignored, so the whole result is loaded on each request.
        /// </summary>
        protected override int OnTableUpdateRequest(int offset, int length, bool hasFilter)
        {
            FillTable(Exercise.SelectToGridView(hasFilter ? mobjFilter.FilterText : string.Empty), false);
            return -1;
        }
       
        /// <summary>
        /// Swaps in a fresh copy of the row from the database and hands it to the edit control so
        /// it shows no stale values.
        /// </summary>
        public override void OnRowUpdateRequest(DataRow oldDataRow)
        {
            var dataRow = Exercise.SelectRow(oldDataRow);
            UpdateRow(oldDataRow, dataRow);

            mobjEditControl.InputDataRow = dataRow;
        }

        protected override void OnRowSelectionChanged(DataRow dataRow)
        {
            // Set before the null check so that the equipment list is cleared when nothing is
            // selected.
            mobjEquipmentControl.Row = dataRow;
            if (dataRow != null)
            {
                EditControl = mobjEditControl;
                EditControl.InputDataRow = dataRow;
                mhcEquipment.Caption = string.Format("Equipamentos para o exercício {0}", dataRow["EXERCISE_NAME"]);
            }
            else
            {
                EditControl = null;
                mhcEquipment.Caption = string.Format("Equipamentos");
            }
        }

        /// <summary>
        /// Returns true only when the exercise was deleted or disabled; a linked equipment record
        /// or a "No" answer leaves it in place.
        /// </summary>
        protected override bool OnRowRemoved(DataRow dataRow)
        {

            if (dataRow != null)
            {
                // Any equipment relation blocks removal before the user is asked.
                if(RelExerciseEquipment.SelectByExercise(DataConvert.ToInt64(dataRow["id"])).Any())
                {
                    MessageBox.Show("Existem Equipamentos relacionados com esse exercício.Remova o relacionamento antes de remover o ecercício.");
                    return false;
                }
                if (MessageBox.Show(this, string.Format("Você deseja remover o exercício '{0}' ?", dataRow["exercise_name"]),
                                    "Atenção", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    try
                    {
                        var exe = new Exercise(Convert.ToInt64(dataRow["id"]));
                        exe.Delete();
                        return true;
                    }
                    catch (Exception)
                    {
                        // If Delete throws for any reason, the exercise is kept, its status is set
                        // to disabled and saved, and the method still reports success.
                        MessageBox.Show("Não é possível remover esse exercício. SEu status está sendo alterado para inativo");
                        var cliObj = new Exercise(Convert.ToInt64(dataRow["id"]))
                        {
                            Status = (long)Constants.Status.Disable
                        };
                        cliObj.Update();
                        return true;
                    }

                }
            }

            return false;
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            base.OnItemFill(item, row);

            // Replaces the raw numeric status written by the base fill with its display name.
            item.SubItems[3].Text = Constants.StatusConst.GetNameByValue(Convert.ToInt32(row["EXERCISE_STATUS"]));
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
        /// The SetChildIndex calls set the z-order in pnlUserArea, which decides how the top-docked
        /// panels, mhcEquipment among them, stack.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExerciseSectionControl));
            this.imageListIcon = new System.Windows.Forms.ImageList();
            this.mhcEquipment = new TalnoZa.MotionHiddenContainer();
            this.pnlInputsArea.SuspendLayout();
            this.pnlUserArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdHeader
            // 
            this.hdHeader.Description = "Nesta seção você pode visualizar, inserir, alterar ou remover os exercícios.";
            this.hdHeader.Image = Properties.Resources.exercise_48;
            this.hdHeader.Title = "Exercícios";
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
            this.pnlUserArea.Controls.Add(this.mhcEquipment);
            this.pnlUserArea.Controls.SetChildIndex(this.pnlInputsArea, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcInsert, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEdit, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcEquipment, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.mhcFilter, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.panel2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.dlvTable, 0);
            // 
            // imageListIcon
            // 
            this.imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
            this.imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcon.Images.SetKeyName(0, "activity-16.png");
            // 
            // mhcEquipment
            // 
            this.mhcEquipment.Caption = "Equipamentos";
            this.mhcEquipment.Dock = System.Windows.Forms.DockStyle.Top;
            this.mhcEquipment.Expanded = false;
            this.mhcEquipment.InnerControl = null;
            this.mhcEquipment.Location = new System.Drawing.Point(0, 113);
            this.mhcEquipment.Name = "mhcEquipment";
            this.mhcEquipment.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.mhcEquipment.Size = new System.Drawing.Size(465, 20);
            this.mhcEquipment.TabIndex = 9;
            // 
            // ExerciseSectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Image = Properties.Resources.exercise_32;
            this.Name = "ExerciseSectionControl";
            this.pnlInputsArea.ResumeLayout(false);
            this.pnlUserArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
