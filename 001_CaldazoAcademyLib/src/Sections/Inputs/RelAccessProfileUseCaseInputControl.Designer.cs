namespace Caldazo.Academy.Lib.Sections.Inputs
{
    partial class RelAccessProfileUseCaseInputControl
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
            this.htbUseCase = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbUseCase);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 122);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.htbUseCase, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 65);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 94);
            // 
            // htbUseCase
            // 
            this.htbUseCase.Blocked = true;
            this.htbUseCase.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbUseCase.DataFieldText = "DESCRIPTION";
            this.htbUseCase.DataFieldValue = "ID";
            this.htbUseCase.DataTable = "USE_CASE";
            this.htbUseCase.DontProcessValidating = false;
            this.htbUseCase.IsDigits = false;
            this.htbUseCase.IsDropDown = true;
            this.htbUseCase.Limit = 20;
            this.htbUseCase.Location = new System.Drawing.Point(20, 26);
            this.htbUseCase.MaxTextLength = int.MaxValue;
            this.htbUseCase.Name = "htbUseCase";
            this.htbUseCase.SelectedItem = null;
            this.htbUseCase.ShowPopDown = true;
            this.htbUseCase.Size = new System.Drawing.Size(593, 20);
            this.htbUseCase.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Caso de Uso";
            // 
            // RelAccessProfileUseCaseInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RelAccessProfileUseCaseInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 122);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TalnoZa.Data.TextBox.DataHyperTextBox htbUseCase;
        private System.Windows.Forms.Label label1;
    }
}
