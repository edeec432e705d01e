/*
 * Adds a "Boutique" module to the host, with its icon, a permission check, product and report
 * sections, a help menu and a quick-payment entry in the tray icon menu. The section controls are
 * built the first time SectionList is read. DisposeSections empties the list and disposes the
 * controls, so the next read builds new ones. The tray entry is tagged with a
 * NotifyIconItemQuickSell. Clicking it sends Payment through PermissionManager.Evaluate with a
 * session time read from the registry, and Payment opens the payment dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.AppContainerShareLib;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.AppContainerShareLib.Security;
using Caldazo.Academy.BoutiquePlugin.Sections;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.NotifyIconItemTypes;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using DlgAbout = Caldazo.Academy.Lib.Sections.Dialogs.DlgAbout;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections;
using TalnoZa.Patterns;
using TalnoZa.Sections;
using TimeSpan = System.TimeSpan;

namespace Caldazo.Academy.BoutiquePlugin.App
{
    /// <summary>
    /// Keeps the section controls it creates and the section manager that is assigned through the
    /// SectionManager property.
    /// </summary>
    [AppPlugin]
    public class BoutiqueAppPlugin : IAppPlugin, IDisposable
    {
        /// <summary>
        /// Readonly, and SectionList returns this same instance, so a caller that holds the list
        /// also sees it emptied by DisposeSections.
        /// </summary>
        private readonly List<SectionControl> _sectionList = new List<SectionControl>();
        private ISectionManager _sectionManager;
        public void Main(IUserAppCredentials credentials)
        {
        }

        public IAppStatus ProcessStatus(IUserAppCredentials credentials)
        {
            throw new NotImplementedException();
        }

        public string Name
        {
            get { return "Boutique"; }
        }

        public Image Icon
        {
            get
            {
                return BoutiquePlugin.Properties.Resources.Store_48;
            }
        }

        /// <summary>
        /// The result is the value of IsParentChecked, which is given a lambda that refers to this
        /// method and its PermissionRequired key "Boutique".
        /// </summary>
        [PermissionRequired("Boutique")]
        public bool CanAccessModule()
        {
            if (PermissionManager.Instance.IsParentChecked(() => CanAccessModule()))
            {
                return true;
            }
            return false;
        }

        public MenuStrip MainMenu
        {
            get { throw new NotImplementedException(); }
        }

        public List<SectionControl> SectionList
        {
            get
            {
                // An empty list is treated as not loaded. This covers the first read and any read
                // after DisposeSections, and in both cases the sections are built again.
                if (_sectionList.Count == 0)
                {
                    LoadSections();
                }
                return _sectionList;
            }
        }


        /// <summary>
        /// Appends without clearing. ProductSectionControl ends up at index 0 and
        /// ReportSectionControl at index 1, and calling this directly on a filled list adds a
        /// second pair.
        /// </summary>
        public void LoadSections()
        {
            _sectionList.Add(new ProductSectionControl()
            {
                Name = "Produtos"
            });
            _sectionList.Add(new ReportSectionControl()
            {
                Name = "Relatórios"
            });
        }

        private void OnOpenFicheRequested(object sender, EventArgs e)
        {
            if (SectionManager != null)
            {
                SectionManager.SetSectionIndex(1);
            }
        }

        /// <summary>
        /// Adds only the help menu, as a new top-level item at the end of the strip it is given.
        /// </summary>
        public void LoadMenu(MenuStrip menuStrip)
        {
            LoadMenuHelp(menuStrip);
        }

        /// <summary>
        /// Builds a top-level "Ajuda" menu that holds "Registrar", a separator, and an "Ajuda" item
        /// that F1 also triggers.
        /// </summary>
        private void LoadMenuHelp(MenuStrip menuStrip)
        {
            var helpMenuItem = new ToolStripMenuItem("Ajuda");
            menuStrip.Items.Add(helpMenuItem);

            var registerMenuItem = new ToolStripMenuItem();
            registerMenuItem.Click += OnRegisterClicked;
            registerMenuItem.Text = "Registrar";

            helpMenuItem.DropDownItems.Add(registerMenuItem);

            helpMenuItem.DropDownItems.Add(new ToolStripSeparator());

            var helpMenuItem1 = new ToolStripMenuItem();
            helpMenuItem1.Click += OnHelpClicked;
            helpMenuItem1.Text = "Ajuda";
            helpMenuItem1.ShortcutKeys = Keys.F1;
            helpMenuItem.DropDownItems.Add(helpMenuItem1);

        }

        private void LoadMenuConfig(MenuStrip menuStrip)
        {
            var configurationsMenuItem = new ToolStripMenuItem("Configurações");
            menuStrip.Items.Add(configurationsMenuItem);

            var menuItem = new ToolStripMenuItem();
            menuItem.Click += OnKeyboardConfigClicked;
            menuItem.Text = "Configurar teclado";
            configurationsMenuItem.DropDownItems.Add(menuItem);

            var menuItem2 = new ToolStripMenuItem();
            menuItem2.Click += OnPrinterConfigClicked;
            menuItem2.Text = "Configurar impressora de treinos";
            configurationsMenuItem.DropDownItems.Add(menuItem2);

            var menuItem3 = new ToolStripMenuItem();
            menuItem3.Click += OnNetworkClicked;
            menuItem3.Text = "Configurar rede";
            configurationsMenuItem.DropDownItems.Add(menuItem3);

            var printerSettingsMenu = new ToolStripMenuItem();
            printerSettingsMenu.Click += OnFicheSettingsMenuItemClick;
            printerSettingsMenu.Text = "Configurar impressão do treino";
            configurationsMenuItem.DropDownItems.Add(printerSettingsMenu);
        }

        /// <summary>
        /// The about dialog is modal, and the using block disposes it once the user closes it.
        /// </summary>
        private void OnHelpClicked(object sender, EventArgs e)
        {
            using (var dlg = new DlgAbout())
            {
                dlg.ShowDialog();
            }
        }

        private void OnRegisterClicked(object sender, EventArgs e)
        {
        }

        // settings clicks
        private void OnFicheSettingsMenuItemClick(object sender, EventArgs e)
        {
        }

        private void OnKeyboardConfigClicked(object sender, EventArgs e)
        {
        }

        private void OnNetworkClicked(object sender, EventArgs e)
        {
        }

        private void OnPrinterConfigClicked(object sender, EventArgs e)
        {
        }

        public ISectionManager SectionManager
        {
            get { return _sectionManager; }
            set { _sectionManager = value; }
        }

        public void Dispose()
        {
        }

        public int Order
        {
            get
            {
                return 80;
            }
        }

        public void StartBackgroundProcesses()
        {
        }

        /// <summary>
        /// Creates the tray icon's context menu if there is none, makes the icon visible and
        /// appends a "Pagamento rápido" entry. Each call adds one more entry.
        /// </summary>
        public void UpdateStatusBar(StatusStrip statusStrip, NotifyIcon notifyIcon)
        {
            if (notifyIcon.ContextMenuStrip == null)
            {
                notifyIcon.ContextMenuStrip = new ContextMenuStrip();
            }

            notifyIcon.Visible = true;


            // The entry's Tag holds this object, and toolStrip_Click checks the Tag's type to
            // decide whether to start a payment.
            var notifyItem = new NotifyIconItemQuickSell();

            NotifyIconItemQuickSell notifyIconItem = notifyItem;
            notifyIconItem.Identifier = "Notificador de Venda Rápida";
            var column = notifyIconItem;
            var item = new ToolStripMenuItem("Pagamento rápido")
            {
                Tag = column
            };

            if (notifyIcon != null && notifyIcon.ContextMenuStrip != null)
            {
                // A separator goes in only when the menu already has items, so the menu never
                // starts with one.
                if (notifyIcon.ContextMenuStrip.Items.Count > 0)
                {
                    notifyIcon.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                }
                notifyIcon.ContextMenuStrip.Items.Add(item);
                item.Click += toolStrip_Click;
            }
        }

        public void DisposeSections()
        {
            // The list is copied and cleared before any control is disposed. The shared list is
            // therefore empty while Dispose runs, and the next SectionList read rebuilds it.
            var clonedList = new List<SectionControl>(_sectionList);

            _sectionList.Clear();

            clonedList.ForEach(item => item.Dispose());
        }

        public void LoadMainArgs(string[] args)
        {
            throw new NotImplementedException();
        }

        public int DefaultSplitterDistance
        {
            get
            {
                return 165;
            }
        }


        private void toolStrip_Click(object sender, EventArgs e)
        {
            var menuStrip = sender as ToolStripMenuItem;

            // Reacts only to menu items whose Tag is a NotifyIconItemQuickSell. Any other sender
            // is ignored.
            if (menuStrip != null && menuStrip.Tag is NotifyIconItemQuickSell)
            {
                // Payment runs through PermissionManager with a time span taken from
                // TimeSessionCritical as seconds; for example, a value of 30 gives
                // TimeSpan.FromSeconds(30).
                PermissionManager.Instance.Evaluate(() => Payment(), TimeSpan.FromSeconds(AppRegistry.Instance.TimeSessionCritical));
            }
        }

        /// <summary>
        /// Same permission and expiry action (0) as the income section's payment.
        /// </summary>
        [PermissionRequired(@"Secretaria\Receitas e Despesas\Inserir", TimeToExpireAction = 0)]
        public void Payment()
        {
            // Opens the payment dialog modally and disposes it when it closes.
            using (var dlg = new DlgPaymentEx())
            {
                dlg.ShowDialog();
            }
        }
    }
}
