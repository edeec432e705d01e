// A stand-in for DevExpress Dashboard (DevExpress.DashboardWin), which is proprietary and not served:
// the viewer control. It loads the rows of each data source through the dashboard's DataLoading event and
// draws every item of the layout: charts and pies with the served ZedGraph, cards as text.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.DashboardCommon;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace DevExpress.DashboardWin
{
    public enum DashboardPrintingFilterState { Default, None }

    public class DashboardPrintingDocumentContentOptions
    {
        public DashboardPrintingFilterState FilterState { get; set; }
    }

    public class DashboardPrintingFontInfo
    {
        public byte GdiCharSet { get; set; }
        public string Name { get; set; }
    }

    public class DashboardPrintingOptions
    {
        private readonly DashboardPrintingDocumentContentOptions _documentContentOptions = new DashboardPrintingDocumentContentOptions();
        private readonly DashboardPrintingFontInfo _fontInfo = new DashboardPrintingFontInfo();

        /// <summary>
        /// Nothing in this stub reads these options, because it neither prints nor exports.
        /// DevExpress uses them when the viewer prints or exports a dashboard.
        /// </summary>
        public DashboardPrintingDocumentContentOptions DocumentContentOptions { get { return _documentContentOptions; } }
        public DashboardPrintingFontInfo FontInfo { get { return _fontInfo; } }
    }

    public class DashboardViewer : UserControl, ISupportInitialize
    {
        private static readonly Color[] Palette =
        {
            Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple,
            Color.Goldenrod, Color.Teal, Color.SaddleBrown, Color.HotPink, Color.SlateGray
        };

        private readonly DashboardPrintingOptions _printingOptions = new DashboardPrintingOptions();
        private readonly Dictionary<DashboardItem, Control> _itemControls = new Dictionary<DashboardItem, Control>();
        private readonly Label _lblTitle = new Label();
        private readonly Panel _pnlItems = new Panel();
        private Dashboard _dashboard;
        private Type _dashboardSource;

        public DashboardViewer()
        {
            BackColor = Color.White;
            _lblTitle.Dock = DockStyle.Top;
            _lblTitle.Height = 24;
            _lblTitle.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            _lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            _pnlItems.Dock = DockStyle.Fill;
            _pnlItems.Resize += (sender, args) => ArrangeItems();
            Controls.Add(_pnlItems);
            Controls.Add(_lblTitle);
        }

        public DashboardViewer(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public DashboardPrintingOptions PrintingOptions
        {
            get { return _printingOptions; }
        }

        /// <summary>
        /// The dashboard class to show; setting it creates one and shows it.
        /// </summary>
        public Type DashboardSource
        {
            get { return _dashboardSource; }
            set
            {
                _dashboardSource = value;
                if (value != null)
                    Dashboard = (Dashboard)Activator.CreateInstance(value);
            }
        }

        /// <summary>
        /// Setting a dashboard loads its data and draws it.
        /// </summary>
        public Dashboard Dashboard
        {
            get { return _dashboard; }
            set
            {
                _dashboard = value;
                if (value != null)
                {
                    value.RaiseDashboardLoading();
                    value.LoadData();
                }
                Draw();
            }
        }

        /// <summary>
        /// Asks the dashboard for its rows again and redraws. Callable from any thread; the
        /// drawing runs on the viewer's thread.
        /// </summary>
        public void ReloadData()
        {
            if (_dashboard == null)
                return;
            _dashboard.LoadData();
            Draw();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private void Draw()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Draw));
                return;
            }

            _pnlItems.SuspendLayout();
            foreach (var control in _itemControls.Values)
            {
                _pnlItems.Controls.Remove(control);
                control.Dispose();
            }
            _itemControls.Clear();
            _lblTitle.Text = _dashboard == null ? string.Empty : _dashboard.Title.Text;

            if (_dashboard != null)
            {
                foreach (var item in _dashboard.Items)
                {
                    var control = CreateItemControl(item);
                    _itemControls[item] = control;
                    _pnlItems.Controls.Add(control);
                }
            }
            ArrangeItems();
            _pnlItems.ResumeLayout(true);
        }

        private void ArrangeItems()
        {
            if (_dashboard == null || _itemControls.Count == 0)
                return;
            var area = _pnlItems.ClientRectangle;
            if (_dashboard.LayoutRoot != null)
            {
                Arrange(_dashboard.LayoutRoot, area);
                return;
            }
            // Without a layout the items are stacked one below the other.
            var height = area.Height / _itemControls.Count;
            var top = area.Top;
            foreach (var item in _dashboard.Items)
            {
                _itemControls[item].Bounds = new Rectangle(area.Left, top, area.Width, height);
                top += height;
            }
        }

        /// <summary>
        /// Shares the node's rectangle among its children by weight, side by side or one below
        /// the other as the group's orientation says.
        /// </summary>
        private void Arrange(DashboardLayoutNode node, Rectangle area)
        {
            var layoutItem = node as DashboardLayoutItem;
            if (layoutItem != null)
            {
                Control control;
                if (layoutItem.DashboardItem != null && _itemControls.TryGetValue(layoutItem.DashboardItem, out control))
                    control.Bounds = Rectangle.Inflate(area, -2, -2);
                return;
            }
            var group = (DashboardLayoutGroup)node;
            if (group.ChildNodes.Count == 0)
                return;
            var total = group.ChildNodes.Sum(child => child.Weight > 0 ? child.Weight : 1);
            var vertical = group.Orientation == DashboardLayoutGroupOrientation.Vertical;
            double offset = 0;
            foreach (var child in group.ChildNodes)
            {
                var share = (child.Weight > 0 ? child.Weight : 1) / total;
                Rectangle part;
                if (vertical)
                {
                    part = new Rectangle(area.Left, area.Top + (int)(offset * area.Height), area.Width, (int)Math.Ceiling(share * area.Height));
                }
                else
                {
                    part = new Rectangle(area.Left + (int)(offset * area.Width), area.Top, (int)Math.Ceiling(share * area.Width), area.Height);
                }
                offset += share;
                Arrange(child, part);
            }
        }

        private Control CreateItemControl(DashboardItem item)
        {
            var chart = item as ChartDashboardItem;
            if (chart != null) return CreateChart(chart);
            var pie = item as PieDashboardItem;
            if (pie != null) return CreatePie(pie);
            return CreateCards((CardDashboardItem)item);
        }

        /// <summary>
        /// Paints a ZedGraph pane to its size. (ZedGraphControl is not used: it moves its scroll
        /// bars on every paint, and Mono's X11 driver can hang scrolling a window while another
        /// thread runs a message loop.)
        /// </summary>
        private class GraphControl : Control
        {
            public readonly GraphPane GraphPane = new GraphPane();

            public GraphControl()
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
                BackColor = Color.White;
            }

            public void AxisChange()
            {
                using (var bitmap = new Bitmap(1, 1))
                using (var g = Graphics.FromImage(bitmap))
                    GraphPane.AxisChange(g);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                if (ClientSize.Width < 20 || ClientSize.Height < 20)
                    return;
                GraphPane.Rect = new RectangleF(0, 0, ClientSize.Width, ClientSize.Height);
                GraphPane.AxisChange(e.Graphics);
                GraphPane.Draw(e.Graphics);
            }
        }

        private static GraphControl NewGraph(DashboardItem item)
        {
            var graph = new GraphControl();
            var pane = graph.GraphPane;
            pane.Title.Text = item.Name ?? string.Empty;
            pane.Title.IsVisible = item.ShowCaption;
            pane.Title.FontSpec.Size = 11;
            pane.Legend.FontSpec.Size = 9;
            pane.Legend.Position = LegendPos.Right;
            return graph;
        }

        /// <summary>
        /// One point per argument group; one curve (or bar) per series group and series of the
        /// panes, valued by the series' measure over the rows of both groups.
        /// </summary>
        private static Control CreateChart(ChartDashboardItem item)
        {
            var graph = NewGraph(item);
            var pane = graph.GraphPane;
            var rows = item.Rows;
            // Only the first argument and the first series dimension are drawn. DevExpress builds
            // a hierarchy from all of them.
            var argument = item.Arguments.FirstOrDefault();
            var seriesDimension = item.SeriesDimensions.FirstOrDefault();
            var argumentGroups = Grouping.By(rows, argument);
            var seriesGroups = Grouping.By(rows, seriesDimension);

            pane.XAxis.Type = AxisType.Text;
            pane.XAxis.Scale.TextLabels = argumentGroups.Select(g => argument == null ? string.Empty : argument.Format(g.Key)).ToArray();
            pane.XAxis.Scale.IsReverse = item.AxisX.Reverse;
            pane.XAxis.Title.Text = argument == null ? string.Empty : argument.Caption;
            pane.XAxis.Title.IsVisible = item.AxisX.TitleVisible;
            var x = Enumerable.Range(1, argumentGroups.Count).Select(i => (double)i).ToArray();

            var color = 0;
            // All panes draw into one ZedGraph pane, and each pane's primary axis settings
            // overwrite those of the pane before it. DevExpress draws each pane separately with
            // its own axes.
            foreach (var chartPane in item.Panes)
            {
                pane.YAxis.Title.Text = chartPane.PrimaryAxisY.Title ?? string.Empty;
                pane.YAxis.Title.IsVisible = chartPane.PrimaryAxisY.TitleVisible && !string.IsNullOrEmpty(chartPane.PrimaryAxisY.Title);
                pane.YAxis.MajorGrid.IsVisible = chartPane.PrimaryAxisY.ShowGridLines;
                pane.YAxis.Scale.IsReverse = chartPane.PrimaryAxisY.Reverse;

                foreach (var series in chartPane.Series.OfType<SimpleSeries>())
                {
                    var measure = series.Value;
                    if (measure == null) continue;
                    foreach (var seriesGroup in seriesGroups)
                    {
                        var y = argumentGroups
                            .Select(g => measure.Summarize(g.Value.Where(row => seriesDimension == null || Equals(seriesDimension.GroupOf(row), seriesGroup.Key))))
                            .ToArray();
                        var name = seriesDimension != null
                            ? seriesDimension.Format(seriesGroup.Key)
                            : (series.Name ?? measure.Caption);
                        var curveColor = Palette[color++ % Palette.Length];
                        if (series.SeriesType == SimpleSeriesType.StackedBar)
                        {
                            pane.AddBar(name, x, y, curveColor).Bar.Fill = new Fill(curveColor);
                            pane.BarSettings.Type = BarType.Stack;
                        }
                        else
                        {
                            pane.AddCurve(name, x, y, curveColor, series.ShowPointMarkers ? SymbolType.Circle : SymbolType.None);
                        }
                    }
                }
            }
            pane.Legend.IsVisible = pane.CurveList.Count > 1;
            graph.AxisChange();
            return graph;
        }

        /// <summary>
        /// One slice per argument group, valued by the first measure.
        /// </summary>
        private static Control CreatePie(PieDashboardItem item)
        {
            var graph = NewGraph(item);
            var pane = graph.GraphPane;
            var argument = item.Arguments.FirstOrDefault();
            var measure = item.Values.FirstOrDefault();
            if (measure != null)
            {
                var color = 0;
                foreach (var group in Grouping.By(item.Rows, argument))
                {
                    var label = argument == null ? measure.Caption : argument.Format(group.Key);
                    pane.AddPieSlice(measure.Summarize(group.Value), Palette[color++ % Palette.Length], 0, label);
                }
            }
            graph.AxisChange();
            return graph;
        }

        /// <summary>
        /// One card per series group and card, showing the card's measure over the group's rows.
        /// (No scrolling, as the graphs.)
        /// </summary>
        private static Control CreateCards(CardDashboardItem item)
        {
            var panel = new FlowLayoutPanel { BackColor = Color.White, BorderStyle = BorderStyle.FixedSingle };
            if (item.ShowCaption)
            {
                panel.Controls.Add(new Label { Text = item.Name, AutoSize = true, Font = new Font("Tahoma", 9F, FontStyle.Bold), Margin = new Padding(4) });
                panel.SetFlowBreak(panel.Controls[0], true);
            }
            // SparklineArgument and the sparkline options are ignored, so cards show no sparkline,
            // unlike DevExpress.
            var seriesDimension = item.SeriesDimensions.FirstOrDefault();
            foreach (var group in Grouping.By(item.Rows, seriesDimension))
            {
                foreach (var card in item.Cards)
                {
                    var measure = card.ActualValue;
                    if (measure == null) continue;
                    var caption = seriesDimension != null ? seriesDimension.Format(group.Key) : (card.Name ?? measure.Caption);
                    panel.Controls.Add(new Label
                    {
                        AutoSize = true,
                        Margin = new Padding(6),
                        Text = string.Format("{0}\n{1:#,##0.##}", caption, measure.Summarize(group.Value)),
                        Font = new Font("Tahoma", 9F)
                    });
                }
            }
            return panel;
        }
    }
}
