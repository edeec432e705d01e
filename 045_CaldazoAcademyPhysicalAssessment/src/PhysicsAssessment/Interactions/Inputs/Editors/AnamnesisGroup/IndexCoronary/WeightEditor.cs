using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.IndexCoronary;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.IndexCoronary
{
    /// <summary>
    /// Peso?
    /// </summary>
    public class WeightEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbWeight;
        #endregion

        /// <summary>
        /// ktbWeight exists only after InitializeComponent, so filling the list and binding must
        /// follow it in this order.
        /// </summary>
        public WeightEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<WeightModel> binder = CreateBinder<WeightModel>();

            // A stored Weight is reselected by matching its description against the item texts, so
            // both must use the same wording.
            binder.Bind(ktbWeight)
                  .OnLoad((box, model) => box.SelectItemByText(model.Weight.GetDescription()))
                  .OnSave((box, model) =>
                  {
                      // Unboxing Tag throws unless it holds a Weight. A missing selection is
                      // caught by the Validate rule below.
                      model.Weight = (Weight)box.SelectedItem.Tag;
                      // The shown description is saved with the value; the coronary result waits
                      // for every factor's description.
                      model.Description = box.Text;
                  })
                  .Validate(box => box.SelectedItem != null, "Selecione o peso!");
        }

        protected override void OnCleanup()
        {
            ktbWeight.ClearSelection();
        }

        protected void InitialLoad()
        {
            ktbWeight.FillWithEnum<Weight>();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbWeight = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbWeight, 0, 1);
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
            this.label1.Text = "Peso?";
            // 
            // ktbWeight
            // 
            this.ktbWeight.Blocked = false;
            this.ktbWeight.Dock = DockStyle.Fill;
            this.ktbWeight.DontProcessValidating = false;
            this.ktbWeight.DontValidate = false;
            this.ktbWeight.IsDropDown = true;
            this.ktbWeight.Location = new Point(12, 20);
            this.ktbWeight.MaxTextLength = int.MaxValue;
            this.ktbWeight.Name = "ktbWeight";
            this.ktbWeight.SelectedItem = null;
            this.ktbWeight.ShowPopDown = true;
            this.ktbWeight.Size = new Size(400, 21);
            this.ktbWeight.TabIndex = 1;
            // 
            // WeightEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "WeightEditor";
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
