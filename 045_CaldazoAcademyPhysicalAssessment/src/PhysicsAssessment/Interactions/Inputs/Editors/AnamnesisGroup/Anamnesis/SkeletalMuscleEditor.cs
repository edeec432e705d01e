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
    /// Possui algum problema músculo-esquelético?
    /// </summary>
    public class SkeletalMuscleEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbSkeletalMuscle;
        private Label label2;
        private KurupiTextBox ktbObs;
        #endregion

        /// <summary>
        /// Order matters: controls first, then the enum items, then the binder, whose OnLoad looks
        /// items up by their description text.
        /// </summary>
        public SkeletalMuscleEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<SkeletalMuscleModel> binder = CreateBinder<SkeletalMuscleModel>();

            // Loading matches the model's enum description against the item texts filled by
            // InitialLoad, so both must use the same descriptions. Saving casts the selected
            // item's tag and depends on a selection existing.
            binder.Bind(ktbSkeletalMuscle)
                  .OnLoad((box, model) => box.SelectItemByText(model.SkeletalMuscle.GetDescription()))
                  .OnSave((box, model) => model.SkeletalMuscle = (SkeletalMuscles)box.SelectedItem.Tag)
                  .Validate(box => box.SelectedItem != null, "Selecione um problema músculo-esquelético!")
                  .Validate((box, model) => !HasSameValue((SkeletalMuscles)box.SelectedItem.Tag, model), "Problema músculo-esquelético já cadastrado");

            binder.Bind(ktbObs)
                  .OnLoad((box, model) => box.Text = model.Observation)
                  .OnSave((box, model) => model.Observation = box.Text);
        }

        protected override void OnCleanup()
        {
            ktbSkeletalMuscle.ClearSelection();
            ktbObs.Clear();
        }

        protected void InitialLoad()
        {
            ktbSkeletalMuscle.FillWithEnum<SkeletalMuscles>();
        }

        /// <summary>
        /// True when another live, filled entry of the queue already holds this value.
        /// </summary>
        private bool HasSameValue(SkeletalMuscles value, SkeletalMuscleModel model)
        {
            // Deleted and empty entries are ignored. The current model is excluded by reference,
            // so an entry being edited does not clash with itself. Models of other types become
            // null and are skipped.
            return ParentInteractionQueue.Items.Where(x => !x.IsDeleted && !x.IsEmpty)
                                       .Select(x => x.GetModel() as SkeletalMuscleModel)
                                       .Any(m => m != null && m != model && m.SkeletalMuscle == value);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbSkeletalMuscle = new KurupiTextBox();
            this.label2 = new Label();
            this.ktbObs = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbSkeletalMuscle, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbObs, 1, 1);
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
            this.label1.Text = "Possui algum problema músculo-esquelético?";
            // 
            // ktbSkeletalMuscle
            // 
            this.ktbSkeletalMuscle.Blocked = false;
            this.ktbSkeletalMuscle.Dock = DockStyle.Fill;
            this.ktbSkeletalMuscle.DontProcessValidating = false;
            this.ktbSkeletalMuscle.DontValidate = false;
            this.ktbSkeletalMuscle.IsDropDown = true;
            this.ktbSkeletalMuscle.Location = new Point(12, 20);
            this.ktbSkeletalMuscle.MaxTextLength = int.MaxValue;
            this.ktbSkeletalMuscle.Name = "ktbSkeletalMuscle";
            this.ktbSkeletalMuscle.SelectedItem = null;
            this.ktbSkeletalMuscle.ShowPopDown = true;
            this.ktbSkeletalMuscle.Size = new Size(216, 21);
            this.ktbSkeletalMuscle.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(463, 4);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Observações:";
            // 
            // ktbObs
            // 
            this.ktbObs.Blocked = false;
            this.ktbObs.Dock = DockStyle.Fill;
            this.ktbObs.DontProcessValidating = true;
            this.ktbObs.DontValidate = true;
            this.ktbObs.IsDropDown = false;
            this.ktbObs.Location = new Point(463, 20);
            this.ktbObs.MaxTextLength = int.MaxValue;
            this.ktbObs.Name = "ktbObs";
            this.ktbObs.SelectedItem = null;
            this.ktbObs.ShowPopDown = false;
            this.ktbObs.Size = new Size(661, 21);
            this.ktbObs.TabIndex = 3;
            // 
            // SkeletalMuscleEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "SkeletalMuscleEditor";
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
