using System.Windows.Forms;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// The Overview module's dashboards as the start screen uses them, through the module that
    /// registers itself in OverviewPluginBridge.Manager (null when it is not loaded).
    /// </summary>
    public interface IOverviewPlugin
    {
        Control GetDashboards();
        void LoadDashboard(Control control);
        void AbortDashboards();
        void ClearDashboardPointers();
    }

    public class OverviewPluginBridge : SingletonPattern<OverviewPluginBridge>
    {
        public IOverviewPlugin Manager { get; set; }
    }
}
