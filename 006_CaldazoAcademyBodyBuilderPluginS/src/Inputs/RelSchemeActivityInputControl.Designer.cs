namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs
{
    partial class RelSchemeActivityInputControl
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

        private void InitializeComponent()
        {
            this.htbActivity = new TalnoZa.Data.TextBox.DataHyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbActivity);
            this.pnlUserArea.Size = new System.Drawing.Size(620, 189);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.htbActivity, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Location = new System.Drawing.Point(0, 132);
            this.pnlButtons.TabIndex = 3;
            // 
            // msgCtrl
            // 
            this.msgCtrl.Location = new System.Drawing.Point(0, 161);
            // 
            // htbActivity
            // 
            this.htbActivity.Blocked = true;
            this.htbActivity.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Complex;
            this.htbActivity.DataFieldText = "NAME";
            this.htbActivity.DataFieldValue = "ID";
            this.htbActivity.DataTable = "ACTIVITY";
            this.htbActivity.DontProcessValidating = false;
            this.htbActivity.IsDigits = false;
            this.htbActivity.IsDropDown = true;
            this.htbActivity.Limit = 20;
            this.htbActivity.Location = new System.Drawing.Point(20, 26);
            this.htbActivity.MaxTextLength = 2147483647;
            this.htbActivity.Name = "htbActivity";
            this.htbActivity.SelectedItem = null;
            this.htbActivity.ShowPopDown = true;
            this.htbActivity.Size = new System.Drawing.Size(584, 20);
            this.htbActivity.TabIndex = 0;
            this.htbActivity.Validating += new System.ComponentModel.CancelEventHandler(this.htbActivity_Validating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Atividade";
            // 
            // RelSchemeActivityInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "RelSchemeActivityInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(620, 189);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TalnoZa.Data.TextBox.DataHyperTextBox htbActivity;
        private System.Windows.Forms.Label label1;
    }
}
