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
    /// <summary>
    /// An open cash register assignment, mapped onto ACTIVE_CASHIER.
    /// </summary>
    [Table("ACTIVE_CASHIER")]
    public class ActiveCashier
    {
        [Key]
        [Column("ID")]
        public long Id { get; set; }
        /// <summary>
        /// EmployeeId and CashierId are non-nullable, so a row read with a null in either column
        /// fails to materialize.
        /// </summary>
        [Column("EMPLOYEE_ID")]
        public long EmployeeId { get; set; }
        [Column("CASHIER_ID")]
        public long CashierId { get; set; }
        [Column("MULTIPLE_CASHIER_ID")]
        public long? MultipleCashierId { get; set; }
        [Column("INITIAL_DATE")]
        public DateTime? InitialDate { get; set; }
        /// <summary>
        /// A null value here is simply read back as null, because the column is nullable.
        /// </summary>
        [Column("FINAL_DATE")]
        public DateTime? FinalDate { get; set; }
    }
}
