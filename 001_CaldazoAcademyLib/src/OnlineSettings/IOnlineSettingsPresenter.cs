/*
 * Presenter contract for login and account creation, each reporting success as a bool, and for
 * password recovery by email.
 */
namespace Caldazo.Academy.Lib.OnlineSettings
{
    public interface IOnlineSettingsPresenter
    {
        void Initialize();
        bool TryLoginUser(LoginModel settingsModel);
        bool TryCreateUser(LoginModel settingsModel);
        void ForgotMyPassword(string email);
    }
}
