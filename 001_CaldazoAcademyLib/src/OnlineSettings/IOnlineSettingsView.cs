/*
 * View contract for showing an error message, the settings of a login model, or the login screen.
 */
namespace Caldazo.Academy.Lib.OnlineSettings
{
    public interface IOnlineSettingsView
    {
        void ShowErrorMessage(string message);
        void ShowConfig(LoginModel model);
        void ShowLogin();
    }
}
