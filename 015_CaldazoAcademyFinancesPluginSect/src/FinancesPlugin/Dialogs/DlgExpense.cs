using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace FinancesPlugin.Dialogs
{
    /// <summary>
    /// Uma despesa em sua própria janela: the expense input bound to the deal, to change it or, read
    /// only, to see its details.
    /// </summary>
    public class DlgExpense : DlgFastInputControlContainer
    {
        public DlgExpense(Deal deal, bool readOnly)
        {
            Text = readOnly ? "Detalhes da Despesa..." : "Alterar Despesa...";
            Description = readOnly
                ? "Dados da despesa selecionada."
                : "Os campos em negrito são de preenchimento obrigatório.";

            var inputControl = new ExpenseInputControl
            {
                InputRole = InputControl.InputRoles.Edit,
                InputDataRow = Deal.GetDataRow(deal.Id)
            };
            InnerControl = inputControl;

            // Read only: nothing can be confirmed, so nothing is saved.
            inputControl.ConfirmButton.Enabled = !readOnly;
        }
    }
}
