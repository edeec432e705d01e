using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    partial class RelPupilExaminationInputControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.htbExamination = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.htbExaminationDate = new TalnoZa.HyperTextBox();
            this.htbExpirationDate = new TalnoZa.HyperTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label3);
            this.pnlUserArea.Controls.Add(this.htbExpirationDate);
            this.pnlUserArea.Controls.Add(this.htbExaminationDate);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbExamination);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 60);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 60);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 92);
            this.msgCtrl.Size = new System.Drawing.Size(620, 25);
            this.msgCtrl.TabIndex = 1;
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(620, 117);
            // 
            // htbExamination
            // 
            this.htbExamination.Blocked = true;
            this.htbExamination.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbExamination.DataFieldText = "NAME";
            this.htbExamination.DataFieldValue = "ID";
            this.htbExamination.DataTable = "EXAMINATION";
            this.htbExamination.DontProcessValidating = false;
            this.htbExamination.DontValidate = false;
            this.htbExamination.IsDigits = false;
            this.htbExamination.IsDropDown = true;
            this.htbExamination.Limit = 20;
            this.htbExamination.Location = new System.Drawing.Point(20, 25);
            this.htbExamination.MaxTextLength = 2147483647;
            this.htbExamination.Name = "htbExamination";
            this.htbExamination.SelectedItem = null;
            this.htbExamination.ShowPopDown = true;
            this.htbExamination.Size = new System.Drawing.Size(388, 20);
            this.htbExamination.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Exame";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(411, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Data do Exame";
            // 
            // htbExaminationDate
            // 
            this.htbExaminationDate.Blocked = false;
            this.htbExaminationDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbExaminationDate.DontProcessValidating = false;
            this.htbExaminationDate.DontValidate = false;
            this.htbExaminationDate.IsDigits = false;
            this.htbExaminationDate.IsDropDown = false;
            this.htbExaminationDate.Location = new System.Drawing.Point(414, 25);
            this.htbExaminationDate.Mask = "00/00/0000";
            this.htbExaminationDate.MaxTextLength = 2147483647;
            this.htbExaminationDate.Name = "htbExaminationDate";
            this.htbExaminationDate.SelectedItem = null;
            this.htbExaminationDate.ShowPopDown = true;
            this.htbExaminationDate.Size = new System.Drawing.Size(100, 20);
            this.htbExaminationDate.TabIndex = 1;
            this.htbExaminationDate.ValidatingType = typeof(System.DateTime);
            // 
            // htbExpirationDate
            // 
            this.htbExpirationDate.Blocked = false;
            this.htbExpirationDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbExpirationDate.DontProcessValidating = false;
            this.htbExpirationDate.DontValidate = false;
            this.htbExpirationDate.IsDigits = false;
            this.htbExpirationDate.IsDropDown = false;
            this.htbExpirationDate.Location = new System.Drawing.Point(520, 25);
            this.htbExpirationDate.Mask = "00/00/0000";
            this.htbExpirationDate.MaxTextLength = 2147483647;
            this.htbExpirationDate.Name = "htbExpirationDate";
            this.htbExpirationDate.SelectedItem = null;
            this.htbExpirationDate.ShowPopDown = true;
            this.htbExpirationDate.Size = new System.Drawing.Size(97, 20);
            this.htbExpirationDate.TabIndex = 2;
            this.htbExpirationDate.ValidatingType = typeof(System.DateTime);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(517, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Validade";
            // 
            // RelPupilExaminationInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RelPupilExaminationInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 117);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TalnoZa.Data.TextBox.DataHyperTextBox htbExamination;
        private Label label1;
        private Label label2;
        private TalnoZa.HyperTextBox htbExaminationDate;
        private TalnoZa.HyperTextBox htbExpirationDate;
        private Label label3;
    }
}
