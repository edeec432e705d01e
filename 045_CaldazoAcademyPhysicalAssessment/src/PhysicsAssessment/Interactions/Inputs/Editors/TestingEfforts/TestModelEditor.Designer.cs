namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.TestingEfforts
{
    partial class TestModelEditor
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ktbTestModels = new TalnoZa.KurupiText.KurupiTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbListOfTests = new TalnoZa.KurupiText.KurupiTextBox();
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
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.ktbTestModels, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbListOfTests, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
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
            // ktbTestModels
            // 
            this.ktbTestModels.Blocked = false;
            this.ktbTestModels.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbTestModels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbTestModels.DontProcessValidating = false;
            this.ktbTestModels.DontValidate = false;
            this.ktbTestModels.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbTestModels.IsDigits = false;
            this.ktbTestModels.IsDropDown = false;
            this.ktbTestModels.IsFloat = false;
            this.ktbTestModels.Location = new System.Drawing.Point(12, 20);
            this.ktbTestModels.MaxTextLength = 2147483647;
            this.ktbTestModels.Name = "ktbTestModels";
            this.ktbTestModels.SelectedItem = null;
            this.ktbTestModels.ShowPopDown = true;
            this.ktbTestModels.Size = new System.Drawing.Size(438, 21);
            this.ktbTestModels.TabIndex = 1;
            this.ktbTestModels.SelectionChanged += new System.EventHandler(this.KtbTestModelsSelectionChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Modelos de Teste";
            // 
            // ktbListOfTests
            // 
            this.ktbListOfTests.Blocked = false;
            this.ktbListOfTests.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbListOfTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbListOfTests.DontProcessValidating = false;
            this.ktbListOfTests.DontValidate = false;
            this.ktbListOfTests.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbListOfTests.IsDigits = false;
            this.ktbListOfTests.IsDropDown = false;
            this.ktbListOfTests.IsFloat = false;
            this.ktbListOfTests.Location = new System.Drawing.Point(456, 20);
            this.ktbListOfTests.MaxTextLength = 2147483647;
            this.ktbListOfTests.Name = "ktbListOfTests";
            this.ktbListOfTests.SelectedItem = null;
            this.ktbListOfTests.ShowPopDown = true;
            this.ktbListOfTests.Size = new System.Drawing.Size(439, 21);
            this.ktbListOfTests.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(456, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Lista de Testes";
            // 
            // TestModelEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "TestModelEditor";
            this.Size = new System.Drawing.Size(904, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbListOfTests;
        private TalnoZa.KurupiText.KurupiTextBox ktbTestModels;
        private System.Windows.Forms.Label label2;
    }
}
