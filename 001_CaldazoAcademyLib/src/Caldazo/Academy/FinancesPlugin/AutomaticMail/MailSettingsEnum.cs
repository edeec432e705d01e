namespace Caldazo.Academy.FinancesPlugin.AutomaticMail
{
    /// <summary>
    /// Who receives an automatic mail; the values are the SendType codes 0, 1 and 2 the pages
    /// store ("somente para aluno", "somente para", "com cópia para").
    /// </summary>
    public enum MailSettingsEnum
    {
        Default = 0,
        OnlyPupil = 1,
        WithOtherAccount = 2
    }
}
