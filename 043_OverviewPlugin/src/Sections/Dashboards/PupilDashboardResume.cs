/*
 * Holds a total, a date, a description and a double-valued order as plain settable properties.
 */
using System;

namespace OverviewPlugin.Sections.Dashboards
{
    class PupilDashboardResume
    {
        public int Total { get; set; }

        public DateTime Date { get; set; }

        public String Description { get; set; }

        public Double Order { get; set; }
    }
}
