/*
 * Maps a REL_EMPLOYEE_ACCESS_PROFILE row linking one employee to one access profile; with its own
 * Id key, nothing in this class stops an employee from having several such rows.
 */
#region Using

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    [Table("REL_EMPLOYEE_ACCESS_PROFILE")]
    public class RelEmployeeAccessProfile
    {
        #region Properties

        [Key]
        [Column("ID")]
        public long Id { get; set; }

        [Column("EMPLOYEE_ID")]
        public long EmployeeId { get; set; }

        [Column("ACCESS_PROFILE_ID")]
        public long AccessProfileId { get; set; }
        #endregion
    }
}
