using System;

namespace Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls
{
    /// <summary>
    /// Marks a ReportPageUserControl as a page of the reports section: the group it belongs to and
    /// the title of its tab.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ReportPageAttribute : Attribute
    {
        public ReportPageAttribute(string group, string title)
        {
            Group = group;
            Title = title;
        }

        public string Group { get; private set; }

        public string Title { get; private set; }
    }
}
