/*
 * Declares the operations a backup screen presenter offers, which are navigation between screens,
 * login and account changes, configuration, and disk cleanup. CleanupDiskBeforeDateTime takes a
 * cutoff moment.
 */
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;

namespace Caldazo.FileServer.Client.Backup.Lib
{
    public interface IBackupPresenter
    {
        void ShowHome();
        void ShowRecoverBackup();
        void ShowDoBackup();
        void ShowConfig();
        void ShowRecoverTime(IDateModel dateModel);
        void RunInitialConfigWizard();
        void Login();
        void ShowChangeLogin();
        void ShowCleanSpace();
        void ChangeLogin(string email, string password);
        void ForgotPassword();
        void CleanupDiskBeforeDateTime(System.DateTime beforeDateTime);
        void Logout();
    }
}
