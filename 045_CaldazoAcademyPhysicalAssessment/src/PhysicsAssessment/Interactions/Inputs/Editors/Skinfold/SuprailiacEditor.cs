using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.AnthropometryGroup;
using Caldazo.Academy.Lib.Models.PhysicalAssessment.Enums;
using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Skinfold
{
    /// <summary>
    /// Dobra cutânea supra-ilíaca, em milímetros.
    /// </summary>
    public class SuprailiacEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbSuprailiac;
        #endregion

        public SuprailiacEditor()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the binder captures ktbSuprailiac, which
            // is null until the designer code creates it.
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<SkinfoldsModel> binder = CreateBinder<SkinfoldsModel>();

            // A stored value of zero or less loads as an empty box, so an unmeasured fold shows
            // blank, not "0". Loading, parsing and saving all use the current culture.
            binder.Bind(ktbSuprailiac)
                  .OnLoad((box, model) => box.Text = model.Suprailiac > 0 ? Convert.ToString(model.Suprailiac) : string.Empty)
                  .OnSave((box, model) =>
                  {
                      // Convert.ToDecimal throws on empty or non-numeric text, the same inputs the
                      // validators below reject.
                      model.Suprailiac = Convert.ToDecimal(box.Text);
                  })
                  .Validate(box => box.Text != "", "Digite a dobra cutânea supra-ilíaca!")
                  .Validate(box => { decimal value; return decimal.TryParse(box.Text, out value) && value > 0; }, "Digite a dobra cutânea supra-ilíaca!");
        }

        protected override void OnCleanup()
        {
            ktbSuprailiac.ClearSelection();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbSuprailiac = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbSuprailiac, 0, 1);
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
            this.label1.Text = "Qual é a dobra cutânea supra-ilíaca (mm)?";
            // 
            // ktbSuprailiac
            // 
            this.ktbSuprailiac.Blocked = false;
            this.ktbSuprailiac.Dock = DockStyle.Fill;
            this.ktbSuprailiac.DontProcessValidating = true;
            this.ktbSuprailiac.DontValidate = true;
            this.ktbSuprailiac.IsDropDown = false;
            this.ktbSuprailiac.Location = new Point(12, 20);
            this.ktbSuprailiac.MaxTextLength = int.MaxValue;
            this.ktbSuprailiac.Name = "ktbSuprailiac";
            this.ktbSuprailiac.SelectedItem = null;
            this.ktbSuprailiac.ShowPopDown = false;
            this.ktbSuprailiac.Size = new Size(120, 21);
            this.ktbSuprailiac.TabIndex = 1;
            // 
            // SuprailiacEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "SuprailiacEditor";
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
