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
    /// Sente alguma dor?
    /// </summary>
    public class PainsEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbPain;
        private Label label2;
        private KurupiTextBox ktbObs;
        #endregion

        public PainsEditor()
        {
            // The constructor order is required: controls first, then the Pains list, then the
            // binder, so OnLoad can find the item by its text.
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<PainsModel> binder = CreateBinder<PainsModel>();

            // OnLoad relies on item text equal to GetDescription() and OnSave on Tag holding a
            // Pains value. The duplicate check reads SelectedItem.Tag, so the null check has to
            // stay registered before it.
            binder.Bind(ktbPain)
                  .OnLoad((box, model) => box.SelectItemByText(model.Pain.GetDescription()))
                  .OnSave((box, model) => model.Pain = (Pains)box.SelectedItem.Tag)
                  .Validate(box => box.SelectedItem != null, "Selecione uma dor!")
                  .Validate((box, model) => !HasSameValue((Pains)box.SelectedItem.Tag, model), "Dor já cadastrada");

            binder.Bind(ktbObs)
                  .OnLoad((box, model) => box.Text = model.Observation)
                  .OnSave((box, model) => model.Observation = box.Text);
        }

        protected override void OnCleanup()
        {
            // Cleanup keeps the Pains items loaded in the constructor and resets only the choice
            // and the note.
            ktbPain.ClearSelection();
            ktbObs.Clear();
        }

        protected void InitialLoad()
        {
            ktbPain.FillWithEnum<Pains>();
        }

        /// <summary>
        /// True when another live, filled entry of the queue already holds this value.
        /// </summary>
        private bool HasSameValue(Pains value, PainsModel model)
        {
            // Entries whose model is not a PainsModel turn into null through 'as' and are dropped;
            // m != model is a reference test, so re-saving an entry does not flag its own pain.
            return ParentInteractionQueue.Items.Where(x => !x.IsDeleted && !x.IsEmpty)
                                       .Select(x => x.GetModel() as PainsModel)
                                       .Any(m => m != null && m != model && m.Pain == value);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbPain = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbPain, 0, 1);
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
            this.label1.Text = "Sente alguma dor?";
            // 
            // ktbPain
            // 
            this.ktbPain.Blocked = false;
            this.ktbPain.Dock = DockStyle.Fill;
            this.ktbPain.DontProcessValidating = false;
            this.ktbPain.DontValidate = false;
            this.ktbPain.IsDropDown = true;
            this.ktbPain.Location = new Point(12, 20);
            this.ktbPain.MaxTextLength = int.MaxValue;
            this.ktbPain.Name = "ktbPain";
            this.ktbPain.SelectedItem = null;
            this.ktbPain.ShowPopDown = true;
            this.ktbPain.Size = new Size(216, 21);
            this.ktbPain.TabIndex = 1;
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
            // PainsEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "PainsEditor";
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
