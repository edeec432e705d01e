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

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnthropometryGeneral
{
    /// <summary>
    /// Estatura, em centímetros.
    /// </summary>
    public class StatureEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbStature;
        #endregion

        public StatureEditor()
        {
            InitializeComponent();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<ImcModel> binder = CreateBinder<ImcModel>();

            // A Stature of zero or less loads as an empty box. On save, Convert.ToDecimal throws
            // on text the Validate rules reject.
            binder.Bind(ktbStature)
                  .OnLoad((box, model) => box.Text = model.Stature > 0 ? Convert.ToString(model.Stature) : string.Empty)
                  .OnSave((box, model) =>
                  {
                      // Stature is in centimetres and is divided by 100 here. MassEditor computes
                      // Imc on the same ImcModel with the same formula, so the two must change
                      // together. Example: stature 160 and mass 64 give 64 / 2.56 = 25.00.
                      model.Stature = Convert.ToDecimal(box.Text);
                      // The index is kept up to date once both mass and stature are known, so the
                      // queue can show it: mass / (stature in metres)².
                      if (model.Mass > 0 && model.Stature > 0)
                          model.Imc = Math.Round(model.Mass / ((model.Stature / 100) * (model.Stature / 100)), 2);
                  })
                  .Validate(box => box.Text != "", "Digite a estatura!")
                  .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value) && value > 0; }, "Digite a estatura!");
        }

        protected override void OnCleanup()
        {
            ktbStature.ClearSelection();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbStature = new KurupiTextBox();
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
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbStature, 0, 1);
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
            this.label1.Text = "Qual é a estatura (cm)?";
            // 
            // ktbStature
            // 
            this.ktbStature.Blocked = false;
            this.ktbStature.Dock = DockStyle.Fill;
            this.ktbStature.DontProcessValidating = true;
            this.ktbStature.DontValidate = true;
            this.ktbStature.IsDropDown = false;
            this.ktbStature.Location = new Point(12, 20);
            this.ktbStature.MaxTextLength = int.MaxValue;
            this.ktbStature.Name = "ktbStature";
            this.ktbStature.SelectedItem = null;
            this.ktbStature.ShowPopDown = false;
            this.ktbStature.Size = new Size(120, 21);
            this.ktbStature.TabIndex = 1;
            // 
            // StatureEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "StatureEditor";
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
