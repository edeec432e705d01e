using System.Windows.Forms;
using Caldazo.Academy.Lib.Sections.Dialogs;

namespace Caldazo.Academy.FinancesPlugin.Sections.Dialogs
{
    /// <summary>
    /// Pagamento do aluno: the payment dialog opened on a pupil (PupilId) and, optionally, on one
    /// of the pupil's plans (LoadSchemeId).
    /// </summary>
    public class DlgPupilPayment : DlgPayment
    {
        /// <summary>
        /// A confirmed payment closes the dialog with OK: the pupil section then refreshes the
        /// plans, the history and the pupil's status.
        /// </summary>
        protected override void AfterPayment()
        {
            DialogResult = DialogResult.OK;
        }
    }
}
