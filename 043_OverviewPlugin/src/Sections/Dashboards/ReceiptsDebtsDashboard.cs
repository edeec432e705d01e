using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.Util;
using DevExpress.DashboardCommon;

namespace OverviewPlugin.Sections.Dashboards
{
    /// <summary>
    /// Fluxo de caixa de StartDate a EndDate: receitas e despesas pagas somadas por dia
    /// (DealQueries.SelectTotalGrouped), mostradas por mês e no total do período.
    /// </summary>
    public class ReceiptsDebtsDashboard : Dashboard
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public ReceiptsDebtsDashboard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs for each data source. Only dataSourceCashFlow is filled here, using StartDate and
        /// EndDate as they are at load time.
        /// </summary>
        void ReceiptsDebtsDashboard_DataLoading(object sender, DashboardDataLoadingEventArgs e)
        {
            // Sem período escolhido nada é consultado.
            if (StartDate != DateTime.MinValue && e.DataSource == dataSourceCashFlow)
            {
                e.Data = GetCashFlowDataSourceData();
            }
        }

        private object GetCashFlowDataSourceData()
        {
            // Only paid receipts and expenses are counted.
            var payStatus = new List<int> { Constants.PayStatus.Paid };
            var expenses = ExpenseQueries.SelectByPayDate(StartDate, EndDate, payStatus);
            var incomes = DealQueries.SelectByActivityAndMonth(-1, -1, -1, StartDate, EndDate, payStatus, 0);
            // The rows must carry PayDate, AmountIncome, AmountExpense and Amount, because the
            // chart and cards bind to these members by name.
            return DealQueries.SelectTotalGrouped(expenses, incomes);
        }

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            DevExpress.DashboardCommon.Dimension dimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries2 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries3 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card1 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.Card card2 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.Card card3 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.cardDashboardItem1 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dataSourceCashFlow = new DevExpress.DashboardCommon.DataSource();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // dataSourceCashFlow
            // 
            this.dataSourceCashFlow.ComponentName = "dataSourceCashFlow";
            this.dataSourceCashFlow.Data = null;
            this.dataSourceCashFlow.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceCashFlow.Name = "Data Source Cash Flow";
            // 
            // chartDashboardItem1
            // 
            dimension1.DataMember = "PayDate";
            dimension1.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension1.Name = "Periodo";
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension1});
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            measure1.DataMember = "AmountIncome";
            measure1.Name = "Receitas";
            measure2.DataMember = "AmountExpense";
            measure2.Name = "Despesas";
            measure3.DataMember = "Amount";
            measure3.Name = "Saldo";
            this.chartDashboardItem1.DataSource = this.dataSourceCashFlow;
            this.chartDashboardItem1.Name = "Fluxo de Caixa (Receitas e despesas pagas no mês)";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.Title = "Valor";
            chartPane1.PrimaryAxisY.TitleVisible = true;
            simpleSeries1.Name = "Receitas";
            simpleSeries1.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.StackedBar;
            simpleSeries1.AddDataItem("Value", measure1);
            simpleSeries2.Name = "Despesas";
            simpleSeries2.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.StackedBar;
            simpleSeries2.AddDataItem("Value", measure2);
            simpleSeries3.Name = "Saldo";
            simpleSeries3.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            simpleSeries3.ShowPointMarkers = true;
            simpleSeries3.AddDataItem("Value", measure3);
            chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries1,
            simpleSeries2,
            simpleSeries3});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane1});
            this.chartDashboardItem1.ShowCaption = true;
            // 
            // cardDashboardItem1
            // 
            measure4.DataMember = "AmountIncome";
            card1.Name = "Receitas";
            card1.AddDataItem("ActualValue", measure4);
            measure5.DataMember = "AmountExpense";
            card2.Name = "Despesas";
            card2.AddDataItem("ActualValue", measure5);
            measure6.DataMember = "Amount";
            card3.Name = "Saldo";
            card3.AddDataItem("ActualValue", measure6);
            this.cardDashboardItem1.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card1,
            card2,
            card3});
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            this.cardDashboardItem1.DataSource = this.dataSourceCashFlow;
            this.cardDashboardItem1.Name = "Total no Período";
            this.cardDashboardItem1.ShowCaption = true;
            // 
            // ReceiptsDebtsDashboard
            // 
            this.DataLoading += new DevExpress.DashboardCommon.DashboardDataLoadingEventHandler(this.ReceiptsDebtsDashboard_DataLoading);
            this.DataSources.AddRange(new DevExpress.DashboardCommon.DataSource[] {
            this.dataSourceCashFlow});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.chartDashboardItem1,
            this.cardDashboardItem1});
            dashboardLayoutItem1.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem1.Weight = 75D;
            dashboardLayoutItem2.DashboardItem = this.cardDashboardItem1;
            dashboardLayoutItem2.Weight = 25D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutItem2});
            dashboardLayoutGroup1.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            this.LayoutRoot = dashboardLayoutGroup1;
            this.Title.Text = "Fluxo de Caixa";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.DashboardCommon.DataSource dataSourceCashFlow;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem1;
    }
}
