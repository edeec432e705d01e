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
    /// Lookup row for where a contact came from, mapped onto CONTACT_ORIGIN.
    /// </summary>
    [Table("CONTACT_ORIGIN")]
    public class ContactOrigin
    {
        [Key]
        [Column("ID")]
        public Int64 Id { get; set; }
        [Column("DESCRIPTION")]
        public String Description { get; set; }
    }
}
