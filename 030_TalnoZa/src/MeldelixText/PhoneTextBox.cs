namespace TalnoZa.MeldelixText
{
    /// <summary>
    /// The phone box under its MeldelixText name (001 TestSMSInputControl); it is
    /// TalnoZa.KurupiText.PhoneTextBox.
    /// </summary>
    public class PhoneTextBox : TalnoZa.KurupiText.PhoneTextBox
    {
    }
}
