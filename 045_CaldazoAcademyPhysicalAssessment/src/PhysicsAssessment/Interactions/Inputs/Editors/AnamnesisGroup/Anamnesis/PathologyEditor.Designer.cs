namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.Anamnesis
{
    partial class PathologyEditor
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
            this.ktbPathology = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ktbObs = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(902, 48);
            // 
            // ktbPathology
            // 
            this.ktbPathology.Blocked = false;
            this.ktbPathology.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbPathology.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbPathology.DontProcessValidating = false;
            this.ktbPathology.DontValidate = false;
            this.ktbPathology.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPathology.IsDigits = false;
            this.ktbPathology.IsDropDown = true;
            this.ktbPathology.IsFloat = false;
            this.ktbPathology.Location = new System.Drawing.Point(12, 20);
            this.ktbPathology.MaxTextLength = 2147483647;
            this.ktbPathology.Name = "ktbPathology";
            this.ktbPathology.PopupTimeout = 1000;
            this.ktbPathology.SelectedItem = null;
            this.ktbPathology.ShowPopDown = true;
            this.ktbPathology.ShowPopupOnEnter = true;
            this.ktbPathology.Size = new System.Drawing.Size(216, 21);
            this.ktbPathology.TabIndex = 1;
            this.ktbPathology.UseItemsAsHeader = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Possui alguma patologia?";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbPathology, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbObs, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(902, 48);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ktbObs
            // 
            this.ktbObs.Blocked = false;
            this.ktbObs.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbObs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbObs.DontProcessValidating = true;
            this.ktbObs.DontValidate = true;
            this.ktbObs.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbObs.IsDigits = false;
            this.ktbObs.IsDropDown = false;
            this.ktbObs.IsFloat = false;
            this.ktbObs.Location = new System.Drawing.Point(234, 20);
            this.ktbObs.MaxTextLength = 2147483647;
            this.ktbObs.Name = "ktbObs";
            this.ktbObs.PopupTimeout = 1000;
            this.ktbObs.SelectedItem = null;
            this.ktbObs.ShowPopDown = false;
            this.ktbObs.ShowPopupOnEnter = false;
            this.ktbObs.Size = new System.Drawing.Size(661, 21);
            this.ktbObs.TabIndex = 2;
            this.ktbObs.UseItemsAsHeader = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Observações:";
            // 
            // PathologyEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PathologyEditor";
            this.Size = new System.Drawing.Size(904, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TalnoZa.KurupiText.KurupiTextBox ktbPathology;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TalnoZa.KurupiText.KurupiTextBox ktbObs;
        private System.Windows.Forms.Label label2;
    }
}
