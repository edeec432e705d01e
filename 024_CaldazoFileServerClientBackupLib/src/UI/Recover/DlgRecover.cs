using System.Drawing;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Header;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Recover
{
    /// <summary>
    /// The calendar of the stored backups; a day with backups, when clicked, asks which of its
    /// versions to recover.
    /// </summary>
    public class DlgRecover : Form
    {
        private readonly BackupCalendarControl calendarControl = new BackupCalendarControl { Dock = DockStyle.Fill };

        public DlgRecover()
        {
            calendarControl.ActivateDate += (sender, args) => Presenter.ShowRecoverTime(args.DateModel);

            Controls.Add(calendarControl);
            Controls.Add(new DialogHeaderControl
                             {
                                 BackColor = Color.White,
                                 Dock = DockStyle.Top,
                                 Height = 62,
                                 Title = "Recuperar Backup",
                                 Description = "Os dias marcados têm backups. Clique em um deles para recuperá-lo.",
                                 Image = Properties.Resources.caldazo_backup_icon,
                             });
            ClientSize = new Size(640, 520);
            Font = new Font("Tahoma", 8.25F);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Recuperar Backup...";
        }

        public IBackupPresenter Presenter { get; set; }

        public DialogResult ShowDialog(ICalendarModel calendarModel)
        {
            calendarControl.CalendarModel = calendarModel;
            return ShowDialog();
        }
    }
}
