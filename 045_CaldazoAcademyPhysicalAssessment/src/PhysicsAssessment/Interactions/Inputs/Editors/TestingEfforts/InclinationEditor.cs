/*
 * Lets the user enter the Inclination of a StressTestModel in a single labelled text box that
 * fills the base class's internal panel. The constructor creates the controls and then binds the
 * box to the model. The binding loads the value as text and writes it back as a decimal.
 */
namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.TestingEfforts
{
    using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts;
    using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
    using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
    using TalnoZa.KurupiText;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class InclinationEditor : GeneralPhysicalEditor
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbInclination;

        /// <summary>
        /// The binder refers to ktbInclination, so InitializeComponent has to create it first.
        /// </summary>
        public InclinationEditor()
        {
            this.InitializeComponent();
            this.InitializeBinder();
        }

        private void InitializeBinder()
        {
            // Incline is required; the text must be a decimal number, so empty or non-numeric
            // text fails validation. A loaded value of zero shows as "0", not blank.
            base.CreateBinder<StressTestModel>().Bind<TalnoZa.KurupiText.KurupiTextBox>(this.ktbInclination).OnLoad<StressTestModel, TalnoZa.KurupiText.KurupiTextBox>((box, model) => box.Text = Convert.ToString(model.Inclination), (Action<TalnoZa.KurupiText.KurupiTextBox, StressTestModel>)null).OnSave<StressTestModel, TalnoZa.KurupiText.KurupiTextBox>((box, model) => model.Inclination = Convert.ToDecimal(box.Text), (Action<TalnoZa.KurupiText.KurupiTextBox, StressTestModel>)null).Validate<StressTestModel, TalnoZa.KurupiText.KurupiTextBox>((box => { decimal value; return decimal.TryParse(box.Text, out value); }), "Digite a inclinação (%)!");
        }

        /// <summary>
        /// Only clears the selection in the box. Its text stays until the next load.
        /// </summary>
        protected override void OnCleanup()
        {
            this.ktbInclination.ClearSelection();
        }

        /// <summary>
        /// The base Dispose runs after this class's container is released, whether or not that
        /// container exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the label above the box in column 0. The box is docked to fill its cell, so it
        /// widens with the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbInclination = new KurupiTextBox();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(0x386, 0x30);
            this.tableLayoutPanel1.ColumnCount = 1;
            TableLayoutColumnStyleCollection columnStyles = this.tableLayoutPanel1.ColumnStyles;
            ColumnStyle columnStyle = new ColumnStyle(SizeType.Percent, 100f);
            columnStyles.Add(columnStyle);
            TableLayoutColumnStyleCollection collection = this.tableLayoutPanel1.ColumnStyles;
            ColumnStyle style2 = new ColumnStyle(SizeType.Absolute, 20f);
            collection.Add(style2);
            TableLayoutColumnStyleCollection styles = this.tableLayoutPanel1.ColumnStyles;
            ColumnStyle style3 = new ColumnStyle(SizeType.Absolute, 20f);
            styles.Add(style3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbInclination, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(0x386, 0x30);
            this.tableLayoutPanel1.TabIndex = 3;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x7b, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Qual é a inclinação (%)?";
            this.ktbInclination.Blocked = false;
            this.ktbInclination.CollectionBehavior = 0;
            this.ktbInclination.Dock = DockStyle.Fill;
            this.ktbInclination.DontProcessValidating = false;
            this.ktbInclination.DontValidate = false;
            this.ktbInclination.InputType = 0;
            this.ktbInclination.IsDigits = false;
            this.ktbInclination.IsDropDown = false;
            this.ktbInclination.IsFloat = false;
            this.ktbInclination.Location = new System.Drawing.Point(12, 20);
            this.ktbInclination.MaxTextLength = 0x7fffffff;
            this.ktbInclination.Name = "ktbInclination";
            this.ktbInclination.SelectedItem = null;
            this.ktbInclination.ShowPopDown = true;
            this.ktbInclination.Size = new System.Drawing.Size(0x373, 0x15);
            this.ktbInclination.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.Name = "InclinationEditor";
            base.Size = new System.Drawing.Size(904, 0x73);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
