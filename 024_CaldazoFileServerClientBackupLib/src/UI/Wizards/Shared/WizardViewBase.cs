using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.Threading.Ui;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared
{
    /// <summary>
    /// Holds the wizard dialog; the button methods are called from the pages' Setup, on the GUI
    /// thread.
    /// </summary>
    public class WizardViewBase
    {
        protected DlgWizard _dlgWizard;

        public WizardViewBase(DlgWizard dlgWizard)
        {
            _dlgWizard = dlgWizard;
        }

        public void ShowWizard()
        {
            // The dialog is modal, so this call, and RunWizard with it, returns only once the
            // wizard is closed.
            _dlgWizard.ShowDialog();
        }

        public void CloseWizard()
        {
            // Setting OK first makes ShowDialog return OK for a wizard closed this way.
            _dlgWizard.DialogResult = DialogResult.OK;
            _dlgWizard.Close();
        }

        public void SetUseFinish(bool useFinish)
        {
            // The Finish button is enabled exactly when it is in use.
            _dlgWizard.FinishButtonEnabled = useFinish;
            _dlgWizard.UseFinish = useFinish;
        }

        public void SetPriorButtonEnabled(bool enabled)
        {
            _dlgWizard.PriorButtonEnabled = enabled;
        }

        public void SetNextButtonEnabled(bool enabled)
        {
            _dlgWizard.NextButtonEnabled = enabled;
        }

        public void SetCancelButtonEnabled(bool enabled)
        {
            _dlgWizard.CancelButtonEnabled = enabled;
        }

        /// <summary>
        /// Called from worker threads.
        /// </summary>
        public void ShowError(string errorMessage)
        {
            // The box is owned by the wizard dialog, so it stays modal over it, and
            // UiThread.Action brings the call onto the GUI thread.
            UiThread.Action(() => MessageBox.Show(_dlgWizard, errorMessage, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Warning));
        }
    }
}
