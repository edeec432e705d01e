namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.GeneralData
{
    partial class ProtocolEditor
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
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.ktbPercentOfFatPerAgeRace = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbIdealWeightBased = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbFatPercenteObjective = new TalnoZa.KurupiText.KurupiTextBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ktbClassification = new TalnoZa.KurupiText.KurupiTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ktbRace = new TalnoZa.KurupiText.KurupiTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.ktbBodyDensity = new TalnoZa.KurupiText.KurupiTextBox();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel5);
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel4);
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel3);
            this.pnlInternalContent.Size = new System.Drawing.Size(902, 146);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel3.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.label11, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.ktbPercentOfFatPerAgeRace, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.ktbIdealWeightBased, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.ktbFatPercenteObjective, 2, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 98);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(902, 48);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(144, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "% de Gord. por raça e idade";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(456, 4);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(107, 13);
            this.label11.TabIndex = 7;
            this.label11.Text = "Peso ideal com base:";
            // 
            // ktbPercentOfFatPerAgeRace
            // 
            this.ktbPercentOfFatPerAgeRace.Blocked = false;
            this.ktbPercentOfFatPerAgeRace.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbPercentOfFatPerAgeRace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbPercentOfFatPerAgeRace.DontProcessValidating = false;
            this.ktbPercentOfFatPerAgeRace.DontValidate = false;
            this.ktbPercentOfFatPerAgeRace.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbPercentOfFatPerAgeRace.IsDigits = false;
            this.ktbPercentOfFatPerAgeRace.IsDropDown = false;
            this.ktbPercentOfFatPerAgeRace.IsFloat = false;
            this.ktbPercentOfFatPerAgeRace.Location = new System.Drawing.Point(12, 20);
            this.ktbPercentOfFatPerAgeRace.MaxTextLength = 2147483647;
            this.ktbPercentOfFatPerAgeRace.Name = "ktbPercentOfFatPerAgeRace";
            this.ktbPercentOfFatPerAgeRace.PopupTimeout = 1000;
            this.ktbPercentOfFatPerAgeRace.SelectedItem = null;
            this.ktbPercentOfFatPerAgeRace.ShowPopDown = true;
            this.ktbPercentOfFatPerAgeRace.ShowPopupOnEnter = false;
            this.ktbPercentOfFatPerAgeRace.Size = new System.Drawing.Size(438, 21);
            this.ktbPercentOfFatPerAgeRace.TabIndex = 9;
            this.ktbPercentOfFatPerAgeRace.UseItemsAsHeader = false;
            // 
            // ktbIdealWeightBased
            // 
            this.ktbIdealWeightBased.Blocked = false;
            this.ktbIdealWeightBased.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbIdealWeightBased.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbIdealWeightBased.DontProcessValidating = false;
            this.ktbIdealWeightBased.DontValidate = false;
            this.ktbIdealWeightBased.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbIdealWeightBased.IsDigits = false;
            this.ktbIdealWeightBased.IsDropDown = false;
            this.ktbIdealWeightBased.IsFloat = false;
            this.ktbIdealWeightBased.Location = new System.Drawing.Point(456, 20);
            this.ktbIdealWeightBased.MaxTextLength = 2147483647;
            this.ktbIdealWeightBased.Name = "ktbIdealWeightBased";
            this.ktbIdealWeightBased.PopupTimeout = 1000;
            this.ktbIdealWeightBased.SelectedItem = null;
            this.ktbIdealWeightBased.ShowPopDown = true;
            this.ktbIdealWeightBased.ShowPopupOnEnter = false;
            this.ktbIdealWeightBased.Size = new System.Drawing.Size(349, 21);
            this.ktbIdealWeightBased.TabIndex = 10;
            this.ktbIdealWeightBased.UseItemsAsHeader = false;
            this.ktbIdealWeightBased.SelectionChanged += new System.EventHandler(this.ktbIdealWeightBased_SelectionChanged);
            // 
            // ktbFatPercenteObjective
            // 
            this.ktbFatPercenteObjective.Blocked = false;
            this.ktbFatPercenteObjective.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbFatPercenteObjective.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbFatPercenteObjective.DontProcessValidating = false;
            this.ktbFatPercenteObjective.DontValidate = false;
            this.ktbFatPercenteObjective.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbFatPercenteObjective.IsDigits = false;
            this.ktbFatPercenteObjective.IsDropDown = false;
            this.ktbFatPercenteObjective.IsFloat = false;
            this.ktbFatPercenteObjective.Location = new System.Drawing.Point(811, 20);
            this.ktbFatPercenteObjective.MaxTextLength = 2147483647;
            this.ktbFatPercenteObjective.Name = "ktbFatPercenteObjective";
            this.ktbFatPercenteObjective.PopupTimeout = 1000;
            this.ktbFatPercenteObjective.SelectedItem = null;
            this.ktbFatPercenteObjective.ShowPopDown = false;
            this.ktbFatPercenteObjective.ShowPopupOnEnter = false;
            this.ktbFatPercenteObjective.Size = new System.Drawing.Size(84, 21);
            this.ktbFatPercenteObjective.TabIndex = 11;
            this.ktbFatPercenteObjective.UseItemsAsHeader = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.ktbClassification, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.ktbRace, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.label10, 1, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 50);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(902, 48);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // ktbClassification
            // 
            this.ktbClassification.Blocked = false;
            this.ktbClassification.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbClassification.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbClassification.DontProcessValidating = false;
            this.ktbClassification.DontValidate = false;
            this.ktbClassification.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbClassification.IsDigits = false;
            this.ktbClassification.IsDropDown = false;
            this.ktbClassification.IsFloat = false;
            this.ktbClassification.Location = new System.Drawing.Point(12, 20);
            this.ktbClassification.MaxTextLength = 2147483647;
            this.ktbClassification.Name = "ktbClassification";
            this.ktbClassification.PopupTimeout = 1000;
            this.ktbClassification.SelectedItem = null;
            this.ktbClassification.ShowPopDown = true;
            this.ktbClassification.ShowPopupOnEnter = false;
            this.ktbClassification.Size = new System.Drawing.Size(438, 21);
            this.ktbClassification.TabIndex = 7;
            this.ktbClassification.UseItemsAsHeader = false;
            this.ktbClassification.SelectionChanged += new System.EventHandler(this.KtbClassificationSelectionChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Classificação";
            // 
            // ktbRace
            // 
            this.ktbRace.Blocked = false;
            this.ktbRace.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbRace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbRace.DontProcessValidating = false;
            this.ktbRace.DontValidate = false;
            this.ktbRace.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbRace.IsDigits = false;
            this.ktbRace.IsDropDown = false;
            this.ktbRace.IsFloat = false;
            this.ktbRace.Location = new System.Drawing.Point(456, 20);
            this.ktbRace.MaxTextLength = 2147483647;
            this.ktbRace.Name = "ktbRace";
            this.ktbRace.PopupTimeout = 1000;
            this.ktbRace.SelectedItem = null;
            this.ktbRace.ShowPopDown = true;
            this.ktbRace.ShowPopupOnEnter = false;
            this.ktbRace.Size = new System.Drawing.Size(439, 21);
            this.ktbRace.TabIndex = 8;
            this.ktbRace.UseItemsAsHeader = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(456, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "Raça";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.ktbBodyDensity, 0, 1);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.Padding = new System.Windows.Forms.Padding(9, 4, 4, 4);
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(902, 48);
            this.tableLayoutPanel5.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(172, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Equações para densidade corporal";
            // 
            // ktbBodyDensity
            // 
            this.ktbBodyDensity.Blocked = false;
            this.ktbBodyDensity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
            this.ktbBodyDensity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ktbBodyDensity.DontProcessValidating = false;
            this.ktbBodyDensity.DontValidate = false;
            this.ktbBodyDensity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            this.ktbBodyDensity.IsDigits = false;
            this.ktbBodyDensity.IsDropDown = false;
            this.ktbBodyDensity.IsFloat = false;
            this.ktbBodyDensity.Location = new System.Drawing.Point(12, 20);
            this.ktbBodyDensity.MaxTextLength = 2147483647;
            this.ktbBodyDensity.Name = "ktbBodyDensity";
            this.ktbBodyDensity.PopupTimeout = 1000;
            this.ktbBodyDensity.SelectedItem = null;
            this.ktbBodyDensity.ShowPopDown = true;
            this.ktbBodyDensity.ShowPopupOnEnter = false;
            this.ktbBodyDensity.Size = new System.Drawing.Size(883, 21);
            this.ktbBodyDensity.TabIndex = 6;
            this.ktbBodyDensity.UseItemsAsHeader = false;
            // 
            // ProtocolEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ProtocolEditor";
            this.Size = new System.Drawing.Size(904, 213);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label9;
        private TalnoZa.KurupiText.KurupiTextBox ktbBodyDensity;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label8;
        private TalnoZa.KurupiText.KurupiTextBox ktbRace;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label7;
        private TalnoZa.KurupiText.KurupiTextBox ktbIdealWeightBased;
        private TalnoZa.KurupiText.KurupiTextBox ktbClassification;
        private System.Windows.Forms.Label label10;
        private TalnoZa.KurupiText.KurupiTextBox ktbPercentOfFatPerAgeRace;
        private System.Windows.Forms.Label label11;
        private TalnoZa.KurupiText.KurupiTextBox ktbFatPercenteObjective;
    }
}
