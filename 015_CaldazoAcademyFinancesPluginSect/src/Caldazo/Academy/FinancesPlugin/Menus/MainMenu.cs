/*
 * Builds a menu strip with two cashier entries. Each entry has a click handler and a Ctrl
 * shortcut, and both are added only after designer initialization in the constructor.
 */
namespace Caldazo.Academy.FinancesPlugin.Menus
{
    using System.Windows.Forms;

    public partial class MainMenu : MenuStrip
    {
        public MainMenu()
        {
            InitializeComponent();
            LoadFinancesToolStripMenuItems();
        }

        private void LoadFinancesToolStripMenuItems()
        {
            ToolStripMenuItem menuOpenActiveCashier = new ToolStripMenuItem();
            menuOpenActiveCashier.Click += OnOpenActiveCashierClicked;
            menuOpenActiveCashier.Text = "Abrir Caixa";
            // Ctrl+O, combined as a bitwise flag set.
            menuOpenActiveCashier.ShortcutKeys = Keys.O | Keys.Control;

            ToolStripMenuItem menuCloseActiveCashier = new ToolStripMenuItem();
            menuCloseActiveCashier.Click += OnCloseActiveCashierClicked;
            menuCloseActiveCashier.Text = "Consultar ou Encerrar Caixa";
            menuCloseActiveCashier.ShortcutKeys = Keys.F4 | Keys.Control;

            // The add order sets the display order: open first, then consult or close.
            Items.Add(menuOpenActiveCashier);
            Items.Add(menuCloseActiveCashier);
        }
    }
}
