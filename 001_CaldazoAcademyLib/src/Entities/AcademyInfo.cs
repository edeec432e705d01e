/*
 * Maps the ACADEMY_INFO table onto one class, matching each property to a column through Column
 * attributes, with Id as the key. Nullable value types let numeric and boolean columns hold NULL,
 * and string columns may be null as well.
 */
using System;
using System.Dynamic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using FirebirdSql.Data.FirebirdClient;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

/*
 * 
 * Este arquivo não deve ser escrito no editor ou 
 * alterado manualmente primeiro gere este arquivo com o comando do DatabaseUtils
 * 
*/

namespace Caldazo.Academy.Lib.Entities
{
    [Table("ACADEMY_INFO")]
    public class AcademyInfo
    {
        /// <summary>
        /// Key marks Id as the primary key that Entity Framework uses to track and update this row.
        /// </summary>
        [Column("ID")]
        [Key]
        public long Id { get; set; }
        [Column("NAME")]
        public String Name { get; set; }
        [Column("ADDRESS")]
        public String Address { get; set; }
        [Column("GENERAL_CONTRACT")]
        public String GeneralContract { get; set; }
        [Column("CNPJ")]
        public String Cnpj { get; set; }
        [Column("SITE")]
        public String Site { get; set; }
        [Column("PHONE")]
        public String Phone { get; set; }
        [Column("CITY")]
        public String City { get; set; }
        [Column("STATE")]
        public String State { get; set; }
        [Column("STATE_REGISTER")]
        public String StateRegister { get; set; }
        [Column("CITY_REGISTER")]
        public String CityRegister { get; set; }
        /// <summary>
        /// Decimal? maps to a nullable numeric column; reading a NULL gives null rather than zero,
        /// so callers must handle the missing value.
        /// </summary>
        [Column("TICKET_SALE_TAXE")]
        public Decimal? TicketSaleTaxe { get; set; }
        [Column("TICKET_SALE_DETAILS")]
        public Boolean? TicketSaleDetails { get; set; }
        [Column("TICKET_SALE_MESSAGE")]
        public String TicketSaleMessage { get; set; }
        [Column("TICKET_SALE_ISS_RETAINED")]
        public Decimal? TicketSaleIssRetained { get; set; }
        [Column("TICKET_SALE_SIMPLE")]
        public Boolean? TicketSaleSimple { get; set; }
        /// <summary>
        /// short? maps to a nullable small integer column.
        /// </summary>
        [Column("TICKET_SALE_SPECIAL_TAX")]
        public short? TicketSaleSpecialTax { get; set; }
        [Column("ZIPCODE")]
        public String ZipCode { get; set; }
    }
}
