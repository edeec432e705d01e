using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Circumference
{
    /// <summary>
    /// Circunferência: coxa, lados direito e esquerdo.
    /// </summary>
    public class ThighEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbRight;
        private Label label2;
        private KurupiTextBox ktbLeft;
        #endregion

        public ThighEditor()
        {
            InitializeComponent();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<DoublePartsModel> binder = CreateBinder<DoublePartsModel>();

            // Side values of zero or less load as blank. Right is bound before Left, and only
            // Left's save updates the derived fields.
            binder.Bind(ktbRight)
                  .OnLoad((box, model) => box.Text = model.ThighCircumference.Right > 0 ? Convert.ToString(model.ThighCircumference.Right) : string.Empty)
                  .OnSave((box, model) => model.ThighCircumference.Right = Convert.ToDecimal(box.Text))
                  .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite a circunferência: coxa direito(a)!");

            binder.Bind(ktbLeft)
                  .OnLoad((box, model) => box.Text = model.ThighCircumference.Left > 0 ? Convert.ToString(model.ThighCircumference.Left) : string.Empty)
                  .OnSave((box, model) =>
                  {
                      // This reads Right from the model, not from ktbRight, so the derived fields
                      // reflect whatever Right holds when this binding saves.
                      model.ThighCircumference.Left = Convert.ToDecimal(box.Text);
                      // Difference and average follow from both sides, as in the arm editor.
                      model.ThighCircumference.Difference = Math.Abs(Math.Round(model.ThighCircumference.Left - model.ThighCircumference.Right, 2));
                      // Math.Round defaults to banker's rounding. With Right 54.1 and Left 54.15,
                      // Difference is 0.05, and the average 108.25 / 2 = 54.125 is stored as
                      // 54.12.
                      model.ThighCircumference.Average = Math.Round((model.ThighCircumference.Left + model.ThighCircumference.Right) / 2, 2);
                      // Description is rebuilt on every save from the rounded values. Its numbers
                      // are formatted by the current culture.
                      model.ThighCircumference.Description = "Direito: " + model.ThighCircumference.Right +
                                                 "    Esquerdo: " + model.ThighCircumference.Left +
                                                 "    Diferença: " + model.ThighCircumference.Difference +
                                                 " Média: " + model.ThighCircumference.Average;
                  })
                  .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value); }, "Digite a circunferência: coxa esquerdo(a)!");
        }

        protected override void OnCleanup()
        {
            ktbRight.ClearSelection();
            ktbLeft.ClearSelection();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbRight = new KurupiTextBox();
            this.label2 = new Label();
            this.ktbLeft = new KurupiTextBox();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInternalContent
            // 
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new Size(902, 48);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbRight, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbLeft, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(902, 48);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 4);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Coxa direito(a) (cm)?";
            // 
            // ktbRight
            // 
            this.ktbRight.Blocked = false;
            this.ktbRight.Dock = DockStyle.Fill;
            this.ktbRight.DontProcessValidating = true;
            this.ktbRight.DontValidate = true;
            this.ktbRight.IsDropDown = false;
            this.ktbRight.Location = new Point(12, 20);
            this.ktbRight.MaxTextLength = int.MaxValue;
            this.ktbRight.Name = "ktbRight";
            this.ktbRight.SelectedItem = null;
            this.ktbRight.ShowPopDown = false;
            this.ktbRight.Size = new Size(216, 21);
            this.ktbRight.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(463, 4);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Coxa esquerdo(a) (cm)?";
            // 
            // ktbLeft
            // 
            this.ktbLeft.Blocked = false;
            this.ktbLeft.Dock = DockStyle.Fill;
            this.ktbLeft.DontProcessValidating = true;
            this.ktbLeft.DontValidate = true;
            this.ktbLeft.IsDropDown = false;
            this.ktbLeft.Location = new Point(463, 20);
            this.ktbLeft.MaxTextLength = int.MaxValue;
            this.ktbLeft.Name = "ktbLeft";
            this.ktbLeft.SelectedItem = null;
            this.ktbLeft.ShowPopDown = false;
            this.ktbLeft.Size = new Size(216, 21);
            this.ktbLeft.TabIndex = 3;
            // 
            // ThighEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "ThighEditor";
            this.Size = new Size(904, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
