namespace Caldazo.Academy.FinancesPlugin.Sections.Inputs
{
    partial class RelActivityExaminationInputControl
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
            this.label1 = new System.Windows.Forms.Label();
            this.ktbDaysToBlock = new TalnoZa.KurupiText.KurupiTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ktbExamination = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.plnMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.ktbExamination);
            this.pnlUserArea.Controls.Add(this.ktbDaysToBlock);
            this.pnlUserArea.Controls.Add(this.label4);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Size = new System.Drawing.Size(666, 106);
            this.pnlUserArea.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 106);
            this.pnlButtons.Size = new System.Drawing.Size(666, 57);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 135);
            this.msgCtrl.Size = new System.Drawing.Size(666, 28);
            this.msgCtrl.TabIndex = 1;
            // 
            // plnMain
            // 
            this.plnMain.Size = new System.Drawing.Size(666, 163);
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
            // ktbDaysToBlock
            // 
            this.ktbDaysToBlock.Blocked = false;
            this.ktbDaysToBlock.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbDaysToBlock.DontProcessValidating = false;
            this.ktbDaysToBlock.DontValidate = false;
            this.ktbDaysToBlock.EnableAsyncSearch = false;
            this.ktbDaysToBlock.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbDaysToBlock.IsDigits = false;
            this.ktbDaysToBlock.IsDropDown = false;
            this.ktbDaysToBlock.IsFloat = false;
            this.ktbDaysToBlock.Location = new System.Drawing.Point(20, 64);
            this.ktbDaysToBlock.MaxTextLength = 2147483647;
            this.ktbDaysToBlock.Name = "ktbDaysToBlock";
            this.ktbDaysToBlock.PopupTimeout = 1000;
            this.ktbDaysToBlock.SelectedItem = null;
            this.ktbDaysToBlock.ShowPopDown = true;
            this.ktbDaysToBlock.ShowPopupOnEnter = true;
            this.ktbDaysToBlock.Size = new System.Drawing.Size(108, 20);
            this.ktbDaysToBlock.TabIndex = 106;
            this.ktbDaysToBlock.UseItemsAsHeader = false;
            this.ktbDaysToBlock.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.ktbDaysToBlock_MaskInputRejected);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(17, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(217, 13);
            this.label4.TabIndex = 105;
            this.label4.Text = "Dias Para Bloqueio Após Vencimento";
            // 
            // ktbExamination
            // 
            this.ktbExamination.Blocked = false;
            this.ktbExamination.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            this.ktbExamination.DataFieldOrderBy = "";
            this.ktbExamination.DataFieldText = "E.NAME";
            this.ktbExamination.DataFieldValue = "E.ID";
            this.ktbExamination.DontProcessValidating = false;
            this.ktbExamination.DontValidate = false;
            this.ktbExamination.EnableAsyncSearch = false;
            this.ktbExamination.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbExamination.IsDigits = false;
            this.ktbExamination.IsDropDown = true;
            this.ktbExamination.IsFloat = false;
            this.ktbExamination.Limit = 10;
            this.ktbExamination.Location = new System.Drawing.Point(20, 25);
            this.ktbExamination.MaxTextLength = 2147483647;
            this.ktbExamination.Name = "ktbExamination";
            this.ktbExamination.PopupTimeout = 1000;
            this.ktbExamination.QuerySQL = "SELECT E.NAME, E.ID " +
    " FROM (EXAMINATION E LEFT JOIN REL_ACTIVITY_EXAMINATION RPE ON (RPE.EXAMINATION_I" +
    "D=E.ID)) WHERE (RPE.ID is null)";
            this.ktbExamination.SelectedItem = null;
            this.ktbExamination.ShowPopDown = true;
            this.ktbExamination.ShowPopupOnEnter = false;
            this.ktbExamination.Size = new System.Drawing.Size(600, 20);
            this.ktbExamination.TabIndex = 107;
            this.ktbExamination.UseItemsAsHeader = false;
            // 
            // RelActivityExaminationInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RelActivityExaminationInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(666, 163);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.plnMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbDaysToBlock;
        private System.Windows.Forms.Label label4;
        private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbExamination;
    }
}
