namespace OverviewPlugin.Sections.Dashboards
{
    /// <summary>
    /// Values of GeneralDashboard.GroupBy: 0 groups the period charts by month, any other value by
    /// year.
    /// </summary>
    public static class DashboardGroupDateBy
    {
        public const int Month = 0;
        public const int Year = 1;
    }
}
