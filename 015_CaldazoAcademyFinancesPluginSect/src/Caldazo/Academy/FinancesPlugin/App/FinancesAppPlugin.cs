using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.AppContainerShareLib;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.AppContainerShareLib.Security;
using Caldazo.Academy.Finances.Sections;
using Caldazo.Academy.FinancesPlugin.Sections;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.FinancesPlugin.Sections.SubSections;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.IdleProcesses;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Bridevan.Biblioteca.DatabaseLib.Util;
using TalnoZa.Sections;

namespace Caldazo.Academy.FinancesPlugin.App
{
    /// <summary>
    /// Plugin entry for the front desk module (Secretaria): pupils, enrolment in plans and
    /// classes, payments, cashier, income and expenses, registers and reports. It is also the
    /// finance plugin other modules reach through TeldazoPlugins.
    /// </summary>
    [AppPlugin]
    public class FinancesAppPlugin : IAppPlugin, IFinancesPlugin, IDisposable
    {
        private readonly List<SectionControl> _sectionList = new List<SectionControl>();
        private ISectionManager _sectionManager;
        private Menus.MainMenu _mainMenu;

        /// <summary>
        /// Registers itself as the finance plugin, where the other modules look for it.
        /// </summary>
        public FinancesAppPlugin()
        {
            TeldazoPlugins.Instance.FinancesPlugin = this;
        }

        public void Main(IUserAppCredentials credentials)
        {
        }

        public IAppStatus ProcessStatus(IUserAppCredentials credentials)
        {
            throw new NotImplementedException();
        }

        public string Name
        {
            get { return "Secretaria"; }
        }

        public Image Icon
        {
            get { return Properties.Resources.Finances_48; }
        }

        /// <summary>
        /// Access is granted when the permission manager reports the parent of this permission
        /// as checked.
        /// </summary>
        [PermissionRequired("Secretaria")]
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
            _sectionList.Add(new PupilSectionControl { Name = "Alunos" });
            _sectionList.Add(new ViewPupilClassesSectionControl { Name = "Matrículas em Turmas" });
            _sectionList.Add(new PupilClassSectionControl { Name = "Turmas" });
            _sectionList.Add(new IndividualPersonSectionControl { Name = "Pessoas" });
            _sectionList.Add(new VisitorSectionControl { Name = "Visitantes e Acompanhantes" });
            _sectionList.Add(new EmployeeSectionControl { Name = "Funcionários" });
            _sectionList.Add(new ActivitySectionControl { Name = "Atividades" });
            _sectionList.Add(new SchemeFidelitySectionControl { Name = "Fidelidade dos Planos" });
            _sectionList.Add(new ProductSectionControl { Name = "Produtos e Serviços" });
            _sectionList.Add(new DiscountSectionControl { Name = "Descontos" });
            _sectionList.Add(new AccordSectionControl { Name = "Convênios" });
            _sectionList.Add(new ExaminationSectionControl { Name = "Exames" });
            _sectionList.Add(new RoomSectionControl { Name = "Locais" });
            _sectionList.Add(new OfficeSectionControl { Name = "Cargos" });
            _sectionList.Add(new LoyaltyAwardSectionControl { Name = "Prêmios Fidelidade" });
            _sectionList.Add(new IncomeExpenseSectionControl { Name = "Receitas e Despesas" });
            _sectionList.Add(new CashierSectionControl { Name = "Caixas" });
            _sectionList.Add(new PaymentMethodSectionControl { Name = "Formas de Pagamento" });
            _sectionList.Add(new ChartOfAccountsSectionControl { Name = "Planos de Contas" });
            _sectionList.Add(new TicketSaleSectionControl { Name = "Notas Fiscais" });
            _sectionList.Add(new FinancesAccessProfileSectionControl { Name = "Perfis de Acesso" });
            _sectionList.Add(new FinancesReportSectionControl { Name = "Relatórios" });
        }

        /// <summary>
        /// The cashier items of the module's menu (MainMenu), then "Operações".
        /// </summary>
        public void LoadMenu(MenuStrip menuStrip)
        {
            // The module's menu stays alive: its items' handlers belong to it.
            _mainMenu = new Menus.MainMenu();
            foreach (ToolStripItem item in _mainMenu.Items.Cast<ToolStripItem>().ToList())
            {
                menuStrip.Items.Add(item);
            }

            LoadMenuOperations(menuStrip);
        }

        /// <summary>
        /// "Operações": the front desk routines that no section opens. "Recorrentes" is where the
        /// recurring-charge error mail sends the user (Operações -> Recorrentes).
        /// </summary>
        private void LoadMenuOperations(MenuStrip menuStrip)
        {
            var operationsMenuItem = new ToolStripMenuItem("Operações");
            menuStrip.Items.Add(operationsMenuItem);

            operationsMenuItem.DropDownItems.Add(new ToolStripMenuItem("Recorrentes", null, (s, e) => ShowDialog(new DlgConfirmRepeating())));
            operationsMenuItem.DropDownItems.Add(new ToolStripMenuItem("Gerenciamento de Caixa", null, (s, e) => ShowDialog(new DlgAllCashiers())));
            operationsMenuItem.DropDownItems.Add(new ToolStripMenuItem("Lançar Faltas", null, (s, e) => ShowDialog(new DlgPupilAbsences())));
            operationsMenuItem.DropDownItems.Add(new ToolStripMenuItem("Trancamento por Recesso", null, (s, e) => ShowDialog(new DlgRecessDateLocking())));
            operationsMenuItem.DropDownItems.Add(new ToolStripMenuItem("Ajustar Motivos de Pagamento", null, (s, e) => ShowDialog(new DlgPaymentRasonsAdjust())));
        }

        private static void ShowDialog(Form dialog)
        {
            using (dialog)
            {
                dialog.ShowDialog();
            }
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
            get { return 0; }
        }

        /// <summary>
        /// Registers the nightly finance summary with the idle processes.
        /// </summary>
        public void StartBackgroundProcesses()
        {
            NotificationSender.Instance.RegisterIdleProcess("Finances", FinancesIdleProcess.Instance);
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

        #region IFinancesPlugin

        /// <summary>
        /// Presenças, reposições e aulas experimentais of the pupil in the row.
        /// </summary>
        public void DoPupilReplacementSchedule(DataRow dataRow)
        {
            using (var dlg = new DlgPupilExtraClasses())
            {
                dlg.PupilId = DataConvert.ToInt64(dataRow["ID"], 0L);
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Matrículas: the pupil's timetable, to enrol in and leave classes.
        /// </summary>
        public void ShowPupilSchedule(long pupilId)
        {
            using (var dlg = new DlgPupilEnrollment())
            {
                dlg.PupilId = pupilId;
                dlg.ShowDialog();
            }
        }

        public SubTableControl CreateSchemeSubTableControl()
        {
            return new SchemeSubTableControl();
        }

        #endregion
    }
}
