using System.Diagnostics.CodeAnalysis;

namespace OverviewPlugin.Sections.Dashboards
{
    partial class SalesDashboard
    {

        /// <summary> 
        /// Vari veis de designer necess rias.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que est o sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necess rio descartar os recursos gerenciados; caso contr rio, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region C digo gerado pelo Designer de Dashboard do DevExpress

        /// <summary>
        /// M todo necess rio para o suporte ao Designer - n o modifique 
        /// o conte do deste m todo com o editor de c digo.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.DashboardCommon.Dimension dimension1 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure1 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension2 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.ChartPane chartPane1 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries1 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension3 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure2 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension4 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.ChartPane chartPane2 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries2 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension5 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure3 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure4 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension7 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure5 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension8 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure6 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup1 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup2 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem1 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem2 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup3 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem3 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem4 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem5 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem6 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.chartDashboardItem4 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dataSourceByActivityCreateDate = new DevExpress.DashboardCommon.DataSource();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.pieDashboardItem3 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.pieDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.pieDashboardItem2 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.dataSourceSummary = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceFlow = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceFrequency = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceByActivity = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceCards = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceByPayments = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceProspect = new DevExpress.DashboardCommon.DataSource();
            this.pieDashboardItem4 = new DevExpress.DashboardCommon.PieDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivityCreateDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceCards)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByPayments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceProspect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // chartDashboardItem4
            //             
            dimension1.DataMember = "CreateDate";
            dimension1.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension1.Name = "Periodo";
            dimension1.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Ascending;
            this.chartDashboardItem4.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension1});
            this.chartDashboardItem4.AxisX.Reverse = true;
            this.chartDashboardItem4.AxisX.TitleVisible = false;
            this.chartDashboardItem4.ComponentName = "chartDashboardItem4";
            measure1.DataMember = "Amount";
            measure1.Name = "Valor";
            dimension2.DataMember = "EmployeeName";
            this.chartDashboardItem4.DataItemRepository.Clear();
            this.chartDashboardItem4.DataItemRepository.Add(dimension1, "DataItem0");
            this.chartDashboardItem4.DataItemRepository.Add(measure1, "DataItem1");
            this.chartDashboardItem4.DataItemRepository.Add(dimension2, "DataItem2");
            this.chartDashboardItem4.DataSource = this.dataSourceByActivityCreateDate;
            this.chartDashboardItem4.IgnoreMasterFilters = false;
            this.chartDashboardItem4.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.chartDashboardItem4.Name = "Vendas por mês (Total de vendas do mês por vendedor)";
            chartPane1.Name = "Pane 1";
            chartPane1.PrimaryAxisY.Reverse = true;
            chartPane1.PrimaryAxisY.ShowGridLines = true;
            chartPane1.PrimaryAxisY.Title = "Valor";
            chartPane1.PrimaryAxisY.TitleVisible = true;
            chartPane1.SecondaryAxisY.ShowGridLines = false;
            chartPane1.SecondaryAxisY.TitleVisible = true;
            simpleSeries1.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.StackedBar;
            simpleSeries1.AddDataItem("Value", measure1);
            chartPane1.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries1});
            this.chartDashboardItem4.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane1});
            this.chartDashboardItem4.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension2});
            this.chartDashboardItem4.ShowCaption = true;
            // 
            // dataSourceByActivityCreateDate
            // 
            this.dataSourceByActivityCreateDate.ComponentName = "dataSourceByActivityCreateDate";
            this.dataSourceByActivityCreateDate.Data = null;
            this.dataSourceByActivityCreateDate.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceByActivityCreateDate.Name = "dataSourceByActivityCreateDate";
            // 
            // chartDashboardItem1
            // 
            dimension3.DataMember = "CreateDate";
            dimension3.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension3.Name = "Periodo";
            dimension3.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Ascending;
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension3});
            this.chartDashboardItem1.AxisX.Reverse = true;
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            measure2.DataMember = "Amount";
            measure2.Name = "Valor";
            dimension4.DataMember = "EmployeeName";
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(dimension3, "DataItem0");
            this.chartDashboardItem1.DataItemRepository.Add(measure2, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(dimension4, "DataItem2");
            this.chartDashboardItem1.DataSource = this.dataSourceByActivityCreateDate;
            this.chartDashboardItem1.IgnoreMasterFilters = false;
            this.chartDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.chartDashboardItem1.IsMasterFilterCrossDataSource = true;
            this.chartDashboardItem1.Name = "Vendas por mês (Total de vendas do mês por vendedor)";
            chartPane2.Name = "Pane 1";
            chartPane2.PrimaryAxisY.Reverse = true;
            chartPane2.PrimaryAxisY.ShowGridLines = true;
            chartPane2.PrimaryAxisY.Title = "Valor";
            chartPane2.PrimaryAxisY.TitleVisible = true;
            chartPane2.SecondaryAxisY.ShowGridLines = false;
            chartPane2.SecondaryAxisY.TitleVisible = true;
            simpleSeries2.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            simpleSeries2.AddDataItem("Value", measure2);
            chartPane2.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries2});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane2});
            this.chartDashboardItem1.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension4});
            this.chartDashboardItem1.ShowCaption = true;
            // 
            // pieDashboardItem3
            // 
            dimension5.DataMember = "PeriodDescription";
            dimension5.Name = "Plano";
            this.pieDashboardItem3.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension5});
            this.pieDashboardItem3.ComponentName = "pieDashboardItem3";
            measure3.DataMember = "Amount";
            measure3.Name = "Valor";
            this.pieDashboardItem3.DataItemRepository.Clear();
            this.pieDashboardItem3.DataItemRepository.Add(dimension5, "DataItem0");
            this.pieDashboardItem3.DataItemRepository.Add(measure3, "DataItem1");
            this.pieDashboardItem3.DataSource = this.dataSourceByActivityCreateDate;
            this.pieDashboardItem3.IgnoreMasterFilters = false;
            this.pieDashboardItem3.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.pieDashboardItem3.Name = "Plano";
            this.pieDashboardItem3.ShowCaption = true;
            this.pieDashboardItem3.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure3});
            // 
            // pieDashboardItem1
            // 
            dimension6.DataMember = "ProductDescription";
            dimension6.Name = "Produto";
            this.pieDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension6});
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            measure4.DataMember = "Amount";
            measure4.Name = "Valor";
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(dimension6, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(measure4, "DataItem1");
            this.pieDashboardItem1.DataSource = this.dataSourceByActivityCreateDate;
            this.pieDashboardItem1.IgnoreMasterFilters = false;
            this.pieDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.pieDashboardItem1.Name = "Produto";
            this.pieDashboardItem1.ShowCaption = true;
            this.pieDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure4});
            // 
            // pieDashboardItem2
            // 
            dimension7.DataMember = "ActivityName";
            dimension7.Name = "Atividade";
            this.pieDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension7});
            this.pieDashboardItem2.ComponentName = "pieDashboardItem2";
            measure5.DataMember = "Amount";
            measure5.Name = "Valor";
            this.pieDashboardItem2.DataItemRepository.Clear();
            this.pieDashboardItem2.DataItemRepository.Add(dimension7, "DataItem0");
            this.pieDashboardItem2.DataItemRepository.Add(measure5, "DataItem1");
            this.pieDashboardItem2.DataSource = this.dataSourceByActivityCreateDate;
            this.pieDashboardItem2.IgnoreMasterFilters = false;
            this.pieDashboardItem2.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.pieDashboardItem2.Name = "Atividade";
            this.pieDashboardItem2.ShowCaption = true;
            this.pieDashboardItem2.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure5});
            // 
            // dataSourceSummary
            // 
            this.dataSourceSummary.ComponentName = "dataSourceSummary";
            this.dataSourceSummary.Data = null;
            this.dataSourceSummary.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceSummary.Name = "Data Source Summary";
            // 
            // dataSourceFlow
            // 
            this.dataSourceFlow.ComponentName = "dataSourceFlow";
            this.dataSourceFlow.Data = null;
            this.dataSourceFlow.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceFlow.Name = "Data Source Flow";
            // 
            // dataSourceFrequency
            // 
            this.dataSourceFrequency.ComponentName = "dataSourceFrequency";
            this.dataSourceFrequency.Data = null;
            this.dataSourceFrequency.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceFrequency.Name = "Data Source Frequency";
            // 
            // dataSourceByActivity
            // 
            this.dataSourceByActivity.ComponentName = "dataSourceByActivity";
            this.dataSourceByActivity.Data = null;
            this.dataSourceByActivity.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceByActivity.Name = "Data Source by Activity";
            // 
            // dataSourceCards
            // 
            this.dataSourceCards.ComponentName = "dataSourceCards";
            this.dataSourceCards.Data = null;
            this.dataSourceCards.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceCards.Name = "Data Source Cards";
            // 
            // dataSourceByPayments
            // 
            this.dataSourceByPayments.ComponentName = "dataSourceByPayments";
            this.dataSourceByPayments.Data = null;
            this.dataSourceByPayments.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceByPayments.Name = "Data Source By Payments";
            // 
            // dataSourceProspect
            // 
            this.dataSourceProspect.ComponentName = "dataSourceProspect";
            this.dataSourceProspect.Data = null;
            this.dataSourceProspect.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.Client;
            this.dataSourceProspect.Name = "Data Source Prospects";
            // 
            // pieDashboardItem4
            // 
            dimension8.DataMember = "EmployeeName";
            dimension8.Name = "Funcionário";
            this.pieDashboardItem4.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension8});
            this.pieDashboardItem4.ComponentName = "pieDashboardItem4";
            measure6.DataMember = "Amount";
            measure6.Name = "Valor";
            this.pieDashboardItem4.DataItemRepository.Clear();
            this.pieDashboardItem4.DataItemRepository.Add(dimension8, "DataItem0");
            this.pieDashboardItem4.DataItemRepository.Add(measure6, "DataItem1");
            this.pieDashboardItem4.DataSource = this.dataSourceByActivityCreateDate;
            this.pieDashboardItem4.IgnoreMasterFilters = false;
            this.pieDashboardItem4.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.pieDashboardItem4.Name = "Funcionário";
            this.pieDashboardItem4.ShowCaption = true;
            this.pieDashboardItem4.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure6});
            // 
            // Dashboard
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
            this.chartDashboardItem4,
            this.chartDashboardItem1,
            this.pieDashboardItem2,
            this.pieDashboardItem3,
            this.pieDashboardItem1,
            this.pieDashboardItem4});
            dashboardLayoutItem1.DashboardItem = this.chartDashboardItem4;
            dashboardLayoutItem1.Weight = 53.125D;
            dashboardLayoutItem2.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem2.Weight = 46.875D;
            dashboardLayoutGroup2.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem1,
            dashboardLayoutItem2});
            dashboardLayoutGroup2.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            dashboardLayoutGroup2.Weight = 69.32692307692308D;
            dashboardLayoutItem3.DashboardItem = this.pieDashboardItem3;
            dashboardLayoutItem3.Weight = 28.125D;
            dashboardLayoutItem4.DashboardItem = this.pieDashboardItem4;
            dashboardLayoutItem4.Weight = 25D;
            dashboardLayoutItem5.DashboardItem = this.pieDashboardItem1;
            dashboardLayoutItem5.Weight = 24.278846153846153D;
            dashboardLayoutItem6.DashboardItem = this.pieDashboardItem2;
            dashboardLayoutItem6.Weight = 22.596153846153847D;
            dashboardLayoutGroup3.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem3,
            dashboardLayoutItem4,
            dashboardLayoutItem5,
            dashboardLayoutItem6});
            dashboardLayoutGroup3.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Horizontal;
            dashboardLayoutGroup3.Weight = 30.673076923076923D;
            dashboardLayoutGroup1.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup2,
            dashboardLayoutGroup3});
            this.LayoutRoot = dashboardLayoutGroup1;
            this.Title.Text = "Vendas";
            this.DataLoading += new DevExpress.DashboardCommon.DashboardDataLoadingEventHandler(this.SalesDashboard_DataLoading);
            ((System.ComponentModel.ISupportInitialize)(dimension1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivityCreateDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceCards)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByPayments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceProspect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private DevExpress.DashboardCommon.DataSource dataSourceSummary;

        private DevExpress.DashboardCommon.DataSource dataSourceFlow;

        private DevExpress.DashboardCommon.DataSource dataSourceProspect;
        private DevExpress.DashboardCommon.DataSource dataSourceFrequency;
        private DevExpress.DashboardCommon.DataSource dataSourceCards;

        private DevExpress.DashboardCommon.DataSource dataSourceByActivity;
        private DevExpress.DashboardCommon.DataSource dataSourceByPayments;
        private DevExpress.DashboardCommon.DataSource dataSourceByActivityCreateDate;

        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem4;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem2;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem3;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem1;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem4;
        #endregion
    }
}
