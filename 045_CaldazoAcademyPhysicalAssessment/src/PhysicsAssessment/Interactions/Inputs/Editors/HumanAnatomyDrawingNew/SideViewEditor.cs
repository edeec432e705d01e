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
    /// Desvio postural (SideView) e sua intensidade.
    /// </summary>
    public class SideViewEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbSideView;
        private Label label2;
        private KurupiTextBox ktbCategory;
        #endregion

        /// <summary>
        /// Order matters. The boxes exist only after InitializeComponent, and InitialLoad must fill
        /// their items before the binder can select one by text.
        /// </summary>
        public SideViewEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        /// <summary>
        /// Load selects the item whose text equals the enum's description, so a value whose
        /// description matches no item leaves the box empty. Save casts the selected item's Tag
        /// back to the enum, which fails when nothing is selected. The Validate rules report that
        /// case with their messages.
        /// </summary>
        private void InitializeBinder()
        {
            BindHelper<SideViewModel> binder = CreateBinder<SideViewModel>();

            binder.Bind(ktbSideView)
                  .OnLoad((box, model) => box.SelectItemByText(model.SideView.GetDescription()))
                  .OnSave((box, model) => model.SideView = (SideView)box.SelectedItem.Tag)
                  .Validate(box => box.SelectedItem != null, "Selecione o desvio!");

            binder.Bind(ktbCategory)
                  .OnLoad((box, model) => box.SelectItemByText(model.PosturalAssessment.GetDescription()))
                  .OnSave((box, model) => model.PosturalAssessment = (PosturalAssessmentCategory)box.SelectedItem.Tag)
                  .Validate(box => box.SelectedItem != null, "Selecione a intensidade!");
        }

        /// <summary>
        /// Leaves both boxes with no selection, which the validation rules reject until the user
        /// chooses again.
        /// </summary>
        protected override void OnCleanup()
        {
            ktbSideView.ClearSelection();
            ktbCategory.ClearSelection();
        }

        protected void InitialLoad()
        {
            ktbSideView.FillWithEnum<SideView>();
            ktbCategory.FillWithEnum<PosturalAssessmentCategory>();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbSideView = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbSideView, 0, 1);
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
            // ktbSideView
            // 
            this.ktbSideView.Blocked = false;
            this.ktbSideView.Dock = DockStyle.Fill;
            this.ktbSideView.DontProcessValidating = false;
            this.ktbSideView.DontValidate = false;
            this.ktbSideView.IsDropDown = true;
            this.ktbSideView.Location = new Point(12, 20);
            this.ktbSideView.MaxTextLength = int.MaxValue;
            this.ktbSideView.Name = "ktbSideView";
            this.ktbSideView.SelectedItem = null;
            this.ktbSideView.ShowPopDown = true;
            this.ktbSideView.Size = new Size(400, 21);
            this.ktbSideView.TabIndex = 1;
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
            // SideViewEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "SideViewEditor";
            this.Size = new Size(904, 115);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// components is never assigned in InitializeComponent, so the null check is what skips it
        /// here.
        /// </summary>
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
