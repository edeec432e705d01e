/*
 * Supplies the sales data for the dashboard whose charts and pies InitializeComponent builds. When
 * the dashboard raises DataLoading, the handler passes it sales models queried with the current
 * filter properties: StartDate, EndDate, EmployeeId, FidelityPeriod and EmployeeFilterType. While
 * StartDate is still DateTime.MinValue, no data is supplied. Query results are cached and reused
 * until a filter value changes or the 60-minute timeout checker reports expiry.
 */
using ControlsLib.Timers;
using DevExpress.DashboardCommon;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.Util;
using System;
using System.Collections.Generic;
using Caldazo.Academy.Lib.EnumsUtil;

namespace OverviewPlugin.Sections.Dashboards
{
    public partial class SalesDashboard : Dashboard
    {
        private TimeoutChecker _timeoutChecker;

        public int Year
        {
            get => _year;
            set => _year = value;
        }

        private int _year = DateTime.Now.Year;
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long EmployeeId { get; set; }
        public short FidelityPeriod { get; set; }
        public EnumEmployeeFilterType EmployeeFilterType { get; set; }

        private IEnumerable<SalesDashboardModel> _salesDashboardModels;
        private DateTime _previousStartDate, _previousEndDate;
        private long _previousEmployeeId;
        private short _previousFidelityPeriod;
        private EnumEmployeeFilterType _previousEmployeeFilterType;


        public SalesDashboard()
        {
            // This checker limits how long a cached query result is reused; see
            // SalesDashboardModelSelect.
            _timeoutChecker = new TimeoutChecker(TimeSpan.FromMinutes(60), true);            
            InitializeComponent();
        }

        private void SalesDashboard_DataLoading(object sender, DashboardDataLoadingEventArgs e)
        {
            // A StartDate still at its default means no filter has been set yet, so e.Data is left
            // untouched.
            if (StartDate != DateTime.MinValue)
            {
                e.Data = GetSalesDataSourceData();
            }
        }

        private object GetSalesDataSourceData()
        {
            // Properties are read into locals once, so the query and the cache comparison use the
            // same filter values.
            var startDate = StartDate;
            var endDate = EndDate;
            var employeeFilterType = EmployeeFilterType;
            var period = FidelityPeriod;

            var employeeId = EmployeeId;

            var result = SalesDashboardModelSelect(startDate, endDate, employeeFilterType, employeeId, period,
                new List<int> {Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule});

            return result;
        }

        private IEnumerable<SalesDashboardModel> SalesDashboardModelSelect(DateTime startDate, DateTime endDate,
            EnumEmployeeFilterType employeeFilterType, long employeeId, short period, List<int> listPaymentTypes)
        {
            // On the first call the previous start date is still DateTime.MinValue, while the
            // handler only calls with a different StartDate, so the first load always queries.
            if (_timeoutChecker.Check() || _previousStartDate != startDate || _previousEndDate != endDate ||
                _previousEmployeeId != employeeId || _previousFidelityPeriod != period ||
                _previousEmployeeFilterType != employeeFilterType)
            {
                _salesDashboardModels =
                    DealQueries.SelectToSalesDashboard(startDate, endDate, employeeFilterType, employeeId, period,
                    new List<int> { Constants.PayStatus.Paid, Constants.PayStatus.PaidSchedule });


                // Filters are recorded and the timer reset only after the query returns; if it
                // throws, the next load queries again.
                _previousStartDate = startDate;
                _previousEndDate = endDate;
                _previousEmployeeId = employeeId;
                _previousFidelityPeriod = period;
                _previousEmployeeFilterType = employeeFilterType;
                _timeoutChecker.Reset();
            }

            // When nothing changed and the timeout has not expired, the same cached sequence from
            // the last query is returned.
            return _salesDashboardModels;
        }
    }
}
