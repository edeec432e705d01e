using System;
using System.Windows.Forms;

namespace Caldazo.Academy.Lib.SystemSettings
{
    /// <summary>
    /// Base of the pages DlgSystemSettings lists: each page checks its fields and then writes them
    /// to the settings.
    /// </summary>
    public class SettingsPageUserControl : UserControl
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
