/*
 * Asks the updater whether news exist for the application namespace and, if they do, shows the
 * news dialog modally; any error, including one from the dialog, is shown as a warning message
 * instead of propagating.
 */
using System;
using Caldazo.Academy.Lib.Updater;
using Caldazo.Academy.Lib.Messages;
using Caldazo.Academy.Lib.Update;

namespace Caldazo.Academy.Lib.ApplicationNews
{
    public class AppNewsManager
    {
        public void VerifyNews()
        {
            try
            {
                var updater = new Updater.Updater();
                // The namespace string passed here and to the dialog must stay the same.
                var haveNews = updater.HaveApplicationNews("caldazo.bodybuilder", UpdateConfiguration.Instance.InfoKey);
                if (haveNews)
                {
                    var dlgAppNews = new DlgAppNews
                        {
                            AppNamespace = "caldazo.bodybuilder"
                        };
                    dlgAppNews.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageProvider.Instance.ShowMessage(MessageIcon.Warning, "Erro ao tentar verificar se há noticias no site.\r\nO Erro está descrito a seguir: " + ex.Message);
            }
        }
    }
}
