/*
 * Maps SCHEME_FIDELITY rows: a key, a description and a decimal FidelityTime, which can hold
 * fractional values.
 */
namespace Caldazo.Academy.Lib.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("SCHEME_FIDELITY")]
    public class SchemeFidelity
    {   // SCHEME_FIDELITY    
        [Key, Column("ID")]
        public long Id { get; set; }
        [Column("DESCRIPTION")]
        public string Description { get; set; }
        [Column("FIDELITY_TIME")]
        public decimal FidelityTime { get; set; }
    }
}
