/*
 * Plugs a body-building module into a host container by supplying its name, icon, access check,
 * menus and section controls, and by starting the workout print manager. The container should
 * assign SectionManager before section controls are first requested, because the pupil section is
 * parented to the manager's main control when the list is built. Sections are created once,
 * lazily, in _sectionList. Every read of SectionList filters them for the current access profile
 * and puts the pupil section back at the front if the filter removed it. DisposeSections releases
 * the set so the next read builds a new one, and a command-line argument can open the self-service
 * dialog by itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Sections;
using TalnoZa.Sections;
using Caldazo.Academy.BodyBuilderPlugin.AppDebug;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Print;
using TalnoZa.Patterns;
using Caldazo.Academy.BodyBuilderPlugin.Sections;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs;
using ActivitySectionControl = Caldazo.Academy.FinancesPlugin.Sections.ActivitySectionControl;
using TalnoZa.Asynchronous;
using Caldazo.Academy.BodyBuilderPlugin.AppDebug.UI;

using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.AppContainerShareLib;
using Caldazo.Academy.AppContainerShareLib.Security;

namespace Caldazo.Academy.BodyBuilderPlugin.App
{
    [AppPlugin]
    public class BodyBuilderAppPlugin : IAppPlugin, IDisposable
    {

        #region Atributos Privados

        /// <summary>
        /// Changed only through the SectionManager property, whose setter also initializes the
        /// print manager when the value changes.
        /// </summary>
        private ISectionManager _sectionManager;

        #endregion

        #region Chamadas Inicias do Plugin

        #region Main
        /// <summary>
        /// Função chamada pelo Container ao selecionar os módulos a serem usados pelo usuário
        /// </summary>
        /// <param name="credentials"></param>
        public void Main(IUserAppCredentials credentials)
        {
        }
        #endregion

        #region ProcessStatus
        public IAppStatus ProcessStatus(IUserAppCredentials credentials)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Name
        public string Name
        {
            get
            {
                return "Musculação";
            }
        }
        #endregion

        #region Icon
        public System.Drawing.Image Icon
        {
            get
            {
                return Properties.Resources.equipment_48;
            }
        }
        #endregion

        #region CanAccessModule
        [PermissionRequired("Musculação")]
        public bool CanAccessModule()
        {
            // Returns exactly what the permission manager reports for this method, which is passed
            // as an expression and carries the "Musculação" permission attribute.
            if (SingletonPattern<PermissionManager>.Instance.IsParentChecked(() => CanAccessModule()))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region MainMenu
        /// <summary>
        /// Retorna o Menu com todas as opções do plugin
        /// </summary>
        public MenuStrip MainMenu
        {
            get
            {
                throw new NotImplementedException();
            }
        }
        #endregion

        #region _sectionList
        /// <summary>
        /// Holds every section regardless of profile, in the fixed order set by LoadSections. It
        /// stays empty until the first SectionList read and is emptied again by DisposeSections.
        /// </summary>
        private List<SectionControl> _sectionList = new List<SectionControl>();
        #endregion


        #region SectionList
        /// <summary>
        /// Retorna a lista de controles de navegacao
        /// </summary>
        public List<SectionControl> SectionList
        {
            get
            {
                // An empty list means sections were never built or were disposed, so they are
                // created here on first use. LoadSections needs SectionManager to be set at this
                // point.
                if (_sectionList.Count == 0)
                {
                    LoadSections();
                }

                List<SectionControl> sectionList = PermissionManager.FilterSectionsForCurrentProfile(_sectionList);

                // The pupil section bypasses the profile filter: if the filtered result lacks it,
                // it is inserted at index 0. For example, a filter result of [Teacher, Reports]
                // becomes [Pupil, Teacher, Reports].
                var pupilSections = from section in _sectionList
                                    where section is PupilSectionControl
                                    select section;

                foreach (var section in pupilSections)
                {
                    if (sectionList.Find(x => x == section) == null)
                    {
                        sectionList.Insert(0, section);
                    }
                }

                return sectionList;
            }
        }
        #endregion

        #region LoadSections()
        public void LoadSections()
        {
            // Only this section gets a Parent, taken from SectionManager.MainControl, so a null
            // SectionManager fails here. Calling LoadSections on a list that is already filled
            // appends a second full set, which is why the getter calls it only when the list is
            // empty.
            var sectionPupil = new PupilSectionControl()
            {
                Name = "Alunos",
                Parent = SectionManager.MainControl
            };
            // A request to open a workout from the pupil screen switches the manager to the index
            // of the section that shows workouts, looked up in the listed sections.
            sectionPupil.OnGoToFicheRequested += new EventHandler(OnOpenFicheRequested);
            _sectionList.Add(sectionPupil);

            var sectionTeacher = new TeacherSectionControl() { Name = "Professores" };
            _sectionList.Add(sectionTeacher);

            var controlSchedulerConfig = new ScheduleConfigSectionControl() { Name = "Configuração de Agendas" };
            _sectionList.Add(controlSchedulerConfig);

            var sectionEquipment = new EquipmentSectionControl() { Name = "Equipamentos" };
            _sectionList.Add(sectionEquipment);

            var sectionActivity = new ActivitySectionControl() { Name = "Atividades" };
            _sectionList.Add(sectionActivity);

            var sectionGoal = new GoalSectionControl() { Name = "Objetivos" };
            _sectionList.Add(sectionGoal);

            var sectionGrupos = new GroupsSectionControl() { Name = "Grupos Musculares" };
            _sectionList.Add(sectionGrupos);

            var sectionExercise = new ExerciseSectionControl() { Name = "Exercícios" };
            _sectionList.Add(sectionExercise);

            var sectionIllness = new IllnessSectionControl() { Name = "Anamnese" };
            _sectionList.Add(sectionIllness);

            var sectionRepeats = new RepeatSectionControl() { Name = "Séries" };
            _sectionList.Add(sectionRepeats);

            var controlReports = new BodyBuilderReportSectionControl() { Name = "Relatórios" };
            _sectionList.Add(controlReports);

            var controlFichesAvailable = new FicheSectionControl() { Name = "Treinos Pré-Elaborados" };
            _sectionList.Add(controlFichesAvailable);

            var controlProfilesAccess = new BodyBuilderAccessProfileSectionControl() { Name = "Perfis de Acesso" };
            _sectionList.Add(controlProfilesAccess);
        }
        #endregion

        #region OnOpenFicheRequested()
        private void OnOpenFicheRequested(object sender, EventArgs e)
        {
            if (SectionManager != null)
            {
                // The index comes from the same filtered, pupil-first list that SectionList
                // returns, so it counts only sections the profile can see. With [Pupil, Teacher,
                // Fiche] the index is 2. If the profile hides the workout section, the index is -1
                // and nothing changes.
                int ficheIndex = SectionList.FindIndex(section => section is FicheSectionControl);
                if (ficheIndex >= 0)
                {
                    SectionManager.SetSectionIndex(ficheIndex);
                }
            }
        }
        #endregion

        #region LoadMenu()
        /// <summary>
        /// Popula o menu e adiciona na barra de menu
        /// </summary>
        /// <param name="menuStrip">Menu Principal do Container</param>
        public void LoadMenu(MenuStrip menuStrip)
        {
            // Appends "Ações" and then "Ajuda" after whatever items the container's menu strip
            // already holds.
            LoadMenuActions(menuStrip);
            LoadMenuHelp(menuStrip);
        }
        #endregion

        #region LoadMenuDebug
        private void LoadMenuDebug(MenuStrip menuStrip)
        {
            // Adds a top-level "Debug" menu whose single item opens the mobile-app actions dialog
            // modally.
            ToolStripMenuItem menuDebug = new ToolStripMenuItem("Debug");
            menuStrip.Items.Add(menuDebug);

            menuDebug.DropDownItems.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem("Ações do Dispositivo Móvel...", null, OnMobileDebugMenuClicked)
            });

        }

        private void OnMobileDebugMenuClicked(object sender, EventArgs e)
        {
            // The dialog is shown modally and disposed when it closes, so each click gets a new
            // instance.
            using (DlgMobileAppActions dlgActions = new DlgMobileAppActions())
            {
                dlgActions.ShowDialog();
            }
        }
        #endregion

        #region LoadMenuActions
        private void LoadMenuActions(MenuStrip menuStrip)
        {
            ToolStripMenuItem menuActions = new ToolStripMenuItem("Ações");
            menuStrip.Items.Add(menuActions);

            ToolStripMenuItem menuActions_selfService = new ToolStripMenuItem();
            menuActions_selfService.Click += OnSelfServiceClicked;
            menuActions_selfService.Text = "Auto Atendimento para Impressão de Treinos";
            menuActions.DropDownItems.Add(menuActions_selfService);
        }

        private void OnSelfServiceClicked(object sender, EventArgs e)
        {
            // Only one self-service window is kept. While it is open, another click does nothing.
            // A modeless form closed by the user is disposed, so IsDisposed lets the next click
            // create a new one.
            if (_selfServiceDlg == null || _selfServiceDlg.IsDisposed)
            {
                _selfServiceDlg = new DlgSelfService();
                _selfServiceDlg.Show();
            }
        }

        /// <summary>
        /// Holds the modeless self-service window opened from the Actions menu. It is null until
        /// the first click.
        /// </summary>
        private DlgSelfService _selfServiceDlg;
        #endregion

        #region LoadMenuHelp
        private void LoadMenuHelp(MenuStrip menuStrip)
        {
            ToolStripMenuItem menuHelp = new ToolStripMenuItem("Ajuda");
            menuStrip.Items.Add(menuHelp);

            ToolStripMenuItem menuHelp_Register = new ToolStripMenuItem();
            menuHelp_Register.Click += OnRegisterClicked;
            menuHelp_Register.Text = "Registrar";
            menuHelp.DropDownItems.Add(menuHelp_Register);

            menuHelp.DropDownItems.Add(new ToolStripSeparator());

            ToolStripMenuItem menuHelp_About = new ToolStripMenuItem();
            menuHelp_About.Click += OnHelpClicked;
            menuHelp_About.Text = "Ajuda";
            // F1 opens the about dialog only while this menu strip is attached to the active form.
            menuHelp_About.ShortcutKeys = Keys.F1;
            menuHelp.DropDownItems.Add(menuHelp_About);
        }
        #endregion

        #region LoadMenuConfig
        /// <summary>
        /// Builds a "Configurações" menu with four items for keyboard, printer, network and
        /// workout-print settings, each wired to its own click handler.
        /// </summary>
        private void LoadMenuConfig(MenuStrip menuStrip)
        {
            ToolStripMenuItem menuConfig = new ToolStripMenuItem("Configurações");
            menuStrip.Items.Add(menuConfig);

            ToolStripMenuItem menuConfigKeyboard = new ToolStripMenuItem();
            menuConfigKeyboard.Click += OnKeyboardConfigClicked;
            menuConfigKeyboard.Text = "Configurar teclado";
            menuConfig.DropDownItems.Add(menuConfigKeyboard);

            ToolStripMenuItem menuConfigPrinter = new ToolStripMenuItem();
            menuConfigPrinter.Click += OnPrinterConfigClicked;
            menuConfigPrinter.Text = "Configurar impressora de treinos";
            menuConfig.DropDownItems.Add(menuConfigPrinter);

            ToolStripMenuItem menuConfigNetwork = new ToolStripMenuItem();
            menuConfigNetwork.Click += OnNetworkClicked;
            menuConfigNetwork.Text = "Configurar rede";
            menuConfig.DropDownItems.Add(menuConfigNetwork);

            ToolStripMenuItem menuConfigFicheSetting = new ToolStripMenuItem();
            menuConfigFicheSetting.Click += OnFicheSettingsMenuItemClick;
            menuConfigFicheSetting.Text = "Configurar impressão do treino";
            menuConfig.DropDownItems.Add(menuConfigFicheSetting);


        }
        #endregion

        #region Eventos de Clique do Menu
        private void OnHelpClicked(object sender, EventArgs e)
        {
            using (DlgAbout dlgAbout = new DlgAbout())
            {
                dlgAbout.ShowDialog();
            }
        }

        private void OnRegisterClicked(object sender, EventArgs e)
        {
        }

        private void OnFicheSettingsMenuItemClick(object sender, EventArgs e)
        {
            using (DlgPrintFicheConfig dlgConfig = new DlgPrintFicheConfig())
            {
                dlgConfig.ShowDialog();
            }
        }

        private void OnKeyboardConfigClicked(object sender, EventArgs e)
        {
            // The wizard is run by the data object itself through ShowWizard. A new data object is
            // created on each click.
            Lib.Wizard.KeyboardConfigWizard.KeyboardConfigData data = new Lib.Wizard.KeyboardConfigWizard.KeyboardConfigData();
            data.ShowWizard();
        }

        private void OnNetworkClicked(object sender, EventArgs e)
        {
            Lib.Wizard.NetworkConfigWizard.NetworkConfigData data = new Lib.Wizard.NetworkConfigWizard.NetworkConfigData();
            data.ShowWizard();
        }
        #endregion

        #region Eventos de Configuração

        private void OnPrinterConfigClicked(object sender, EventArgs e)
        {

        }

        
        #endregion


        #region SectionManager
        public ISectionManager SectionManager
        {
            get
            {
                return _sectionManager;
            }
            set
            {
                // The print manager is initialized before the new manager is stored, and only when
                // the reference actually changes. Assigning the same manager again skips the call,
                // while StartBackgroundProcesses calls Initialize independently.
                if (_sectionManager != value)
                {
                    SingletonPattern<PrintFicheManager>.Instance.Initialize();
                }
                _sectionManager = value;
            }
        }
        #endregion

        #region Dispose
        public void Dispose()
        {
        }
        #endregion

        #region Order
        public int Order
        {
            get
            {
                return 10;
            }
        }
        #endregion

        #region StartBackgroundProcesses()
        public void StartBackgroundProcesses()
        {
            SingletonPattern<PrintFicheManager>.Instance.Initialize();

        }
        #endregion

        #region UpdateStatusBar()
        public void UpdateStatusBar(StatusStrip statusStrip, NotifyIcon notifyIcon)
        {
        }
        #endregion

        #region LoadMainArgs()
        public void LoadMainArgs(string[] args)
        {
            // Reads the second argument, so the container must pass at least two entries. The
            // comparison ignores case by lowercasing, so "AutoAtendimento" also matches.
            string str = args[1];

            if (str.ToLower() == "autoatendimento")
            {
                DlgSelfService dlgSelfService = new DlgSelfService();
                // The dialog is registered as the main form of the asynchronous action manager
                // before it is shown modally, and the call blocks until it closes.
                SingletonPattern<AsynchronousActionManager>.Instance.MainForm = dlgSelfService;

                dlgSelfService.ShowDialog();
            }
        }
        #endregion

        #region DisposeSections()
        public void DisposeSections()
        {
            // The list is copied and cleared before any Dispose runs. This way, the next
            // SectionList read rebuilds fresh sections through LoadSections instead of returning
            // disposed controls, even if one Dispose throws partway through.
            List<SectionControl> copySectionList = new List<SectionControl>(_sectionList);
            _sectionList.Clear();

            copySectionList.ForEach(item =>
                {
                    item.Dispose();
                });
        }
        #endregion

        #region DefaultSplitterDistance
        public int DefaultSplitterDistance
        {
            get { return 165; }
        }
        #endregion

        #endregion
    }
}
