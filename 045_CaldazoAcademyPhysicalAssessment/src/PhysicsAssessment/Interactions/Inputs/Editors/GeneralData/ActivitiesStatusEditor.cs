using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.GeneralData;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.GeneralData
{
    /// <summary>
    /// Nível atual de atividades físicas.
    /// </summary>
    public class ActivitiesStatusEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbActivitiesStatus;
        #endregion

        public ActivitiesStatusEditor()
        {
            InitializeComponent();
            // Items are filled before the binder is set up. Loading selects an item by the enum's
            // description text, which can only match items already present.
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<ActivitiesStatusModel> binder = CreateBinder<ActivitiesStatusModel>();

            binder.Bind(ktbActivitiesStatus)
                  .OnLoad((box, model) => box.SelectItemByText(model.ActivitiesStatus.GetDescription()))
                  .OnSave((box, model) =>
                  {
                      // The cast requires every item's Tag to be an ActivitiesStatus, so the items
                      // must come from InitialLoad's FillWithEnum. The validator rejects a null
                      // SelectedItem. Description keeps the displayed text next to the value.
                      model.ActivitiesStatus = (ActivitiesStatus)box.SelectedItem.Tag;
                      model.Description = box.Text;
                  })
                  .Validate(box => box.SelectedItem != null, "Selecione o nível de atividades físicas!");
        }

        protected override void OnCleanup()
        {
            ktbActivitiesStatus.ClearSelection();
        }

        protected void InitialLoad()
        {
            ktbActivitiesStatus.FillWithEnum<ActivitiesStatus>();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbActivitiesStatus = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbActivitiesStatus, 0, 1);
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
            this.label1.Text = "Qual é o nível atual de atividades físicas?";
            // 
            // ktbActivitiesStatus
            // 
            this.ktbActivitiesStatus.Blocked = false;
            this.ktbActivitiesStatus.Dock = DockStyle.Fill;
            this.ktbActivitiesStatus.DontProcessValidating = false;
            this.ktbActivitiesStatus.DontValidate = false;
            this.ktbActivitiesStatus.IsDropDown = true;
            this.ktbActivitiesStatus.Location = new Point(12, 20);
            this.ktbActivitiesStatus.MaxTextLength = int.MaxValue;
            this.ktbActivitiesStatus.Name = "ktbActivitiesStatus";
            this.ktbActivitiesStatus.SelectedItem = null;
            this.ktbActivitiesStatus.ShowPopDown = true;
            this.ktbActivitiesStatus.Size = new Size(400, 21);
            this.ktbActivitiesStatus.TabIndex = 1;
            // 
            // ActivitiesStatusEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "ActivitiesStatusEditor";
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
