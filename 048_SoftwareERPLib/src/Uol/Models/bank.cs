namespace SoftwareERP.Lib.Uol.Models
{
    /// <summary>
    /// The bank of an online-debit payment.
    /// </summary>
    public class bank
    {
        public string name { get; set; }
    }
}
