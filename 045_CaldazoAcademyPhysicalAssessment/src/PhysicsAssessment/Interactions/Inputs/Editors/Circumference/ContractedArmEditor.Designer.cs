namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Circumference
{
    partial class ContractedArmEditor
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbContractedArmLeft = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbContractedArmRight = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbDifference = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ktbAverage = new TalnoZa.KurupiText.KurupiTextBox();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(902, 48);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.00062F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.99813F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbContractedArmLeft, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbContractedArmRight, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbDifference, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbAverage, 3, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(902, 48);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Braço direito contraído (cm)?";
            // 
            // ktbContractedArmLeft
            // 
            this.ktbContractedArmLeft.Blocked = false;
            this.ktbContractedArmLeft.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbContractedArmLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbContractedArmLeft.DontProcessValidating = false;
            this.ktbContractedArmLeft.DontValidate = false;
            this.ktbContractedArmLeft.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbContractedArmLeft.IsDigits = false;
            this.ktbContractedArmLeft.IsDropDown = false;
            this.ktbContractedArmLeft.IsFloat = false;
            this.ktbContractedArmLeft.Location = new System.Drawing.Point(234, 20);
            this.ktbContractedArmLeft.MaxTextLength = 2147483647;
            this.ktbContractedArmLeft.Name = "ktbContractedArmLeft";
            this.ktbContractedArmLeft.SelectedItem = null;
            this.ktbContractedArmLeft.ShowPopDown = true;
            this.ktbContractedArmLeft.Size = new System.Drawing.Size(216, 21);
            this.ktbContractedArmLeft.TabIndex = 2;
            this.ktbContractedArmLeft.TextChanged += new System.EventHandler(this.KtbContractedArmLeftTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(159, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Braço esquerdo contraído (cm)?";
            // 
            // ktbContractedArmRight
            // 
            this.ktbContractedArmRight.Blocked = false;
            this.ktbContractedArmRight.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbContractedArmRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbContractedArmRight.DontProcessValidating = false;
            this.ktbContractedArmRight.DontValidate = false;
            this.ktbContractedArmRight.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbContractedArmRight.IsDigits = false;
            this.ktbContractedArmRight.IsDropDown = false;
            this.ktbContractedArmRight.IsFloat = false;
            this.ktbContractedArmRight.Location = new System.Drawing.Point(12, 20);
            this.ktbContractedArmRight.MaxTextLength = 2147483647;
            this.ktbContractedArmRight.Name = "ktbContractedArmRight";
            this.ktbContractedArmRight.SelectedItem = null;
            this.ktbContractedArmRight.ShowPopDown = true;
            this.ktbContractedArmRight.Size = new System.Drawing.Size(216, 21);
            this.ktbContractedArmRight.TabIndex = 0;
            this.ktbContractedArmRight.TextChanged += new System.EventHandler(this.KtbContractedArmRightTextChanged);
            // 
            // ktbDifference
            // 
            this.ktbDifference.Blocked = false;
            this.ktbDifference.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbDifference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbDifference.DontProcessValidating = false;
            this.ktbDifference.DontValidate = false;
            this.ktbDifference.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbDifference.IsDigits = false;
            this.ktbDifference.IsDropDown = false;
            this.ktbDifference.IsFloat = false;
            this.ktbDifference.Location = new System.Drawing.Point(456, 20);
            this.ktbDifference.MaxTextLength = 2147483647;
            this.ktbDifference.Name = "ktbDifference";
            this.ktbDifference.ReadOnly = true;
            this.ktbDifference.SelectedItem = null;
            this.ktbDifference.ShowPopDown = true;
            this.ktbDifference.Size = new System.Drawing.Size(216, 21);
            this.ktbDifference.TabIndex = 4;
            this.ktbDifference.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(456, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Diferença";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(678, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Média";
            // 
            // ktbAverage
            // 
            this.ktbAverage.Blocked = false;
            this.ktbAverage.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbAverage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbAverage.DontProcessValidating = false;
            this.ktbAverage.DontValidate = false;
            this.ktbAverage.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbAverage.IsDigits = false;
            this.ktbAverage.IsDropDown = false;
            this.ktbAverage.IsFloat = false;
            this.ktbAverage.Location = new System.Drawing.Point(678, 20);
            this.ktbAverage.MaxTextLength = 2147483647;
            this.ktbAverage.Name = "ktbAverage";
            this.ktbAverage.ReadOnly = true;
            this.ktbAverage.SelectedItem = null;
            this.ktbAverage.ShowPopDown = true;
            this.ktbAverage.Size = new System.Drawing.Size(217, 21);
            this.ktbAverage.TabIndex = 7;
            this.ktbAverage.TabStop = false;
            // 
            // ContractedArmEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ContractedArmEditor";
            this.Size = new System.Drawing.Size(904, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbContractedArmRight;
        private TalnoZa.KurupiText.KurupiTextBox ktbContractedArmLeft;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.KurupiTextBox ktbDifference;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private TalnoZa.KurupiText.KurupiTextBox ktbAverage;

    }
}
