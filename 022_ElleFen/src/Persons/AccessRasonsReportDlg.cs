/*
 * Report dialog for access-control passages, filtered by date range, employee and access error.
 * The constructor must run InitializeComponent before LoadFilters, because LoadFilters fills the
 * two pick lists that InitializeComponent creates. GetFilter packs the current control state into
 * a GenericFilter, and GetTemplate supplies the AccessRasonsReport template; both override
 * DlgReportRazorBase members.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalnoZa;
using TalnoZa.KurupiText;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;

namespace ElleFen.Persons
{
	public class AccessRasonsReportDlg : DlgReportRazorBase
	{
		private long _selectedTeacherId;
		private long _selectedActivityId;
		private IContainer components;
		private Label lblPerson;
		private Label label2;
		private global::ControlsLib.Date.DateRangeSelector dateRangeSelector;
		private Label label1;
		private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbEmployee;
		private KurupiTextBox ktbMotivation;

		public AccessRasonsReportDlg()
		{
			this.InitializeComponent();
			// Runs second: ktbMotivation and ktbEmployee stay null until InitializeComponent has
			// created them.
			this.LoadFilters();
		}

		private void LoadFilters()
		{
			ktbMotivation.FillWithEnum<EnumAccessError>();
			ktbMotivation.Items.Add(new KurupiTextItem("Todos", -1));
			ktbMotivation.SelectItemByText("Todos");
			ktbEmployee.Items.Add(new KurupiTextItem("Todos", -1));
			ktbEmployee.SelectItemByText("Todos");
		}

		protected override object GetFilter()
		{
			return new GenericFilter()
			{
				Values = new Hashtable()
				{
					{"StartDate", dateRangeSelector.StartDate},
					{"EndDate", dateRangeSelector.EndDate},
					{"Period", dateRangeSelector.Text},
					{"EmployeeId",ktbEmployee.SelectedItem == null ? -1 : ktbEmployee.SelectedItem.Tag},
					{"AccessErrorId",ktbMotivation.SelectedItem == null ? -1 : ktbMotivation.SelectedItem.Tag}
				},
			};
		}

		protected override void OnBeforeGenerateReport()
		{
		}

		protected override string GetTemplate()
		{
			return ReportsContainer.AccessRasonsReport;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElleFen.Persons.AccessRasonsReportDlg));
			this.lblPerson = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
			this.ktbEmployee = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ktbMotivation = new TalnoZa.KurupiText.KurupiTextBox();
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
			this.lblDescription.Size = new System.Drawing.Size(283, 13);
			this.lblDescription.Text = "Relação completa das passagens nos controles de acesso";
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(193, 13);
			this.lblTitle.Text = "Relatório de Controles de Acesso";
			// 
			// pnlFilter
			// 
			this.pnlFilter.Controls.Add(this.ktbMotivation);
			this.pnlFilter.Controls.Add(this.label1);
			this.pnlFilter.Controls.Add(this.ktbEmployee);
			this.pnlFilter.Controls.Add(this.dateRangeSelector);
			this.pnlFilter.Controls.Add(this.label2);
			this.pnlFilter.Controls.Add(this.lblPerson);
			this.pnlFilter.Size = new System.Drawing.Size(1139, 75);
			// 
			// lblPerson
			// 
			this.lblPerson.AutoSize = true;
			this.lblPerson.Location = new System.Drawing.Point(268, 12);
			this.lblPerson.Name = "lblPerson";
			this.lblPerson.Size = new System.Drawing.Size(69, 13);
			this.lblPerson.TabIndex = 87;
			this.lblPerson.Text = "Funcionario :";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 13);
			this.label2.TabIndex = 90;
			this.label2.Text = "Período :";
			// 
			// dateRangeSelector
			// 
			this.dateRangeSelector.Location = new System.Drawing.Point(15, 28);
			this.dateRangeSelector.Name = "dateRangeSelector";
			this.dateRangeSelector.Size = new System.Drawing.Size(250, 21);
			this.dateRangeSelector.TabIndex = 91;
			// 
			// ktbEmployee
			// 
			this.ktbEmployee.Blocked = false;
			this.ktbEmployee.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.ktbEmployee.DataFieldOrderBy = "P.NAME";
			this.ktbEmployee.DataFieldText = "P.NAME";
			this.ktbEmployee.DataFieldValue = "e.ID";
			this.ktbEmployee.DontProcessValidating = false;
			this.ktbEmployee.DontValidate = false;
			this.ktbEmployee.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbEmployee.IsDigits = false;
			this.ktbEmployee.IsDropDown = false;
			this.ktbEmployee.IsFloat = false;
			this.ktbEmployee.Limit = 10;
			this.ktbEmployee.Location = new System.Drawing.Point(271, 28);
			this.ktbEmployee.MaxTextLength = 2147483647;
			this.ktbEmployee.Name = "ktbEmployee";
			this.ktbEmployee.PopupTimeout = 1000;
			this.ktbEmployee.QuerySQL = "SELECT P.NAME, e.ID FROM PERSON P INNER JOIN employee e ON (e.PERSON_ID = P.ID)";
			this.ktbEmployee.SelectedItem = null;
			this.ktbEmployee.ShowPopDown = true;
			this.ktbEmployee.ShowPopupOnEnter = false;
			this.ktbEmployee.Size = new System.Drawing.Size(180, 21);
			this.ktbEmployee.TabIndex = 101;
			this.ktbEmployee.UseItemsAsHeader = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(464, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 13);
			this.label1.TabIndex = 102;
			this.label1.Text = "Bloqueio por :";
			// 
			// ktbMotivation
			// 
			this.ktbMotivation.Blocked = false;
			this.ktbMotivation.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.ktbMotivation.DontProcessValidating = false;
			this.ktbMotivation.DontValidate = false;
			this.ktbMotivation.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbMotivation.IsDigits = false;
			this.ktbMotivation.IsDropDown = false;
			this.ktbMotivation.IsFloat = false;
			this.ktbMotivation.Location = new System.Drawing.Point(467, 28);
			this.ktbMotivation.MaxTextLength = 2147483647;
			this.ktbMotivation.Name = "ktbMotivation";
			this.ktbMotivation.PopupTimeout = 1000;
			this.ktbMotivation.SelectedItem = null;
			this.ktbMotivation.ShowPopDown = true;
			this.ktbMotivation.ShowPopupOnEnter = false;
			this.ktbMotivation.Size = new System.Drawing.Size(223, 21);
			this.ktbMotivation.TabIndex = 103;
			this.ktbMotivation.UseItemsAsHeader = false;
			// 
			// AccessRasonsReportDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(1139, 413);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "AccessRasonsReportDlg";
			this.Text = "Relatório de  Presenças";
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.pnlFilter.ResumeLayout(false);
			this.pnlFilter.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
