using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Filters;
using TalnoZa.KurupiText;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Reports.Controls
{
    /// <summary>
    /// The filters shared by the measurement reports: the responsible teacher ("Todos" for any)
    /// and the pupil by code (blank for any), written into the report filter under the field
    /// names MeasuredPupilsReport reads; an absent filter is written as null.
    /// </summary>
    public class MeasurementFilter : UserControl
    {
        /// <summary>
        /// The constructor loads the teacher list, so building this control reads the teachers each
        /// time.
        /// </summary>
        public MeasurementFilter()
        {
            InitializeComponent();

            ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1L));
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                foreach (DataRow row in Employee.DataSetTeachers().Tables[0].Rows)
                    ktbEmployee.Items.Add(new KurupiTextItem(Convert.ToString(row["NAME"]), Convert.ToInt64(row["ID"])));
            }
            ktbEmployee.SelectItemByText("Todos");
        }

        public void FillFilter(GenericFilter filter)
        {
            long employeeId = ktbEmployee.SelectedItem != null ? Convert.ToInt64(ktbEmployee.SelectedItem.Tag) : -1;
            filter.Values[MeasuredPupilsReport.ReportModelFields.EMPLOYEE_ID] = employeeId > 0 ? (object)employeeId : null;

            long code;
            // A blank or non-numeric code gives 0, so the pupil filter is written as null.
            long pupilId = long.TryParse(txtPupilCode.Text.Trim(), out code) ? Pupil.GetFromCode(code) : 0;
            filter.Values[MeasuredPupilsReport.ReportModelFields.PUPIL_ID] = pupilId > 0 ? (object)pupilId : null;
        }

        #region Component Designer generated code

        private IContainer components = null;
        private Label label1;
        private Label label2;
        private KurupiTextBox ktbEmployee;
        private TextBox txtPupilCode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.ktbEmployee = new KurupiTextBox();
            this.txtPupilCode = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Text = "Professor";
            // 
            // ktbEmployee
            // 
            this.ktbEmployee.IsDropDown = true;
            this.ktbEmployee.Location = new Point(6, 21);
            this.ktbEmployee.Name = "ktbEmployee";
            this.ktbEmployee.ShowPopDown = true;
            this.ktbEmployee.Size = new Size(280, 21);
            this.ktbEmployee.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(297, 5);
            this.label2.Name = "label2";
            this.label2.Text = "Código do aluno";
            // 
            // txtPupilCode
            // 
            this.txtPupilCode.Location = new Point(300, 21);
            this.txtPupilCode.Name = "txtPupilCode";
            this.txtPupilCode.Size = new Size(120, 21);
            this.txtPupilCode.TabIndex = 1;
            // 
            // MeasurementFilter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ktbEmployee);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPupilCode);
            this.Name = "MeasurementFilter";
            this.Size = new Size(435, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
