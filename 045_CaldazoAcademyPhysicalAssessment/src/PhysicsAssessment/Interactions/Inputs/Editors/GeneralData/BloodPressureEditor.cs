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
    /// Pressão arterial (sistólica e diastólica) e frequência cardíaca de repouso.
    /// </summary>
    public class BloodPressureEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbSystolic;
        private Label label2;
        private KurupiTextBox ktbDiastolic;
        private Label label3;
        private KurupiTextBox ktbHeartRate;
        #endregion

        public BloodPressureEditor()
        {
            InitializeComponent();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            // All three readings are whole numbers. int.TryParse rejects text with a fractional
            // part, so 120.5 fails the check instead of being rounded.
            BindHelper<IcBloodPressureModel> binder = CreateBinder<IcBloodPressureModel>();

            // Zero or less loads as a blank box, and the check rejects 0, so zero stands for no
            // reading. Convert.ToInt32 follows the current culture as int.TryParse does, so
            // validated text converts to the same value.
            binder.Bind(ktbSystolic)
                  .OnLoad((box, model) => box.Text = model.Systolic > 0 ? Convert.ToString(model.Systolic) : string.Empty)
                  .OnSave((box, model) => model.Systolic = Convert.ToInt32(box.Text))
                  .Validate(box => { int value; return int.TryParse(box.Text, out value) && value > 0; }, "Digite a pressão sistólica!");

            binder.Bind(ktbDiastolic)
                  .OnLoad((box, model) => box.Text = model.Diastolic > 0 ? Convert.ToString(model.Diastolic) : string.Empty)
                  .OnSave((box, model) => model.Diastolic = Convert.ToInt32(box.Text))
                  .Validate(box => { int value; return int.TryParse(box.Text, out value) && value > 0; }, "Digite a pressão diastólica!");

            // Heart rate follows the same rules and is entered in beats per minute, as its label
            // states.
            binder.Bind(ktbHeartRate)
                  .OnLoad((box, model) => box.Text = model.HeartRate > 0 ? Convert.ToString(model.HeartRate) : string.Empty)
                  .OnSave((box, model) => model.HeartRate = Convert.ToInt32(box.Text))
                  .Validate(box => { int value; return int.TryParse(box.Text, out value) && value > 0; }, "Digite a frequência cardíaca!");
        }

        protected override void OnCleanup()
        {
            ktbSystolic.ClearSelection();
            ktbDiastolic.ClearSelection();
            ktbHeartRate.ClearSelection();
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbSystolic = new KurupiTextBox();
            this.label2 = new Label();
            this.ktbDiastolic = new KurupiTextBox();
            this.label3 = new Label();
            this.ktbHeartRate = new KurupiTextBox();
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
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbSystolic, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbDiastolic, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbHeartRate, 2, 1);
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
            this.label1.Text = "Pressão sistólica (mmHg)?";
            // 
            // ktbSystolic
            // 
            this.ktbSystolic.Blocked = false;
            this.ktbSystolic.Dock = DockStyle.Fill;
            this.ktbSystolic.DontProcessValidating = true;
            this.ktbSystolic.DontValidate = true;
            this.ktbSystolic.IsDropDown = false;
            this.ktbSystolic.Location = new Point(12, 20);
            this.ktbSystolic.MaxTextLength = int.MaxValue;
            this.ktbSystolic.Name = "ktbSystolic";
            this.ktbSystolic.SelectedItem = null;
            this.ktbSystolic.ShowPopDown = false;
            this.ktbSystolic.Size = new Size(120, 21);
            this.ktbSystolic.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(312, 4);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Pressão diastólica (mmHg)?";
            // 
            // ktbDiastolic
            // 
            this.ktbDiastolic.Blocked = false;
            this.ktbDiastolic.Dock = DockStyle.Fill;
            this.ktbDiastolic.DontProcessValidating = true;
            this.ktbDiastolic.DontValidate = true;
            this.ktbDiastolic.IsDropDown = false;
            this.ktbDiastolic.Location = new Point(312, 20);
            this.ktbDiastolic.MaxTextLength = int.MaxValue;
            this.ktbDiastolic.Name = "ktbDiastolic";
            this.ktbDiastolic.SelectedItem = null;
            this.ktbDiastolic.ShowPopDown = false;
            this.ktbDiastolic.Size = new Size(120, 21);
            this.ktbDiastolic.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(612, 4);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Frequência cardíaca (bpm)?";
            // 
            // ktbHeartRate
            // 
            this.ktbHeartRate.Blocked = false;
            this.ktbHeartRate.Dock = DockStyle.Fill;
            this.ktbHeartRate.DontProcessValidating = true;
            this.ktbHeartRate.DontValidate = true;
            this.ktbHeartRate.IsDropDown = false;
            this.ktbHeartRate.Location = new Point(612, 20);
            this.ktbHeartRate.MaxTextLength = int.MaxValue;
            this.ktbHeartRate.Name = "ktbHeartRate";
            this.ktbHeartRate.SelectedItem = null;
            this.ktbHeartRate.ShowPopDown = false;
            this.ktbHeartRate.Size = new Size(120, 21);
            this.ktbHeartRate.TabIndex = 5;
            // 
            // BloodPressureEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "BloodPressureEditor";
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
