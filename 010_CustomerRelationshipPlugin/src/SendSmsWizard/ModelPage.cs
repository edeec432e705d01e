namespace CustomerRelationshipPlugin.SendSmsWizard
{
    /// <summary>
    /// Page of the send-SMS wizard: the configuration wizards' page (header and user area) with
    /// the wizard's shared data, which each page reads and fills.
    /// </summary>
    public class ModelPage : Caldazo.Academy.Lib.Wizard.NetworkConfigWizard.ModelPage
    {
        public SendSmsConfigData SendSmsConfigData { get; set; }
    }
}
