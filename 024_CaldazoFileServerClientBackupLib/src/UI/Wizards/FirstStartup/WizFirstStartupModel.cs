/*
 * Plain data holder for an email, a password and its confirmation, without validation.
 */
namespace Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup
{
    public class WizFirstStartupModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string PasswordConfirmation { get; set; }
    } 
}
