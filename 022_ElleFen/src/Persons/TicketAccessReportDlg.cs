/*
 * Report dialog for access-control passages of one person within a date range, built on
 * DlgReportRazorBase. InitializeComponent creates a date range selector and a query-backed person
 * box. GetFilter turns their state into a GenericFilter with StartDate, EndDate, Period text and
 * PersonId. GetTemplate names the TicketAccessReport template.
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
	public class TicketAccessReportDlg : DlgReportRazorBase
	{
		private long _selectedTeacherId;
		private long _selectedActivityId;
		private IContainer components;
		private Label lblPerson;
		private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox kurupiPerson;
		private Label label2;
		private global::ControlsLib.Date.DateRangeSelector dateRangeSelector;

		public TicketAccessReportDlg()
		{
			this.InitializeComponent();
			this.LoadFilters();
		}

		private void LoadFilters()
		{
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
					{"PersonId", this.kurupiPerson.SelectedItem == null ? -1 : this.kurupiPerson.SelectedItem.Tag},
				}
			};
		}

		protected override void OnBeforeGenerateReport()
		{
		}

		protected override string GetTemplate()
		{
			return ReportsContainer.TicketAccessReport;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElleFen.Persons.TicketAccessReportDlg));
			this.lblPerson = new System.Windows.Forms.Label();
			this.kurupiPerson = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.dateRangeSelector = new ControlsLib.Date.DateRangeSelector();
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
			this.pnlFilter.Controls.Add(this.dateRangeSelector);
			this.pnlFilter.Controls.Add(this.label2);
			this.pnlFilter.Controls.Add(this.kurupiPerson);
			this.pnlFilter.Controls.Add(this.lblPerson);
			this.pnlFilter.Size = new System.Drawing.Size(1139, 75);
			// 
			// lblPerson
			// 
			this.lblPerson.AutoSize = true;
			this.lblPerson.Location = new System.Drawing.Point(268, 12);
			this.lblPerson.Name = "lblPerson";
			this.lblPerson.Size = new System.Drawing.Size(41, 13);
			this.lblPerson.TabIndex = 87;
			this.lblPerson.Text = "Nome :";
			// 
			// kurupiPerson
			// 
			this.kurupiPerson.Blocked = false;
			this.kurupiPerson.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.kurupiPerson.DataFieldOrderBy = "";
			this.kurupiPerson.DataFieldText = "name";
			this.kurupiPerson.DataFieldValue = "ID";
			this.kurupiPerson.DontProcessValidating = false;
			this.kurupiPerson.DontValidate = false;
			this.kurupiPerson.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.kurupiPerson.IsDigits = false;
			this.kurupiPerson.IsDropDown = true;
			this.kurupiPerson.IsFloat = false;
			this.kurupiPerson.Limit = 20;
			this.kurupiPerson.Location = new System.Drawing.Point(271, 28);
			this.kurupiPerson.MaxTextLength = 2147483647;
			this.kurupiPerson.Name = "kurupiPerson";
			this.kurupiPerson.PopupTimeout = 1000;
			this.kurupiPerson.QuerySQL = "SELECT ID, name FROM  person";
			this.kurupiPerson.SelectedItem = null;
			this.kurupiPerson.ShowPopDown = true;
			this.kurupiPerson.ShowPopupOnEnter = true;
			this.kurupiPerson.Size = new System.Drawing.Size(519, 21);
			this.kurupiPerson.TabIndex = 89;
			this.kurupiPerson.TabStop = false;
			this.kurupiPerson.UseItemsAsHeader = false;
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
			// TicketAccessReportDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(1139, 413);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "TicketAccessReportDlg";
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
