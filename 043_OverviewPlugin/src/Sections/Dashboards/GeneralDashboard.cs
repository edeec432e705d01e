/*
 * Feeds the designer-built dashboard items with data when the dashboard raises DataLoading,
 * choosing a query by which data source is asking and running it for the StartDate–EndDate range.
 * Most queries are cached in a field, together with the range they were run for and a
 * TimeoutChecker built with a 60-minute span. A cached result is reused until its checker reports
 * expiry or the requested range changes. GroupBy switches some date axes between month-year and
 * year grouping. Set StartDate and EndDate before data loads, because a StartDate of
 * DateTime.MinValue leaves every source without data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.DashboardCommon;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using ControlsLib.Timers;

namespace OverviewPlugin.Sections.Dashboards
{
    public partial class GeneralDashboard : Dashboard
    {
        /// <summary>
        /// Setting this rewrites the date intervals at once through UpdateGroup: 0 selects
        /// month-year grouping, and any other value selects year grouping.
        /// </summary>
        public int GroupBy
        {
            get { return _groupBy; }
            set { _groupBy = value; UpdateGroup(); }
        }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// When true, DataLoading returns before touching any data source, so items keep whatever
        /// data they already had.
        /// </summary>
        public bool Aborted { get; set; }

        /// <summary>
        /// The cache fields come in groups of checker, previous start, previous end and result, one
        /// group per query. The previous dates start at default(DateTime), so the first real range
        /// always differs and forces a query.
        /// </summary>
        private readonly TimeoutChecker _timeoutCheckerSelectPupilsByFinishMonth = new TimeoutChecker(TimeSpan.FromMinutes(60), true);
        private DateTime _previousStartDateSelectPupilsByFinishMonth;
        private DateTime _previousEndDateSelectPupilsByFinishMonth;
        private IEnumerable<SelectPupilsByFinishMonthModel> _selectPupilsByFinishMonth;

        private DateTime _previousStartDateSelectTotalPupilAccessByDay;
        private DateTime _previousEndDateSelectTotalPupilAccessByDay;
        private readonly TimeoutChecker _timeoutCheckerSelectTotalPupilAccessByDay = new TimeoutChecker(TimeSpan.FromMinutes(60), true);
        private IEnumerable<AccessTicketModel> _selectTotalPupilAccessByDay;

        private readonly TimeoutChecker _timeoutCheckerRelHistoryPupilQueriesSelect = new TimeoutChecker(TimeSpan.FromMinutes(60), true);
        private DateTime _previousStartDateRelHistoryPupilQueriesSelect;
        private DateTime _previousEndDateRelHistoryPupilQueriesSelect;
        private IEnumerable<RelHistoryPupilModel> _relHistoryPupilQueriesSelect;

        /// <summary>
        /// Cache for activity revenue grouped by pay date (last query argument 0). It is shared by
        /// every item bound to dataSourceByActivity.
        /// </summary>
        private readonly TimeoutChecker _timeoutChecker = new TimeoutChecker(TimeSpan.FromMinutes(60), true);
        private IEnumerable<SelectByActivityAndMonthModel> _selectByActivityAndMonthModels;
        private DateTime _previousStartDate;
        private DateTime _previousEndDate;

        /// <summary>
        /// Same query as the group above but with last argument 1. It feeds the daily sales chart,
        /// which groups by CreateDate.
        /// </summary>
        private readonly TimeoutChecker _timeoutCheckerCreateDate = new TimeoutChecker(TimeSpan.FromMinutes(60), true);
        private IEnumerable<SelectByActivityAndMonthModel> _selectByActivityAndMonthModelsCreateDate;
        private DateTime _previousStartDateCreateDate;
        private DateTime _previousEndDateCreateDate;

        /// <summary>
        /// Makes PupilUtil.UpdateHistoryPupilSummary(1) run once per instance, on the first
        /// non-aborted DataLoading, even when no StartDate is set yet.
        /// </summary>
        private bool _pupilstatusUpdated;

        public GeneralDashboard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised once for each data source. The summary refresh runs before any pupil query, so
        /// those queries read the refreshed history.
        /// </summary>
        private void FinancesDashboard_DataLoading(object sender, DashboardDataLoadingEventArgs e)
        {
            if (Aborted)
            {
                return;
            }

            if (!_pupilstatusUpdated)
            {
                PupilUtil.UpdateHistoryPupilSummary(1);
                _pupilstatusUpdated = true;
            }
            // DateTime.MinValue counts as "no range chosen", and in that case e.Data is not
            // assigned for any source.
            if (StartDate != DateTime.MinValue)
            {
                // Matched by reference against the designer fields. Each of the eight registered
                // data sources has its own branch.
                if (e.DataSource == dataSourceSummary)
                {
                    e.Data = GetSummaryDataSourceData();
                }
                else if (e.DataSource == dataSourceFlow)
                {
                    e.Data = GetFlowDataSourceData();
                }
                else if (e.DataSource == dataSourceProspect)
                {
                    e.Data = GetProspectDataSourceData();
                }
                else if (e.DataSource == dataSourceFrequency)
                {
                    e.Data = GetFrequencyDataSourceData();
                }
                else if (e.DataSource == dataSourceCards)
                {
                    e.Data = GetCardsDataSourceData();
                }
                else if (e.DataSource == dataSourceByActivity)
                {
                    e.Data = GetActivityDataSourceData();
                }
                else if (e.DataSource == dataSourceByActivityCreateDate)
                {
                    e.Data = SelectByActivityAndMonthCreateDate(StartDate, EndDate);
                }
                else if (e.DataSource == dataSourceByPayments)
                {
                    e.Data = GetPaymentDataSourceData();
                }
            }
        }

        /// <summary>
        /// Not cached, so this runs the query on every load of dataSourceByPayments. It counts only
        /// the Paid and PaidSchedule statuses.
        /// </summary>
        private object GetPaymentDataSourceData()
        {
            var start = StartDate;
            var end = EndDate;

            var result =
                DealQueries.SelectAverageDaily(start, end,
                    new List<int> { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule });
            return result;

        }

        private object GetActivityDataSourceData()
        {
            return SelectByActivityAndMonth(StartDate, EndDate);
        }

        /// <summary>
        /// The cache is refreshed when the timer has expired or when either date differs from the
        /// previous call. For example, two loads with the same range inside 60 minutes run the
        /// database query only once.
        /// </summary>
        private IEnumerable<SelectByActivityAndMonthModel> SelectByActivityAndMonth(DateTime startDate, DateTime endDate)
        {
            if (_timeoutChecker.Check() || _previousStartDate != startDate || _previousEndDate != endDate)
            {
                _selectByActivityAndMonthModels = DealQueries.SelectByActivityAndMonth(-1, -1, -1, startDate, endDate, new List<int> { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule }, 0);
                _previousStartDate = startDate;
                _previousEndDate = endDate;
                _timeoutChecker.Reset();
            }
            return _selectByActivityAndMonthModels;
        }

        private IEnumerable<SelectByActivityAndMonthModel> SelectByActivityAndMonthCreateDate(DateTime startDate, DateTime endDate)
        {
            if (_timeoutCheckerCreateDate.Check() || _previousStartDateCreateDate != startDate || _previousEndDateCreateDate != endDate)
            {
                _selectByActivityAndMonthModelsCreateDate = DealQueries.SelectByActivityAndMonth(-1, -1, -1, startDate, endDate, new List<int> { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule }, 1);
                _previousStartDateCreateDate = startDate;
                _previousEndDateCreateDate = endDate;
                _timeoutCheckerCreateDate.Reset();
            }
            return _selectByActivityAndMonthModelsCreateDate;
        }

        /// <summary>
        /// Merges the flow rows with finish-month rows mapped into the same PupilDashboardResume
        /// shape, then sorts by Order. Flow rows carry Order 10 or 10 + EnrollStatus, while mapped
        /// rows carry their Status value as Order. Union drops rows that compare equal.
        /// </summary>
        private object GetCardsDataSourceData()
        {
            var lstFlowPupils = GetFlowDataSourceData();
            var lstFinalPupils =
                SelectPupilsByFinishMonth(StartDate, EndDate).Select(
                    item => new PupilDashboardResume { Total = item.Quantity, Date = item.Date, Description = item.StrStatus, Order = item.Status });
            return lstFlowPupils.Union(lstFinalPupils).OrderBy(item => item.Order);
        }

        private object GetFrequencyDataSourceData()
        {
            return SelectTotalPupilAccessByDay(StartDate, EndDate);
        }

        /// <summary>
        /// The query reads the StartDate and EndDate properties, not the parameters. Its only
        /// caller passes those same properties, so the cached range still matches the data.
        /// </summary>
        private IEnumerable<AccessTicketModel> SelectTotalPupilAccessByDay(DateTime startDate, DateTime endDate)
        {
            if (_timeoutCheckerSelectTotalPupilAccessByDay.Check() || _previousStartDateSelectTotalPupilAccessByDay != startDate || _previousEndDateSelectTotalPupilAccessByDay != endDate)
            {
                _selectTotalPupilAccessByDay = AccessTicketQueries.SelectTotalPupilAccessByDay(StartDate, EndDate);
                _previousStartDateSelectTotalPupilAccessByDay = startDate;
                _previousEndDateSelectTotalPupilAccessByDay = endDate;
                _timeoutCheckerSelectTotalPupilAccessByDay.Reset();
            }
            return _selectTotalPupilAccessByDay;
        }

        /// <summary>
        /// Keeps only Normal and Fellow pupils. It shares the finish-month cache with the prospect
        /// and cards sources, so all three cost one query per range.
        /// </summary>
        private object GetSummaryDataSourceData()
        {
            return
                SelectPupilsByFinishMonth(StartDate, EndDate).Where(
                    item => item.Status == Constants.PupilStatus.Normal || item.Status == Constants.PupilStatus.Fellow);
        }

        protected override void OnDashboardLoading()
        {
            base.OnDashboardLoading();
        }

        /// <summary>
        /// Keeps only Prospect and Evaluation pupils, reusing the same cached finish-month rows.
        /// </summary>
        private object GetProspectDataSourceData()
        {
            return
                SelectPupilsByFinishMonth(StartDate, EndDate).Where(
                    item => item.Status == Constants.PupilStatus.Prospect || item.Status == Constants.PupilStatus.Evaluation);
        }

        /// <summary>
        /// Cached like the other selectors: the query is rerun on timer expiry or when the range
        /// changes, and otherwise the stored sequence is returned.
        /// </summary>
        private IEnumerable<SelectPupilsByFinishMonthModel> SelectPupilsByFinishMonth(DateTime startDate, DateTime endDate)
        {
            if (_timeoutCheckerSelectPupilsByFinishMonth.Check() || _previousStartDateSelectPupilsByFinishMonth != startDate || _previousEndDateSelectPupilsByFinishMonth != endDate)
            {
                _selectPupilsByFinishMonth = HistoryPupilSummaryQueries.SelectPupilsByFinishMonth(startDate, endDate);
                _previousStartDateSelectPupilsByFinishMonth = startDate;
                _previousEndDateSelectPupilsByFinishMonth = endDate;
                _timeoutCheckerSelectPupilsByFinishMonth.Reset();
            }
            return _selectPupilsByFinishMonth;
        }

        /// <summary>
        /// Builds one combined row per date for new and returning pupils, plus one row per date and
        /// enroll status. For example, a date with two status-1 rows and one status-2 row yields
        /// Total 3 with Order 10, Total 2 with Order 11 and Total 1 with Order 12.
        /// </summary>
        private IEnumerable<PupilDashboardResume> GetFlowDataSourceData()
        {
            IEnumerable<RelHistoryPupilModel> select = RelHistoryPupilQueriesSelect(StartDate, EndDate);
            // Materialized with ToArray so the two groupings below filter the cached sequence only
            // once.
            RelHistoryPupilModel[] enrolled = select.Where(l => l.EnrollStatus > 0).ToArray();
            IEnumerable<PupilDashboardResume> flowRegs =
                enrolled.Where(l => l.EnrollStatus == 1 || l.EnrollStatus == 2)
                          .GroupBy(l => l.Date)
                          .Select(
                              g =>
                              new PupilDashboardResume
                              {
                                  Total = g.Count(),
                                  Date = g.Key,
                                  Description = "Alunos Regressos e Novos",
                                  Order = 10
                              });
            // The Description comes from the enum's description. Order is offset by 10 so these
            // rows sort after the combined row and do not collide with finish-month Status orders
            // in the cards source.
            IEnumerable<PupilDashboardResume> status =
                enrolled.GroupBy(l => new { l.Date, l.EnrollStatus })
                .Select(
                    g =>
                    new PupilDashboardResume
                    {
                        Total = g.Count(),
                        Date = g.Key.Date,
                        Description = ((EnumPupilEnrollStatus)g.Key.EnrollStatus).GetDescription(),
                        Order = 10 + g.Key.EnrollStatus
                    });
            return flowRegs.Union(status);
        }

        /// <summary>
        /// Caches the pupil history rows behind the flow and cards sources, using the same
        /// expiry-or-range-change rule as the other selectors.
        /// </summary>
        private IEnumerable<RelHistoryPupilModel> RelHistoryPupilQueriesSelect(DateTime startDate, DateTime endDate)
        {
            if (_timeoutCheckerRelHistoryPupilQueriesSelect.Check() || _previousStartDateRelHistoryPupilQueriesSelect != startDate || _previousEndDateRelHistoryPupilQueriesSelect != endDate)
            {
                _relHistoryPupilQueriesSelect = RelHistoryPupilQueries.Select(startDate, endDate);
                _previousStartDateRelHistoryPupilQueriesSelect = startDate;
                _previousEndDateRelHistoryPupilQueriesSelect = endDate;
                _timeoutCheckerRelHistoryPupilQueriesSelect.Reset();
            }
            return _relHistoryPupilQueriesSelect;
        }

        /// <summary>
        /// Backing field for GroupBy. It defaults to 0 (month-year) and changes only through the
        /// property setter.
        /// </summary>
        private int _groupBy;

        /// <summary>
        /// Arguments[0] assumes each chart has the single argument added in InitializeComponent.
        /// The cards' sparkline dimensions, designed with Month grouping, become MonthYear or Year
        /// after the first set. Items not named here keep their designer intervals.
        /// </summary>
        private void UpdateGroup()
        {
            chartDashboardItem1.Arguments[0].DateTimeGroupInterval =
                _groupBy == 0 ? DateTimeGroupInterval.MonthYear : DateTimeGroupInterval.Year;

            if (_groupBy == 0)
            {
                chartFinancesDashboardItem1.Arguments[0].DateTimeGroupInterval =
                DateTimeGroupInterval.MonthYear;

                cardFinancesDashboardItem2.SparklineArgument.DateTimeGroupInterval = DateTimeGroupInterval.MonthYear;
                cardFinancesDashboardItem3.SparklineArgument.DateTimeGroupInterval = DateTimeGroupInterval.MonthYear;
            }
            else
            {
                chartFinancesDashboardItem1.Arguments[0].DateTimeGroupInterval =
                DateTimeGroupInterval.Year;

                cardFinancesDashboardItem2.SparklineArgument.DateTimeGroupInterval = DateTimeGroupInterval.Year;
                cardFinancesDashboardItem3.SparklineArgument.DateTimeGroupInterval = DateTimeGroupInterval.Year;
            }
        }
    }
}
