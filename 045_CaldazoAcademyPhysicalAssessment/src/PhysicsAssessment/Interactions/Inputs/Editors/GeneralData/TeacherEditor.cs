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
    /// Avaliador (professor) da avaliação.
    /// </summary>
    public class TeacherEditor : GeneralPhysicalEditor
    {
        #region Fields
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private KurupiTextBox ktbTeacher;
        #endregion

        /// <summary>
        /// The teacher list is filled before binding, so loading can find the saved name among the
        /// items.
        /// </summary>
        public TeacherEditor()
        {
            InitializeComponent();
            InitialLoad();
            InitializeBinder();
        }

        private void InitializeBinder()
        {
            BindHelper<TeacherModel> binder = CreateBinder<TeacherModel>();

            // Loading matches on Description, not EmployeeId. A saved description that is not
            // among the loaded names has no item to select.
            binder.Bind(ktbTeacher)
                  .OnLoad((box, model) => box.SelectItemByText(model.Description))
                  .OnSave((box, model) =>
                  {
                      // Id and name are saved together, so the Description used for the next load
                      // comes from the same item.
                      model.EmployeeId = Convert.ToInt64(box.SelectedItem.Tag);
                      model.Description = box.SelectedItem.Text;
                  })
                  .Validate(box => box.SelectedItem != null, "Selecione o avaliador!");
        }

        /// <summary>
        /// Clearing the selection makes the validation fail until an assessor is chosen again.
        /// </summary>
        protected override void OnCleanup()
        {
            ktbTeacher.ClearSelection();
        }

        /// <summary>
        /// Each row of the first table needs a NAME column and an ID convertible to Int64.
        /// </summary>
        protected void InitialLoad()
        {
            // The teachers (office 1) are the assessors.
            foreach (System.Data.DataRow row in Caldazo.Academy.Lib.DataObjects.Employee.DataSetTeachers().Tables[0].Rows)
                ktbTeacher.Items.Add(new KurupiTextItem(Convert.ToString(row["NAME"]), Convert.ToInt64(row["ID"])));
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.ktbTeacher = new KurupiTextBox();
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
            this.tableLayoutPanel1.Controls.Add(this.ktbTeacher, 0, 1);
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
            this.label1.Text = "Quem é o avaliador?";
            // 
            // ktbTeacher
            // 
            this.ktbTeacher.Blocked = false;
            this.ktbTeacher.Dock = DockStyle.Fill;
            this.ktbTeacher.DontProcessValidating = false;
            this.ktbTeacher.DontValidate = false;
            this.ktbTeacher.IsDropDown = true;
            this.ktbTeacher.Location = new Point(12, 20);
            this.ktbTeacher.MaxTextLength = int.MaxValue;
            this.ktbTeacher.Name = "ktbTeacher";
            this.ktbTeacher.SelectedItem = null;
            this.ktbTeacher.ShowPopDown = true;
            this.ktbTeacher.Size = new Size(400, 21);
            this.ktbTeacher.TabIndex = 1;
            // 
            // TeacherEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Name = "TeacherEditor";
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
