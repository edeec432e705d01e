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
    /// Direção do hemicorpo?
    /// </summary>
    public class DirectionEmicorpoEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbDirectionEmicorpo;
        #endregion

        /// <summary>
        /// The items are filled before binding, because loading selects by text among them.
        /// </summary>
        public DirectionEmicorpoEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<DirectionEmicorpoModel> binder = CreateBinder<DirectionEmicorpoModel>();

            // The enum's GetDescription() text must match an item text from FillWithEnum, and the
            // saved Tag is cast back to DirectionEmicorpo.
            binder.Bind(ktbDirectionEmicorpo)
                  .OnLoad((box, model) => box.SelectItemByText(model.DirectionEmicorpo.GetDescription()))
                  .OnSave((box, model) => model.DirectionEmicorpo = (DirectionEmicorpo)box.SelectedItem.Tag)
                  .Validate(box => box.SelectedItem != null, "Selecione uma opção!");
        }

        /// <summary>
        /// After clearing, SelectedItem is null, so validation blocks saving until an option is
        /// picked.
        /// </summary>
        protected override void OnCleanup()
        {
            ktbDirectionEmicorpo.ClearSelection();
        }

        protected void InitialLoad()
        {
            ktbDirectionEmicorpo.FillWithEnum<DirectionEmicorpo>();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbDirectionEmicorpo = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbDirectionEmicorpo, 0, 1);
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
            this.label1.Text = "Direção do hemicorpo?";
            // 
            // ktbDirectionEmicorpo
            // 
            this.ktbDirectionEmicorpo.Blocked = false;
            this.ktbDirectionEmicorpo.Dock = DockStyle.Fill;
            this.ktbDirectionEmicorpo.DontProcessValidating = false;
            this.ktbDirectionEmicorpo.DontValidate = false;
            this.ktbDirectionEmicorpo.IsDropDown = true;
            this.ktbDirectionEmicorpo.Location = new Point(12, 20);
            this.ktbDirectionEmicorpo.MaxTextLength = int.MaxValue;
            this.ktbDirectionEmicorpo.Name = "ktbDirectionEmicorpo";
            this.ktbDirectionEmicorpo.SelectedItem = null;
            this.ktbDirectionEmicorpo.ShowPopDown = true;
            this.ktbDirectionEmicorpo.Size = new Size(400, 21);
            this.ktbDirectionEmicorpo.TabIndex = 1;
            // 
            // DirectionEmicorpoEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "DirectionEmicorpoEditor";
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
