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
    /// Circunferência do tórax, em centímetros.
    /// </summary>
    public class ChestEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbChest;
        #endregion

        public ChestEditor()
        {
            // InitializeComponent must run first, because the binder is handed ktbChest, which
            // stays null until the designer code creates it.
            InitializeComponent();
            InitializeBinder();
        }

        /// <summary>
        /// A stored value of zero or below loads as an empty box. The two rules then reject empty,
        /// unparsable or non-positive text.
        /// </summary>
        private void InitializeBinder()
        {
            BindHelper<SimplePartsModel> binder = CreateBinder<SimplePartsModel>();

            binder.Bind(ktbChest)
                  .OnLoad((box, model) => box.Text = model.Chest > 0 ? Convert.ToString(model.Chest) : string.Empty)
                  .OnSave((box, model) =>
                  {
                      // Convert.ToDecimal and TryParse both follow the current culture, so text
                      // that passed the second rule converts here without throwing.
                      model.Chest = Convert.ToDecimal(box.Text);
                  })
                  .Validate(box => box.Text != "", "Digite a circunferência do tórax!")
                  .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value) && value > 0; }, "Digite a circunferência do tórax!");
        }

        protected override void OnCleanup()
        {
            ktbChest.ClearSelection();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbChest = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbChest, 0, 1);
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
            this.label1.Text = "Qual é a circunferência do tórax (cm)?";
            // 
            // ktbChest
            // 
            this.ktbChest.Blocked = false;
            this.ktbChest.Dock = DockStyle.Fill;
            this.ktbChest.DontProcessValidating = true;
            this.ktbChest.DontValidate = true;
            this.ktbChest.IsDropDown = false;
            this.ktbChest.Location = new Point(12, 20);
            this.ktbChest.MaxTextLength = int.MaxValue;
            this.ktbChest.Name = "ktbChest";
            this.ktbChest.SelectedItem = null;
            this.ktbChest.ShowPopDown = false;
            this.ktbChest.Size = new Size(120, 21);
            this.ktbChest.TabIndex = 1;
            // 
            // ChestEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "ChestEditor";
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
