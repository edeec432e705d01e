namespace CustomerRelationshipPlugin.SendMailWizard
{
    /// <summary>
    /// Page of the send-mail wizard: the configuration wizards' page (header and user area) with
    /// the wizard's shared data, which each page reads and fills.
    /// </summary>
    public class ModelPage : Caldazo.Academy.Lib.Wizard.NetworkConfigWizard.ModelPage
    {
        public SendMailConfigData SendMailConfigData { get; set; }
    }
}
