namespace Caldazo.Academy.Lib.Sections.Dialogs
{
    partial class DlgPupilEnrollmentInformation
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblPupilName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOperation = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNextPupilClass = new System.Windows.Forms.Button();
            this.btnPreviousPupilClass = new System.Windows.Forms.Button();
            this.pupilClassInformationUserControl = new Caldazo.Academy.Lib.Sections.Controls.PupilClassInformationUserControl();
            this.pnlHeader.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblPupilName);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(653, 50);
            this.pnlHeader.TabIndex = 0;
            this.pnlHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlHeaderPaint);
            // 
            // lblPupilName
            // 
            this.lblPupilName.Location = new System.Drawing.Point(12, 26);
            this.lblPupilName.Name = "lblPupilName";
            this.lblPupilName.Size = new System.Drawing.Size(540, 18);
            this.lblPupilName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Detalhes da turma";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOperation);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 563);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(653, 44);
            this.pnlButtons.TabIndex = 2;
            this.pnlButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPnlButtonsPaint);
            // 
            // btnOperation
            // 
            this.btnOperation.Location = new System.Drawing.Point(225, 9);
            this.btnOperation.Name = "btnOperation";
            this.btnOperation.Size = new System.Drawing.Size(97, 23);
            this.btnOperation.TabIndex = 0;
            this.btnOperation.Text = "&Matricular";
            this.btnOperation.UseVisualStyleBackColor = true;
            this.btnOperation.Click += new System.EventHandler(this.OnOperationClick);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(330, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(97, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnNextPupilClass
            // 
            this.btnNextPupilClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextPupilClass.Location = new System.Drawing.Point(607, 56);
            this.btnNextPupilClass.Name = "btnNextPupilClass";
            this.btnNextPupilClass.Size = new System.Drawing.Size(34, 23);
            this.btnNextPupilClass.TabIndex = 4;
            this.btnNextPupilClass.Text = ">";
            this.btnNextPupilClass.UseVisualStyleBackColor = true;
            this.btnNextPupilClass.Click += new System.EventHandler(this.OnNextPupilClassClick);
            // 
            // btnPreviousPupilClass
            // 
            this.btnPreviousPupilClass.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreviousPupilClass.Location = new System.Drawing.Point(567, 56);
            this.btnPreviousPupilClass.Name = "btnPreviousPupilClass";
            this.btnPreviousPupilClass.Size = new System.Drawing.Size(34, 23);
            this.btnPreviousPupilClass.TabIndex = 3;
            this.btnPreviousPupilClass.Text = "<";
            this.btnPreviousPupilClass.UseVisualStyleBackColor = true;
            this.btnPreviousPupilClass.Click += new System.EventHandler(this.OnPreviousPupilClassClick);
            // 
            // pupilClassInformationUserControl
            // 
            this.pupilClassInformationUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pupilClassInformationUserControl.Location = new System.Drawing.Point(0, 50);
            this.pupilClassInformationUserControl.Name = "pupilClassInformationUserControl";
            this.pupilClassInformationUserControl.Size = new System.Drawing.Size(653, 513);
            this.pupilClassInformationUserControl.TabIndex = 1;
            // 
            // DlgPupilEnrollmentInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(653, 607);
            this.Controls.Add(this.btnNextPupilClass);
            this.Controls.Add(this.btnPreviousPupilClass);
            this.Controls.Add(this.pupilClassInformationUserControl);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.MinimizeBox = false;
            this.Name = "DlgPupilEnrollmentInformation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Matrícula na turma...";
            this.Load += new System.EventHandler(this.OnLoad);
            this.pnlHeader.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblPupilName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnOperation;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnNextPupilClass;
        private System.Windows.Forms.Button btnPreviousPupilClass;
        private Caldazo.Academy.Lib.Sections.Controls.PupilClassInformationUserControl pupilClassInformationUserControl;
    }
}
