/*
 * Maps a PAYMENT_METHOD row: a name, a required Repeating flag and a TefString text field. Deal
 * refers to it through PaymentMethodId.
 */
#region Using

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("PAYMENT_METHOD")]
    public class PaymentMethod
    {
        #region Properties
        [Column("ID"), Key()]
        public long Id { get; set; }

        [Column("NAME")]
        public string Name { get; set; }

        [Column("REPEATING")]
        public bool Repeating { get; set; }

        [Column("TEF_STRING")]
        public string TefString { get; set; }
        #endregion
    }
}
