/*
 * Collects period, pupil, payment method and payment status filters for the pupil payment report
 * and passes them to the DlgReportRazorBase pipeline as a GenericFilter. The constructor builds
 * the controls, and LoadFilters then fills in the default choices. GetFilter reads the date range
 * through GetInitialDate and GetFinalDate and translates the status choice through GetStatus.
 * GetTemplate picks the layout that receives these values.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using ElleFen;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace ElleFen.Finances
{
	public class PupilPaymentReportDlg : DlgReportRazorBase
	{
		private System.ComponentModel.IContainer components;

		private TalnoZa.KurupiText.KurupiTextItem kurupiTextItem1;

		private TalnoZa.KurupiText.KurupiTextItem kurupiTextItem2;

		private TalnoZa.KurupiText.KurupiTextItem kurupiTextItem3;

		private ControlsLib.Date.DateRangeSelector dateRangeSelector1;

		private Label label5;

		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbPaymentMethod;

		private Label label6;

		/// <summary>
		/// Lists pupils by person name, with the pupil id as the selected value, through the join
		/// query set in InitializeComponent.
		/// </summary>
		private TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox ktbPupil;

		private Label label1;

		private TalnoZa.KurupiText.KurupiTextBox ktbPayStatus;

		private Label label2;

		public PupilPaymentReportDlg()
		{
			this.InitializeComponent();
			this.LoadFilters();
		}

		private void LoadFilters()
		{
			this.ktbPaymentMethod.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
			this.ktbPaymentMethod.SelectItemByText("Todas");
			this.ktbPupil.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
			this.ktbPupil.SelectItemByText("Todos");
			// 1000 is a sentinel, not a real pay status, and GetStatus expands it into the paid
			// and scheduled statuses. It is also the default choice.
			this.ktbPayStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Pagos e Pré-datados", 1000));
			this.ktbPayStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Pagos", Constants.PayStatus.Paid));
			this.ktbPayStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Pré-datados", Constants.PayStatus.PaidSchedule));
			this.ktbPayStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Pendentes", Constants.PayStatus.NotPaid));
			this.ktbPayStatus.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Cancelados", Constants.PayStatus.Canceled));
			this.ktbPayStatus.SelectItemByText("Pagos e Pré-datados");
		}

		/// <summary>
		/// Returns the day after the selected end date, so the range reaches past the last chosen
		/// day: an end on day N yields day N+1.
		/// </summary>
		protected DateTime GetFinalDate()
		{
			return this.dateRangeSelector1.EndDate.AddDays(1.0);
		}

		protected DateTime GetInitialDate()
		{
			return this.dateRangeSelector1.StartDate;
		}

		protected override object GetFilter()
		{
			GenericFilter genericFilter = new GenericFilter()
			{
				Values = new Hashtable()
				{
					{ "StartDate", this.GetInitialDate() },
					{ "EndDate", this.GetFinalDate() },
					{ "PupilId", DataConvert.ToInt64(this.ktbPupil.SelectedValue, (long)0) },
					{ "PaymentMethodId", DataConvert.ToInt64(this.ktbPaymentMethod.SelectedValue, (long)0) },
					{ "Status", this.GetStatus() }
				}
			};
			return genericFilter;
		}

		/// <summary>
		/// Always returns an array. A selection other than 1000 gives a one-element array with its
		/// value, so "Pagos" gives {Paid}, while the sentinel 1000 gives {Paid, PaidSchedule}. A
		/// value that cannot be converted becomes {0}.
		/// </summary>
		private int[] GetStatus()
		{
			if (DataConvert.ToInt32(this.ktbPayStatus.SelectedValue, 0) != 1000)
			{
				int[] status = new int[] { DataConvert.ToInt32(this.ktbPayStatus.SelectedValue, 0) };
				return status;
			}
			int[] paid = new int[] { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule };
			return paid;
		}

		protected override void OnBeforeGenerateReport()
		{
			new WebChartsLib.Html.BarChart();
		}

		protected override string GetTemplate()
		{
			return ReportsContainer.PupilPaymentReport;
		}

		protected override void Dispose(bool disposing)
		{
			if ((!disposing ? false : this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PupilPaymentReportDlg));
			this.kurupiTextItem1 = new TalnoZa.KurupiText.KurupiTextItem();
			this.kurupiTextItem2 = new TalnoZa.KurupiText.KurupiTextItem();
			this.kurupiTextItem3 = new TalnoZa.KurupiText.KurupiTextItem();
			this.dateRangeSelector1 = new ControlsLib.Date.DateRangeSelector();
			this.label5 = new Label();
			this.ktbPaymentMethod = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			this.label6 = new Label();
			this.ktbPupil = new TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox();
			this.label1 = new Label();
			this.ktbPayStatus = new TalnoZa.KurupiText.KurupiTextBox();
			this.label2 = new Label();
			((System.ComponentModel.ISupportInitialize)base.picIcon).BeginInit();
			base.pnlFilter.SuspendLayout();
			base.SuspendLayout();
			base.picIcon.Image = (Image)resources.GetObject("picIcon.Image");
			base.lblDescription.Size = new System.Drawing.Size(268, 13);
			base.lblDescription.Text = "Relação completa de Todos os Pagamentos de Alunos.";
			base.lblTitle.Size = new System.Drawing.Size(205, 13);
			base.lblTitle.Text = "Relatório de Pagamento de Alunos.";
			base.pnlFilter.Controls.Add(this.ktbPayStatus);
			base.pnlFilter.Controls.Add(this.label2);
			base.pnlFilter.Controls.Add(this.ktbPupil);
			base.pnlFilter.Controls.Add(this.label1);
			base.pnlFilter.Controls.Add(this.ktbPaymentMethod);
			base.pnlFilter.Controls.Add(this.label6);
			base.pnlFilter.Controls.Add(this.dateRangeSelector1);
			base.pnlFilter.Controls.Add(this.label5);
			base.pnlFilter.Size = new System.Drawing.Size(933, 59);
			this.kurupiTextItem1.Tag = null;
			this.kurupiTextItem1.Text = null;
			this.kurupiTextItem2.Tag = null;
			this.kurupiTextItem2.Text = null;
			this.kurupiTextItem3.Tag = null;
			this.kurupiTextItem3.Text = null;
			this.dateRangeSelector1.Location = new System.Drawing.Point(12, 29);
			this.dateRangeSelector1.Name = "dateRangeSelector1";
			this.dateRangeSelector1.Size = new System.Drawing.Size(200, 21);
			this.dateRangeSelector1.TabIndex = 96;
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(9, 13);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(47, 13);
			this.label5.TabIndex = 95;
			this.label5.Text = "Período:";
			this.ktbPaymentMethod.Blocked = true;
			this.ktbPaymentMethod.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.ktbPaymentMethod.DataFieldText = "name";
			this.ktbPaymentMethod.DataFieldValue = "ID";
			this.ktbPaymentMethod.DataTable = "payment_method";
			this.ktbPaymentMethod.DontProcessValidating = false;
			this.ktbPaymentMethod.DontValidate = false;
			this.ktbPaymentMethod.EnableAsyncSearch = false;
			this.ktbPaymentMethod.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbPaymentMethod.IsDigits = false;
			this.ktbPaymentMethod.IsDropDown = false;
			this.ktbPaymentMethod.IsFloat = false;
			this.ktbPaymentMethod.Limit = 10;
			this.ktbPaymentMethod.Location = new System.Drawing.Point(474, 29);
			this.ktbPaymentMethod.MaxTextLength = 2147483647;
			this.ktbPaymentMethod.Name = "ktbPaymentMethod";
			this.ktbPaymentMethod.PopupTimeout = 1000;
			this.ktbPaymentMethod.SelectedItem = null;
			this.ktbPaymentMethod.ShowPopDown = true;
			this.ktbPaymentMethod.ShowPopupOnEnter = true;
			this.ktbPaymentMethod.Size = new System.Drawing.Size(150, 21);
			this.ktbPaymentMethod.TabIndex = 98;
			this.ktbPaymentMethod.UseItemsAsHeader = true;
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(471, 13);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(113, 13);
			this.label6.TabIndex = 97;
			this.label6.Text = "Forma de pagamento:";
			this.ktbPupil.Blocked = true;
			this.ktbPupil.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.ktbPupil.DataFieldOrderBy = "";
			this.ktbPupil.DataFieldText = "p.name";
			this.ktbPupil.DataFieldValue = "pup.ID";
			this.ktbPupil.DontProcessValidating = false;
			this.ktbPupil.DontValidate = false;
			this.ktbPupil.EnableAsyncSearch = false;
			this.ktbPupil.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbPupil.IsDigits = false;
			this.ktbPupil.IsDropDown = false;
			this.ktbPupil.IsFloat = false;
			this.ktbPupil.Limit = 10;
			this.ktbPupil.Location = new System.Drawing.Point(218, 29);
			this.ktbPupil.MaxTextLength = 2147483647;
			this.ktbPupil.Name = "ktbPupil";
			this.ktbPupil.PopupTimeout = 1000;
			this.ktbPupil.QuerySQL = "Select p.name,pup.id from pupil pup inner join person p on p.id=pup.person_id";
			this.ktbPupil.SelectedItem = null;
			this.ktbPupil.ShowPopDown = true;
			this.ktbPupil.ShowPopupOnEnter = true;
			this.ktbPupil.Size = new System.Drawing.Size(250, 21);
			this.ktbPupil.TabIndex = 100;
			this.ktbPupil.UseItemsAsHeader = true;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(215, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 13);
			this.label1.TabIndex = 99;
			this.label1.Text = "Nome:";
			this.ktbPayStatus.Blocked = false;
			this.ktbPayStatus.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Simple;
			this.ktbPayStatus.DontProcessValidating = false;
			this.ktbPayStatus.DontValidate = false;
			this.ktbPayStatus.EnableAsyncSearch = false;
			this.ktbPayStatus.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbPayStatus.IsDigits = false;
			this.ktbPayStatus.IsDropDown = false;
			this.ktbPayStatus.IsFloat = false;
			this.ktbPayStatus.Location = new System.Drawing.Point(630, 29);
			this.ktbPayStatus.MaxTextLength = 2147483647;
			this.ktbPayStatus.Name = "ktbPayStatus";
			this.ktbPayStatus.PopupTimeout = 1000;
			this.ktbPayStatus.SelectedItem = null;
			this.ktbPayStatus.ShowPopDown = true;
			this.ktbPayStatus.ShowPopupOnEnter = true;
			this.ktbPayStatus.Size = new System.Drawing.Size(180, 21);
			this.ktbPayStatus.TabIndex = 102;
			this.ktbPayStatus.UseItemsAsHeader = false;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(627, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 13);
			this.label2.TabIndex = 101;
			this.label2.Text = "Status:";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.ClientSize = new System.Drawing.Size(933, 413);
			this.Location = new System.Drawing.Point(0, 0);
			base.Name = "PupilPaymentReportDlg";
			this.Text = "Relatório de Pagamento de Alunos";
			((System.ComponentModel.ISupportInitialize)base.picIcon).EndInit();
			base.pnlFilter.ResumeLayout(false);
			base.pnlFilter.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
