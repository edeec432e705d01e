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
    /// Massa corporal, em quilos.
    /// </summary>
    public class MassEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbMass;
        #endregion

        public MassEditor()
        {
            InitializeComponent();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<ImcModel> binder = CreateBinder<ImcModel>();

            // A Mass of zero or less loads as an empty box, so an unset value does not show as
            // "0".
            binder.Bind(ktbMass)
                  .OnLoad((box, model) => box.Text = model.Mass > 0 ? Convert.ToString(model.Mass) : string.Empty)
                  .OnSave((box, model) =>
                  {
                      // Convert.ToDecimal throws on text the Validate rules reject. Example: mass
                      // 70 and stature 175 give 70 / (1.75 × 1.75) = 70 / 3.0625 = 22.857…, stored
                      // as 22.86. While either value is 0, Imc keeps its previous value and no
                      // division by zero occurs.
                      model.Mass = Convert.ToDecimal(box.Text);
                      // The index is kept up to date once both mass and stature are known, so the
                      // queue can show it: mass / (stature in metres)².
                      if (model.Mass > 0 && model.Stature > 0)
                          model.Imc = Math.Round(model.Mass / ((model.Stature / 100) * (model.Stature / 100)), 2);
                  })
                  .Validate(box => box.Text != "", "Digite a massa corporal!")
                  .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value) && value > 0; }, "Digite a massa corporal!");
        }

        protected override void OnCleanup()
        {
            ktbMass.ClearSelection();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbMass = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbMass, 0, 1);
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
            this.label1.Text = "Qual é a massa corporal (kg)?";
            // 
            // ktbMass
            // 
            this.ktbMass.Blocked = false;
            this.ktbMass.Dock = DockStyle.Fill;
            this.ktbMass.DontProcessValidating = true;
            this.ktbMass.DontValidate = true;
            this.ktbMass.IsDropDown = false;
            this.ktbMass.Location = new Point(12, 20);
            this.ktbMass.MaxTextLength = int.MaxValue;
            this.ktbMass.Name = "ktbMass";
            this.ktbMass.SelectedItem = null;
            this.ktbMass.ShowPopDown = false;
            this.ktbMass.Size = new Size(120, 21);
            this.ktbMass.TabIndex = 1;
            // 
            // MassEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "MassEditor";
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
