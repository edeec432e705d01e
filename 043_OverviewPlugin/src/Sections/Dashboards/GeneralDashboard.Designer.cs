namespace OverviewPlugin.Sections.Dashboards
{
    partial class GeneralDashboard
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            DevExpress.DashboardCommon.Dimension dimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension2 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension3 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension4 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane2 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries2 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension5 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane3 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries3 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension7 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.ChartPane chartPane4 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries4 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension8 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension9 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.ChartPane chartPane5 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries5 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension10 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure7 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension11 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure8 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension12 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure9 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure10 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card1 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.Dimension dimension13 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension14 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension15 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension16 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension17 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension18 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension19 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension20 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure11 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card2 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.Dimension dimension21 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure12 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card3 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.Dimension dimension22 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure13 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure14 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure15 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure16 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure17 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure18 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure19 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Measure measure20 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Card card4 = new DevExpress.DashboardCommon.Card();
            DevExpress.DashboardCommon.Dimension dimension23 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension24 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem7 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem8 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup4 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem9 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem10 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem11 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem12 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dataSourceSummary = new DevExpress.DashboardCommon.DataSource();
            this.chartDashboardItem2 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dataSourceFlow = new DevExpress.DashboardCommon.DataSource();
            this.chartDashboardItem3 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dataSourceFrequency = new DevExpress.DashboardCommon.DataSource();
            this.chartDashboardItem4 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dataSourceByActivityCreateDate = new DevExpress.DashboardCommon.DataSource();
            this.chartFinancesDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dataSourceByActivity = new DevExpress.DashboardCommon.DataSource();
            this.pieFinancesDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.pieFinancesDashboardItem2 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.pieDashboardItem3 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.cardDashboardItem1 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dataSourceCards = new DevExpress.DashboardCommon.DataSource();
            this.cardFinancesDashboardItem2 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.cardFinancesDashboardItem3 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dataSourceByPayments = new DevExpress.DashboardCommon.DataSource();
            this.cardDashboardItem2 = new DevExpress.DashboardCommon.CardDashboardItem();
            this.dataSourceProspect = new DevExpress.DashboardCommon.DataSource();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivityCreateDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartFinancesDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieFinancesDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieFinancesDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceCards)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardFinancesDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardFinancesDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByPayments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceProspect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // chartDashboardItem1
            // 
            dimension1.DataMember = "Date";
            dimension1.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension1.Name = "Periodo";
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension1});
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            dimension2.DataMember = "StrStatus";
            measure1.DataMember = "Quantity";
            measure1.Name = "Quantidade";
            measure1.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(dimension2, "DataItem2");
            this.chartDashboardItem1.DataItemRepository.Add(measure1, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(dimension1, "DataItem0");
            this.chartDashboardItem1.DataSource = this.dataSourceSummary;
            this.chartDashboardItem1.IgnoreMasterFilters = true;
            this.chartDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.chartDashboardItem1.IsMasterFilterCrossDataSource = true;
            this.chartDashboardItem1.Name = "Alunos Pagantes e Bolsistas";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.Title = "Alunos";
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            simpleSeries1.Name = "Alunos";
            simpleSeries1.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            simpleSeries1.AddDataItem("Value", measure1);
            chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries1});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane1});
            this.chartDashboardItem1.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension2});
            this.chartDashboardItem1.ShowCaption = true;
            // 
            // dataSourceSummary
            // 
            this.dataSourceSummary.ComponentName = "dataSourceSummary";
            this.dataSourceSummary.Data = null;
            this.dataSourceSummary.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceSummary.Name = "Data Source Summary";
            // 
            // chartDashboardItem2
            // 
            dimension3.DataMember = "Date";
            dimension3.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension3.Name = "Periodo";
            this.chartDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension3});
            this.chartDashboardItem2.AxisX.TitleVisible = false;
            this.chartDashboardItem2.ComponentName = "chartDashboardItem2";
            measure2.DataMember = "Total";
            measure2.Name = "Alunos";
            dimension4.DataMember = "Description";
            measure3.DataMember = "Total";
            dimension4.SortByMeasure = measure3;
            this.chartDashboardItem2.DataItemRepository.Clear();
            this.chartDashboardItem2.DataItemRepository.Add(measure2, "DataItem0");
            this.chartDashboardItem2.DataItemRepository.Add(dimension3, "DataItem1");
            this.chartDashboardItem2.DataItemRepository.Add(dimension4, "DataItem2");
            this.chartDashboardItem2.DataSource = this.dataSourceFlow;
            this.chartDashboardItem2.IgnoreMasterFilters = true;
            this.chartDashboardItem2.Name = "Fluxo de Alunos";
            chartPane2.Name = "Pane 1";
            chartPane2.PrimaryAxisY.ShowGridLines = true;
            chartPane2.PrimaryAxisY.TitleVisible = true;
            chartPane2.SecondaryAxisY.ShowGridLines = false;
            chartPane2.SecondaryAxisY.TitleVisible = true;
            simpleSeries2.Name = "Quantidade";
            simpleSeries2.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            simpleSeries2.ShowPointMarkers = true;
            simpleSeries2.AddDataItem("Value", measure2);
            chartPane2.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries2});
            this.chartDashboardItem2.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane2});
            this.chartDashboardItem2.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension4});
            this.chartDashboardItem2.ShowCaption = true;
            // 
            // dataSourceFlow
            // 
            this.dataSourceFlow.ComponentName = "dataSourceFlow";
            this.dataSourceFlow.Data = null;
            this.dataSourceFlow.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceFlow.Name = "Data Source Flow";
            // 
            // chartDashboardItem3
            // 
            dimension5.DataMember = "Date";
            dimension5.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension5.Name = "Periodo";
            this.chartDashboardItem3.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension5});
            this.chartDashboardItem3.AxisX.TitleVisible = false;
            this.chartDashboardItem3.ComponentName = "chartDashboardItem3";
            measure4.DataMember = "Count";
            measure4.Name = "Presenças";
            measure4.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            this.chartDashboardItem3.DataItemRepository.Clear();
            this.chartDashboardItem3.DataItemRepository.Add(measure4, "DataItem1");
            this.chartDashboardItem3.DataItemRepository.Add(dimension5, "DataItem0");
            this.chartDashboardItem3.DataSource = this.dataSourceFrequency;
            this.chartDashboardItem3.IgnoreMasterFilters = true;
            this.chartDashboardItem3.Name = "Frequência de Alunos";
            chartPane3.Name = "Pane 1";
            chartPane3.PrimaryAxisY.ShowGridLines = true;
            chartPane3.PrimaryAxisY.Title = "Presenças/Dia";
            chartPane3.PrimaryAxisY.TitleVisible = true;
            chartPane3.SecondaryAxisY.ShowGridLines = false;
            chartPane3.SecondaryAxisY.TitleVisible = true;
            simpleSeries3.Name = "Presenças/Dia";
            simpleSeries3.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            simpleSeries3.AddDataItem("Value", measure4);
            chartPane3.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries3});
            this.chartDashboardItem3.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane3});
            this.chartDashboardItem3.ShowCaption = true;
            // 
            // dataSourceFrequency
            // 
            this.dataSourceFrequency.ComponentName = "dataSourceFrequency";
            this.dataSourceFrequency.Data = null;
            this.dataSourceFrequency.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceFrequency.Name = "Data Source Frequency";
            // 
            // chartDashboardItem4
            // 
            dimension6.DataMember = "CreateDate";
            dimension6.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.DayMonthYear;
            dimension6.Name = "Periodo";
            this.chartDashboardItem4.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension6});
            this.chartDashboardItem4.AxisX.TitleVisible = false;
            this.chartDashboardItem4.ComponentName = "chartDashboardItem4";
            measure5.DataMember = "Amount";
            measure5.Name = "Valor";
            dimension7.DataMember = "Status";
            this.chartDashboardItem4.DataItemRepository.Clear();
            this.chartDashboardItem4.DataItemRepository.Add(dimension6, "DataItem0");
            this.chartDashboardItem4.DataItemRepository.Add(measure5, "DataItem1");
            this.chartDashboardItem4.DataItemRepository.Add(dimension7, "DataItem2");
            this.chartDashboardItem4.DataSource = this.dataSourceByActivityCreateDate;
            this.chartDashboardItem4.IgnoreMasterFilters = true;
            this.chartDashboardItem4.IsMasterFilterCrossDataSource = true;
            this.chartDashboardItem4.Name = "Vendas Diárias ( Total de vendas do dia )";
            chartPane4.Name = "Pane 1";
            chartPane4.PrimaryAxisY.ShowGridLines = true;
            chartPane4.PrimaryAxisY.Title = "Valor";
            chartPane4.PrimaryAxisY.TitleVisible = true;
            chartPane4.SecondaryAxisY.ShowGridLines = false;
            chartPane4.SecondaryAxisY.TitleVisible = true;
            simpleSeries4.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.StackedBar;
            simpleSeries4.AddDataItem("Value", measure5);
            chartPane4.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries4});
            this.chartDashboardItem4.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane4});
            this.chartDashboardItem4.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension7});
            this.chartDashboardItem4.ShowCaption = true;
            // 
            // dataSourceByActivityCreateDate
            // 
            this.dataSourceByActivityCreateDate.ComponentName = "dataSourceByActivityCreateDate";
            this.dataSourceByActivityCreateDate.Data = null;
            this.dataSourceByActivityCreateDate.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceByActivityCreateDate.Name = "dataSourceByActivityCreateDate";
            // 
            // chartFinancesDashboardItem1
            // 
            dimension8.DataMember = "PayDate";
            dimension8.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension8.Name = "Periodo";
            this.chartFinancesDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension8});
            this.chartFinancesDashboardItem1.AxisX.TitleVisible = false;
            this.chartFinancesDashboardItem1.ComponentName = "chartFinancesDashboardItem1";
            measure6.DataMember = "Amount";
            measure6.Name = "Valor";
            dimension9.DataMember = "Status";
            this.chartFinancesDashboardItem1.DataItemRepository.Clear();
            this.chartFinancesDashboardItem1.DataItemRepository.Add(measure6, "DataItem2");
            this.chartFinancesDashboardItem1.DataItemRepository.Add(dimension9, "DataItem1");
            this.chartFinancesDashboardItem1.DataItemRepository.Add(dimension8, "DataItem0");
            this.chartFinancesDashboardItem1.DataSource = this.dataSourceByActivity;
            this.chartFinancesDashboardItem1.IgnoreMasterFilters = false;
            this.chartFinancesDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.chartFinancesDashboardItem1.Name = "Receitas (Total de receitas mensais conforme parcelamento das vendas )";
            chartPane5.Name = "Pane 1";
            chartPane5.PrimaryAxisY.ShowGridLines = true;
            chartPane5.PrimaryAxisY.TitleVisible = true;
            chartPane5.SecondaryAxisY.ShowGridLines = false;
            chartPane5.SecondaryAxisY.TitleVisible = true;
            simpleSeries5.Name = "Faturamento";
            simpleSeries5.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.StackedBar;
            simpleSeries5.AddDataItem("Value", measure6);
            chartPane5.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries5});
            this.chartFinancesDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane5});
            this.chartFinancesDashboardItem1.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension9});
            this.chartFinancesDashboardItem1.ShowCaption = true;
            // 
            // dataSourceByActivity
            // 
            this.dataSourceByActivity.ComponentName = "dataSourceByActivity";
            this.dataSourceByActivity.Data = null;
            this.dataSourceByActivity.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceByActivity.Name = "Data Source by Activity";
            // 
            // pieFinancesDashboardItem1
            // 
            dimension10.DataMember = "PaymentMethodName";
            dimension10.Name = "Método de Pagamento";
            measure7.DataMember = "Amount";
            measure7.Name = "Valor";
            dimension10.SortByMeasure = measure7;
            this.pieFinancesDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension10});
            this.pieFinancesDashboardItem1.ComponentName = "pieFinancesDashboardItem1";
            this.pieFinancesDashboardItem1.DataItemRepository.Clear();
            this.pieFinancesDashboardItem1.DataItemRepository.Add(measure7, "DataItem0");
            this.pieFinancesDashboardItem1.DataItemRepository.Add(dimension10, "DataItem1");
            this.pieFinancesDashboardItem1.DataSource = this.dataSourceByActivity;
            this.pieFinancesDashboardItem1.IgnoreMasterFilters = false;
            this.pieFinancesDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.pieFinancesDashboardItem1.Name = "Formas de Pagamento";
            this.pieFinancesDashboardItem1.ShowCaption = true;
            this.pieFinancesDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure7});
            // 
            // pieFinancesDashboardItem2
            // 
            dimension11.DataMember = "ActivityName";
            dimension11.Name = "Atividade";
            measure8.DataMember = "Amount";
            measure8.Name = "Valor";
            dimension11.SortByMeasure = measure8;
            this.pieFinancesDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension11});
            this.pieFinancesDashboardItem2.ComponentName = "pieFinancesDashboardItem2";
            this.pieFinancesDashboardItem2.DataItemRepository.Clear();
            this.pieFinancesDashboardItem2.DataItemRepository.Add(dimension11, "DataItem0");
            this.pieFinancesDashboardItem2.DataItemRepository.Add(measure8, "DataItem1");
            this.pieFinancesDashboardItem2.DataSource = this.dataSourceByActivity;
            this.pieFinancesDashboardItem2.IgnoreMasterFilters = false;
            this.pieFinancesDashboardItem2.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.pieFinancesDashboardItem2.Name = "Atividade";
            this.pieFinancesDashboardItem2.ShowCaption = true;
            this.pieFinancesDashboardItem2.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure8});
            // 
            // pieDashboardItem3
            // 
            dimension12.DataMember = "Status";
            this.pieDashboardItem3.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension12});
            this.pieDashboardItem3.ComponentName = "pieDashboardItem3";
            measure9.DataMember = "Amount";
            measure9.Name = "Valor";
            this.pieDashboardItem3.DataItemRepository.Clear();
            this.pieDashboardItem3.DataItemRepository.Add(measure9, "DataItem0");
            this.pieDashboardItem3.DataItemRepository.Add(dimension12, "DataItem1");
            this.pieDashboardItem3.DataSource = this.dataSourceByActivity;
            this.pieDashboardItem3.IgnoreMasterFilters = false;
            this.pieDashboardItem3.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.pieDashboardItem3.Name = "Status de Pagamento";
            this.pieDashboardItem3.ShowCaption = true;
            this.pieDashboardItem3.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure9});
            // 
            // cardDashboardItem1
            // 
            measure10.DataMember = "Total";
            measure10.Name = "Alunos";
            measure10.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            card1.AddDataItem("ActualValue", measure10);
            this.cardDashboardItem1.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card1});
            this.cardDashboardItem1.ComponentName = "cardDashboardItem1";
            dimension13.DataMember = "Order";
            dimension15.DataMember = "Date";
            dimension15.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension19.DataMember = "Order";
            dimension20.DataMember = "Description";
            dimension20.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.None;
            this.cardDashboardItem1.DataItemRepository.Clear();
            this.cardDashboardItem1.DataItemRepository.Add(dimension13, "DataItem0");
            this.cardDashboardItem1.DataItemRepository.Add(dimension14, "DataItem1");
            this.cardDashboardItem1.DataItemRepository.Add(dimension15, "DataItem2");
            this.cardDashboardItem1.DataItemRepository.Add(dimension16, "DataItem3");
            this.cardDashboardItem1.DataItemRepository.Add(dimension17, "DataItem4");
            this.cardDashboardItem1.DataItemRepository.Add(dimension18, "DataItem5");
            this.cardDashboardItem1.DataItemRepository.Add(dimension19, "DataItem6");
            this.cardDashboardItem1.DataItemRepository.Add(dimension20, "DataItem8");
            this.cardDashboardItem1.DataItemRepository.Add(measure10, "DataItem7");
            this.cardDashboardItem1.DataSource = this.dataSourceCards;
            this.cardDashboardItem1.IgnoreMasterFilters = false;
            this.cardDashboardItem1.IsMasterFilterCrossDataSource = true;
            this.cardDashboardItem1.Name = "Quantidades Médias no Período";
            this.cardDashboardItem1.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension20});
            this.cardDashboardItem1.ShowCaption = true;
            this.cardDashboardItem1.SparklineArgument = dimension15;
            // 
            // dataSourceCards
            // 
            this.dataSourceCards.ComponentName = "dataSourceCards";
            this.dataSourceCards.Data = null;
            this.dataSourceCards.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceCards.Name = "Data Source Cards";
            // 
            // cardFinancesDashboardItem2
            // 
            measure11.DataMember = "Amount";
            card2.Name = "Valor";
            card2.SparklineOptions.ViewType = DevExpress.DashboardCommon.SparklineViewType.Bar;
            card2.AddDataItem("ActualValue", measure11);
            this.cardFinancesDashboardItem2.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card2});
            this.cardFinancesDashboardItem2.ComponentName = "cardFinancesDashboardItem2";
            dimension21.DataMember = "PayDate";
            dimension21.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Month;
            this.cardFinancesDashboardItem2.DataItemRepository.Clear();
            this.cardFinancesDashboardItem2.DataItemRepository.Add(dimension21, "DataItem0");
            this.cardFinancesDashboardItem2.DataItemRepository.Add(measure11, "DataItem1");
            this.cardFinancesDashboardItem2.DataSource = this.dataSourceByActivity;
            this.cardFinancesDashboardItem2.IgnoreMasterFilters = false;
            this.cardFinancesDashboardItem2.Name = "Faturamento Acumulado";
            this.cardFinancesDashboardItem2.ShowCaption = true;
            this.cardFinancesDashboardItem2.SparklineArgument = dimension21;
            // 
            // cardFinancesDashboardItem3
            // 
            measure12.DataMember = "Amount";
            measure12.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            card3.Name = "Geral";
            card3.AddDataItem("ActualValue", measure12);
            this.cardFinancesDashboardItem3.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card3});
            this.cardFinancesDashboardItem3.ComponentName = "cardFinancesDashboardItem3";
            dimension22.DataMember = "PayDate";
            dimension22.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.Month;
            measure13.DataMember = "Amount";
            measure13.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            measure14.DataMember = "Amount";
            measure14.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            measure15.DataMember = "Amount";
            measure15.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            measure16.DataMember = "Amount";
            measure16.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            measure17.DataMember = "Amount";
            measure17.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            measure18.DataMember = "Amount";
            measure18.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            measure19.DataMember = "Amount";
            measure19.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            this.cardFinancesDashboardItem3.DataItemRepository.Clear();
            this.cardFinancesDashboardItem3.DataItemRepository.Add(dimension22, "DataItem0");
            this.cardFinancesDashboardItem3.DataItemRepository.Add(measure13, "DataItem1");
            this.cardFinancesDashboardItem3.DataItemRepository.Add(measure14, "DataItem2");
            this.cardFinancesDashboardItem3.DataItemRepository.Add(measure15, "DataItem3");
            this.cardFinancesDashboardItem3.DataItemRepository.Add(measure16, "DataItem4");
            this.cardFinancesDashboardItem3.DataItemRepository.Add(measure17, "DataItem5");
            this.cardFinancesDashboardItem3.DataItemRepository.Add(measure18, "DataItem6");
            this.cardFinancesDashboardItem3.DataItemRepository.Add(measure19, "DataItem7");
            this.cardFinancesDashboardItem3.DataItemRepository.Add(measure12, "DataItem8");
            this.cardFinancesDashboardItem3.DataSource = this.dataSourceByPayments;
            this.cardFinancesDashboardItem3.IgnoreMasterFilters = false;
            this.cardFinancesDashboardItem3.Name = "Ticket Médio";
            this.cardFinancesDashboardItem3.ShowCaption = true;
            this.cardFinancesDashboardItem3.SparklineArgument = dimension22;
            // 
            // dataSourceByPayments
            // 
            this.dataSourceByPayments.ComponentName = "dataSourceByPayments";
            this.dataSourceByPayments.Data = null;
            this.dataSourceByPayments.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceByPayments.Name = "Data Source By Payments";
            // 
            // cardDashboardItem2
            // 
            measure20.DataMember = "Average";
            measure20.SummaryType = DevExpress.DashboardCommon.SummaryType.Average;
            card4.Name = "Faturamento";
            card4.AddDataItem("ActualValue", measure20);
            this.cardDashboardItem2.Cards.AddRange(new DevExpress.DashboardCommon.Card[] {
            card4});
            this.cardDashboardItem2.ComponentName = "cardDashboardItem2";
            dimension23.DataMember = "PayDate";
            dimension23.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension24.DataMember = "ActivityName";
            dimension24.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Descending;
            this.cardDashboardItem2.DataItemRepository.Clear();
            this.cardDashboardItem2.DataItemRepository.Add(measure20, "DataItem0");
            this.cardDashboardItem2.DataItemRepository.Add(dimension23, "DataItem1");
            this.cardDashboardItem2.DataItemRepository.Add(dimension24, "DataItem2");
            this.cardDashboardItem2.DataSource = this.dataSourceByActivity;
            this.cardDashboardItem2.IgnoreMasterFilters = false;
            this.cardDashboardItem2.Name = "Ticket Médio";
            this.cardDashboardItem2.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension24});
            this.cardDashboardItem2.ShowCaption = true;
            this.cardDashboardItem2.SparklineArgument = dimension23;
            // 
            // dataSourceProspect
            // 
            this.dataSourceProspect.ComponentName = "dataSourceProspect";
            this.dataSourceProspect.Data = null;
            this.dataSourceProspect.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceProspect.Name = "Data Source Prospects";
            // 
            // GeneralDashboard
            // 
            this.DataSources.AddRange(new DevExpress.DashboardCommon.DataSource[] {
            this.dataSourceSummary,
            this.dataSourceFlow,
            this.dataSourceProspect,
            this.dataSourceFrequency,
            this.dataSourceCards,
            this.dataSourceByActivity,
            this.dataSourceByPayments,
            this.dataSourceByActivityCreateDate});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.chartDashboardItem1,
            this.chartDashboardItem2,
            this.chartDashboardItem3,
            this.chartDashboardItem4,
            this.cardDashboardItem1,
            this.chartFinancesDashboardItem1,
            this.pieFinancesDashboardItem1,
            this.cardFinancesDashboardItem2,
            this.cardFinancesDashboardItem3,
            this.pieFinancesDashboardItem2,
            this.pieDashboardItem3,
            this.cardDashboardItem2});
            dashboardLayoutItem1.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem1.Weight = 15.35D;
            dashboardLayoutItem2.DashboardItem = this.chartDashboardItem2;
            dashboardLayoutItem2.Weight = 18D;
            dashboardLayoutItem3.DashboardItem = this.chartDashboardItem3;
            dashboardLayoutItem3.Weight = 15.85D;
            dashboardLayoutItem4.DashboardItem = this.chartDashboardItem4;
            dashboardLayoutItem4.Weight = 18.25D;
            dashboardLayoutItem5.DashboardItem = this.chartFinancesDashboardItem1;
            dashboardLayoutItem5.Weight = 20.9D;
            dashboardLayoutItem6.DashboardItem = this.pieFinancesDashboardItem1;
            dashboardLayoutItem6.Weight = 32.58358662613982D;
            dashboardLayoutItem7.DashboardItem = this.pieFinancesDashboardItem2;
            dashboardLayoutItem7.Weight = 32.1580547112462D;
            dashboardLayoutItem8.DashboardItem = this.pieDashboardItem3;
            dashboardLayoutItem8.Weight = 35.25835866261398D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem6,
            dashboardLayoutItem7,
            dashboardLayoutItem8});
            dashboardLayoutGroup3.Weight = 11.65D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutItem2,
            dashboardLayoutItem3,
            dashboardLayoutItem4,
            dashboardLayoutItem5,
            dashboardLayoutGroup3});
            dashboardLayoutGroup2.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup2.Weight = 82.25D;
            dashboardLayoutItem9.DashboardItem = this.cardDashboardItem1;
            dashboardLayoutItem9.Weight = 31.95D;
            dashboardLayoutItem10.DashboardItem = this.cardFinancesDashboardItem2;
            dashboardLayoutItem10.Weight = 12.95D;
            dashboardLayoutItem11.DashboardItem = this.cardFinancesDashboardItem3;
            dashboardLayoutItem11.Weight = 14.65D;
            dashboardLayoutItem12.DashboardItem = this.cardDashboardItem2;
            dashboardLayoutItem12.Weight = 40.45D;
            dashboardLayoutGroup4.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem9,
            dashboardLayoutItem10,
            dashboardLayoutItem11,
            dashboardLayoutItem12});
            dashboardLayoutGroup4.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            dashboardLayoutGroup4.Weight = 17.75D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup2,
            dashboardLayoutGroup4});
            this.LayoutRoot = dashboardLayoutGroup1;
            this.Title.Text = "Alunos";
            this.DataLoading += new DevExpress.DashboardCommon.DashboardDataLoadingEventHandler(this.FinancesDashboard_DataLoading);
            ((System.ComponentModel.ISupportInitialize)(dimension1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivityCreateDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartFinancesDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieFinancesDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieFinancesDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceCards)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardFinancesDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardFinancesDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByPayments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cardDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceProspect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private DevExpress.DashboardCommon.DataSource dataSourceSummary;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem2;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem3;
        private DevExpress.DashboardCommon.DataSource dataSourceFlow;
        private DevExpress.DashboardCommon.DataSource dataSourceProspect;
        private DevExpress.DashboardCommon.DataSource dataSourceFrequency;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem1;
        private DevExpress.DashboardCommon.DataSource dataSourceCards;
        private DevExpress.DashboardCommon.ChartDashboardItem chartFinancesDashboardItem1;
        private DevExpress.DashboardCommon.PieDashboardItem pieFinancesDashboardItem1;
        private DevExpress.DashboardCommon.CardDashboardItem cardFinancesDashboardItem2;
        private DevExpress.DashboardCommon.CardDashboardItem cardFinancesDashboardItem3;
        private DevExpress.DashboardCommon.PieDashboardItem pieFinancesDashboardItem2;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem3;
        private DevExpress.DashboardCommon.DataSource dataSourceByActivity;
        private DevExpress.DashboardCommon.DataSource dataSourceByPayments;
        private DevExpress.DashboardCommon.CardDashboardItem cardDashboardItem2;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem4;
        private DevExpress.DashboardCommon.DataSource dataSourceByActivityCreateDate;
    }
}
