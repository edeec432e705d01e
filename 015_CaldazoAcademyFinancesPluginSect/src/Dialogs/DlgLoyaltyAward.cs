using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Pontos Fidelidade: the pupil's points balance and the exchange of points for a prize, taken
    /// from the points account given.
    /// </summary>
    public class DlgLoyaltyAward : DlgFastInputControlContainer
    {
        public DlgLoyaltyAward(long personCreditId)
        {
            Text = "Pontos Fidelidade";
            Description = string.Format("Saldo de pontos: {0:n0}. Selecione o prêmio a ser trocado pelos pontos.",
                new PersonCredit(personCreditId).Amount);

            InnerControl = new LoyaltyAwardOperationInputControl
            {
                InputRole = InputControl.InputRoles.Insert,
                PersonCreditId = personCreditId
            };
        }
    }
}
