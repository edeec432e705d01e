namespace Caldazo.Academy.PhysicalAssessmentPlugin.Sections.Controls
{
    partial class PupilInfoControl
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
        protected void InitializeComponent()
        {
            this.htbTeacher = new TalnoZa.Data.TextBox.QueryHyperTextBox();
            this.htbDate = new TalnoZa.HyperTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemovePicture
            // 
            this.btnRemovePicture.TabIndex = 8;
            // 
            // btnLoadPicture
            // 
            this.btnLoadPicture.TabIndex = 7;
            // 
            // btnGetWebcamPicture
            // 
            this.btnGetWebcamPicture.TabIndex = 6;
            // 
            // htbGender
            // 
            this.htbGender.Location = new System.Drawing.Point(578, 71);
            this.htbGender.TabIndex = 15;
            // 
            // htbCpf
            // 
            this.htbCpf.Location = new System.Drawing.Point(326, 110);
            this.htbCpf.TabIndex = 2;
            this.htbCpf.Visible = false;
            // 
            // htbRg
            // 
            this.htbRg.Location = new System.Drawing.Point(183, 110);
            this.htbRg.TabIndex = 3;
            this.htbRg.Visible = false;
            // 
            // htbMaritalStatus
            // 
            this.htbMaritalStatus.Location = new System.Drawing.Point(469, 110);
            this.htbMaritalStatus.TabIndex = 1;
            this.htbMaritalStatus.Visible = false;
            // 
            // htbName
            // 
            this.htbName.Size = new System.Drawing.Size(233, 20);
            this.htbName.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(499, 10);
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.Text = "Data Nasc.";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(323, 94);
            this.label19.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(575, 55);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(466, 94);
            this.label15.Visible = false;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(180, 94);
            this.label20.Visible = false;
            // 
            // htbBirthDate
            // 
            this.htbBirthDate.Location = new System.Drawing.Point(502, 26);
            this.htbBirthDate.Size = new System.Drawing.Size(68, 20);
            this.htbBirthDate.TabIndex = 11;
            // 
            // htbAge
            // 
            this.htbAge.TabIndex = 12;
            // 
            // btnGetFingerPrint
            // 
            this.btnGetFingerPrint.TabIndex = 5;
            // 
            // htbCode
            // 
            this.htbCode.Location = new System.Drawing.Point(422, 26);
            this.htbCode.TabIndex = 10;
            // 
            // lnkPupilCodeGenerate
            // 
            this.lnkPupilCodeGenerate.Location = new System.Drawing.Point(467, 10);
            this.lnkPupilCodeGenerate.TabIndex = 0;
            this.lnkPupilCodeGenerate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPupilCodeGenerate_LinkClicked_1);
            // 
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(419, 10);
            // 
            // htbTeacher
            // 
            this.htbTeacher.Blocked = false;
            this.htbTeacher.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbTeacher.DataFieldOrderBy = "";
            this.htbTeacher.DataFieldText = "per.NAME";
            this.htbTeacher.DataFieldValue = "e.ID";
            this.htbTeacher.DontProcessValidating = false;
            this.htbTeacher.DontValidate = false;
            this.htbTeacher.IsDigits = false;
            this.htbTeacher.IsDropDown = true;
            this.htbTeacher.Limit = 20;
            this.htbTeacher.Location = new System.Drawing.Point(270, 71);
            this.htbTeacher.MaxTextLength = 2147483647;
            this.htbTeacher.Name = "htbTeacher";
            this.htbTeacher.QuerySQL = "SELECT e.*, per.* FROM EMPLOYEE e INNER JOIN OFFICE o ON (e.OFFICE_ID=o.ID AND o.I" +
    "D=1) INNER JOIN PERSON per ON (per.ID=e.PERSON_ID)";
            this.htbTeacher.SelectedItem = null;
            this.htbTeacher.ShowPopDown = true;
            this.htbTeacher.Size = new System.Drawing.Size(300, 20);
            this.htbTeacher.TabIndex = 14;
            // 
            // htbDate
            // 
            this.htbDate.Blocked = false;
            this.htbDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDate.DontProcessValidating = false;
            this.htbDate.DontValidate = false;
            this.htbDate.IsDigits = false;
            this.htbDate.IsDropDown = false;
            this.htbDate.Location = new System.Drawing.Point(183, 71);
            this.htbDate.Mask = "00/00/0000";
            this.htbDate.MaxTextLength = 2147483647;
            this.htbDate.Name = "htbDate";
            this.htbDate.SelectedItem = null;
            this.htbDate.ShowPopDown = true;
            this.htbDate.Size = new System.Drawing.Size(82, 20);
            this.htbDate.TabIndex = 13;
            this.htbDate.ValidatingType = typeof(System.DateTime);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(180, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(85, 13);
            this.label6.TabIndex = 93;
            this.label6.Text = "Data de Entrada";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(267, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(118, 13);
            this.label2.TabIndex = 93;
            this.label2.Text = "Professor (Musculação)";
            // 
            // PupilInfoControl
            // 
            this.Controls.Add(this.htbTeacher);
            this.Controls.Add(this.htbDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Name = "PupilInfoControl";
            this.Controls.SetChildIndex(this.lnkPupilCodeGenerate, 0);
            this.Controls.SetChildIndex(this.htbCode, 0);
            this.Controls.SetChildIndex(this.lblCode, 0);
            this.Controls.SetChildIndex(this.btnGetFingerPrint, 0);
            this.Controls.SetChildIndex(this.pbPicture, 0);
            this.Controls.SetChildIndex(this.btnLoadPicture, 0);
            this.Controls.SetChildIndex(this.btnRemovePicture, 0);
            this.Controls.SetChildIndex(this.label20, 0);
            this.Controls.SetChildIndex(this.htbMaritalStatus, 0);
            this.Controls.SetChildIndex(this.label15, 0);
            this.Controls.SetChildIndex(this.htbRg, 0);
            this.Controls.SetChildIndex(this.htbCpf, 0);
            this.Controls.SetChildIndex(this.label19, 0);
            this.Controls.SetChildIndex(this.htbGender, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.btnGetWebcamPicture, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.htbName, 0);
            this.Controls.SetChildIndex(this.htbBirthDate, 0);
            this.Controls.SetChildIndex(this.htbAge, 0);
            this.Controls.SetChildIndex(this.lblAge, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.htbDate, 0);
            this.Controls.SetChildIndex(this.htbTeacher, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TalnoZa.Data.TextBox.QueryHyperTextBox htbTeacher;
        private TalnoZa.HyperTextBox htbDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;


    }
}
