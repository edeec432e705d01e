namespace Caldazo.Academy.Lib.Dialogs
{
    /// <summary>
    /// One recipient of DlgSendMail: the address, and the person whose name fills the message.
    /// </summary>
    public class EmailData
    {
        public string Email { get; set; }
        public long PersonId { get; set; }
        public string PersonName { get; set; }
    }
}
