/*
 * Internal view contract for the backup UI: it shows the home, recovery calendar, config,
 * change-login, clean-space and communication-error screens, opens and closes wait and progress
 * dialogs, and inherits integer progress reporting from IProgressView.
 */
using Caldazo.FileServer.Client.Backup.Lib.Models.Interfaces;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Net.Models;
namespace Caldazo.FileServer.Client.Backup.Lib
{
    internal interface IBackupView : IProgressView
    {
        void ShowHome(IBackupModel backupModel, bool isFirstRun);
        void ShowRecoverBackup(ICalendarModel calendarModel);
        /// <summary>
        /// Takes the selected date model and returns a FileHistoryMarkModel for that date.
        /// </summary>
        FileHistoryMarkModel AskForWhatTimeToRecover(IDateModel dateModel);
        void ShowConfig(IConfigModel configModel);
        void ShowWaitDialog(string message);
        void ShowProgressDialog(string message);
        void CloseWaitDialog();
        void CloseProgressDialog();
        void ShowChangeLogin(IConfigModel configModel);
        void ShowCleanSpace();
        void ShowCommError(string errorMessage);

        void CloseAll();
    }
}
