namespace Caldazo.Academy.Lib.Sections.Controls
{
    partial class PupilClassNoEnrollmentInformationUserControl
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
            this.label14 = new System.Windows.Forms.Label();
            this.htbVacancies = new System.Windows.Forms.Label();
            this.htbLevel = new System.Windows.Forms.Label();
            this.htbDayOfWeek = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.htbRoom = new System.Windows.Forms.Label();
            this.htbTeacher = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.htbFinalTimetable = new System.Windows.Forms.Label();
            this.htbInitialTimetable = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.htbActivity = new System.Windows.Forms.Label();
            this.htbCode = new System.Windows.Forms.Label();
            this.lblPupilClassDate = new System.Windows.Forms.Label();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dlvExtraClasses = new TalnoZa.ListView.DataListView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbRemoveExtraClass = new System.Windows.Forms.ToolStripButton();
            this.btnInsert = new System.Windows.Forms.Button();
            this.htbPupil = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(235, 52);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(119, 13);
            this.label14.TabIndex = 78;
            this.label14.Text = "Presenças Registradas:";
            // 
            // htbVacancies
            // 
            this.htbVacancies.AutoSize = true;
            this.htbVacancies.Location = new System.Drawing.Point(466, 52);
            this.htbVacancies.Name = "htbVacancies";
            this.htbVacancies.Size = new System.Drawing.Size(19, 13);
            this.htbVacancies.TabIndex = 77;
            this.htbVacancies.Text = "10";
            // 
            // htbLevel
            // 
            this.htbLevel.Location = new System.Drawing.Point(71, 112);
            this.htbLevel.Name = "htbLevel";
            this.htbLevel.Size = new System.Drawing.Size(129, 20);
            this.htbLevel.TabIndex = 75;
            this.htbLevel.Text = "Intermediário";
            // 
            // htbDayOfWeek
            // 
            this.htbDayOfWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.htbDayOfWeek.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.htbDayOfWeek.Location = new System.Drawing.Point(235, 0);
            this.htbDayOfWeek.Name = "htbDayOfWeek";
            this.htbDayOfWeek.Size = new System.Drawing.Size(119, 36);
            this.htbDayOfWeek.TabIndex = 74;
            this.htbDayOfWeek.Text = "Segunda-Feira";
            this.htbDayOfWeek.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(3, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 71;
            this.label8.Text = "Nível:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(3, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 70;
            this.label7.Text = "Local:";
            // 
            // htbRoom
            // 
            this.htbRoom.Location = new System.Drawing.Point(71, 72);
            this.htbRoom.Name = "htbRoom";
            this.htbRoom.Size = new System.Drawing.Size(147, 20);
            this.htbRoom.TabIndex = 64;
            this.htbRoom.Text = "Piscina Gande";
            // 
            // htbTeacher
            // 
            this.htbTeacher.Location = new System.Drawing.Point(71, 92);
            this.htbTeacher.Name = "htbTeacher";
            this.htbTeacher.Size = new System.Drawing.Size(104, 20);
            this.htbTeacher.TabIndex = 60;
            this.htbTeacher.Text = "Prof. João";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(3, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 13);
            this.label6.TabIndex = 69;
            this.label6.Text = "Professor:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(454, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 18);
            this.label4.TabIndex = 67;
            this.label4.Text = "às ";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // htbFinalTimetable
            // 
            this.htbFinalTimetable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.htbFinalTimetable.Location = new System.Drawing.Point(482, 10);
            this.htbFinalTimetable.Name = "htbFinalTimetable";
            this.htbFinalTimetable.Size = new System.Drawing.Size(52, 20);
            this.htbFinalTimetable.TabIndex = 62;
            this.htbFinalTimetable.Text = "23:59";
            this.htbFinalTimetable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // htbInitialTimetable
            // 
            this.htbInitialTimetable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.htbInitialTimetable.Location = new System.Drawing.Point(397, 8);
            this.htbInitialTimetable.Name = "htbInitialTimetable";
            this.htbInitialTimetable.Size = new System.Drawing.Size(51, 20);
            this.htbInitialTimetable.TabIndex = 61;
            this.htbInitialTimetable.Text = "00:00";
            this.htbInitialTimetable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(356, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 18);
            this.label3.TabIndex = 66;
            this.label3.Text = "das";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(3, 52);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(43, 13);
            this.label12.TabIndex = 63;
            this.label12.Text = "Código:";
            // 
            // htbActivity
            // 
            this.htbActivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.htbActivity.Location = new System.Drawing.Point(3, 8);
            this.htbActivity.Name = "htbActivity";
            this.htbActivity.Size = new System.Drawing.Size(226, 20);
            this.htbActivity.TabIndex = 59;
            this.htbActivity.Text = "Natação";
            this.htbActivity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // htbCode
            // 
            this.htbCode.Location = new System.Drawing.Point(71, 52);
            this.htbCode.Name = "htbCode";
            this.htbCode.Size = new System.Drawing.Size(92, 20);
            this.htbCode.TabIndex = 58;
            this.htbCode.Text = "000";
            // 
            // lblPupilClassDate
            // 
            this.lblPupilClassDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPupilClassDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPupilClassDate.Location = new System.Drawing.Point(235, 28);
            this.lblPupilClassDate.Name = "lblPupilClassDate";
            this.lblPupilClassDate.Size = new System.Drawing.Size(115, 21);
            this.lblPupilClassDate.TabIndex = 84;
            this.lblPupilClassDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new System.Drawing.Point(170, 3);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Size = new System.Drawing.Size(622, 25);
            this.miniToolStrip.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.dlvExtraClasses);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Location = new System.Drawing.Point(0, 157);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(650, 142);
            this.panel2.TabIndex = 85;
            // 
            // dlvExtraClasses
            // 
            this.dlvExtraClasses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dlvExtraClasses.DataSource = null;
            this.dlvExtraClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlvExtraClasses.FullRowSelect = true;
            this.dlvExtraClasses.Location = new System.Drawing.Point(0, 25);
            this.dlvExtraClasses.MultiSelect = false;
            this.dlvExtraClasses.Name = "dlvExtraClasses";
            this.dlvExtraClasses.SelectFirstRowOnFill = true;
            this.dlvExtraClasses.Size = new System.Drawing.Size(650, 117);
            this.dlvExtraClasses.TabIndex = 49;
            this.dlvExtraClasses.TabStop = false;
            this.dlvExtraClasses.UseCompatibleStateImageBehavior = false;
            this.dlvExtraClasses.View = System.Windows.Forms.View.Details;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRemoveExtraClass});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(650, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbRemoveExtraClass
            // 
            this.tsbRemoveExtraClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveExtraClass.Name = "tsbRemoveExtraClass";
            this.tsbRemoveExtraClass.Size = new System.Drawing.Size(58, 22);
            this.tsbRemoveExtraClass.Text = "Remover";
            // 
            // btnInsert
            // 
            this.btnInsert.Location = new System.Drawing.Point(550, 133);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(97, 23);
            this.btnInsert.TabIndex = 86;
            this.btnInsert.Text = "&Incluir";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // htbPupil
            // 
            this.htbPupil.Blocked = false;
            this.htbPupil.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.htbPupil.DataFieldOrderBy = "";
            this.htbPupil.DataFieldText = "per.NAME";
            this.htbPupil.DataFieldValue = "p.ID";
            this.htbPupil.DontProcessValidating = false;
            this.htbPupil.DontValidate = false;
            this.htbPupil.EnableAsyncSearch = false;
            this.htbPupil.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.htbPupil.IsDigits = false;
            this.htbPupil.IsDropDown = true;
            this.htbPupil.IsFloat = false;
            this.htbPupil.Limit = 20;
            this.htbPupil.Location = new System.Drawing.Point(0, 134);
            this.htbPupil.MaxTextLength = 2147483647;
            this.htbPupil.Name = "htbPupil";
            this.htbPupil.PopupTimeout = 1000;
            this.htbPupil.QuerySQL = "SELECT p.*, per.* FROM PUPIL p INNER JOIN PERSON per ON (per.ID=p.PERSON_ID)";
            this.htbPupil.SelectedItem = null;
            this.htbPupil.ShowPopDown = true;
            this.htbPupil.ShowPopupOnEnter = true;
            this.htbPupil.Size = new System.Drawing.Size(547, 20);
            this.htbPupil.TabIndex = 87;
            this.htbPupil.TabStop = false;
            this.htbPupil.UseItemsAsHeader = false;
            // 
            // PupilClassNoEnrollmentInformationUserControl
            // 
            this.Controls.Add(this.htbPupil);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblPupilClassDate);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.htbVacancies);
            this.Controls.Add(this.htbLevel);
            this.Controls.Add(this.htbDayOfWeek);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.htbRoom);
            this.Controls.Add(this.htbTeacher);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.htbFinalTimetable);
            this.Controls.Add(this.htbInitialTimetable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.htbActivity);
            this.Controls.Add(this.htbCode);
            this.Name = "PupilClassNoEnrollmentInformationUserControl";
            this.Size = new System.Drawing.Size(650, 299);
            this.Load += new System.EventHandler(this.OnLoad);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label htbVacancies;
        private System.Windows.Forms.Label htbLevel;
        private System.Windows.Forms.Label htbDayOfWeek;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label htbRoom;
        private System.Windows.Forms.Label htbTeacher;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label htbFinalTimetable;
        private System.Windows.Forms.Label htbInitialTimetable;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label htbActivity;
        private System.Windows.Forms.Label htbCode;
        private System.Windows.Forms.Label lblPupilClassDate;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private System.Windows.Forms.Panel panel2;
        private TalnoZa.ListView.DataListView dlvExtraClasses;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbRemoveExtraClass;
        private System.Windows.Forms.Button btnInsert;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox htbPupil;
    }
}
