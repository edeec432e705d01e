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
    /// Automatic e-mail template, mapped onto AUTOMATIC_MAIL.
    /// </summary>
    [Table("AUTOMATIC_MAIL")]
    public class AutomaticMail
    {
        [Key]
        [Column("ID")]
        public long Id { get; set; }
        /// <summary>
        /// SendType, TypeOfEmail and Status are plain ints. Their meaning is not defined here, and
        /// non-null values are expected in the database.
        /// </summary>
        [Column("SEND_TYPE")]
        public int SendType { get; set; }
        [Column("SEND_TYPE_TEXT")]
        public String SendTypeText { get; set; }
        [Column("CONTENT")]
        public String Content { get; set; }
        [Column("SUBJECT")]
        public String Subject { get; set; }
        [Column("TYPE_OF_EMAIL")]
        public int TypeOfEmail { get; set; }
        [Column("STATUS")]
        public int Status { get; set; }
        /// <summary>
        /// Free-form text, stored exactly as given.
        /// </summary>
        [Column("STRING_CONFIG")]
        public String StringConfig { get; set; }
    }
}
