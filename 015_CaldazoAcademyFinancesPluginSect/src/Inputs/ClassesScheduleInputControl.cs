/*
 * A Windows Forms input panel for entering or changing the three dates of a class schedule record.
 * It always shows them as dd/MM/yyyy. In edit mode, LoadFields reads the record id from the bound
 * input row, loads that record into mobjClassesSchedule and fills the three boxes. When Confirm is
 * clicked, ValidateFields runs first. Only if it passes does the InputRole choose between
 * InsertClassesSchedule and UpdateClassesSchedule, each run through the PermissionManager
 * singleton's Evaluate and each marked with its own PermissionRequired path.
 */
namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    using TalnoZa.Patterns;
    using Caldazo.Academy.Lib.AccessProfilePermissions;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.Sections.Inputs;
    using TalnoZa;
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ClassesScheduleInputControl : InputControl
    {
        /// <summary>
        /// Assigned only in LoadFields, and UpdateClassesSchedule writes into it, so an edit
        /// depends on LoadFields having run first. Inserting builds a separate new object instead.
        /// </summary>
        private ClassesSchedule mobjClassesSchedule;
        private HyperTextBox htbScheduleDate;
        private IContainer components;
        private Label label1;
        private HyperTextBox hyperTextBox2;
        private Label label3;
        private HyperTextBox htbReserveDate;
        private Label label2;

        public ClassesScheduleInputControl()
        {
            this.InitializeComponent();
        }

        protected override void LoadFields()
        {
            base.LoadFields();
            // The "id" column of the bound row is converted to a 64-bit key used to construct the
            // record.
            this.mobjClassesSchedule = new ClassesSchedule(System.Convert.ToInt64(base.InputDataRow["id"]));
            // The pattern gives two-digit day and month and a four-digit year, so a date in the
            // ninth day of March shows as 09/03 followed by the year.
            this.htbScheduleDate.Text = this.mobjClassesSchedule.ScheduleDate.ToString("dd/MM/yyyy");
            this.htbReserveDate.Text = this.mobjClassesSchedule.ReserveDate.ToString("dd/MM/yyyy");
            this.hyperTextBox2.Text = this.mobjClassesSchedule.PaymentConditionDate.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits, so all three emptiness checks come before any parse
        /// check and only the first failing box reports a message.
        /// </summary>
        private bool ValidateFields()
        {
            base.HideMessage();
            // Returns false when a date box is empty or does not hold a date, which stops the save.
            return !base.ErrorOnTextEmpty(this.htbScheduleDate, true, true, "É necessário preencher o campo Nome.")
                && !base.ErrorOnTextEmpty(this.htbReserveDate, true, true, "É necessário preencher o campo Reservar vagas até.")
                && !base.ErrorOnTextEmpty(this.hyperTextBox2, true, true, "É necessário preencher o campo Garantir vagas para pagamentos até.")
                && this.IsDate(this.htbScheduleDate)
                && this.IsDate(this.htbReserveDate)
                && this.IsDate(this.hyperTextBox2);
        }

        /// <summary>
        /// TryParse uses the current culture, the same culture Convert.ToDateTime uses when saving,
        /// so text that passes here also converts there. The parsed value itself is discarded.
        /// </summary>
        private bool IsDate(HyperTextBox box)
        {
            DateTime date;
            if (DateTime.TryParse(box.Text, out date))
            {
                return true;
            }
            // One generic message covers all three boxes, so the focus move below is what shows
            // the user which box is wrong.
            base.ShowMessage(MessageTypes.Error, "Data inválida.");
            box.Focus();
            return false;
        }

        [PermissionRequired("Secretaria\\Turmas\\Programação\\Inserir")]
        public void InsertClassesSchedule()
        {
            ClassesSchedule schedule = new ClassesSchedule();
            schedule.ScheduleDate = System.Convert.ToDateTime(this.htbScheduleDate.Text);
            schedule.ReserveDate = System.Convert.ToDateTime(this.htbReserveDate.Text);
            schedule.PaymentConditionDate = System.Convert.ToDateTime(this.hyperTextBox2.Text);
            schedule.Insert();
            // After saving, the table is refreshed and the boxes are cleared, so the panel stays
            // ready for another entry.
            base.RefreshTable();
            this.ClearFields();
            base.HideMessage();
            this.htbScheduleDate.Focus();
            base.CanClose = true;
        }

        protected override void OnCancelClicked()
        {
            base.OnCancelClicked();
            base.CanClose = true;
        }

        protected override void OnConfirmClicked()
        {
            if (this.ValidateFields())
            {
                // Any role other than Insert or Edit falls through, and nothing is saved.
                switch (base.InputRole)
                {
                    case InputRoles.Insert:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(()=> this.InsertClassesSchedule());
                        return;

                    case InputRoles.Edit:
                        SingletonPattern<PermissionManager>.Instance.Evaluate(() => this.UpdateClassesSchedule());
                        return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        [PermissionRequired("Secretaria\\Turmas\\Programação\\Alterar")]
        public void UpdateClassesSchedule()
        {
            this.mobjClassesSchedule.ScheduleDate = System.Convert.ToDateTime(this.htbScheduleDate.Text);
            this.mobjClassesSchedule.ReserveDate = System.Convert.ToDateTime(this.htbReserveDate.Text);
            this.mobjClassesSchedule.PaymentConditionDate = System.Convert.ToDateTime(this.hyperTextBox2.Text);
            this.mobjClassesSchedule.Update();
            // Only the edited row is refreshed here, unlike the whole-table refresh done after an
            // insert.
            base.RefreshRow(base.InputDataRow);
            base.HideMessage();
            this.htbScheduleDate.Focus();
            base.CanClose = true;
        }

        /// <summary>
        /// Called only after a successful insert. Editing keeps the saved values visible.
        /// </summary>
        private void ClearFields()
        {
            this.htbScheduleDate.Clear();
            this.htbReserveDate.Clear();
            this.hyperTextBox2.Clear(); 
        }

        /// <summary>
        /// Designer-style layout that places three label-and-box pairs side by side. Tab order runs
        /// from the schedule date to the reserve date to the payment date.
        /// </summary>
        private void InitializeComponent()
        {
            this.htbScheduleDate = new HyperTextBox();
            this.label1 = new Label();
            this.htbReserveDate = new HyperTextBox();
            this.label2 = new Label();
            this.hyperTextBox2 = new HyperTextBox();
            this.label3 = new Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            base.SuspendLayout();
            this.pnlUserArea.Controls.Add(this.hyperTextBox2);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.htbReserveDate);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbScheduleDate);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(0x271, 0x77);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbScheduleDate, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbReserveDate, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.hyperTextBox2, 0);
            this.pnlButtons.Location = new System.Drawing.Point(0, 0x3e);
            this.pnlButtons.Size = new System.Drawing.Size(0x271, 0x39);
            this.msgCtrl.Location = new System.Drawing.Point(0, 0x5b);
            this.msgCtrl.Size = new System.Drawing.Size(0x271, 0x1c);
            this.htbScheduleDate.Blocked = false;
            this.htbScheduleDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbScheduleDate.DontProcessValidating = false;
            this.htbScheduleDate.DontValidate = false;
            this.htbScheduleDate.IsDigits = false;
            this.htbScheduleDate.IsDropDown = false;
            this.htbScheduleDate.Location = new System.Drawing.Point(20, 0x1a);
            this.htbScheduleDate.MaxTextLength = 0x7fffffff;
            this.htbScheduleDate.Name = "htbScheduleDate";
            this.htbScheduleDate.SelectedItem = null;
            this.htbScheduleDate.ShowPopDown = false;
            this.htbScheduleDate.Size = new System.Drawing.Size(0x68, 20);
            this.htbScheduleDate.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x11, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x65, 13);
            this.label1.TabIndex = 0x29;
            this.label1.Text = "Entrar em vigor em :";
            this.htbReserveDate.Blocked = false;
            this.htbReserveDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbReserveDate.DontProcessValidating = false;
            this.htbReserveDate.DontValidate = false;
            this.htbReserveDate.IsDigits = false;
            this.htbReserveDate.IsDropDown = false;
            this.htbReserveDate.Location = new System.Drawing.Point(0x90, 0x1a);
            this.htbReserveDate.MaxTextLength = 0x7fffffff;
            this.htbReserveDate.Name = "htbReserveDate";
            this.htbReserveDate.SelectedItem = null;
            this.htbReserveDate.ShowPopDown = false;
            this.htbReserveDate.Size = new System.Drawing.Size(0x68, 20);
            this.htbReserveDate.TabIndex = 0x2a;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0x8d, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x6a, 13);
            this.label2.TabIndex = 0x2b;
            this.label2.Text = "Reservar vagas até :";
            this.hyperTextBox2.Blocked = false;
            this.hyperTextBox2.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.hyperTextBox2.DontProcessValidating = false;
            this.hyperTextBox2.DontValidate = false;
            this.hyperTextBox2.IsDigits = false;
            this.hyperTextBox2.IsDropDown = false;
            this.hyperTextBox2.Location = new System.Drawing.Point(0x10c, 0x1a);
            this.hyperTextBox2.MaxTextLength = 0x7fffffff;
            this.hyperTextBox2.Name = "hyperTextBox2";
            this.hyperTextBox2.SelectedItem = null;
            this.hyperTextBox2.ShowPopDown = false;
            this.hyperTextBox2.Size = new System.Drawing.Size(0x68, 20);
            this.hyperTextBox2.TabIndex = 0x2c;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0x109, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0xb9, 13);
            this.label3.TabIndex = 0x2d;
            this.label3.Text = "Garantir vagas para pagamentos até :";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.Name = "ClassesScheduleInputControl";
            base.ShowCancel = true;
            base.Size = new System.Drawing.Size(0x271, 0x77);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
