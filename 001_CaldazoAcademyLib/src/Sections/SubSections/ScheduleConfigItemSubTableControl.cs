/*
 * Shows the time slots of one schedule rule as start time, end time and weekday. A refresh with a
 * parent row saves that row's ID in _categoryId and fills the table from
 * ScheduleConfigItem.SelectToGridView, so later inserts attach to the last rule loaded. Insert and
 * change open ScheduleConfigItemInputControl in a fast-input dialog and reload the table
 * afterwards, while remove asks once for confirmation and deletes items one by one. OnItemFill
 * replaces the raw weekday and times with display text for each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    public class ScheduleConfigItemSubTableControl : SubTableControl
    {
        /// <summary>
        /// Id of the rule whose slots are shown; it stays 0 until a refresh arrives with a parent
        /// row, and new items are created with this id.
        /// </summary>
        long _categoryId;
        private System.ComponentModel.IContainer components;

        public ScheduleConfigItemSubTableControl()
        {
            InitializeComponent();
            
            AddColumn("INITIAL_TIMETABLE", "Horário Inicial", "{0:HH:mm}", 200);
            AddColumn("FINAL_TIMETABLE", "Horário Final", "{0:HH:mm}", 200);
            AddColumn("DAY_OF_WEEK", "Dia da Semana", null, 209);

            IsChangeVisible = false;
        }

        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            if (row != null)
            {
                _categoryId = System.Convert.ToInt64(row["ID"]);
                FillTable(ScheduleConfigItem.SelectToGridView(filter, _categoryId));
            }

        }

        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                ScheduleConfigItemInputControl input = new ScheduleConfigItemInputControl
                {
                    InputRole = InputControl.InputRoles.Insert,
                    ScheduleConfigId = _categoryId
                };

                dlg.Text = "Inserir novo horário";
                dlg.Description = "Aqui você pode inserir um novo horário para a regra selecionada na lista.";
                dlg.InnerControl = input;

                // Unlike change, this dialog is shown with no owner window; the table is reloaded
                // after the dialog is disposed, whatever the user chose.
                dlg.ShowDialog();
            }


            RefreshTable();
        }

        protected override void OnChangeRecord(DataRow row)
        {
            using (DlgFastInputControlContainer dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Alterar regra de horário";
                dlg.Description = "Informe os novos dados do horário da regra selecionada.";
                ScheduleConfigItemInputControl input = new ScheduleConfigItemInputControl
                {
                    InputRole = InputControl.InputRoles.Edit,
                    InputDataRow = row
                };
                dlg.InnerControl = input;
                dlg.ShowDialog(this);

                RefreshTable();
            }
        }

        protected override DataRow[] OnRemoveRecord(DataRow[] rows)
        {
            // One confirmation covers every selected row; answering No returns an empty array, so
            // nothing counts as removed.
            DialogResult res = MessageBox.Show(this, "Deseja remover os horários da regra selecionada?",
                                Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (res == DialogResult.Yes)
            {
                List<DataRow> removed = new List<DataRow>();
                foreach (DataRow r in rows)
                {
                    ScheduleConfigItem item = new ScheduleConfigItem(System.Convert.ToInt64(r["ID"]));
                    // A failed delete only shows a warning for that row and the loop goes on, so
                    // the returned array holds just the rows whose delete succeeded.
                    try
                    {
                        item.Delete();
                        removed.Add(r);
                    }
                    catch
                    {
                        MessageBox.Show(this, string.Format("A grade não pode ser removida."),
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                return removed.ToArray();
            }
            else
                return new DataRow[] { };
        }

        protected override void OnItemFill(ListViewItem item, DataRow row)
        {
            // The weekday column holds a value that DaysOfWeekConst maps to its display name.
            item.SubItems["DAY_OF_WEEK"].Text = DaysOfWeekConst.GetNameByValue(row["DAY_OF_WEEK"]);

            // Subtracting DateTime.MinValue turns the stored value into the span since 0001-01-01
            // 00:00; a value of 0001-01-01 08:30 gives 08:30:00, which is then formatted as hours
            // and minutes.
            TimeSpan initial = System.Convert.ToDateTime(row["INITIAL_TIMETABLE"]) - DateTime.MinValue;
            TimeSpan final = System.Convert.ToDateTime(row["FINAL_TIMETABLE"]) - DateTime.MinValue;

            item.SubItems["INITIAL_TIMETABLE"].Text = ControlsLib.Date.DateTimeUtil.TimeSpanToString(initial, "HH:mm");
            item.SubItems["FINAL_TIMETABLE"].Text = ControlsLib.Date.DateTimeUtil.TimeSpanToString(final, "HH:mm");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.IsChangeVisible = false;
            this.Name = "DiscountRuleSubTableControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
