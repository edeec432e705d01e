namespace Caldazo.Academy.Lib.Sections.Inputs
{
    partial class PersonMoneyAccountInputControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose( );
            }

            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            this.htbDescription = new TalnoZa.HyperTextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.htbDate = new TalnoZa.HyperTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.htbValue = new TalnoZa.HyperTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlUserArea.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlUserArea
            // 
            this.pnlUserArea.Controls.Add(this.htbValue);
            this.pnlUserArea.Controls.Add(this.label2);
            this.pnlUserArea.Controls.Add(this.htbDate);
            this.pnlUserArea.Controls.Add(this.label1);
            this.pnlUserArea.Controls.Add(this.htbDescription);
            this.pnlUserArea.Controls.Add(this.lblDescription);
            this.pnlUserArea.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.TabIndex = 0;
            this.pnlUserArea.Controls.SetChildIndex(this.lblDescription, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDescription, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label1, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbDate, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.label2, 0);
            this.pnlUserArea.Controls.SetChildIndex(this.htbValue, 0);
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
            // htbDescription
            // 
            this.htbDescription.Blocked = false;
            this.htbDescription.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDescription.DontProcessValidating = false;
            this.htbDescription.DontValidate = false;
            this.htbDescription.IsDigits = false;
            this.htbDescription.IsDropDown = false;
            this.htbDescription.Location = new System.Drawing.Point(127, 25);
            this.htbDescription.MaxTextLength = 2147483647;
            this.htbDescription.Name = "htbDescription";
            this.htbDescription.SelectedItem = null;
            this.htbDescription.ShowPopDown = false;
            this.htbDescription.Size = new System.Drawing.Size(387, 20);
            this.htbDescription.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(124, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(58, 13);
            this.lblDescription.TabIndex = 41;
            this.lblDescription.Text = "Descrição:";
            // 
            // htbDate
            // 
            this.htbDate.Blocked = false;
            this.htbDate.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbDate.DontProcessValidating = false;
            this.htbDate.DontValidate = false;
            this.htbDate.IsDigits = false;
            this.htbDate.IsDropDown = false;
            this.htbDate.Location = new System.Drawing.Point(29, 25);
            this.htbDate.MaxTextLength = 2147483647;
            this.htbDate.Name = "htbDate";
            this.htbDate.SelectedItem = null;
            this.htbDate.ShowPopDown = false;
            this.htbDate.Size = new System.Drawing.Size(76, 20);
            this.htbDate.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Data:";
            // 
            // htbValue
            // 
            this.htbValue.Blocked = false;
            this.htbValue.CollectionBehavior = TalnoZa.HyperTextBox.CollectionFillingBehavior.Simple;
            this.htbValue.DontProcessValidating = false;
            this.htbValue.DontValidate = false;
            this.htbValue.IsDigits = false;
            this.htbValue.IsDropDown = false;
            this.htbValue.Location = new System.Drawing.Point(534, 25);
            this.htbValue.MaxTextLength = 2147483647;
            this.htbValue.Name = "htbValue";
            this.htbValue.SelectedItem = null;
            this.htbValue.ShowPopDown = false;
            this.htbValue.Size = new System.Drawing.Size(76, 20);
            this.htbValue.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(531, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Valor:";
            // 
            // PersonMoneyAccountInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PersonMoneyAccountInputControl";
            this.ShowCancel = true;
            this.Size = new System.Drawing.Size(625, 152);
            this.pnlUserArea.ResumeLayout(false);
            this.pnlUserArea.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TalnoZa.HyperTextBox htbDescription;
        private System.Windows.Forms.Label lblDescription;
        private TalnoZa.HyperTextBox htbDate;
        private System.Windows.Forms.Label label1;
        private TalnoZa.HyperTextBox htbValue;
        private System.Windows.Forms.Label label2;
    }
}
