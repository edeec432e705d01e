/*
 * Entity mapped to TABLE_CHANGE: records an operation code against one row, identified by a table
 * name and that row's id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Classe para manipulações das informações da tabela TABLE_CHANGE.
    /// </summary>
    [Table("TABLE_CHANGE")]
    public class TableChange
    {
        #region Properties

        [Column("ID")]
        [Key]
        public long Id
        { get; set; }

        /// <summary>
        /// An integer code whose meanings are not defined in this class.
        /// </summary>
        [Column("OPERATION")]
        public int Operation
        { get; set; }

        /// <summary>
        /// Read together with TableName, since an id alone does not say which table it belongs to.
        /// </summary>
        [Column("TABLE_ID")]
        public long TableId
        { get; set; }

        [Column("TABLE_NAME")]
        public string TableName
        { get; set; }

        #endregion
    }
}
