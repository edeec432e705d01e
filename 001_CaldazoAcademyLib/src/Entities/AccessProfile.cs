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
    /// Staff access profile, mapped onto ACCESS_PROFILE.
    /// </summary>
    [Table("ACCESS_PROFILE")]
    public class AccessProfile
    {
        [Key]
        [Column("ID")]
        public long Id { get; set; }
        [Column("DESCRIPTION")]
        public String Description { get; set; }
        /// <summary>
        /// Stored and read back as is. Nothing in this mapping constrains its length or format.
        /// </summary>
        [Column("PREFIX_WORD")]
        public String PrefixWord { get; set; }
    }
}
