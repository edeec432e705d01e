namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnthropometryGeneral
{
    partial class ImcEditor
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.ktbWeight = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ktbStature = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbImc = new TalnoZa.KurupiText.KurupiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(902, 65);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(3, 3);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbWeight, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbStature, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbImc, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(902, 65);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Qual é a estatura?(cm)";
            // 
            // ktbWeight
            // 
            this.ktbWeight.Blocked = false;
            this.ktbWeight.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbWeight.DontProcessValidating = false;
            this.ktbWeight.DontValidate = false;
            this.ktbWeight.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbWeight.IsDigits = false;
            this.ktbWeight.IsDropDown = false;
            this.ktbWeight.IsFloat = false;
            this.ktbWeight.Location = new System.Drawing.Point(142, 20);
            this.ktbWeight.MaxTextLength = 2147483647;
            this.ktbWeight.Name = "ktbWeight";
            this.ktbWeight.PopupTimeout = 1000;
            this.ktbWeight.SelectedItem = null;
            this.ktbWeight.ShowPopDown = true;
            this.ktbWeight.ShowPopupOnEnter = true;
            this.ktbWeight.Size = new System.Drawing.Size(124, 21);
            this.ktbWeight.TabIndex = 2;
            this.ktbWeight.UseItemsAsHeader = false;
            this.ktbWeight.TextChanged += new System.EventHandler(this.KtbWeightTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(142, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Qual é o peso?(Kg)";
            // 
            // ktbStature
            // 
            this.ktbStature.Blocked = false;
            this.ktbStature.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbStature.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbStature.DontProcessValidating = false;
            this.ktbStature.DontValidate = false;
            this.ktbStature.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbStature.IsDigits = false;
            this.ktbStature.IsDropDown = false;
            this.ktbStature.IsFloat = false;
            this.ktbStature.Location = new System.Drawing.Point(12, 20);
            this.ktbStature.MaxTextLength = 2147483647;
            this.ktbStature.Name = "ktbStature";
            this.ktbStature.PopupTimeout = 1000;
            this.ktbStature.SelectedItem = null;
            this.ktbStature.ShowPopDown = true;
            this.ktbStature.ShowPopupOnEnter = true;
            this.ktbStature.Size = new System.Drawing.Size(124, 21);
            this.ktbStature.TabIndex = 0;
            this.ktbStature.UseItemsAsHeader = false;
            this.ktbStature.TextChanged += new System.EventHandler(this.KtbStatureTextChanged);
            // 
            // ktbImc
            // 
            this.ktbImc.Blocked = false;
            this.ktbImc.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbImc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbImc.DontProcessValidating = false;
            this.ktbImc.DontValidate = false;
            this.ktbImc.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbImc.IsDigits = false;
            this.ktbImc.IsDropDown = false;
            this.ktbImc.IsFloat = false;
            this.ktbImc.Location = new System.Drawing.Point(272, 20);
            this.ktbImc.MaxTextLength = 2147483647;
            this.ktbImc.Name = "ktbImc";
            this.ktbImc.PopupTimeout = 1000;
            this.ktbImc.ReadOnly = true;
            this.ktbImc.SelectedItem = null;
            this.ktbImc.ShowPopDown = true;
            this.ktbImc.ShowPopupOnEnter = true;
            this.ktbImc.Size = new System.Drawing.Size(124, 21);
            this.ktbImc.TabIndex = 4;
            this.ktbImc.TabStop = false;
            this.ktbImc.UseItemsAsHeader = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(272, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Imc";
            // 
            // ImcEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ImcEditor";
            this.Size = new System.Drawing.Size(904, 132);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbStature;
        private TalnoZa.KurupiText.KurupiTextBox ktbWeight;
        private System.Windows.Forms.Label label2;
        private TalnoZa.KurupiText.KurupiTextBox ktbImc;
        private System.Windows.Forms.Label label3;
    }
}
