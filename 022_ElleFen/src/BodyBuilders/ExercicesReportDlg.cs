using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Sections.Filters;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using ElleFen;
using ElleFen.Pupils;
using TalnoZa;
using TalnoZa.ComboBox;
using static TalnoZa.ConstantsList;
using TalnoZa.KurupiText;
using Bridevan.Biblioteca.DatabaseLib.Util;
using WebChartsLib.Html;

namespace ElleFen.BodyBuilders
{
	public class ExercicesReportDlg : DlgReportRazorBase
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ComboBox cmbStatus;

		private Label label4;

		private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbGroupMuscle;

		private Label label1;

		public ExercicesReportDlg()
		{
			this.InitializeComponent();
			this.LoadFilters();
		}

		private void LoadFilters()
		{
			List<NameValue> generalStatus = Constants.GetGeneralStatus();
			this.cmbStatus.Items.Add(new ComboBoxItem()
			{
				Id = -1,
				Text = "Todos"
			});
			foreach (NameValue nameValue in generalStatus)
			{
				this.cmbStatus.Items.Add(new ComboBoxItem()
				{
					Id = nameValue.Value,
					Text = nameValue.Name
				});
			}
			// Selecting index 0 means SelectedItem is never null, which the cast in GetFilter
			// relies on. The DropDownList style keeps the selection one of these ComboBoxItem
			// entries.
			this.cmbStatus.SelectedIndex = 0;
			KurupiTextItem kurupiTextItem = new KurupiTextItem("Todos", -1);
			this.ktbGroupMuscle.Items.Add(kurupiTextItem);
			this.ktbGroupMuscle.SelectedItem = kurupiTextItem;
		}

		/// <summary>
		/// A value that cannot be converted falls back to 0 for either key.
		/// </summary>
		protected override object GetFilter()
		{
			GenericFilter genericFilter = new GenericFilter()
			{
				Values = new Hashtable()
				{
					{ "Status", DataConvert.ToInt32(((ComboBoxItem)this.cmbStatus.SelectedItem).Id, 0) },
					{ "GroupMuscleId", DataConvert.ToInt64(this.ktbGroupMuscle.SelectedValue, (long)0) }
				}
			};
			return genericFilter;
		}

		protected override void OnBeforeGenerateReport()
		{
			new BarChart();
			new PupilSummaryReport();
		}

		protected override string GetTemplate()
		{
			return ReportsContainer.ExercicesReport;
		}

		private void pnlFilter_Paint(object sender, PaintEventArgs e)
		{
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExercicesReportDlg));
			this.cmbStatus = new System.Windows.Forms.ComboBox();
			this.label4 = new Label();
			this.label1 = new Label();
			this.ktbGroupMuscle = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
			((System.ComponentModel.ISupportInitialize)base.picIcon).BeginInit();
			base.pnlFilter.SuspendLayout();
			base.SuspendLayout();
			base.picIcon.Image = (Image)resources.GetObject("picIcon.Image");
			base.lblDescription.Size = new System.Drawing.Size(174, 13);
			base.lblDescription.Text = "Exercicios cadastrados no sistema.";
			base.lblTitle.Size = new System.Drawing.Size(128, 13);
			base.lblTitle.Text = "Relação de Exercicios";
			base.pnlFilter.Controls.Add(this.ktbGroupMuscle);
			base.pnlFilter.Controls.Add(this.label1);
			base.pnlFilter.Controls.Add(this.cmbStatus);
			base.pnlFilter.Controls.Add(this.label4);
			base.pnlFilter.Size = new System.Drawing.Size(913, 60);
			base.pnlFilter.Paint += new PaintEventHandler(this.pnlFilter_Paint);
			this.cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbStatus.FormattingEnabled = true;
			this.cmbStatus.Location = new System.Drawing.Point(27, 26);
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Size = new System.Drawing.Size(140, 21);
			this.cmbStatus.TabIndex = 64;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(24, 10);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(45, 13);
			this.label4.TabIndex = 63;
			this.label4.Text = "Status :";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(199, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 13);
			this.label1.TabIndex = 65;
			this.label1.Text = "Grupo Muscular:";
			this.ktbGroupMuscle.Blocked = false;
			this.ktbGroupMuscle.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
			this.ktbGroupMuscle.DataFieldText = "name";
			this.ktbGroupMuscle.DataFieldValue = "id";
			this.ktbGroupMuscle.DataTable = "group_muscle";
			this.ktbGroupMuscle.DontProcessValidating = false;
			this.ktbGroupMuscle.DontValidate = false;
			this.ktbGroupMuscle.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
			this.ktbGroupMuscle.IsDigits = false;
			this.ktbGroupMuscle.IsDropDown = false;
			this.ktbGroupMuscle.IsFloat = false;
			this.ktbGroupMuscle.Limit = 10;
			this.ktbGroupMuscle.Location = new System.Drawing.Point(202, 26);
			this.ktbGroupMuscle.MaxTextLength = 2147483647;
			this.ktbGroupMuscle.Name = "ktbGroupMuscle";
			this.ktbGroupMuscle.PopupTimeout = 1000;
			this.ktbGroupMuscle.SelectedItem = null;
			this.ktbGroupMuscle.ShowPopDown = true;
			this.ktbGroupMuscle.ShowPopupOnEnter = false;
			this.ktbGroupMuscle.Size = new System.Drawing.Size(300, 21);
			this.ktbGroupMuscle.TabIndex = 66;
			this.ktbGroupMuscle.UseItemsAsHeader = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.ClientSize = new System.Drawing.Size(913, 413);
			this.Location = new System.Drawing.Point(0, 0);
			base.Name = "ExercicesReportDlg";
			this.Text = "Relação de exercicios cadastrados";
			((System.ComponentModel.ISupportInitialize)base.picIcon).EndInit();
			base.pnlFilter.ResumeLayout(false);
			base.pnlFilter.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
