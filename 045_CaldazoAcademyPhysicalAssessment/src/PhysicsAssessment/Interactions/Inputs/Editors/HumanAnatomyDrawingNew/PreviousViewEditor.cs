using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.PosturalAnalisysGroup.HumanAnatomyDrawing;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.HumanAnatomyDrawingNew
{
    /// <summary>
    /// Desvio postural (PreviousView) e sua intensidade.
    /// </summary>
    public class PreviousViewEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbPreviousView;
        private Label label2;
        private KurupiTextBox ktbCategory;
        #endregion

        /// <summary>
        /// Both dropdowns are filled before binding, so loading finds items by their description
        /// text.
        /// </summary>
        public PreviousViewEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<PreviousViewModel> binder = CreateBinder<PreviousViewModel>();

            // Both fields are required, and each is saved by casting its item's Tag to its own
            // enum type.
            binder.Bind(ktbPreviousView)
                  .OnLoad((box, model) => box.SelectItemByText(model.PreviousView.GetDescription()))
                  .OnSave((box, model) => model.PreviousView = (PreviousView)box.SelectedItem.Tag)
                  .Validate(box => box.SelectedItem != null, "Selecione o desvio!");

            // This box is named ktbCategory but writes the model's PosturalAssessment property,
            // typed PosturalAssessmentCategory.
            binder.Bind(ktbCategory)
                  .OnLoad((box, model) => box.SelectItemByText(model.PosturalAssessment.GetDescription()))
                  .OnSave((box, model) => model.PosturalAssessment = (PosturalAssessmentCategory)box.SelectedItem.Tag)
                  .Validate(box => box.SelectedItem != null, "Selecione a intensidade!");
        }

        /// <summary>
        /// Both selections are cleared, so each of the two required checks fails until its choice
        /// is made again.
        /// </summary>
        protected override void OnCleanup()
        {
            ktbPreviousView.ClearSelection();
            ktbCategory.ClearSelection();
        }

        protected void InitialLoad()
        {
            ktbPreviousView.FillWithEnum<PreviousView>();
            ktbCategory.FillWithEnum<PosturalAssessmentCategory>();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbPreviousView = new KurupiTextBox();
            this.label2 = new Label();
            this.ktbCategory = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbPreviousView, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbCategory, 1, 1);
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
            this.label1.Text = "Qual é o desvio?";
            // 
            // ktbPreviousView
            // 
            this.ktbPreviousView.Blocked = false;
            this.ktbPreviousView.Dock = DockStyle.Fill;
            this.ktbPreviousView.DontProcessValidating = false;
            this.ktbPreviousView.DontValidate = false;
            this.ktbPreviousView.IsDropDown = true;
            this.ktbPreviousView.Location = new Point(12, 20);
            this.ktbPreviousView.MaxTextLength = int.MaxValue;
            this.ktbPreviousView.Name = "ktbPreviousView";
            this.ktbPreviousView.SelectedItem = null;
            this.ktbPreviousView.ShowPopDown = true;
            this.ktbPreviousView.Size = new Size(400, 21);
            this.ktbPreviousView.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(463, 4);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Intensidade:";
            // 
            // ktbCategory
            // 
            this.ktbCategory.Blocked = false;
            this.ktbCategory.Dock = DockStyle.Fill;
            this.ktbCategory.DontProcessValidating = false;
            this.ktbCategory.DontValidate = false;
            this.ktbCategory.IsDropDown = true;
            this.ktbCategory.Location = new Point(463, 20);
            this.ktbCategory.MaxTextLength = int.MaxValue;
            this.ktbCategory.Name = "ktbCategory";
            this.ktbCategory.SelectedItem = null;
            this.ktbCategory.ShowPopDown = true;
            this.ktbCategory.Size = new Size(216, 21);
            this.ktbCategory.TabIndex = 3;
            // 
            // PreviousViewEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "PreviousViewEditor";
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
