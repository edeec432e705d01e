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
    /// Possui algum problema osteoarticular?
    /// </summary>
    public class OsteoArticularEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbOsteoArticular;
        private Label label2;
        private KurupiTextBox ktbObs;
        #endregion

        public OsteoArticularEditor()
        {
            // InitializeComponent creates the boxes, InitialLoad then fills the list, and only
            // then is the binder set up, so the items exist by the time OnLoad searches them by
            // text.
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<OsteoArticularModel> binder = CreateBinder<OsteoArticularModel>();

            // Loading selects by the GetDescription() text of the stored value, and saving casts
            // Tag back to OsteoArticulars, so every item needs a matching text and Tag. The
            // selection check must stay ahead of the duplicate check, which dereferences
            // SelectedItem.Tag.
            binder.Bind(ktbOsteoArticular)
                  .OnLoad((box, model) => box.SelectItemByText(model.OsteoArticular.GetDescription()))
                  .OnSave((box, model) => model.OsteoArticular = (OsteoArticulars)box.SelectedItem.Tag)
                  .Validate(box => box.SelectedItem != null, "Selecione um problema osteoarticular!")
                  .Validate((box, model) => !HasSameValue((OsteoArticulars)box.SelectedItem.Tag, model), "Problema osteoarticular já cadastrado");

            binder.Bind(ktbObs)
                  .OnLoad((box, model) => box.Text = model.Observation)
                  .OnSave((box, model) => model.Observation = box.Text);
        }

        protected override void OnCleanup()
        {
            // The OsteoArticulars list is filled once in the constructor and is not reloaded here;
            // only the selection and the note are cleared.
            ktbOsteoArticular.ClearSelection();
            ktbObs.Clear();
        }

        protected void InitialLoad()
        {
            ktbOsteoArticular.FillWithEnum<OsteoArticulars>();
        }

        /// <summary>
        /// True when another live, filled entry of the queue already holds this value.
        /// </summary>
        private bool HasSameValue(OsteoArticulars value, OsteoArticularModel model)
        {
            // Deleted and empty queue entries are ignored, and the reference test m != model keeps
            // the current entry from matching its own value.
            return ParentInteractionQueue.Items.Where(x => !x.IsDeleted && !x.IsEmpty)
                                       .Select(x => x.GetModel() as OsteoArticularModel)
                                       .Any(m => m != null && m != model && m.OsteoArticular == value);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbOsteoArticular = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbOsteoArticular, 0, 1);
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
            this.label1.Text = "Possui algum problema osteoarticular?";
            // 
            // ktbOsteoArticular
            // 
            this.ktbOsteoArticular.Blocked = false;
            this.ktbOsteoArticular.Dock = DockStyle.Fill;
            this.ktbOsteoArticular.DontProcessValidating = false;
            this.ktbOsteoArticular.DontValidate = false;
            this.ktbOsteoArticular.IsDropDown = true;
            this.ktbOsteoArticular.Location = new Point(12, 20);
            this.ktbOsteoArticular.MaxTextLength = int.MaxValue;
            this.ktbOsteoArticular.Name = "ktbOsteoArticular";
            this.ktbOsteoArticular.SelectedItem = null;
            this.ktbOsteoArticular.ShowPopDown = true;
            this.ktbOsteoArticular.Size = new Size(216, 21);
            this.ktbOsteoArticular.TabIndex = 1;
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
            // OsteoArticularEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "OsteoArticularEditor";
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
