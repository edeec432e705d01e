/*
 * Dialog for freeing space: when it is closed with OK, it passes the chosen date to the
 * presenter's cleanup. The controls come from the designer half of the class.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Config
{
    public partial class DlgCleanupSpace : Form
    {
        private IBackupPresenter cc;

        public IBackupPresenter Presenter
        {
            get { return cc; }
            set { cc = value; }
        }

        public DlgCleanupSpace()
        {
            InitializeComponent();

            InitializeBorders();
        }

        private void InitializeBorders()
        {
            panelContent.ControlBorder(Border3DSide.Bottom, Border3DStyle.Etched);
            panelDeleteToDate.ControlBorder(Border3DSide.Bottom, Border3DStyle.Etched);
        }

        /// <summary>
        /// Presenter must be set before the dialog closes with OK. Value.Date drops the time of
        /// day, so the cutoff is midnight of the chosen day.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (DialogResult == DialogResult.OK)
            {
                Presenter.CleanupDiskBeforeDateTime(dateToDelete.Value.Date);
            }
        }
    }
}
