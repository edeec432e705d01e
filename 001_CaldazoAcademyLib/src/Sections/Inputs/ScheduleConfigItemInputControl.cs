/*
 * Edits one schedule configuration item: a start time, an end time and a day of the week. The
 * constructor builds the controls and fills the day list. For an edit, LoadFields loads the item
 * by the row's ID into _categorySchedule. On confirm, ValidateFields runs first, then
 * PermissionManager.Evaluate runs InsertScheduleConfigItem or UpdateScheduleConfigItem according
 * to InputRole. Insert builds a new item under ScheduleConfigId, refreshes the table and clears
 * the form for the next entry. Update writes back into the loaded item and refreshes only its row,
 * so LoadFields must have run before it.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using TalnoZa;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using ControlsLib.Date;
using static Caldazo.Academy.Lib.Util.Constants;

namespace Caldazo.Academy.Lib.Sections.Inputs
{
    public class ScheduleConfigItemInputControl : InputControl
    {
        #region Attributes

        /// <summary>
        /// Null until LoadFields runs; UpdateScheduleConfigItem changes and saves this same object,
        /// so it keeps the loaded item's ID.
        /// </summary>
        private ScheduleConfigItem _categorySchedule;

        /// <summary>
        /// The caller sets this before inserting; it is copied into each new item and is not read
        /// on update.
        /// </summary>
        public long ScheduleConfigId { get; set; }

        #endregion //Attributes

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Building

        public ScheduleConfigItemInputControl()
        {
            InitializeComponent();

            // Must come after InitializeComponent, which creates htbDayOfWeek.
            this.FillDaysOfWeek();
        }

        #endregion //Building

        #region Data Methods

        protected override void LoadFields()
        {
            base.LoadFields();

            // The item is read again by the row's ID column, not taken from the row's other
            // columns; Convert.ToInt64 throws if that column holds DBNull.
            _categorySchedule = new ScheduleConfigItem(Convert.ToInt64(InputDataRow["ID"]));

            // The backslash escapes the colon, as TimeSpan custom formats require; 8 h 30 min
            // shows as "08:30", which fits the "00:00" mask.
            htbInitialTimetable.Text = DateTimeUtil.TimeSpanToString(_categorySchedule.InitialTimetable, "hh\\:mm");
            htbFinalTimetable.Text = DateTimeUtil.TimeSpanToString(_categorySchedule.FinalTimetable, "hh\\:mm");
            htbDayOfWeek.Text = DaysOfWeekConst.GetNameByValue(_categorySchedule.DayOfWeek);
        }

        private bool ValidateFields()
        {
            // Clears any message left by an earlier failed attempt before checking again.
            HideMessage();

            // For the times only emptiness is checked; the mask and ValidatingType decide whether
            // the text parses as a time, and the order of start and end is not checked.
            if (ErrorOnTextEmpty(htbInitialTimetable, false, true, "É necessário preencher o campo Horário Inicial."))
                return false;
            // Checks run in field order and stop at the first failure, so only one message shows
            // at a time.
            if (ErrorOnTextEmpty(htbFinalTimetable, false, true, "É necessário preencher o campo Horário Final."))
                return false;
            if (ErrorOnTextEmpty(htbDayOfWeek, false, true, "É necessário preencher o campo Dia da Semana."))
                return false;
            // Typed text that matches no day leaves SelectedItem null, and insert and update read its Tag.
            if (ErrorOnCondition(htbDayOfWeek.SelectedItem == null, htbDayOfWeek, true, "É necessário preencher o campo Dia da Semana."))
                return false;

            return true;
        }

        #endregion //Data Methods

        #region Events

        protected override void OnConfirmClicked()
        {
            if (!ValidateFields())
                return;

            // Any role other than Edit or Insert does nothing after validation.
            switch (InputRole)
            {
                case InputRoles.Edit:
                    // The method is passed as a delegate to Evaluate rather than called directly;
                    // its PermissionRequired attribute gives the permission path.
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.UpdateScheduleConfigItem());
                    break;
                case InputRoles.Insert:
                    SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.InsertScheduleConfigItem());
                    break;
            }
        }

        [PermissionRequired("Área Comum\\Configuração de Agendas\\Inserir")]
        public void InsertScheduleConfigItem()
        {
            ScheduleConfigItem scheduleConfigItem = new ScheduleConfigItem();

            scheduleConfigItem.ScheduleConfigId = this.ScheduleConfigId;
            scheduleConfigItem.InitialTimetable = DateTimeUtil.ConvertToTimeSpan(htbInitialTimetable.Text);
            scheduleConfigItem.FinalTimetable = DateTimeUtil.ConvertToTimeSpan(htbFinalTimetable.Text);
            // ValidateFields has made sure a list item is selected.
            scheduleConfigItem.DayOfWeek = Convert.ToInt32(htbDayOfWeek.SelectedItem.Tag);

            scheduleConfigItem.Insert();

            // Reloads the whole table to show the new item, then empties the fields and moves
            // focus to the start time, ready for the next item.
            RefreshTable();
            ClearFields();
            HideMessage();

            htbInitialTimetable.Focus();
        }

        [PermissionRequired("Área Comum\\Configuração de Agendas\\Alterar")]
        public void UpdateScheduleConfigItem()
        {
            _categorySchedule.InitialTimetable = DateTimeUtil.ConvertToTimeSpan(htbInitialTimetable.Text);
            _categorySchedule.FinalTimetable = DateTimeUtil.ConvertToTimeSpan(htbFinalTimetable.Text);
            // ValidateFields has made sure a list item is selected, as on insert.
            _categorySchedule.DayOfWeek = Convert.ToInt32(htbDayOfWeek.SelectedItem.Tag);

            _categorySchedule.Update();

            // Only the edited row is refreshed, and the fields keep their values.
            RefreshRow(InputDataRow);
            HideMessage();

            htbInitialTimetable.Focus();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each item shows the name from GetNameByValue and keeps the raw value in Tag, which
        /// insert and update turn into DayOfWeek with Convert.ToInt32.
        /// </summary>
        private void FillDaysOfWeek()
        {
            foreach (object diaSemana in DaysOfWeekConst.Values)
            {
                htbDayOfWeek.Items.Add(new HyperTextItem(text: DaysOfWeekConst.GetNameByValue(diaSemana), tag: diaSemana));
            }
        }

        /// <summary>
        /// Only the text is cleared; _categorySchedule is left as it is.
        /// </summary>
        private void ClearFields()
        {
            htbInitialTimetable.Clear();
            htbFinalTimetable.Clear();
            htbDayOfWeek.Clear();
        }

        #endregion

        #region WinForms

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panels pnlUserArea and pnlButtons and msgCtrl are not created here, only sized. Both
        /// time boxes use the "00:00" mask with DateTime as ValidatingType; the day box is a
        /// drop-down.
        /// </summary>
        private void InitializeComponent()
        {
            this.label9 = new System.Windows.Forms.Label();
            this.htbDayOfWeek = new TalnoZa.HyperTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.htbFinalTimetable = new TalnoZa.HyperTextBox();
            this.htbInitialTimetable = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label9);
            this.pnlUserArea.Controls.Add(this.htbDayOfWeek);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.htbInitialTimetable);
            this.pnlUserArea.Controls.Add(this.htbFinalTimetable);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 121);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.htbFinalTimetable, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbInitialTimetable, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label4, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDayOfWeek, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label9, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 64);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 93);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(214, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 13);
            this.label9.TabIndex = 29;
            this.label9.Text = "Dia da Semana";
            // 
            // htbDayOfWeek
            // 
            this.htbDayOfWeek.Blocked = false;
            this.htbDayOfWeek.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDayOfWeek.DontProcessValidating = false;
            this.htbDayOfWeek.IsDigits = false;
            this.htbDayOfWeek.IsDropDown = true;
            this.htbDayOfWeek.Location = new System.Drawing.Point(217, 26);
            this.htbDayOfWeek.MaxTextLength = 2147483647;
            this.htbDayOfWeek.Name = "htbDayOfWeek";
            this.htbDayOfWeek.SelectedItem = null;
            this.htbDayOfWeek.ShowPopDown = true;
            this.htbDayOfWeek.Size = new System.Drawing.Size(198, 20);
            this.htbDayOfWeek.TabIndex = 26;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(115, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "Horário Final";
            // 
            // htbFinalTimetable
            // 
            this.htbFinalTimetable.Blocked = false;
            this.htbFinalTimetable.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbFinalTimetable.DontProcessValidating = false;
            this.htbFinalTimetable.IsDigits = false;
            this.htbFinalTimetable.IsDropDown = false;
            this.htbFinalTimetable.Location = new System.Drawing.Point(118, 26);
            this.htbFinalTimetable.Mask = "00:00";
            this.htbFinalTimetable.MaxTextLength = 2147483647;
            this.htbFinalTimetable.Name = "htbFinalTimetable";
            this.htbFinalTimetable.SelectedItem = null;
            this.htbFinalTimetable.ShowPopDown = false;
            this.htbFinalTimetable.Size = new System.Drawing.Size(93, 20);
            this.htbFinalTimetable.TabIndex = 25;
            this.htbFinalTimetable.ValidatingType = typeof(System.DateTime);
            // 
            // htbInitialTimetable
            // 
            this.htbInitialTimetable.Blocked = false;
            this.htbInitialTimetable.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbInitialTimetable.DontProcessValidating = false;
            this.htbInitialTimetable.IsDigits = false;
            this.htbInitialTimetable.IsDropDown = false;
            this.htbInitialTimetable.Location = new System.Drawing.Point(20, 26);
            this.htbInitialTimetable.Mask = "00:00";
            this.htbInitialTimetable.MaxTextLength = 2147483647;
            this.htbInitialTimetable.Name = "htbInitialTimetable";
            this.htbInitialTimetable.SelectedItem = null;
            this.htbInitialTimetable.ShowPopDown = false;
            this.htbInitialTimetable.Size = new System.Drawing.Size(92, 20);
            this.htbInitialTimetable.TabIndex = 24;
            this.htbInitialTimetable.ValidatingType = typeof(System.DateTime);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 27;
            this.label3.Text = "Horário Inicial";
            // 
            // ScheduleConfigItemInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ScheduleConfigItemInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 121);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Label label9;
        private HyperTextBox htbDayOfWeek;
        private Label label3;
        private Label label4;
        private HyperTextBox htbInitialTimetable;
        private HyperTextBox htbFinalTimetable;

        #endregion // WinForms
    }
}
