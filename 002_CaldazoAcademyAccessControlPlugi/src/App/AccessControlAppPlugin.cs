using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.AppContainerShareLib;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.AppContainerShareLib.Security;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using TalnoZa.Dispose;
using TalnoZa.Patterns;
using TalnoZa.Sections;

namespace Caldazo.Academy.AccessControlPlugin.App
{
    /// <summary>
    /// Plugin entry for the access control module: the access log, the reasons for manual release
    /// and the equipment (turnstiles, fingerprint readers, printers, keypads and barcode readers).
    /// Its background start brings up the device layer, which the other modules and the login
    /// reach through Devices.Instance.Manager; the program's end (GeneralTerminate) stops it.
    /// </summary>
    [AppPlugin]
    public class AccessControlAppPlugin : IAppPlugin, IDisposable, IntelliDisposable
    {
        private readonly List<SectionControl> _sectionList = new List<SectionControl>();

        public void Main(IUserAppCredentials credentials)
        {
        }

        public IAppStatus ProcessStatus(IUserAppCredentials credentials)
        {
            throw new NotImplementedException();
        }

        public string Name
        {
            get { return "Controle de Acesso"; }
        }

        public Image Icon
        {
            get { return Properties.Resources.inspector_48; }
        }

        [PermissionRequired("Controle de Acesso")]
        public bool CanAccessModule()
        {
            return PermissionManager.Instance.IsParentChecked(() => CanAccessModule());
        }

        public List<SectionControl> SectionList
        {
            get
            {
                // Built on first read, and again after DisposeSections.
                if (_sectionList.Count == 0)
                {
                    LoadSections();
                }
                return _sectionList;
            }
        }

        public void LoadSections()
        {
            _sectionList.Add(new Sections.TicketAccessSectionControl { Name = "Controle de Acesso" });
            _sectionList.Add(new Sections.AccessMotiveRasonSectionControl { Name = "Motivos de Liberação Manual" });
            _sectionList.Add(new TurnstileSectionControl { Name = "Catracas" });
            _sectionList.Add(new FingerprintReaderSectionControl { Name = "Leitores Biométricos" });
            _sectionList.Add(new PrinterSectionControl { Name = "Impressoras" });
            _sectionList.Add(new KeyboardSectionControl { Name = "Teclados Numéricos" });
            _sectionList.Add(new BarcodeReaderSectionControl { Name = "Leitores de Cód. de Barras" });
        }

        public void LoadMenu(MenuStrip menuStrip)
        {
            var helpMenuItem = new ToolStripMenuItem("Ajuda");
            menuStrip.Items.Add(helpMenuItem);

            var aboutMenuItem = new ToolStripMenuItem("Ajuda") { ShortcutKeys = Keys.F1 };
            aboutMenuItem.Click += OnHelpClicked;
            helpMenuItem.DropDownItems.Add(aboutMenuItem);
        }

        private void OnHelpClicked(object sender, EventArgs e)
        {
            using (var dlg = new DlgAbout())
            {
                dlg.ShowDialog();
            }
        }

        public ISectionManager SectionManager { get; set; }

        public int Order
        {
            get { return 40; }
        }

        public int DefaultSplitterDistance
        {
            get { return 165; }
        }

        /// <summary>
        /// Starts the device layer (AllDevicesManager.Initialize sets Devices.Instance.Manager) and
        /// the keypads, and has the program's end stop it. The device layer decides at this start
        /// which devices the station drives: this program is its Admin (the station's turnstiles,
        /// readers, printers and keypads of manager mode 0, and the remote-control server unless the
        /// remote server service, the Daemon, is used). Elsewhere it stays the Desktop program.
        /// </summary>
        public void StartBackgroundProcesses()
        {
            var applicationType = SingletonPattern<AllThingsManager>.Instance.ApplicationType;
            SingletonPattern<AllThingsManager>.Instance.ApplicationType = EnumApplicationType.Admin;
            AllDevicesManager.Instance.Initialize();
            AllDevicesManager.Instance.InitializeKeyboards();
            SingletonPattern<AllThingsManager>.Instance.ApplicationType = applicationType;
            SingletonPattern<IntelliDispose>.Instance.Register(this);
        }

        public void Terminate()
        {
            AllDevicesManager.Instance.Terminate();
        }

        public void UpdateStatusBar(StatusStrip statusStrip, NotifyIcon notifyIcon)
        {
        }

        public void DisposeSections()
        {
            var clonedList = new List<SectionControl>(_sectionList);
            _sectionList.Clear();
            clonedList.ForEach(item => item.Dispose());
        }

        public void LoadMainArgs(string[] args)
        {
        }

        public void Dispose()
        {
            Terminate();
        }
    }
}
