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
    /// Dados pessoais do aluno avaliado.
    /// </summary>
    public class PupilEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbName;
        private Label label2;
        private KurupiTextBox ktbGender;
        private Label label3;
        private KurupiTextBox ktbYears;
        private Label label4;
        private KurupiTextBox ktbOccupation;
        #endregion

        /// <summary>
        /// Gender items are added before the binder is built, so the text match used when loading
        /// has entries to select.
        /// </summary>
        public PupilEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<GeneralDataModel> binder = CreateBinder<GeneralDataModel>();

            // The name is only loaded, never written back, and the box is blocked in the designer.
            binder.Bind(ktbName)
                  .OnLoad((box, model) => box.Text = model.Name);

            // Any Gender other than "F", including null or empty, is shown as "Masculino". The
            // value saved is the item's Tag, "M" or "F".
            binder.Bind(ktbGender)
                  .OnLoad((box, model) => box.SelectItemByText(model.Gender == "F" ? "Feminino" : "Masculino"))
                  .OnSave((box, model) => model.Gender = Convert.ToString(box.SelectedItem.Tag))
                  .Validate(box => box.SelectedItem != null, "Selecione o sexo!");

            // Only text that int.TryParse reads as a number above 0 passes, so "0", "-3" and "12a"
            // are rejected.
            binder.Bind(ktbYears)
                  .OnLoad((box, model) => box.Text = Convert.ToString(model.Years))
                  .OnSave((box, model) => model.Years = Convert.ToInt32(box.Text))
                  .Validate(box => { int years; return int.TryParse(box.Text, out years) && years > 0; }, "Digite a idade!");

            // Occupation has no validation, so empty text is stored as it is.
            binder.Bind(ktbOccupation)
                  .OnLoad((box, model) => box.Text = model.PersonOccupation)
                  .OnSave((box, model) => model.PersonOccupation = box.Text);
        }

        /// <summary>
        /// With no item selected, the gender check fails until a new choice is made.
        /// </summary>
        protected override void OnCleanup()
        {
            ktbGender.ClearSelection();
        }

        /// <summary>
        /// The item texts must equal the ones used in the gender load lambda, and the tags are the
        /// codes written to the model.
        /// </summary>
        protected void InitialLoad()
        {
            ktbGender.Items.Add(new KurupiTextItem("Masculino", "M"));
            ktbGender.Items.Add(new KurupiTextItem("Feminino", "F"));
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbName = new KurupiTextBox();
            this.label2 = new Label();
            this.ktbGender = new KurupiTextBox();
            this.label3 = new Label();
            this.ktbYears = new KurupiTextBox();
            this.label4 = new Label();
            this.ktbOccupation = new KurupiTextBox();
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
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbGender, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbYears, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.ktbOccupation, 3, 1);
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
            this.label1.Text = "Nome";
            // 
            // ktbName
            // 
            this.ktbName.Blocked = true;
            this.ktbName.Dock = DockStyle.Fill;
            this.ktbName.DontProcessValidating = true;
            this.ktbName.DontValidate = true;
            this.ktbName.IsDropDown = false;
            this.ktbName.Location = new Point(12, 20);
            this.ktbName.MaxTextLength = int.MaxValue;
            this.ktbName.Name = "ktbName";
            this.ktbName.SelectedItem = null;
            this.ktbName.ShowPopDown = false;
            this.ktbName.Size = new Size(216, 21);
            this.ktbName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(237, 4);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Sexo";
            // 
            // ktbGender
            // 
            this.ktbGender.Blocked = false;
            this.ktbGender.Dock = DockStyle.Fill;
            this.ktbGender.DontProcessValidating = false;
            this.ktbGender.DontValidate = false;
            this.ktbGender.IsDropDown = true;
            this.ktbGender.Location = new Point(237, 20);
            this.ktbGender.MaxTextLength = int.MaxValue;
            this.ktbGender.Name = "ktbGender";
            this.ktbGender.SelectedItem = null;
            this.ktbGender.ShowPopDown = true;
            this.ktbGender.Size = new Size(120, 21);
            this.ktbGender.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(462, 4);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Idade";
            // 
            // ktbYears
            // 
            this.ktbYears.Blocked = false;
            this.ktbYears.Dock = DockStyle.Fill;
            this.ktbYears.DontProcessValidating = true;
            this.ktbYears.DontValidate = true;
            this.ktbYears.IsDropDown = false;
            this.ktbYears.Location = new Point(462, 20);
            this.ktbYears.MaxTextLength = int.MaxValue;
            this.ktbYears.Name = "ktbYears";
            this.ktbYears.SelectedItem = null;
            this.ktbYears.ShowPopDown = false;
            this.ktbYears.Size = new Size(80, 21);
            this.ktbYears.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(687, 4);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Profissão";
            // 
            // ktbOccupation
            // 
            this.ktbOccupation.Blocked = false;
            this.ktbOccupation.Dock = DockStyle.Fill;
            this.ktbOccupation.DontProcessValidating = true;
            this.ktbOccupation.DontValidate = true;
            this.ktbOccupation.IsDropDown = false;
            this.ktbOccupation.Location = new Point(687, 20);
            this.ktbOccupation.MaxTextLength = int.MaxValue;
            this.ktbOccupation.Name = "ktbOccupation";
            this.ktbOccupation.SelectedItem = null;
            this.ktbOccupation.ShowPopDown = false;
            this.ktbOccupation.Size = new Size(216, 21);
            this.ktbOccupation.TabIndex = 7;
            // 
            // PupilEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "PupilEditor";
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
