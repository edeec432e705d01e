/*
 * Lets the user enter the FcEffort, Pa and PerceivedExertion values of a DataCollectModel, each in
 * its own text box inside the base class's internal panel. The constructor builds the controls and
 * then registers a binder. On load the binder copies each model value into its box, and on save it
 * writes each box back to the model. Only the FcEffort box is validated. Pa is stored as raw text
 * and PerceivedExertion is stored as an integer.
 */
namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.TestingEfforts
{
    using Caldazo.Academy.Lib.Models.PhysicalAssessment.CardiorespiratoryGroup.TestingEfforts;
    using Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Editors.Shared;
    using Caldazo.Interaction.Lib.Interaction.Editors.Bind;
    using Bridevan.Biblioteca.DatabaseLib.Util;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class FcEffortEditor : GeneralPhysicalEditor
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private TalnoZa.KurupiText.KurupiTextBox ktbFcEffort;
        private TalnoZa.KurupiText.KurupiTextBox ktbPa;
        private Label label2;
        private Label label3;
        private TalnoZa.KurupiText.KurupiTextBox ktbPe;

        /// <summary>
        /// The layout must be built before the binder, because InitializeBinder passes the text box
        /// fields, which are null until InitializeComponent creates them.
        /// </summary>
        public FcEffortEditor()
        {
            this.InitializeComponent();
            this.InitializeBinder();
        }

        private void InitializeBinder()
        {
            // Every Bind below registers on this one binder, typed to DataCollectModel.
            BindHelper<DataCollectModel> binder = base.CreateBinder<DataCollectModel>();
            // Validation requires text that parses as a decimal, so Convert.ToDecimal can
            // convert it on save.
            binder.Bind<TalnoZa.KurupiText.KurupiTextBox>(this.ktbFcEffort).OnLoad<DataCollectModel, TalnoZa.KurupiText.KurupiTextBox>((box, model) => box.Text = Convert.ToString(model.FcEffort), (Action<TalnoZa.KurupiText.KurupiTextBox, DataCollectModel>)null).OnSave<DataCollectModel, TalnoZa.KurupiText.KurupiTextBox>((box, model) => model.FcEffort = Convert.ToDecimal(box.Text), (Action<TalnoZa.KurupiText.KurupiTextBox, DataCollectModel>)null).Validate<DataCollectModel, TalnoZa.KurupiText.KurupiTextBox>((box => { decimal parsed; return decimal.TryParse(box.Text, out parsed); }), "Digite o FC esforço (bpm)!");
            // Pa has no validation and is copied as a plain string, so any text, including empty,
            // is saved unchanged.
            binder.Bind<TalnoZa.KurupiText.KurupiTextBox>(this.ktbPa).OnLoad<DataCollectModel, TalnoZa.KurupiText.KurupiTextBox>((box, model) => box.Text = Convert.ToString(model.Pa), (Action<TalnoZa.KurupiText.KurupiTextBox, DataCollectModel>)null).OnSave<DataCollectModel, TalnoZa.KurupiText.KurupiTextBox>((box, model) => model.Pa = box.Text, (Action<TalnoZa.KurupiText.KurupiTextBox, DataCollectModel>)null);
            // PerceivedExertion round-trips between a decimal on the model and text in the box,
            // and is saved through DataConvert.ToInt32 with 0 as its second argument.
            binder.Bind<TalnoZa.KurupiText.KurupiTextBox>(this.ktbPe).OnLoad<DataCollectModel, TalnoZa.KurupiText.KurupiTextBox>(delegate (TalnoZa.KurupiText.KurupiTextBox box, DataCollectModel model) {
                // A value of zero or below loads as an empty box rather than "0", so an unset
                // exertion looks blank.
                if (model.PerceivedExertion > 0M)
                {
                    box.Text = Convert.ToString(model.PerceivedExertion);
                }
                else
                {
                    box.Text = "";
                }
            }, (Action<TalnoZa.KurupiText.KurupiTextBox, DataCollectModel>)null).OnSave<DataCollectModel, TalnoZa.KurupiText.KurupiTextBox>((box, model) => model.PerceivedExertion = DataConvert.ToInt32(box.Text, 0), (Action<TalnoZa.KurupiText.KurupiTextBox, DataCollectModel>)null);
        }

        /// <summary>
        /// Clears the selection in all three boxes and leaves their text in place.
        /// </summary>
        protected override void OnCleanup()
        {
            this.ktbFcEffort.ClearSelection();
            this.ktbPa.ClearSelection();
            this.ktbPe.ClearSelection();
        }

        /// <summary>
        /// Disposes the designer container only when disposing managed resources and when it
        /// exists, then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the labels in row 0 and the boxes in row 1, in columns 0 to 2, so each question
        /// sits above its answer box.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbFcEffort = new TalnoZa.KurupiText.KurupiTextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.ktbPa = new TalnoZa.KurupiText.KurupiTextBox();
            this.ktbPe = new TalnoZa.KurupiText.KurupiTextBox();
            this.pnlInternalContent.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            this.pnlInternalContent.Controls.Add(this.tableLayoutPanel1);
            this.pnlInternalContent.Size = new System.Drawing.Size(0x386, 0x30);
            this.tableLayoutPanel1.ColumnCount = 3;
            TableLayoutColumnStyleCollection columnStyles = this.tableLayoutPanel1.ColumnStyles;
            ColumnStyle columnStyle = new ColumnStyle(SizeType.Absolute, 174f);
            columnStyles.Add(columnStyle);
            TableLayoutColumnStyleCollection collection = this.tableLayoutPanel1.ColumnStyles;
            ColumnStyle style2 = new ColumnStyle(SizeType.Absolute, 196f);
            collection.Add(style2);
            TableLayoutColumnStyleCollection styles = this.tableLayoutPanel1.ColumnStyles;
            ColumnStyle style3 = new ColumnStyle(SizeType.Percent, 100f);
            styles.Add(style3);
            TableLayoutColumnStyleCollection styles2 = this.tableLayoutPanel1.ColumnStyles;
            ColumnStyle style4 = new ColumnStyle(SizeType.Absolute, 20f);
            styles2.Add(style4);
            TableLayoutColumnStyleCollection styles3 = this.tableLayoutPanel1.ColumnStyles;
            ColumnStyle style5 = new ColumnStyle(SizeType.Absolute, 20f);
            styles3.Add(style5);
            this.tableLayoutPanel1.Controls.Add(this.ktbPa, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbPe, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ktbFcEffort, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(9, 4, 4, 4);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(0x386, 0x30);
            this.tableLayoutPanel1.TabIndex = 3;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x8a, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Qual é o FC esforço (bpm)?";
            this.ktbFcEffort.Blocked = false;
            this.ktbFcEffort.CollectionBehavior = 0;
            this.ktbFcEffort.DontProcessValidating = false;
            this.ktbFcEffort.DontValidate = false;
            this.ktbFcEffort.EnableAsyncSearch = false;
            this.ktbFcEffort.InputType = 0;
            this.ktbFcEffort.IsDigits = false;
            this.ktbFcEffort.IsDropDown = false;
            this.ktbFcEffort.IsFloat = false;
            this.ktbFcEffort.Location = new System.Drawing.Point(12, 20);
            this.ktbFcEffort.MaxTextLength = 0x7fffffff;
            this.ktbFcEffort.Name = "ktbFcEffort";
            this.ktbFcEffort.PopupTimeout = 0x3e8;
            this.ktbFcEffort.SelectedItem = null;
            this.ktbFcEffort.ShowPopDown = true;
            this.ktbFcEffort.ShowPopupOnEnter = true;
            this.ktbFcEffort.Size = new System.Drawing.Size(0x8a, 0x15);
            this.ktbFcEffort.TabIndex = 0;
            this.ktbFcEffort.UseItemsAsHeader = false;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0xba, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0xb0, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Qual é a pressão arterial  (mmHg) ?";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0x17e, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x93, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Qual é o  esforço percebido ?";
            this.ktbPa.Blocked = false;
            this.ktbPa.CollectionBehavior = 0;
            this.ktbPa.DontProcessValidating = false;
            this.ktbPa.DontValidate = false;
            this.ktbPa.EnableAsyncSearch = false;
            this.ktbPa.InputType = 0;
            this.ktbPa.IsDigits = false;
            this.ktbPa.IsDropDown = false;
            this.ktbPa.IsFloat = false;
            this.ktbPa.Location = new System.Drawing.Point(0xba, 20);
            this.ktbPa.MaxTextLength = 0x7fffffff;
            this.ktbPa.Name = "ktbPa";
            this.ktbPa.PopupTimeout = 0x3e8;
            this.ktbPa.SelectedItem = null;
            this.ktbPa.ShowPopDown = true;
            this.ktbPa.ShowPopupOnEnter = true;
            this.ktbPa.Size = new System.Drawing.Size(0x8a, 0x15);
            this.ktbPa.TabIndex = 4;
            this.ktbPa.UseItemsAsHeader = false;
            this.ktbPe.Blocked = false;
            this.ktbPe.CollectionBehavior = 0;
            this.ktbPe.DontProcessValidating = false;
            this.ktbPe.DontValidate = false;
            this.ktbPe.EnableAsyncSearch = false;
            this.ktbPe.InputType = 0;
            this.ktbPe.IsDigits = false;
            this.ktbPe.IsDropDown = false;
            this.ktbPe.IsFloat = false;
            this.ktbPe.Location = new System.Drawing.Point(0x17e, 20);
            this.ktbPe.MaxTextLength = 0x7fffffff;
            this.ktbPe.Name = "ktbPe";
            this.ktbPe.PopupTimeout = 0x3e8;
            this.ktbPe.SelectedItem = null;
            this.ktbPe.ShowPopDown = true;
            this.ktbPe.ShowPopupOnEnter = true;
            this.ktbPe.Size = new System.Drawing.Size(0x40, 0x15);
            this.ktbPe.TabIndex = 5;
            this.ktbPe.UseItemsAsHeader = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.Name = "FcEffortEditor";
            base.Size = new System.Drawing.Size(904, 0x73);
            this.pnlInternalContent.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
