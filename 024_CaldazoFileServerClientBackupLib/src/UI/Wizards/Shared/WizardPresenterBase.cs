namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared
{
    /// <summary>
    /// The wizard dialog calls GotoFirstPage when it loads; pages call the button methods from
    /// their Setup.
    /// </summary>
    public abstract class WizardPresenterBase
    {
        private readonly WizardViewBase _view;

        protected WizardPresenterBase(WizardViewBase view)
        {
            _view = view;
        }

        protected WizardViewBase WizardView
        {
            get { return _view; }
        }

        public abstract void GotoFirstPage();

        public void RunWizard()
        {
            _view.ShowWizard();
        }

        public void CloseWizard()
        {
            _view.CloseWizard();
        }

        public void ChangeFinishToNextButton()
        {
            // This also disables the Finish button; see WizardViewBase.SetUseFinish.
            _view.SetUseFinish(false);
        }

        public void ChangeNextToFinishButton()
        {
            _view.SetUseFinish(true);
        }

        public void EnablePriorButton()
        {
            _view.SetPriorButtonEnabled(true);
        }

        public void DisablePriorButton()
        {
            _view.SetPriorButtonEnabled(false);
        }

        public void EnableNextButton()
        {
            _view.SetNextButtonEnabled(true);
        }

        public void DisableNextButton()
        {
            _view.SetNextButtonEnabled(false);
        }

        public void EnableCancelButton()
        {
            _view.SetCancelButtonEnabled(true);
        }

        public void DisableCancelButton()
        {
            _view.SetCancelButtonEnabled(false);
        }
    }
}
