/*
 * Drives the online settings screen, starting with Initialize, which chooses the login view or the
 * config view depending on whether the adapter returns stored credentials. Logging in and creating
 * a user both call the IntelliBody server first. Only when the server succeeds are the sync flags
 * of all persons reset and the credentials saved through the adapter, so a failed attempt leaves
 * local state unchanged. Failures are shown to the view as messages and returned as false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Caldazo.Timeline.Api.IntelliBody;

namespace Caldazo.Academy.Lib.OnlineSettings
{
    [ExcludeFromCodeCoverage]
    internal class OnlineSettingsPresenter : IOnlineSettingsPresenter
    {
        /// <summary>
        /// Created in the constructor rather than passed in, so each presenter has its own client.
        /// </summary>
        private readonly IntelliBodyClient _intelliBodyClient;
        private readonly IOnlineSettingsView _view;
        private readonly IOnlineSettingsAdapter _adapter;


        public OnlineSettingsPresenter(IOnlineSettingsView view, IOnlineSettingsAdapter adapter)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (adapter == null)
            {
                throw new ArgumentNullException("adapter");
            }

            _view = view;
            _adapter = adapter;

            _intelliBodyClient = new IntelliBodyClient();
        }

        #region IOnlineSettingsPresenter Members

        public void Initialize()
        {
            var loginModel = _adapter.GetLoginModel();
            if (loginModel == null)
            {
                _view.ShowLogin();
                return;
            }

            _view.ShowConfig(loginModel);
        }

        public bool TryLoginUser(LoginModel settingsModel)
        {
            // The model is read before the try block, so a null model throws instead of returning
            // false.
            var email = settingsModel.Email;
            var password = settingsModel.Password;

            // Any exception from the server call is shown as a communication error, not only a
            // rejected login.
            try
            {
                var loginSuccess = _intelliBodyClient.ValidateLogin(email, password);
                if (!loginSuccess)
                {
                    _view.ShowErrorMessage("Email e/ou senha inválida.");
                    return false;
                }
            }
            catch (Exception)
            {
                _view.ShowErrorMessage("Erro de comunicação com o servidor.");
                return false;
            }

            // Reached only after the server accepts the credentials; person sync flags are reset
            // before the new login is saved.
            _adapter.ResetAllPersonsSync();
            Save(settingsModel);

            return true;
        }

        public bool TryCreateUser(LoginModel settingsModel)
        {
            var email = settingsModel.Email;
            var password = settingsModel.Password;

            try
            {
                // The client is given the IntellibodyDesktop entity type name along with the
                // credentials.
                var result = _intelliBodyClient.CreateUser(email, password, IntelliBodyClient.EntityType.IntellibodyDesktop.TypeName);
                if (!result.Success)
                {
                    switch (result.Code)
                    {
                        case UserCreationResult.ResultCodes.UserAlreadyExists:
                            _view.ShowErrorMessage(string.Format("O usuário do email '{0}' já está cadastrado.", email));
                            break;
#pragma warning disable 162
                        // A failure code other than UserAlreadyExists throws inside the try, so
                        // the catch below reports it as a communication error.
                        default:
                            throw new ArgumentOutOfRangeException();
#pragma warning restore 162
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                _view.ShowErrorMessage("Erro de comunicação com o servidor.");
                return false;
            }

            _adapter.ResetAllPersonsSync();
            Save(settingsModel);

            return true;
        }

        #endregion

        private void Save(LoginModel model)
        {
            // Salva as informações como as últimas sincronizadas
            _adapter.SaveLoginModel(model);
        }


        /// <summary>
        /// No try block here, so errors from the client reach the caller instead of the view.
        /// </summary>
        public void ForgotMyPassword(string email)
        {
            _intelliBodyClient.ResetPassword(email);
        }
    }
}
