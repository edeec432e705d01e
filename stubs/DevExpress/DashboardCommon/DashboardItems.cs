// A stand-in for DevExpress Dashboard (DevExpress.DashboardCommon), which is proprietary and not served:
// the chart, pie and card items 043's dashboards declare, and the grouping of their rows that the viewer draws.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.DashboardCommon
{
    public enum DashboardItemMasterFilterMode { None, Multiple }

    public enum SimpleSeriesType { Line, StackedBar }

    public enum SparklineViewType { Line, Bar }

    public class DashboardItemInteractivityOptions
    {
        public DashboardItemMasterFilterMode MasterFilterMode { get; set; }
    }

    public abstract class DashboardItem : ISupportInitialize
    {
        private readonly DataItemRepository _dataItemRepository = new DataItemRepository();
        /// <summary>
        /// These options are only stored here. This stub filters no other item by a selection,
        /// unlike DevExpress, where master filtering lets a selection in this item filter the
        /// others.
        /// </summary>
        private readonly DashboardItemInteractivityOptions _interactivityOptions = new DashboardItemInteractivityOptions();

        public string ComponentName { get; set; }
        public string Name { get; set; }
        public bool ShowCaption { get; set; }
        public DataSource DataSource { get; set; }
        public bool IgnoreMasterFilters { get; set; }
        public bool IsMasterFilterCrossDataSource { get; set; }

        public DataItemRepository DataItemRepository
        {
            get { return _dataItemRepository; }
        }

        public DashboardItemInteractivityOptions InteractivityOptions
        {
            get { return _interactivityOptions; }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        internal List<object> Rows
        {
            get { return DataSource == null ? new List<object>() : DataSource.Rows; }
        }
    }

    public class ChartAxis
    {
        public bool Reverse { get; set; }
        public bool TitleVisible { get; set; }
        public string Title { get; set; }
        public bool ShowGridLines { get; set; }
    }

    public abstract class ChartSeries
    {
        private readonly Dictionary<string, Measure> _dataItems = new Dictionary<string, Measure>();

        public string Name { get; set; }

        public void AddDataItem(string name, Measure measure)
        {
            _dataItems[name] = measure;
        }

        internal Measure Value
        {
            get
            {
                Measure measure;
                return _dataItems.TryGetValue("Value", out measure) ? measure : null;
            }
        }
    }

    public class SimpleSeries : ChartSeries
    {
        public SimpleSeriesType SeriesType { get; set; }
        public bool ShowPointMarkers { get; set; }
    }

    public class ChartPane
    {
        private readonly ChartAxis _primaryAxisY = new ChartAxis();
        private readonly ChartAxis _secondaryAxisY = new ChartAxis();
        private readonly List<ChartSeries> _series = new List<ChartSeries>();

        public string Name { get; set; }
        public ChartAxis PrimaryAxisY { get { return _primaryAxisY; } }
        public ChartAxis SecondaryAxisY { get { return _secondaryAxisY; } }
        public List<ChartSeries> Series { get { return _series; } }
    }

    public class ChartDashboardItem : DashboardItem
    {
        private readonly List<Dimension> _arguments = new List<Dimension>();
        private readonly List<Dimension> _seriesDimensions = new List<Dimension>();
        private readonly List<ChartPane> _panes = new List<ChartPane>();
        private readonly ChartAxis _axisX = new ChartAxis();

        public List<Dimension> Arguments { get { return _arguments; } }
        public List<Dimension> SeriesDimensions { get { return _seriesDimensions; } }
        public List<ChartPane> Panes { get { return _panes; } }
        public ChartAxis AxisX { get { return _axisX; } }
    }

    public class PieDashboardItem : DashboardItem
    {
        private readonly List<Dimension> _arguments = new List<Dimension>();
        private readonly List<Measure> _values = new List<Measure>();

        public List<Dimension> Arguments { get { return _arguments; } }
        public List<Measure> Values { get { return _values; } }
    }

    public class CardSparklineOptions
    {
        public SparklineViewType ViewType { get; set; }
    }

    public class Card
    {
        private readonly Dictionary<string, Measure> _dataItems = new Dictionary<string, Measure>();
        private readonly CardSparklineOptions _sparklineOptions = new CardSparklineOptions();

        public string Name { get; set; }
        public CardSparklineOptions SparklineOptions { get { return _sparklineOptions; } }

        public void AddDataItem(string name, Measure measure)
        {
            _dataItems[name] = measure;
        }

        /// <summary>
        /// Only the "ActualValue" data item is read, so a target value given to the card is
        /// ignored. DevExpress shows the delta between actual and target values.
        /// </summary>
        internal Measure ActualValue
        {
            get
            {
                Measure measure;
                return _dataItems.TryGetValue("ActualValue", out measure) ? measure : null;
            }
        }
    }

    public class CardDashboardItem : DashboardItem
    {
        private readonly List<Card> _cards = new List<Card>();
        private readonly List<Dimension> _seriesDimensions = new List<Dimension>();

        public List<Card> Cards { get { return _cards; } }
        public List<Dimension> SeriesDimensions { get { return _seriesDimensions; } }
        public Dimension SparklineArgument { get; set; }
    }

    /// <summary>
    /// Rows grouped by one dimension (or all in one group without it), ordered as the dimension
    /// says: by value, by a measure's summary, or as first met.
    /// </summary>
    internal static class Grouping
    {
        internal static List<KeyValuePair<object, List<object>>> By(IEnumerable<object> rows, Dimension dimension)
        {
            var groups = new List<KeyValuePair<object, List<object>>>();
            if (dimension == null)
            {
                groups.Add(new KeyValuePair<object, List<object>>(null, rows.ToList()));
                return groups;
            }
            foreach (var row in rows)
            {
                var key = dimension.GroupOf(row);
                var index = groups.FindIndex(g => Equals(g.Key, key));
                if (index < 0)
                    groups.Add(new KeyValuePair<object, List<object>>(key, new List<object> { row }));
                else
                    groups[index].Value.Add(row);
            }
            if (dimension.SortOrder == DimensionSortOrder.None)
                return groups;

            IEnumerable<KeyValuePair<object, List<object>>> ordered;
            if (dimension.SortByMeasure != null)
                ordered = groups.OrderBy(g => dimension.SortByMeasure.Summarize(g.Value));
            else
                ordered = groups.OrderBy(g => g.Key as IComparable, Comparer<IComparable>.Create(CompareKeys));
            if (dimension.SortOrder == DimensionSortOrder.Descending)
                ordered = ordered.Reverse();
            return ordered.ToList();
        }

        private static int CompareKeys(IComparable a, IComparable b)
        {
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            if (a.GetType() != b.GetType())
                return string.CompareOrdinal(a.ToString(), b.ToString());
            return a.CompareTo(b);
        }
    }
}
