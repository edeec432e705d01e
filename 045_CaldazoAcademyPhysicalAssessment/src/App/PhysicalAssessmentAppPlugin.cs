/*
 * Connects a physical assessment module to a host application through IAppPlugin, giving it a
 * display name, an icon, three section controls, a help menu and a permission check. The host
 * reads SectionList, which builds the section controls only when the list is empty.
 * DisposeSections tears them down and leaves the list empty, so the next read builds a fresh set.
 * The section manager is only stored here, for the host to set and read back. LoadMenu adds the
 * help menu, whose F1 item opens the about dialog.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.AppContainerShareLib;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.AppContainerShareLib.Security;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.PhysicalAssessmentPlugin.Properties;
using Caldazo.Academy.PhysicalAssessmentPlugin.Sections;
using TalnoZa.Patterns;
using TalnoZa.Sections;

#endregion

namespace Caldazo.Academy.PhysicalAssessmentPlugin.App
{
    [AppPlugin]
    public class PhysicalAssessmentAppPlugin : IAppPlugin
    {
        #region Private Fields

        /// <summary>
        /// Backing store for SectionList. An empty list is the only signal the getter uses to build
        /// the sections, whether this is the first read or a read after DisposeSections.
        /// </summary>
        private readonly List<SectionControl> _sectionList = new List<SectionControl>();
        /// <summary>
        /// Only stored and returned through SectionManager; nothing else in this class reads it.
        /// </summary>
        private ISectionManager _sectionManager;

        #endregion Private Fields

        #region Public Methods and Operators

        public void Main(IUserAppCredentials credentials)
        {
        }

        public int Order => 30;

        public IAppStatus ProcessStatus(IUserAppCredentials credentials)
        {
            return null;
        }

        public void StartBackgroundProcesses()
        {
        }

        public void UpdateStatusBar(StatusStrip statusStrip, NotifyIcon notifyIcon)
        {
        }

        public string Name => "Avaliação Física";

        public Image Icon => Resources.group_muscle_48;

        public MenuStrip MainMenu
        {
            get { return null; }
        }

        /// <summary>
        /// Passes an expression naming this same method to the PermissionManager singleton's
        /// IsParentChecked and returns that call's result unchanged. The PermissionRequired
        /// attribute sits on the method the expression names.
        /// </summary>
        [PermissionRequired("Avaliação Física")]
        public bool CanAccessModule()
        {
            if (SingletonPattern<PermissionManager>.Instance.IsParentChecked(
                () => CanAccessModule()))
            {
                return true;
            }

            return false;
        }

        public List<SectionControl> SectionList
        {
            get
            {
                // LoadSections appends rather than replacing the list, so it runs only here and
                // only while the list is empty; otherwise every read would add three more
                // controls.
                if (_sectionList.Count == 0)
                {
                    LoadSections();
                }

                return _sectionList;
            }
        }

        /// <summary>
        /// Adds the pupil, teacher and report controls in that fixed order, setting each control's
        /// Name as it is created.
        /// </summary>
        public void LoadSections()
        {
            _sectionList.Add(new PupilSectionControl {Name = "Aluno"});
            _sectionList.Add(new TeacherSectionControl {Name = "Professores"});
            _sectionList.Add(new ReportSectionControl {Name = "Relatórios"});
        }

        /// <summary>
        /// Adds only the help menu. Each call appends another top-level item, so calling this twice
        /// on one strip shows the menu twice.
        /// </summary>
        public void LoadMenu(MenuStrip menuStrip)
        {
            LoadMenuHelp(menuStrip);
        }

        private void LoadMenuHelp(MenuStrip menuStrip)
        {
            var menuHelp = new ToolStripMenuItem("Ajuda");
            menuStrip.Items.Add(menuHelp);

            var menuRegister = new ToolStripMenuItem();
            menuRegister.Click += OnRegisterClicked;
            menuRegister.Text = "Registrar";
            menuHelp.DropDownItems.Add(menuRegister);
            menuHelp.DropDownItems.Add(new ToolStripSeparator());

            var menuHelpClick = new ToolStripMenuItem();
            menuHelpClick.Click += OnHelpClicked;
            menuHelpClick.Text = "Ajuda";
            menuHelpClick.ShortcutKeys = Keys.F1;
            menuHelp.DropDownItems.Add(menuHelpClick);
        }

        private void LoadMenuConfig(MenuStrip menuStrip)
        {
            var menuConfigurations = new ToolStripMenuItem("Configurações");
            menuStrip.Items.Add(menuConfigurations);

            var menuKeyboardConfig = new ToolStripMenuItem();
            menuKeyboardConfig.Click += OnKeyboardConfigClicked;
            menuKeyboardConfig.Text = "Configurar teclado";
            menuConfigurations.DropDownItems.Add(menuKeyboardConfig);

            var menuPrinterConfig = new ToolStripMenuItem();
            menuPrinterConfig.Click += OnPrinterConfigClicked;
            menuPrinterConfig.Text = "Configurar impressora de treinos";
            menuConfigurations.DropDownItems.Add(menuPrinterConfig);

            var menuNetwork = new ToolStripMenuItem();
            menuNetwork.Click += OnNetworkClicked;
            menuNetwork.Text = "Configurar rede";
            menuConfigurations.DropDownItems.Add(menuNetwork);

            var menuFicheSettings = new ToolStripMenuItem();
            menuFicheSettings.Click += OnFicheSettingsMenuItemClick;
            menuFicheSettings.Text = "Configurar impressão do treino";
            menuConfigurations.DropDownItems.Add(menuFicheSettings);
        }

        private void OnHelpClicked(object sender, EventArgs e)
        {
            // The about dialog is shown modally, and the using block disposes it once it closes,
            // so each F1 press or click builds a new one.
            using (var _ = new DlgAbout())
            {
                _.ShowDialog();
            }
        }

        private void OnRegisterClicked(object sender, EventArgs e)
        {
        }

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

        #region IAppPlugin Implementation

        public ISectionManager SectionManager
        {
            get { return _sectionManager; }
            set { _sectionManager = value; }
        }

        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {
        }

        #endregion

        public void LoadMainArgs(string[] args)
        {
        }

        public void DisposeSections()
        {
            // Copies the list before clearing it, so the field is already empty while each control
            // is disposed. A later SectionList read then builds new controls instead of returning
            // disposed ones.
            var listSectionControl = new List<SectionControl>(_sectionList);
            _sectionList.Clear();
            listSectionControl.ForEach(item => { item.Dispose(); });
        }

        public int DefaultSplitterDistance => 165;

        #endregion Public Methods and Operators
    }
}
