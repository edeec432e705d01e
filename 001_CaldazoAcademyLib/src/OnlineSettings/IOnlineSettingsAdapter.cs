/*
 * Storage contract for the login settings and the gym's System.Drawing image, plus a reset of
 * every person's sync state.
 */
using System.Drawing;

namespace Caldazo.Academy.Lib.OnlineSettings
{
    public interface IOnlineSettingsAdapter
    {
        LoginModel GetLoginModel();
        void SaveLoginModel(LoginModel model);
        void ResetAllPersonsSync();
        Image GetGymImage();
        void SaveGymImage(Image image);
    }
}
