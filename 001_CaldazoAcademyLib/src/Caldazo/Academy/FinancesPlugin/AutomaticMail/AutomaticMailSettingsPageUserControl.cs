using System;
using System.Windows.Forms;

namespace Caldazo.Academy.FinancesPlugin.AutomaticMail
{
    /// <summary>
    /// Base of the pages DlgAutomaticMail lists: each page checks its fields and then writes them
    /// to the automatic mail settings.
    /// </summary>
    public class AutomaticMailSettingsPageUserControl : UserControl
    {
        public virtual bool ValidateFields()
        {
            // Pages must override this, because calling the base throws NotImplementedException.
            throw new NotImplementedException("ValidateFields");
        }

        public virtual void FlushInformation()
        {
            // Pages must override this, because calling the base throws NotImplementedException.
            throw new NotImplementedException("FlushInformation");
        }

        public void ShowMessage(string title)
        {
            MessageBox.Show(this, title, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
