namespace Caldazo.Academy.Lib.Sections.Inputs
{
    partial class FreeScheduleInputControl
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
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.htbFinalTimetable);
            this.pnlUserArea.Controls.Add(this.htbInitialTimetable);
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.label3, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbInitialTimetable, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbFinalTimetable, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label4, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDayOfWeek, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label9, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 95);
            this.pnlButtons.Size = new System.Drawing.Size(625, 57);
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 124);
            this.msgCtrl.Size = new System.Drawing.Size(625, 28);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(17, 10);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "Dia da Semana";
            // 
            // htbDayOfWeek
            // 
            this.htbDayOfWeek.Blocked = false;
            this.htbDayOfWeek.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDayOfWeek.DontProcessValidating = false;
            this.htbDayOfWeek.DontValidate = false;
            this.htbDayOfWeek.IsDigits = false;
            this.htbDayOfWeek.IsDropDown = true;
            this.htbDayOfWeek.Location = new System.Drawing.Point(20, 26);
            this.htbDayOfWeek.MaxTextLength = int.MaxValue;
            this.htbDayOfWeek.Name = "htbDayOfWeek";
            this.htbDayOfWeek.SelectedItem = null;
            this.htbDayOfWeek.ShowPopDown = true;
            this.htbDayOfWeek.Size = new System.Drawing.Size(203, 20);
            this.htbDayOfWeek.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(324, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Horário Final";
            // 
            // htbFinalTimetable
            // 
            this.htbFinalTimetable.Blocked = false;
            this.htbFinalTimetable.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbFinalTimetable.DontProcessValidating = false;
            this.htbFinalTimetable.DontValidate = false;
            this.htbFinalTimetable.IsDigits = false;
            this.htbFinalTimetable.IsDropDown = false;
            this.htbFinalTimetable.Location = new System.Drawing.Point(327, 26);
            this.htbFinalTimetable.Mask = "00:00";
            this.htbFinalTimetable.MaxTextLength = int.MaxValue;
            this.htbFinalTimetable.Name = "htbFinalTimetable";
            this.htbFinalTimetable.SelectedItem = null;
            this.htbFinalTimetable.ShowPopDown = false;
            this.htbFinalTimetable.Size = new System.Drawing.Size(93, 20);
            this.htbFinalTimetable.TabIndex = 19;
            this.htbFinalTimetable.ValidatingType = typeof(System.DateTime);
            // 
            // htbInitialTimetable
            // 
            this.htbInitialTimetable.Blocked = false;
            this.htbInitialTimetable.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbInitialTimetable.DontProcessValidating = false;
            this.htbInitialTimetable.DontValidate = false;
            this.htbInitialTimetable.IsDigits = false;
            this.htbInitialTimetable.IsDropDown = false;
            this.htbInitialTimetable.Location = new System.Drawing.Point(229, 26);
            this.htbInitialTimetable.Mask = "00:00";
            this.htbInitialTimetable.MaxTextLength = int.MaxValue;
            this.htbInitialTimetable.Name = "htbInitialTimetable";
            this.htbInitialTimetable.SelectedItem = null;
            this.htbInitialTimetable.ShowPopDown = false;
            this.htbInitialTimetable.Size = new System.Drawing.Size(92, 20);
            this.htbInitialTimetable.TabIndex = 18;
            this.htbInitialTimetable.ValidatingType = typeof(System.DateTime);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(226, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 21;
            this.label3.Text = "Horário Inicial";
            // 
            // FreeScheduleInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FreeScheduleInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label9;
        private TalnoZa.HyperTextBox htbDayOfWeek;
        private System.Windows.Forms.Label label4;
        private TalnoZa.HyperTextBox htbFinalTimetable;
        private TalnoZa.HyperTextBox htbInitialTimetable;
        private System.Windows.Forms.Label label3;
    }
}
