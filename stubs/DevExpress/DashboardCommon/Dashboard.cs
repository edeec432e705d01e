// A stand-in for DevExpress Dashboard (DevExpress.DashboardCommon), which is proprietary and not served:
// the dashboard (its data sources, items, layout and title) and the DataLoading event through which 043's
// dashboards hand each data source its rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.DashboardCommon
{
    public enum DashboardLayoutGroupOrientation { Horizontal, Vertical }

    public abstract class DashboardLayoutNode
    {
        public double Weight { get; set; }
    }

    public class DashboardLayoutItem : DashboardLayoutNode
    {
        public DashboardItem DashboardItem { get; set; }
    }

    public class DashboardLayoutGroup : DashboardLayoutNode
    {
        private readonly List<DashboardLayoutNode> _childNodes = new List<DashboardLayoutNode>();

        public List<DashboardLayoutNode> ChildNodes { get { return _childNodes; } }
        public DashboardLayoutGroupOrientation Orientation { get; set; }
    }

    public class DashboardTitle
    {
        public string Text { get; set; }
    }

    public class DashboardDataLoadingEventArgs : EventArgs
    {
        public DashboardDataLoadingEventArgs(DataSource dataSource)
        {
            DataSource = dataSource;
        }

        public DataSource DataSource { get; private set; }
        public object Data { get; set; }
    }

    public delegate void DashboardDataLoadingEventHandler(object sender, DashboardDataLoadingEventArgs e);

    public class Dashboard : Component, ISupportInitialize
    {
        private readonly DashboardTitle _title = new DashboardTitle();
        private readonly List<DataSource> _dataSources = new List<DataSource>();
        private readonly List<DashboardItem> _items = new List<DashboardItem>();

        public DashboardTitle Title { get { return _title; } }
        public List<DataSource> DataSources { get { return _dataSources; } }
        public List<DashboardItem> Items { get { return _items; } }
        public DashboardLayoutGroup LayoutRoot { get; set; }

        public event DashboardDataLoadingEventHandler DataLoading;

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        /// <summary>
        /// Called when a viewer takes the dashboard, before its first data load.
        /// </summary>
        protected virtual void OnDashboardLoading()
        {
        }

        internal void RaiseDashboardLoading()
        {
            OnDashboardLoading();
        }

        /// <summary>
        /// Asks DataLoading for each data source's rows; a source the handler leaves unset has
        /// none.
        /// </summary>
        internal void LoadData()
        {
            foreach (var dataSource in _dataSources)
            {
                var e = new DashboardDataLoadingEventArgs(dataSource);
                var handler = DataLoading;
                if (handler != null) handler(this, e);
                dataSource.Data = e.Data;
            }
        }
    }
}
