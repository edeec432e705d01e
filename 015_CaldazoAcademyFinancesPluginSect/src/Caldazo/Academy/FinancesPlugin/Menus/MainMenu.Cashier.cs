namespace Caldazo.Academy.FinancesPlugin.Menus
{
    using System;
    using System.Windows.Forms;

    using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
    using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
    using Caldazo.Academy.Lib.Sections.Dialogs;
    using Caldazo.Academy.Lib.Sections.Inputs;
    using Caldazo.Academy.Lib.Singleton;

    using TalnoZa.Patterns;

    public partial class MainMenu
    {
        /// <summary>
        /// "Abrir Caixa": the signed-in person chooses a register and its initial amount. A person
        /// holds one open register at a time.
        /// </summary>
        private void OnOpenActiveCashierClicked(object sender, EventArgs e)
        {
            if (SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId.HasValue)
            {
                MessageBox.Show(
                    "Já existe um caixa aberto para você. Certifique-se de fechá-lo antes de abrir outro.",
                    "Atenção",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            using (var dlg = new DlgFastInputControlContainer())
            {
                dlg.Text = "Abrir Caixa";
                dlg.Description = "Preencha os dados abaixo";
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.InnerControl = new ActiveCashierInputControl(InputControl.InputRoles.Insert);
                dlg.ShowDialog(FindForm());
            }
        }

        /// <summary>
        /// "Consultar ou Encerrar Caixa": the movements of the person's register, and its closing.
        /// </summary>
        private void OnCloseActiveCashierClicked(object sender, EventArgs e)
        {
            using (var dlg = new DlgCashier())
            {
                dlg.ShowDialog(FindForm());
            }
        }
    }
}
