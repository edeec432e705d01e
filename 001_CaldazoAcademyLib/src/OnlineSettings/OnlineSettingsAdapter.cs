/*
 * Connects the online settings screen to the locally stored academy record. Login credentials and
 * the gym image are read and written through TimelineAcademySync, and person sync flags are
 * cleared through TimelinePersonSync.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Properties;

namespace Caldazo.Academy.Lib.OnlineSettings
{
    [ExcludeFromCodeCoverage]
    internal class OnlineSettingsAdapter : IOnlineSettingsAdapter
    {
        public LoginModel GetLoginModel()
        {
            var academy = TimelineAcademySync.SelectOnly();
            // Returning null tells the presenter that no server login is stored, so it shows the
            // login view instead of the config view.
            if (!academy.ExistsInServer)
            {
                return null;
            }

            return new LoginModel
            {
                Email = academy.Email
            };
        }

        public void SaveLoginModel(LoginModel model)
        {
            var academy = TimelineAcademySync.SelectOnly();

            // Setting ExistsInServer makes later GetLoginModel calls return a model instead of
            // null.
            academy.ExistsInServer = true;
            academy.Email = model.Email;
            academy.Password = model.Password;

            academy.Update();

            TimelineAcademySync.NotifyAcademyChanged();
        }

        public void ResetAllPersonsSync()
        {
            TimelinePersonSync.ClearAllExistInServerFlag();
        }

        public Image GetGymImage()
        {
            // Uses the bundled default_gym resource when no gym image is stored.
            var gymImage = TimelineAcademySync.GetGymImage() ?? Resources.default_gym;
            return gymImage;
        }

        public void SaveGymImage(Image image)
        {
            TimelineAcademySync.UpdateGymImage(image);
        }
    }
}
