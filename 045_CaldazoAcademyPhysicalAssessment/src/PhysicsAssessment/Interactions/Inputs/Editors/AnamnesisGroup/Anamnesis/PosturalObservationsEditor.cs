using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnamnesisGroup.Anamnesis;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.AnamnesisGroup.Anamnesis
{
    /// <summary>
    /// Observações da análise postural:
    /// </summary>
    public class PosturalObservationsEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbObservations;
        #endregion

        /// <summary>
        /// Controls are created before the binder attaches to them; reversing these calls would
        /// bind a null text box.
        /// </summary>
        public PosturalObservationsEditor()
        {
            InitializeComponent();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<PosturalObservationsModel> binder = CreateBinder<PosturalObservationsModel>();

            // No validator is attached, so empty observations are saved as they are.
            binder.Bind(ktbObservations)
                  .OnLoad((box, model) => box.Text = model.Observations)
                  .OnSave((box, model) => model.Observations = box.Text);
        }

        protected override void OnCleanup()
        {
            ktbObservations.Text = string.Empty;
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbObservations = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbObservations, 0, 1);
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
            this.label1.Text = "Observações da análise postural:";
            // 
            // ktbObservations
            // 
            this.ktbObservations.Blocked = false;
            this.ktbObservations.Dock = DockStyle.Fill;
            this.ktbObservations.DontProcessValidating = true;
            this.ktbObservations.DontValidate = true;
            this.ktbObservations.IsDropDown = false;
            this.ktbObservations.Location = new Point(12, 20);
            this.ktbObservations.MaxTextLength = int.MaxValue;
            this.ktbObservations.Name = "ktbObservations";
            this.ktbObservations.SelectedItem = null;
            this.ktbObservations.ShowPopDown = false;
            this.ktbObservations.Size = new Size(880, 21);
            this.ktbObservations.TabIndex = 1;
            // 
            // PosturalObservationsEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "PosturalObservationsEditor";
            this.Size = new Size(904, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The component container may be null, so it is checked before disposal; the base
            // disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
