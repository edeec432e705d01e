/*
 * Builds a DevExpress dashboard with two charts and two pies, all bound to dataSourceByCreateDate,
 * and supplies rows through its DataLoading event. The handler passes StartDate and EndDate to
 * FicheDashboardModelSelect, which fetches fiche rows for that range through FicheQueries. The
 * fetched list is reused until the range changes or the sixty-minute timeout checker reports
 * expiry. Callers must set StartDate, and normally EndDate, before data loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using DevExpress.DashboardCommon;

namespace OverviewPlugin.Sections.Dashboards
{
    public class FichesDashboard : Dashboard
    {
        /// <summary>
        /// Controls how long the cached list stays valid; it is reset after each fetch.
        /// </summary>
        ControlsLib.Timers.TimeoutChecker _timeoutChecker;
        /// <summary>
        /// Result of the last query, null until the first fetch.
        /// </summary>
        IEnumerable<FicheDashboardModel> _fichesDashboardModels;
        /// <summary>
        /// Range of the cached list. Both fields start at DateTime.MinValue, so the first real
        /// range always triggers a query.
        /// </summary>
        DateTime _previousStartDate;
        DateTime _previousEndDate;
        int _year = DateTime.Now.Year;

        public int Year
        {
            get { return _year; }
            set { _year = value; }
        }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        private int _groupBy;

        public FichesDashboard()
        {
            _timeoutChecker = new ControlsLib.Timers.TimeoutChecker(TimeSpan.FromMinutes(60), true);
            InitializeComponent();
        }

        void FichesDashboard_DataLoading(object sender, DashboardDataLoadingEventArgs e)
        {
            // A StartDate left at its default means no range was chosen, so no data is assigned;
            // EndDate is not checked.
            if (StartDate != DateTime.MinValue)
            {
                e.Data = GetFichesDataSourceData();
            }
        }

        private object GetFichesDataSourceData()
        {
            var startDate = StartDate;
            var endDate = EndDate;

            var fromList = FicheDashboardModelSelect(startDate, endDate);

            return fromList;
        }

        private IEnumerable<FicheDashboardModel> FicheDashboardModelSelect(DateTime startDate, DateTime endDate)
        {
            // A repeated call with the same range within the hour returns the cached list without
            // querying. A changed start or end date, or an expired timer, forces a new fetch.
            if (_timeoutChecker.Check() || _previousStartDate != startDate || _previousEndDate != endDate)
            {
                _fichesDashboardModels = FicheQueries.SelectDashboardFiches(startDate, endDate);
                _previousStartDate = startDate;
                _previousEndDate = endDate;
                // Resetting after the fetch makes the hour count from this query.
                _timeoutChecker.Reset();
            }
            return _fichesDashboardModels;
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
            DevExpress.DashboardCommon.Dimension dimension6 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension7 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure12 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane3 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries4 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.Dimension dimension16 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure18 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension17 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure19 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.Dimension dimension24 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Dimension dimension25 = new DevExpress.DashboardCommon.Dimension();
            DevExpress.DashboardCommon.Measure measure20 = new DevExpress.DashboardCommon.Measure();
            DevExpress.DashboardCommon.ChartPane chartPane4 = new DevExpress.DashboardCommon.ChartPane();
            DevExpress.DashboardCommon.SimpleSeries simpleSeries5 = new DevExpress.DashboardCommon.SimpleSeries();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup8 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup9 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem7 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem8 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutGroup dashboardLayoutGroup10 = new DevExpress.DashboardCommon.DashboardLayoutGroup();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem9 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            DevExpress.DashboardCommon.DashboardLayoutItem dashboardLayoutItem10 = new DevExpress.DashboardCommon.DashboardLayoutItem();
            this.chartDashboardItem1 = new DevExpress.DashboardCommon.ChartDashboardItem();
            this.dataSourceByCreateDate = new DevExpress.DashboardCommon.DataSource();
            this.pieDashboardItem4 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.pieDashboardItem1 = new DevExpress.DashboardCommon.PieDashboardItem();
            this.dataSourceSummary = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceFlow = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceFrequency = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceByActivity = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceCards = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceByPayments = new DevExpress.DashboardCommon.DataSource();
            this.dataSourceProspect = new DevExpress.DashboardCommon.DataSource();
            this.chartDashboardItem2 = new DevExpress.DashboardCommon.ChartDashboardItem();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByCreateDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceCards)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByPayments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceProspect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dimension25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(measure20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // dimension6
            // 
            dimension6.DataMember = "CreateDate";
            dimension6.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension6.Name = "Periodo";
            dimension6.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Ascending;
            this.chartDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension6});
            this.chartDashboardItem1.AxisX.Reverse = true;
            this.chartDashboardItem1.AxisX.TitleVisible = false;
            this.chartDashboardItem1.ComponentName = "chartDashboardItem1";
            dimension7.DataMember = "EmployeeName";
            measure12.DataMember = "Total";
            measure12.Name = "Valor";
            this.chartDashboardItem1.DataItemRepository.Clear();
            this.chartDashboardItem1.DataItemRepository.Add(dimension7, "DataItem2");
            this.chartDashboardItem1.DataItemRepository.Add(measure12, "DataItem1");
            this.chartDashboardItem1.DataItemRepository.Add(dimension6, "DataItem0");
            this.chartDashboardItem1.DataSource = this.dataSourceByCreateDate;
            this.chartDashboardItem1.IgnoreMasterFilters = false;
            this.chartDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.chartDashboardItem1.Name = "Treinos por Professor";
            chartPane3.Name = "Pane 1";
            chartPane3.PrimaryAxisY.Reverse = true;
            chartPane3.PrimaryAxisY.ShowGridLines = true;
            chartPane3.PrimaryAxisY.Title = "Valor";
            chartPane3.PrimaryAxisY.TitleVisible = true;
            chartPane3.SecondaryAxisY.ShowGridLines = false;
            chartPane3.SecondaryAxisY.TitleVisible = true;
            simpleSeries4.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.StackedBar;
            simpleSeries4.AddDataItem("Value", measure12);
            chartPane3.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries4});
            this.chartDashboardItem1.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane3});
            this.chartDashboardItem1.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension7});
            this.chartDashboardItem1.ShowCaption = true;
            // 
            // dataSourceByCreateDate
            // 
            this.dataSourceByCreateDate.ComponentName = "dataSourceByCreateDate";
            this.dataSourceByCreateDate.Data = null;
            this.dataSourceByCreateDate.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.InMemory;
            this.dataSourceByCreateDate.Name = "dataSourceByCreateDate";
            // 
            // dimension16
            // 
            dimension16.DataMember = "EmployeeName";
            dimension16.Name = "Funcionário";
            this.pieDashboardItem4.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension16});
            this.pieDashboardItem4.ComponentName = "pieDashboardItem4";
            measure18.DataMember = "Total";
            measure18.Name = "Valor";
            this.pieDashboardItem4.DataItemRepository.Clear();
            this.pieDashboardItem4.DataItemRepository.Add(dimension16, "DataItem0");
            this.pieDashboardItem4.DataItemRepository.Add(measure18, "DataItem1");
            this.pieDashboardItem4.DataSource = this.dataSourceByCreateDate;
            this.pieDashboardItem4.IgnoreMasterFilters = false;
            this.pieDashboardItem4.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.pieDashboardItem4.Name = "Professores";
            this.pieDashboardItem4.ShowCaption = true;
            this.pieDashboardItem4.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure18});
            // 
            // dimension17
            // 
            dimension17.DataMember = "StatusName";
            dimension17.Name = "Status";
            this.pieDashboardItem1.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension17});
            this.pieDashboardItem1.ComponentName = "pieDashboardItem1";
            measure19.DataMember = "Total";
            measure19.Name = "Valor";
            this.pieDashboardItem1.DataItemRepository.Clear();
            this.pieDashboardItem1.DataItemRepository.Add(dimension17, "DataItem0");
            this.pieDashboardItem1.DataItemRepository.Add(measure19, "DataItem1");
            this.pieDashboardItem1.DataSource = this.dataSourceByCreateDate;
            this.pieDashboardItem1.IgnoreMasterFilters = false;
            this.pieDashboardItem1.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.pieDashboardItem1.Name = "Status";
            this.pieDashboardItem1.ShowCaption = true;
            this.pieDashboardItem1.Values.AddRange(new DevExpress.DashboardCommon.Measure[] {
            measure19});
            // 
            // dataSourceSummary
            // 
            this.dataSourceSummary.ComponentName = "dataSourceSummary";
            this.dataSourceSummary.Data = null;
            this.dataSourceSummary.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.InMemory;
            this.dataSourceSummary.Name = "Data Source Summary";
            // 
            // dataSourceFlow
            // 
            this.dataSourceFlow.ComponentName = "dataSourceFlow";
            this.dataSourceFlow.Data = null;
            this.dataSourceFlow.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.InMemory;
            this.dataSourceFlow.Name = "Data Source Flow";
            // 
            // dataSourceFrequency
            // 
            this.dataSourceFrequency.ComponentName = "dataSourceFrequency";
            this.dataSourceFrequency.Data = null;
            this.dataSourceFrequency.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.InMemory;
            this.dataSourceFrequency.Name = "Data Source Frequency";
            // 
            // dataSourceByActivity
            // 
            this.dataSourceByActivity.ComponentName = "dataSourceByActivity";
            this.dataSourceByActivity.Data = null;
            this.dataSourceByActivity.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.InMemory;
            this.dataSourceByActivity.Name = "Data Source by Activity";
            // 
            // dataSourceCards
            // 
            this.dataSourceCards.ComponentName = "dataSourceCards";
            this.dataSourceCards.Data = null;
            this.dataSourceCards.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.InMemory;
            this.dataSourceCards.Name = "Data Source Cards";
            // 
            // dataSourceByPayments
            // 
            this.dataSourceByPayments.ComponentName = "dataSourceByPayments";
            this.dataSourceByPayments.Data = null;
            this.dataSourceByPayments.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.InMemory;
            this.dataSourceByPayments.Name = "Data Source By Payments";
            // 
            // dataSourceProspect
            // 
            this.dataSourceProspect.ComponentName = "dataSourceProspect";
            this.dataSourceProspect.Data = null;
            this.dataSourceProspect.DataProcessingMode = DevExpress.DashboardCommon.DataProcessingMode.InMemory;
            this.dataSourceProspect.Name = "Data Source Prospects";
            // 
            // dimension24
            // 
            dimension24.DataMember = "CreateDate";
            dimension24.DateTimeGroupInterval = DevExpress.DashboardCommon.DateTimeGroupInterval.MonthYear;
            dimension24.Name = "Periodo";
            dimension24.SortOrder = DevExpress.DashboardCommon.DimensionSortOrder.Ascending;
            this.chartDashboardItem2.Arguments.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension24});
            this.chartDashboardItem2.AxisX.Reverse = true;
            this.chartDashboardItem2.AxisX.TitleVisible = false;
            this.chartDashboardItem2.ComponentName = "chartDashboardItem2";
            dimension25.DataMember = "EmployeeName";
            measure20.DataMember = "Total";
            measure20.Name = "Valor";
            this.chartDashboardItem2.DataItemRepository.Clear();
            this.chartDashboardItem2.DataItemRepository.Add(dimension25, "DataItem2");
            this.chartDashboardItem2.DataItemRepository.Add(measure20, "DataItem1");
            this.chartDashboardItem2.DataItemRepository.Add(dimension24, "DataItem0");
            this.chartDashboardItem2.DataSource = this.dataSourceByCreateDate;
            this.chartDashboardItem2.IgnoreMasterFilters = false;
            this.chartDashboardItem2.InteractivityOptions.MasterFilterMode = DevExpress.DashboardCommon.DashboardItemMasterFilterMode.Multiple;
            this.chartDashboardItem2.Name = "Treinos por Professor";
            chartPane4.Name = "Pane 1";
            chartPane4.PrimaryAxisY.Reverse = true;
            chartPane4.PrimaryAxisY.ShowGridLines = true;
            chartPane4.PrimaryAxisY.Title = "Valor";
            chartPane4.PrimaryAxisY.TitleVisible = true;
            chartPane4.SecondaryAxisY.ShowGridLines = false;
            chartPane4.SecondaryAxisY.TitleVisible = true;
            simpleSeries5.SeriesType = DevExpress.DashboardCommon.SimpleSeriesType.Line;
            simpleSeries5.AddDataItem("Value", measure20);
            chartPane4.Series.AddRange(new DevExpress.DashboardCommon.ChartSeries[] {
            simpleSeries5});
            this.chartDashboardItem2.Panes.AddRange(new DevExpress.DashboardCommon.ChartPane[] {
            chartPane4});
            this.chartDashboardItem2.SeriesDimensions.AddRange(new DevExpress.DashboardCommon.Dimension[] {
            dimension25});
            this.chartDashboardItem2.ShowCaption = true;
            // 
            // FichesDashboard
            // 
            this.DataLoading += new DevExpress.DashboardCommon.DashboardDataLoadingEventHandler(this.FichesDashboard_DataLoading);
            this.DataSources.AddRange(new DevExpress.DashboardCommon.DataSource[] {
            this.dataSourceSummary,
            this.dataSourceFlow,
            this.dataSourceProspect,
            this.dataSourceFrequency,
            this.dataSourceCards,
            this.dataSourceByActivity,
            this.dataSourceByPayments,
            this.dataSourceByCreateDate});
            this.Items.AddRange(new DevExpress.DashboardCommon.DashboardItem[] {
            this.pieDashboardItem4,
            this.pieDashboardItem1,
            this.chartDashboardItem1,
            this.chartDashboardItem2});
            dashboardLayoutItem7.DashboardItem = this.chartDashboardItem1;
            dashboardLayoutItem7.Weight = 69.32692307692308D;
            dashboardLayoutItem8.DashboardItem = this.pieDashboardItem4;
            dashboardLayoutItem8.Weight = 30.673076923076923D;
            dashboardLayoutGroup9.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem7,
            dashboardLayoutItem8});
            dashboardLayoutGroup9.Weight = 49.87146529562982D;
            dashboardLayoutItem9.DashboardItem = this.chartDashboardItem2;
            dashboardLayoutItem9.Weight = 69.32692307692308D;
            dashboardLayoutItem10.DashboardItem = this.pieDashboardItem1;
            dashboardLayoutItem10.Weight = 30.673076923076923D;
            dashboardLayoutGroup10.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutItem9,
            dashboardLayoutItem10});
            dashboardLayoutGroup10.Weight = 50.12853470437018D;
            dashboardLayoutGroup8.ChildNodes.AddRange(new DevExpress.DashboardCommon.DashboardLayoutNode[] {
            dashboardLayoutGroup9,
            dashboardLayoutGroup10});
            dashboardLayoutGroup8.Orientation = DevExpress.DashboardCommon.DashboardLayoutGroupOrientation.Vertical;
            this.LayoutRoot = dashboardLayoutGroup8;
            this.Title.Text = "Treinos";
            ((System.ComponentModel.ISupportInitialize)(dimension6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByCreateDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieDashboardItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceCards)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceByPayments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSourceProspect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dimension25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(measure20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDashboardItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private DevExpress.DashboardCommon.DataSource dataSourceSummary;
        private DevExpress.DashboardCommon.DataSource dataSourceFlow;
        private DevExpress.DashboardCommon.DataSource dataSourceProspect;
        private DevExpress.DashboardCommon.DataSource dataSourceFrequency;
        private DevExpress.DashboardCommon.DataSource dataSourceCards;
        private DevExpress.DashboardCommon.DataSource dataSourceByActivity;
        private DevExpress.DashboardCommon.DataSource dataSourceByPayments;
        /// <summary>
        /// The four dashboard items read only this source.
        /// </summary>
        private DevExpress.DashboardCommon.DataSource dataSourceByCreateDate;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem4;
        private DevExpress.DashboardCommon.PieDashboardItem pieDashboardItem1;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem1;
        private DevExpress.DashboardCommon.ChartDashboardItem chartDashboardItem2;

    }
}
