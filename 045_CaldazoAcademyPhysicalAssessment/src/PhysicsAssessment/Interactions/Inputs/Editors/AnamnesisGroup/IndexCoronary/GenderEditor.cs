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
    /// Sexo e idade?
    /// </summary>
    public class GenderEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbGender;
        #endregion

        /// <summary>
        /// ktbGender is created in InitializeComponent, so that call must come before the list is
        /// filled and the binder is built.
        /// </summary>
        public GenderEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<GenderModel> binder = CreateBinder<GenderModel>();

            // A stored value is shown again only if its description matches the text of one of the
            // items filled from the Gender enum.
            binder.Bind(ktbGender)
                  .OnLoad((box, model) => box.SelectItemByText(model.Gender.GetDescription()))
                  .OnSave((box, model) =>
                  {
                      // The cast unboxes Tag and throws if Tag holds another type. A null
                      // selection is rejected by the Validate rule below.
                      model.Gender = (Gender)box.SelectedItem.Tag;
                      // The shown description is saved with the value; the coronary result waits
                      // for every factor's description.
                      model.Description = box.Text;
                  })
                  .Validate(box => box.SelectedItem != null, "Selecione o sexo!");
        }

        protected override void OnCleanup()
        {
            ktbGender.ClearSelection();
        }

        protected void InitialLoad()
        {
            ktbGender.FillWithEnum<Gender>();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbGender = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbGender, 0, 1);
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
            this.label1.Text = "Sexo e idade?";
            // 
            // ktbGender
            // 
            this.ktbGender.Blocked = false;
            this.ktbGender.Dock = DockStyle.Fill;
            this.ktbGender.DontProcessValidating = false;
            this.ktbGender.DontValidate = false;
            this.ktbGender.IsDropDown = true;
            this.ktbGender.Location = new Point(12, 20);
            this.ktbGender.MaxTextLength = int.MaxValue;
            this.ktbGender.Name = "ktbGender";
            this.ktbGender.SelectedItem = null;
            this.ktbGender.ShowPopDown = true;
            this.ktbGender.Size = new Size(400, 21);
            this.ktbGender.TabIndex = 1;
            // 
            // GenderEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "GenderEditor";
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
