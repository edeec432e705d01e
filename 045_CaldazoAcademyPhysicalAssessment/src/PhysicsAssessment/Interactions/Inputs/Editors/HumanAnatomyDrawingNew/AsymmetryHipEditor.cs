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
    /// Assimetria de quadril?
    /// </summary>
    public class AsymmetryHipEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbAsymmetryHip;
        #endregion

        /// <summary>
        /// The enum items are added before binding, so loading has entries to select.
        /// </summary>
        public AsymmetryHipEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<AsymmetryHipModel> binder = CreateBinder<AsymmetryHipModel>();

            // Loading selects the item whose text equals the enum's GetDescription(), and saving
            // casts the item's Tag back to AsymmetryHip. Both rely on the items filled from that
            // same enum.
            binder.Bind(ktbAsymmetryHip)
                  .OnLoad((box, model) => box.SelectItemByText(model.AsymmetryHip.GetDescription()))
                  .OnSave((box, model) => model.AsymmetryHip = (AsymmetryHip)box.SelectedItem.Tag)
                  .Validate(box => box.SelectedItem != null, "Selecione uma opção!");
        }

        /// <summary>
        /// With no selection, the "Selecione uma opção!" check fails until a new choice is made.
        /// </summary>
        protected override void OnCleanup()
        {
            ktbAsymmetryHip.ClearSelection();
        }

        protected void InitialLoad()
        {
            ktbAsymmetryHip.FillWithEnum<AsymmetryHip>();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbAsymmetryHip = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbAsymmetryHip, 0, 1);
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
            this.label1.Text = "Assimetria de quadril?";
            // 
            // ktbAsymmetryHip
            // 
            this.ktbAsymmetryHip.Blocked = false;
            this.ktbAsymmetryHip.Dock = DockStyle.Fill;
            this.ktbAsymmetryHip.DontProcessValidating = false;
            this.ktbAsymmetryHip.DontValidate = false;
            this.ktbAsymmetryHip.IsDropDown = true;
            this.ktbAsymmetryHip.Location = new Point(12, 20);
            this.ktbAsymmetryHip.MaxTextLength = int.MaxValue;
            this.ktbAsymmetryHip.Name = "ktbAsymmetryHip";
            this.ktbAsymmetryHip.SelectedItem = null;
            this.ktbAsymmetryHip.ShowPopDown = true;
            this.ktbAsymmetryHip.Size = new Size(400, 21);
            this.ktbAsymmetryHip.TabIndex = 1;
            // 
            // AsymmetryHipEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "AsymmetryHipEditor";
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
