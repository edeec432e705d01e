/*
 * Maps PERSON_CREDIT_CARD rows: a person id, short codes for priority and card brand, and the card
 * details. The number, security code, expiry month and expiry year are all plain strings, so this
 * class applies no format or date check to them.
 */
namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;    

    [Table("PERSON_CREDIT_CARD")]
    public class PersonCreditCard
    {   
        [Column("ID"), Key]
        public long Id { get; set; }

        [Column("PERSON_ID")]
        public long PersonId { get; set; }

        [Column("PRIORITY")]
        public short Priority { get; set; }

        [Column("CREDIT_CARD_BRAND")]
        public short CreditCardBrand { get; set; }

        [Column("CARD_NUMBER")]
        public string CardNumber { get; set; }

        [Column("SECURITY_CODE")]
        public string SecurityCode { get; set; }

        [Column("EXPIRATION_MONTH")]
        public string ExpirationMonth { get; set; }

        [Column("EXPIRATION_YEAR")]
        public string ExpirationYear { get; set; }
    }
}
