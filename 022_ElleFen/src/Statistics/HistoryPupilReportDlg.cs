/*
 * Builds the filter dialog for the monthly pupil distribution report, covering month, year,
 * grouping type, activity and room. The constructor creates the controls in InitializeComponent
 * and then LoadFilters adds the "all" entries, the month and year lists with the current month and
 * year selected, and five grouping codes. GetFilter packs the selections into a GenericFilter
 * Hashtable under Month, Year, Type, ActivityId and RoomId, and GetTemplate names
 * ReportsContainer.HistoryPupilReport.
 */
namespace ElleFen.Statistics
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Caldazo.Academy.Lib.Sections.Reports;
    using TalnoZa;

    public class HistoryPupilReportDlg : Caldazo.Academy.Lib.Sections.Reports.DlgReportRazorBase
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbMonth;
        private System.Windows.Forms.ComboBox cmbYear;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Lookup over the activity table that shows name and carries ID as the value.
        /// </summary>
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbActivity;
        private System.Windows.Forms.Label label3;
        private TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox ktbRoom;
        private System.Windows.Forms.Label label5;

        public HistoryPupilReportDlg()
        {
            InitializeComponent();

            LoadFilters();
        }

        private void LoadFilters()
        {
            // The "all" items for activity and room carry -1 in place of an ID.
            ktbActivity.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todas", -1));
            ktbActivity.SelectItemByText("Todas");

            ktbRoom.Items.Add(new TalnoZa.KurupiText.KurupiTextItem("Todos", -1));
            ktbRoom.SelectItemByText("Todos");


            foreach (var item in Caldazo.Academy.Lib.Util.Constants.MonthsConst.Values)
                cmbMonth.Items.Add(new TalnoZa.ComboBox.ComboBoxItem(Caldazo.Academy.Lib.Util.Constants.MonthsConst.GetNameByValue(item), item));

            // Relies on MonthsConst listing months in calendar order, so in March, Month 3 selects
            // index 2.
            cmbMonth.SelectedIndex = DateTime.Now.Month - 1;

            // The bound is exclusive: in 2031, Max(2030, 2032) is 2032, so 2031 is the last item.
            for (int i = 2013; i < Math.Max(2030, DateTime.Now.Year + 1); i++)
                cmbYear.Items.Add(new TalnoZa.ComboBox.ComboBoxItem(i.ToString(), i));

            // Years run from 2013 to 2029, or to the current year when later, so the index is
            // year minus 2013.
            cmbYear.SelectedIndex = DateTime.Now.Year - 2013;

            // Each item's Id, 0 to 4, is the value GetFilter sends as Type.
            cmbType.Items.Add(new TalnoZa.ComboBox.ComboBoxItem("Nível", 0));
            cmbType.Items.Add(new TalnoZa.ComboBox.ComboBoxItem("Professor", 1));
            cmbType.Items.Add(new TalnoZa.ComboBox.ComboBoxItem("Produto", 2));
            cmbType.Items.Add(new TalnoZa.ComboBox.ComboBoxItem("Local", 3));
            cmbType.Items.Add(new TalnoZa.ComboBox.ComboBoxItem("Fidelidade", 4));

            cmbType.SelectedIndex = 0;
        }

        /// <summary>
        /// Month and Year send the selected items' Ids, which are the MonthsConst value and the
        /// year as an int. The activity and room IDs go through DataConvert.ToInt64 with 0 as the
        /// fallback.
        /// </summary>
        protected override object GetFilter()
        {
            return new Caldazo.Academy.Lib.Sections.Filters.GenericFilter
            {
                Values = new System.Collections.Hashtable
                {
                    {"Month", ((TalnoZa.ComboBox.ComboBoxItem) cmbMonth.SelectedItem).Id},
                    {"Year", ((TalnoZa.ComboBox.ComboBoxItem) cmbYear.SelectedItem).Id},
                    {"Type", ((TalnoZa.ComboBox.ComboBoxItem) cmbType.SelectedItem).Id},
                    {"ActivityId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbActivity.SelectedValue, 0)},
                    {"RoomId", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(ktbRoom.SelectedValue, 0)}
                }
            };
        }

        protected override void OnBeforeGenerateReport()
        {
            var barChart = new WebChartsLib.Html.BarChart();
        }
        protected override string GetTemplate()
        {
            return ReportsContainer.HistoryPupilReport;
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides creating the controls, this points the activity and room lookups at their tables
        /// and fields and hooks pnlFilter_Paint to the panel's Paint event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryPupilReportDlg));
            cmbMonth = new System.Windows.Forms.ComboBox();
            cmbYear = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            cmbType = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            ktbActivity = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            label3 = new System.Windows.Forms.Label();
            ktbRoom = new TalnoZa.KurupiText.Data.TextBox.DataKurupiTextBox();
            label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(picIcon)).BeginInit();
            pnlFilter.SuspendLayout();
            SuspendLayout();
            // 
            // picIcon
            // 
            picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            // 
            // lblDescription
            // 
            lblDescription.Size = new System.Drawing.Size(389, 26);
            lblDescription.Text = "Através desse relatório é possível extrair informações a respeito dos produtos, \r\natividades, níveis e professores usufruidos pelos alunos.";
            // 
            // lblTitle
            // 
            lblTitle.Size = new System.Drawing.Size(138, 13);
            lblTitle.Text = "Distribuição dos Alunos";
            // 
            // pnlFilter
            // 
            pnlFilter.Controls.Add(ktbRoom);
            pnlFilter.Controls.Add(label5);
            pnlFilter.Controls.Add(ktbActivity);
            pnlFilter.Controls.Add(label3);
            pnlFilter.Controls.Add(cmbType);
            pnlFilter.Controls.Add(label2);
            pnlFilter.Controls.Add(cmbMonth);
            pnlFilter.Controls.Add(cmbYear);
            pnlFilter.Controls.Add(label4);
            pnlFilter.Controls.Add(label1);
            pnlFilter.Size = new System.Drawing.Size(1077, 59);
            pnlFilter.Paint += new System.Windows.Forms.PaintEventHandler(pnlFilter_Paint);
            // 
            // cmbMonth
            // 
            cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbMonth.FormattingEnabled = true;
            cmbMonth.Location = new System.Drawing.Point(21, 25);
            cmbMonth.Name = "cmbMonth";
            cmbMonth.Size = new System.Drawing.Size(71, 21);
            cmbMonth.TabIndex = 42;
            // 
            // cmbYear
            // 
            cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbYear.FormattingEnabled = true;
            cmbYear.Location = new System.Drawing.Point(101, 25);
            cmbYear.Name = "cmbYear";
            cmbYear.Size = new System.Drawing.Size(71, 21);
            cmbYear.TabIndex = 41;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(98, 9);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(33, 13);
            label4.TabIndex = 40;
            label4.Text = "Ano :";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(18, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(33, 13);
            label1.TabIndex = 39;
            label1.Text = "Mês :";
            // 
            // cmbType
            // 
            cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbType.FormattingEnabled = true;
            cmbType.Location = new System.Drawing.Point(178, 25);
            cmbType.Name = "cmbType";
            cmbType.Size = new System.Drawing.Size(193, 21);
            cmbType.TabIndex = 44;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(175, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(165, 13);
            label2.TabIndex = 43;
            label2.Text = "Tipo de agrupamento dos dados:";
            // 
            // ktbActivity
            // 
            ktbActivity.Blocked = true;
            ktbActivity.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            ktbActivity.DataFieldText = "name";
            ktbActivity.DataFieldValue = "ID";
            ktbActivity.DataTable = "activity";
            ktbActivity.DontProcessValidating = false;
            ktbActivity.DontValidate = false;
            ktbActivity.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            ktbActivity.IsDigits = false;
            ktbActivity.IsDropDown = false;
            ktbActivity.IsFloat = false;
            ktbActivity.Limit = 10;
            ktbActivity.Location = new System.Drawing.Point(377, 25);
            ktbActivity.MaxTextLength = 2147483647;
            ktbActivity.Name = "ktbActivity";
            ktbActivity.PopupTimeout = 1000;
            ktbActivity.SelectedItem = null;
            ktbActivity.ShowPopDown = true;
            ktbActivity.ShowPopupOnEnter = true;
            ktbActivity.Size = new System.Drawing.Size(150, 21);
            ktbActivity.TabIndex = 101;
            ktbActivity.UseItemsAsHeader = true;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(374, 9);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(56, 13);
            label3.TabIndex = 100;
            label3.Text = "Atividade:";
            // 
            // ktbRoom
            // 
            ktbRoom.Blocked = true;
            ktbRoom.CollectionBehavior = TalnoZa.KurupiText.KurupiTextBox.CollectionFillingBehavior.Complex;
            ktbRoom.DataFieldText = "description";
            ktbRoom.DataFieldValue = "ID";
            ktbRoom.DataTable = "room";
            ktbRoom.DontProcessValidating = false;
            ktbRoom.DontValidate = false;
            ktbRoom.InputType = TalnoZa.KurupiText.KurupiTextBox.InputTypes.String;
            ktbRoom.IsDigits = false;
            ktbRoom.IsDropDown = false;
            ktbRoom.IsFloat = false;
            ktbRoom.Limit = 10;
            ktbRoom.Location = new System.Drawing.Point(533, 25);
            ktbRoom.MaxTextLength = 2147483647;
            ktbRoom.Name = "ktbRoom";
            ktbRoom.PopupTimeout = 1000;
            ktbRoom.SelectedItem = null;
            ktbRoom.ShowPopDown = true;
            ktbRoom.ShowPopupOnEnter = true;
            ktbRoom.Size = new System.Drawing.Size(150, 21);
            ktbRoom.TabIndex = 103;
            ktbRoom.UseItemsAsHeader = true;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(530, 9);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(35, 13);
            label5.TabIndex = 102;
            label5.Text = "Local:";
            // 
            // HistoryPupilReportDlg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            ClientSize = new System.Drawing.Size(1077, 413);
            Location = new System.Drawing.Point(0, 0);
            Name = "HistoryPupilReportDlg";
            Text = "Relatório mensal de atividades dos alunos";
            ((System.ComponentModel.ISupportInitialize)(picIcon)).EndInit();
            pnlFilter.ResumeLayout(false);
            pnlFilter.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
