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
using CustomerRelationshipPlugin.Sections;
using CustomerRelationshipPlugin.SendSmsWizard;
using DlgAbout = Caldazo.Academy.Lib.Sections.Dialogs.DlgAbout;
using TalnoZa.Sections;

namespace CustomerRelationshipPlugin.App
{
    /// <summary>
    /// Plugin entry for the customer relationship module: the pupils with their contact queue,
    /// the registers of standard replies, contact results, natures, advertising sources and the
    /// academy's contact accounts, the sent-mail list (and its send-mail wizard) and the send-SMS
    /// wizard.
    /// </summary>
    [AppPlugin]
    public class CustomerRelationshipAppPlugin : IAppPlugin, IDisposable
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
            get { return "Relacionamento com Clientes"; }
        }

        public Image Icon
        {
            get { return Properties.Resources.contacts_481; }
        }

        /// <summary>
        /// Access is granted only when the permission manager reports the parent of this permission
        /// as checked.
        /// </summary>
        [PermissionRequired("Relacionamento com Clientes")]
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
                // LoadSections appends without clearing, so it runs only while the list is empty;
                // otherwise the sections would be doubled.
                if (_sectionList.Count == 0)
                {
                    LoadSections();
                }
                // The profile filter runs on every read over the full list kept in _sectionList,
                // so what is handed out follows the profile current at that read.
                return PermissionManager.FilterSectionsForCurrentProfile(_sectionList);
            }
        }

        public void LoadSections()
        {
            // Sections are listed in this order before the profile filter.
            _sectionList.Add(new PupilSectionControl { Name = "Alunos" });
            _sectionList.Add(new TextInteractionSectionControl { Name = "Respostas Padronizadas" });
            _sectionList.Add(new MotivationSectionControl { Name = "Cadastro de Resultados" });
            _sectionList.Add(new ContactNatureSectionControl { Name = "Natureza do Contato" });
            _sectionList.Add(new ContactOriginSectionControl { Name = "Fontes de Divulgação" });
            _sectionList.Add(new AcademyContactSectionControl { Name = "Formas de Contato" });
            _sectionList.Add(new SendMailSectionControl { Name = "Envio de Emails" });
        }

        public void LoadMenu(MenuStrip menuStrip)
        {
            // "Ações" is added to the menu strip before "Ajuda".
            LoadMenuActions(menuStrip);
            LoadMenuHelp(menuStrip);
        }

        /// <summary>
        /// "Ações": the send-SMS wizard, which no section opens.
        /// </summary>
        private void LoadMenuActions(MenuStrip menuStrip)
        {
            var actionsMenuItem = new ToolStripMenuItem("Ações");
            menuStrip.Items.Add(actionsMenuItem);

            var sendSmsMenuItem = new ToolStripMenuItem();
            sendSmsMenuItem.Click += OnSendSmsClicked;
            sendSmsMenuItem.Text = "Enviar Mensagens de Celular (SMS)";
            actionsMenuItem.DropDownItems.Add(sendSmsMenuItem);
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

        private void OnSendSmsClicked(object sender, EventArgs e)
        {
            // A new wizard, with its own configuration data, is built on each click.
            new SendSmsConfigData().ShowWizard();
        }

        private void OnHelpClicked(object sender, EventArgs e)
        {
            // "Ajuda" (F1) shows DlgAbout, which is disposed once closed.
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
            get { return 40; }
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

            // The sections are disposed from the copy after the clear, so _sectionList never holds
            // a disposed section.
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
