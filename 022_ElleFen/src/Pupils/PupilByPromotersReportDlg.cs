/*
 * Builds a report dialog where the user picks a promoter (an employee) and a pupil status, packs
 * both choices into a GenericFilter, and names the report template to render. The constructor
 * creates the controls and then fills both drop-downs. Choosing an employee stores its value in
 * _selectedTeacherId, and RefreshEmployees uses it to reselect that entry after the list is
 * rebuilt.
 */
namespace ElleFen.Pupils
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Forms;
	using TalnoZa.KurupiText;
	using Caldazo.Academy.Lib;
	using Caldazo.Academy.Lib.DataObjects;
	using Caldazo.Academy.Lib.EnumsUtil;
	using Caldazo.Academy.Lib.Sections.Filters;
	using Caldazo.Academy.Lib.Sections.Reports;
	using Bridevan.Biblioteca.DatabaseLib.Util;

	#region Classes

	public class PupilByPromotersReportDlg : DlgReportRazorBase
	{
		/// <summary>
		/// Starts at 0, so the first RefreshEmployees call selects the placeholder entry built with
		/// 0.
		/// </summary>
		private long _selectedTeacherId;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label9;
		private KurupiTextBox ktbEmployee;
		private KurupiTextBox ktbPupilStatus;
		private System.Windows.Forms.Label label1;

		public PupilByPromotersReportDlg()
		{
			InitializeComponent();
			LoadFilters();
		}

		#region [ Methods ]

		private void LoadFilters()
		{
			RefreshEmployees();
			ktbPupilStatus.FillWithEnum<EnumPupilStatus>();
			// The extra status entry carries -1 and is selected by default.
			ktbPupilStatus.Items.Add(new KurupiTextItem("Todos", -1));
			ktbPupilStatus.SelectItemByText("Todos");
		}

		private List<KurupiTextItem> GetPupilActivities()
		{
			var activities = new List<KurupiTextItem>();
			activities.Add(new KurupiTextItem("Todas", 0));

			var allActivities = Activity.GetFromSchemeItemId(-1000);
			allActivities.ForEach(activity => activities.Add(new KurupiTextItem(activity.Name, activity.Id)));
			return activities;
		}

		private List<KurupiTextItem> GetEmployees()
		{
			var employees = new List<KurupiTextItem> {new KurupiTextItem("Todos", 0)};

			var allEmployeePersons = Person.SelectAllEmployeePersons();
			var allEmployees = Employee.SelectAll();
			allEmployees.ForEach(employee =>
				{
					// Employees whose PersonId matches no person row's "ID" get no entry in the
					// list.
					var employeePerson = allEmployeePersons.FirstOrDefault(x => DataConvert.ToInt64(x["ID"], 0L) == employee.PersonId);
					if (employeePerson != null)
					{
						var name = DataConvert.ToString(employeePerson["NAME"], "");
						employees.Add(new KurupiTextItem(name, employee.Id));
					}
				});

			var topPicks = employees.GetRange(0, 1);
			topPicks.AddRange(employees.GetRange(1, employees.Count - 1).OrderBy(x => x.Text));
			return topPicks;
		}

		protected override object GetFilter()
		{
			// Each selection falls back to 0 when its value can't be read as a long.
			var values = new Hashtable
			{
				{"EmployeeId", DataConvert.ToInt64(ktbEmployee.SelectedValue, 0L)},
				{"PupilStatus", DataConvert.ToInt64(ktbPupilStatus.SelectedValue, 0L)}
			};

			var filter = new GenericFilter() {Values = values};
			return filter;
		}

		protected override void OnBeforeGenerateReport()
		{
			var barChart = new WebChartsLib.Html.BarChart();
		}

		protected override string GetTemplate()
		{
			return ReportsContainer.PupilByPromotersReport;
		}

		private void RefreshEmployees()
		{
			var allEmployees = GetEmployees();
			// The list is rebuilt from fresh items, so the previous choice is found again by its
			// value, not by the item object.
			var teacher = allEmployees.Where(x => DataConvert.ToInt64(x.Tag, 0L) == _selectedTeacherId).ToList();
			ktbEmployee.Items.Clear();
			allEmployees.ForEach(item => ktbEmployee.Items.Add(item));
			if (teacher.Count > 0) ktbEmployee.SelectedItem = teacher[0];
		}

		protected long GetSelectedTeacherId()
		{
			return DataConvert.ToInt64(ktbEmployee.SelectedValue, 0L);
		}
		#endregion

		private void ktbTeacher_SelectionChanged(object sender, EventArgs e)
		{
			_selectedTeacherId = GetSelectedTeacherId();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilByPromotersReportDlg));
			this.label9 = new System.Windows.Forms.Label();
			this.ktbEmployee = new TalnoZa.KurupiText.KurupiTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ktbPupilStatus = new TalnoZa.KurupiText.KurupiTextBox();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.pnlFilter.SuspendLayout();
			this.SuspendLayout();
			// 
			// picIcon
			// 
			this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
			// 
			// lblDescription
			// 
			this.lblDescription.Size = new System.Drawing.Size(289, 13);
			this.lblDescription.Text = "Relação completa da quantidade de alunos por promotores";
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(209, 13);
			this.lblTitle.Text = "Relatório de Alunos por Promotores";
			// 
			// pnlFilter
			// 
			this.pnlFilter.Controls.Add(this.ktbPupilStatus);
			this.pnlFilter.Controls.Add(this.label1);
			this.pnlFilter.Controls.Add(this.ktbEmployee);
			this.pnlFilter.Controls.Add(this.label9);
			this.pnlFilter.Size = new System.Drawing.Size(559, 59);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(9, 10);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(55, 13);
			this.label9.TabIndex = 86;
			this.label9.Text = "Promotor:";
			// 
			// ktbEmployee
			// 
			this.ktbEmployee.Blocked = false;
			this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.ktbEmployee.DontProcessValidating = false;
			this.ktbEmployee.DontValidate = false;
			this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbEmployee.IsDigits = false;
			this.ktbEmployee.IsDropDown = true;
			this.ktbEmployee.IsFloat = false;
			this.ktbEmployee.Location = new System.Drawing.Point(12, 26);
			this.ktbEmployee.MaxTextLength = 2147483647;
			this.ktbEmployee.Name = "ktbEmployee";
			this.ktbEmployee.PopupTimeout = 1000;
			this.ktbEmployee.SelectedItem = null;
			this.ktbEmployee.ShowPopDown = true;
			this.ktbEmployee.ShowPopupOnEnter = false;
			this.ktbEmployee.Size = new System.Drawing.Size(250, 21);
			this.ktbEmployee.TabIndex = 90;
			this.ktbEmployee.UseItemsAsHeader = false;
			this.ktbEmployee.SelectionChanged += new System.EventHandler(this.ktbTeacher_SelectionChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(282, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 13);
			this.label1.TabIndex = 91;
			this.label1.Text = "Status do Aluno:";
			// 
			// ktbPupilStatus
			// 
			this.ktbPupilStatus.Blocked = false;
			this.ktbPupilStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.ktbPupilStatus.DontProcessValidating = false;
			this.ktbPupilStatus.DontValidate = false;
			this.ktbPupilStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbPupilStatus.IsDigits = false;
			this.ktbPupilStatus.IsDropDown = true;
			this.ktbPupilStatus.IsFloat = false;
			this.ktbPupilStatus.Location = new System.Drawing.Point(285, 26);
			this.ktbPupilStatus.MaxTextLength = 2147483647;
			this.ktbPupilStatus.Name = "ktbPupilStatus";
			this.ktbPupilStatus.PopupTimeout = 1000;
			this.ktbPupilStatus.SelectedItem = null;
			this.ktbPupilStatus.ShowPopDown = true;
			this.ktbPupilStatus.ShowPopupOnEnter = false;
			this.ktbPupilStatus.Size = new System.Drawing.Size(150, 21);
			this.ktbPupilStatus.TabIndex = 92;
			this.ktbPupilStatus.UseItemsAsHeader = false;
			// 
			// PupilByPromotersReportDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(559, 413);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "PupilByPromotersReportDlg";
			this.Text = "Relatório de Alunos por Promotores";
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.pnlFilter.ResumeLayout(false);
			this.pnlFilter.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}

	#endregion
}
