namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.PupilClassReports
{
    partial class DlgPresenceReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbActivity = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbRoom = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbClassLevel = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbTeacher = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbDayOfWeek = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpInitialDate = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbInitialTimeTable = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkAbsences = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Image = global::Caldazo.Academy.FinancesPlugin.Properties.Resources.report_321;
            // 
            // lblDescription
            // 
            this.lblDescription.Size = new System.Drawing.Size(204, 13);
            this.lblDescription.Text = "Relação completa de fichas de presenças";
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(192, 13);
            this.lblTitle.Text = "Relatório de Fichas de Presenças";
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.chkAbsences);
            this.pnlFilter.Controls.Add(this.cmbInitialTimeTable);
            this.pnlFilter.Controls.Add(this.label4);
            this.pnlFilter.Controls.Add(this.dtpInitialDate);
            this.pnlFilter.Controls.Add(this.label2);
            this.pnlFilter.Controls.Add(this.cmbDayOfWeek);
            this.pnlFilter.Controls.Add(this.label1);
            this.pnlFilter.Controls.Add(this.cmbTeacher);
            this.pnlFilter.Controls.Add(this.label9);
            this.pnlFilter.Controls.Add(this.cmbClassLevel);
            this.pnlFilter.Controls.Add(this.label7);
            this.pnlFilter.Controls.Add(this.cmbRoom);
            this.pnlFilter.Controls.Add(this.label5);
            this.pnlFilter.Controls.Add(this.cmbActivity);
            this.pnlFilter.Controls.Add(this.label3);
            this.pnlFilter.Size = new System.Drawing.Size(1139, 80);
            // 
            // cmbActivity
            // 
            this.cmbActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbActivity.FormattingEnabled = true;
            this.cmbActivity.Location = new System.Drawing.Point(298, 28);
            this.cmbActivity.Name = "cmbActivity";
            this.cmbActivity.Size = new System.Drawing.Size(101, 21);
            this.cmbActivity.TabIndex = 38;
            this.cmbActivity.SelectedValueChanged += new System.EventHandler(this.OnCmbActivitySelectedValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(295, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 37;
            this.label3.Text = "Atividade";
            // 
            // cmbRoom
            // 
            this.cmbRoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRoom.FormattingEnabled = true;
            this.cmbRoom.Location = new System.Drawing.Point(513, 28);
            this.cmbRoom.Name = "cmbRoom";
            this.cmbRoom.Size = new System.Drawing.Size(101, 21);
            this.cmbRoom.TabIndex = 77;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(510, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 76;
            this.label5.Text = "Local";
            // 
            // cmbClassLevel
            // 
            this.cmbClassLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClassLevel.FormattingEnabled = true;
            this.cmbClassLevel.Location = new System.Drawing.Point(406, 28);
            this.cmbClassLevel.Name = "cmbClassLevel";
            this.cmbClassLevel.Size = new System.Drawing.Size(101, 21);
            this.cmbClassLevel.TabIndex = 79;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(403, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 78;
            this.label7.Text = "Nível";
            // 
            // cmbTeacher
            // 
            this.cmbTeacher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTeacher.FormattingEnabled = true;
            this.cmbTeacher.Location = new System.Drawing.Point(114, 28);
            this.cmbTeacher.Name = "cmbTeacher";
            this.cmbTeacher.Size = new System.Drawing.Size(178, 21);
            this.cmbTeacher.TabIndex = 81;
            this.cmbTeacher.SelectedValueChanged += new System.EventHandler(this.OnCmbTeacherSelectedValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(111, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 13);
            this.label9.TabIndex = 80;
            this.label9.Text = "Professor";
            // 
            // cmbDayOfWeek
            // 
            this.cmbDayOfWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDayOfWeek.FormattingEnabled = true;
            this.cmbDayOfWeek.Location = new System.Drawing.Point(620, 28);
            this.cmbDayOfWeek.Name = "cmbDayOfWeek";
            this.cmbDayOfWeek.Size = new System.Drawing.Size(101, 21);
            this.cmbDayOfWeek.TabIndex = 83;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(617, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 82;
            this.label1.Text = "Dia da Semana";
            // 
            // dtpInitialDate
            // 
            this.dtpInitialDate.CustomFormat = "MMM/yyyy";
            this.dtpInitialDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInitialDate.Location = new System.Drawing.Point(12, 28);
            this.dtpInitialDate.Name = "dtpInitialDate";
            this.dtpInitialDate.Size = new System.Drawing.Size(96, 21);
            this.dtpInitialDate.TabIndex = 85;
            this.dtpInitialDate.Value = new System.DateTime(2013, 2, 18, 0, 0, 0, 0);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 84;
            this.label2.Text = "Período";
            // 
            // cmbInitialTimeTable
            // 
            this.cmbInitialTimeTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInitialTimeTable.FormattingEnabled = true;
            this.cmbInitialTimeTable.Location = new System.Drawing.Point(730, 28);
            this.cmbInitialTimeTable.Name = "cmbInitialTimeTable";
            this.cmbInitialTimeTable.Size = new System.Drawing.Size(101, 21);
            this.cmbInitialTimeTable.TabIndex = 92;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(727, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 91;
            this.label4.Text = "Horário Inicial";
            // 
            // chkAbsences
            // 
            this.chkAbsences.AutoSize = true;
            this.chkAbsences.Location = new System.Drawing.Point(837, 28);
            this.chkAbsences.Name = "chkAbsences";
            this.chkAbsences.Size = new System.Drawing.Size(95, 17);
            this.chkAbsences.TabIndex = 111;
            this.chkAbsences.Text = "Mostrar Faltas";
            this.chkAbsences.UseVisualStyleBackColor = true;
            // 
            // DlgPresenceReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1139, 413);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DlgPresenceReport";
            this.Text = "Relatório de Fichas de Presenças";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.pnlFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbActivity;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbRoom;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbClassLevel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbTeacher;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbDayOfWeek;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpInitialDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbInitialTimeTable;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkAbsences;

    }
}
