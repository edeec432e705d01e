using System.Windows.Forms;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared
{
    /// <summary>
    /// One page of a DlgWizard. The wizard routes its button clicks to the page it shows, and calls
    /// Setup each time the page is shown; pages override what their buttons do.
    /// </summary>
    public class WizardPage : UserControl
    {
        public virtual void NextPage()
        {
        }

        public virtual void PriorPage()
        {
        }

        public virtual void Finish()
        {
        }

        public virtual void Cancel()
        {
        }

        public virtual void Setup()
        {
        }
    }
}
