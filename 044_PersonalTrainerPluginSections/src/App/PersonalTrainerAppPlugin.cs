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
using PersonalTrainerPlugin.Sections;
using DlgAbout = Caldazo.Academy.Lib.Sections.Dialogs.DlgAbout;
using TalnoZa.Sections;

namespace PersonalTrainerPlugin.App
{
    /// <summary>
    /// Plugin entry for the personal trainer module: the trainers (their lessons, credits,
    /// presences and payments), the lesson desk (a trainer's entry, the close of the lesson with
    /// its credits and receipt) and the reports.
    /// </summary>
    [AppPlugin]
    public class PersonalTrainerAppPlugin : IAppPlugin, IDisposable
    {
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
            get { return "Personal Trainer"; }
        }

        public Image Icon
        {
            get { return Properties.Resources.coach; }
        }

        /// <summary>
        /// Access is granted only when the permission manager reports the parent of this permission
        /// as checked.
        /// </summary>
        [PermissionRequired("Personal Trainer")]
        public bool CanAccessModule()
        {
            if (PermissionManager.Instance.IsParentChecked(() => CanAccessModule()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Built on first read (again after DisposeSections); only the sections the current
        /// profile may see are handed out.
        /// </summary>
        public List<SectionControl> SectionList
        {
            get
            {
                if (_sectionList.Count == 0)
                {
                    LoadSections();
                }
                return PermissionManager.FilterSectionsForCurrentProfile(_sectionList);
            }
        }

        public void LoadSections()
        {
            _sectionList.Add(new PersonalTrainerSectionControl { Name = "Personal Trainers" });
            _sectionList.Add(new PersonalManagerSectionControl { Name = "Gerenciamento de Aulas" });
            _sectionList.Add(new ReportSectionControl { Name = "Relatórios" });
        }

        public void LoadMenu(MenuStrip menuStrip)
        {
            LoadMenuHelp(menuStrip);
        }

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
            get { return 50; }
        }

        public void StartBackgroundProcesses()
        {
        }

        public void UpdateStatusBar(StatusStrip statusStrip, NotifyIcon notifyIcon)
        {
        }

        public void DisposeSections()
        {
            // Copied and cleared first, so SectionList builds new sections on its next read.
            var clonedList = new List<SectionControl>(_sectionList);

            _sectionList.Clear();

            clonedList.ForEach(item => item.Dispose());
        }

        public void LoadMainArgs(string[] args)
        {
        }

        public int DefaultSplitterDistance
        {
            get { return 165; }
        }
    }
}
