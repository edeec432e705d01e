// A stand-in for DevExpress Dashboard (DevExpress.DashboardCommon), which is proprietary and not served:
// the data items (dimensions and measures) and data sources 043's dashboards declare, with the enums they set.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.DashboardCommon
{
    public enum DataProcessingMode { Client, InMemory }

    public enum DateTimeGroupInterval { Year, Month, MonthYear, DayMonthYear }

    public enum SummaryType { Sum, Average }

    public enum DimensionSortOrder { Ascending, Descending, None }

    /// <summary>
    /// A field of the data source's rows (a public property named DataMember), shown under Name.
    /// </summary>
    public abstract class DataItem : ISupportInitialize
    {
        public string DataMember { get; set; }
        public string Name { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>
        /// The row's DataMember value; null when the row has no such property.
        /// </summary>
        internal object ValueOf(object row)
        {
            if (row == null || string.IsNullOrEmpty(DataMember)) return null;
            var property = row.GetType().GetProperty(DataMember);
            return property == null ? null : property.GetValue(row, null);
        }

        internal string Caption
        {
            get { return string.IsNullOrEmpty(Name) ? DataMember : Name; }
        }
    }

    /// <summary>
    /// Groups rows by a field; dates are grouped by DateTimeGroupInterval.
    /// </summary>
    public class Dimension : DataItem
    {
        public Dimension()
        {
            DateTimeGroupInterval = DateTimeGroupInterval.Year;
            SortOrder = DimensionSortOrder.Ascending;
        }

        public DateTimeGroupInterval DateTimeGroupInterval { get; set; }
        public DimensionSortOrder SortOrder { get; set; }
        /// <summary>
        /// When set, the groups are ordered by this measure's summary instead of by their value.
        /// </summary>
        public Measure SortByMeasure { get; set; }

        /// <summary>
        /// The group a row falls in: the date cut to the interval, or the value itself.
        /// </summary>
        internal object GroupOf(object row)
        {
            var value = ValueOf(row);
            if (!(value is DateTime)) return value;
            var date = (DateTime)value;
            switch (DateTimeGroupInterval)
            {
                case DateTimeGroupInterval.Year: return new DateTime(date.Year, 1, 1);
                case DateTimeGroupInterval.Month: return date.Month;
                case DateTimeGroupInterval.MonthYear: return new DateTime(date.Year, date.Month, 1);
                default: return date.Date;
            }
        }

        internal string Format(object group)
        {
            if (group == null) return string.Empty;
            if (group is DateTime)
            {
                var date = (DateTime)group;
                switch (DateTimeGroupInterval)
                {
                    case DateTimeGroupInterval.Year: return date.ToString("yyyy");
                    case DateTimeGroupInterval.MonthYear: return date.ToString("MM/yyyy");
                    default: return date.ToString("dd/MM/yyyy");
                }
            }
            if (DateTimeGroupInterval == DateTimeGroupInterval.Month && group is int)
                return ((int)group).ToString("00");
            return Convert.ToString(group);
        }
    }

    /// <summary>
    /// A numeric field summed (or averaged) over the rows of a group.
    /// </summary>
    public class Measure : DataItem
    {
        public SummaryType SummaryType { get; set; }

        internal double Summarize(IEnumerable<object> rows)
        {
            double total = 0;
            int count = 0;
            foreach (var row in rows)
            {
                var value = ValueOf(row);
                if (value == null) continue;
                total += Convert.ToDouble(value);
                count++;
            }
            if (SummaryType == SummaryType.Average)
                return count == 0 ? 0 : total / count;
            return total;
        }
    }

    /// <summary>
    /// Rows a dashboard's items read; Data is given by the dashboard's DataLoading handler.
    /// </summary>
    public class DataSource : ISupportInitialize
    {
        public string ComponentName { get; set; }
        public string Name { get; set; }
        public object Data { get; set; }
        public DataProcessingMode DataProcessingMode { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>
        /// Data as rows: an enumerable's items, or nothing.
        /// </summary>
        internal List<object> Rows
        {
            get
            {
                var rows = new List<object>();
                var enumerable = Data as System.Collections.IEnumerable;
                if (enumerable != null && !(Data is string))
                    foreach (var row in enumerable) rows.Add(row);
                return rows;
            }
        }
    }

    public class DataItemRepository
    {
        private readonly Dictionary<string, DataItem> _items = new Dictionary<string, DataItem>();

        public void Clear()
        {
            _items.Clear();
        }

        public void Add(DataItem dataItem, string uniqueName)
        {
            _items[uniqueName] = dataItem;
        }
    }
}
