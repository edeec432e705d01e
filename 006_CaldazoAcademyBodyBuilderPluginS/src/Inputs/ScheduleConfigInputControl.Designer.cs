namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class ScheduleConfigInputControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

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
            this.htbDayOfWeek.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbDayOfWeek.DontProcessValidating = false;
            this.htbDayOfWeek.IsDigits = false;
            this.htbDayOfWeek.IsDropDown = true;
            this.htbDayOfWeek.Location = new System.Drawing.Point(217, 26);
            this.htbDayOfWeek.MaxTextLength = int.MaxValue;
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
            this.htbFinalTimetable.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbFinalTimetable.DontProcessValidating = false;
            this.htbFinalTimetable.IsDigits = false;
            this.htbFinalTimetable.IsDropDown = false;
            this.htbFinalTimetable.Location = new System.Drawing.Point(118, 26);
            this.htbFinalTimetable.Mask = "00:00";
            this.htbFinalTimetable.MaxTextLength = int.MaxValue;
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
            this.htbInitialTimetable.CollectionBehavior = default(TalnoZa.HyperTextBox.CollectionFillingBehavior);
            this.htbInitialTimetable.DontProcessValidating = false;
            this.htbInitialTimetable.IsDigits = false;
            this.htbInitialTimetable.IsDropDown = false;
            this.htbInitialTimetable.Location = new System.Drawing.Point(20, 26);
            this.htbInitialTimetable.Mask = "00:00";
            this.htbInitialTimetable.MaxTextLength = int.MaxValue;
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
            // ScheduleConfigInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CategoryScheduleInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 121);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label9;
        private TalnoZa.HyperTextBox htbDayOfWeek;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private TalnoZa.HyperTextBox htbInitialTimetable;
        private TalnoZa.HyperTextBox htbFinalTimetable;
    }
}
