/*
 * The contract each loaded plugin implements. AppLoader creates the plugin, calls
 * StartBackgroundProcesses at once, sorts plugins by Order in ascending order, and passes
 * command-line arguments through LoadMainArgs. The other members cover the plugin's UI: its icon,
 * sections, menu, status bar, splitter distance and access check.
 */
using System;
using System.Collections.Generic;
using Caldazo.Academy.Lib.Security;
using Caldazo.Academy.Lib.Sections;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using TalnoZa.Sections;
using Caldazo.Academy.AppContainerShareLib.Security;

namespace Caldazo.Academy.AppContainerShareLib.Plugin
{
    public interface IAppPlugin : System.IDisposable
    {
        void Main(IUserAppCredentials credentials);
        IAppStatus ProcessStatus(IUserAppCredentials credentials);
        string Name { get; }
        Image Icon { get; }
        List<SectionControl> SectionList { get; }
        void LoadSections();
        void LoadMenu(MenuStrip menuStrip);
        ISectionManager SectionManager { get; set; }
        int Order { get; }
        int DefaultSplitterDistance { get; }
        void StartBackgroundProcesses();
        void UpdateStatusBar(StatusStrip statusStrip, NotifyIcon notifyIcon);
        bool CanAccessModule();
        void LoadMainArgs(string[] args);
        void DisposeSections();
    }
}
