/*
 * The contract a host form fulfils so pages can toggle navigation buttons, swap pages, veto one
 * close and close the wizard.
 */
namespace Caldazo.Wizard
{
    public interface IWizardContext
    {
        bool IsDontClose { set; }
        void SetControlButtons( ControlButtons controlButtons );
        bool HasPrior { get; set; }
        bool HasForward { get; set; }
        bool HasCancel { get; set; }
        bool HasFinish { get; set; }
        void ShowPage( WizardPageControl page, bool isPrior );
        void CloseWizard();
    }
}
