#region Using

using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Staff record; PersonId and OfficeId are not nullable, so each employee must reference both.
    /// </summary>
    [Table("EMPLOYEE")]
    public class Employee
    {
        #region Properties

        /// <summary>
        /// Identificador.
        /// </summary>
        [Column("ID"), Key()]
        public long Id { get; set; }

        /// <summary>
        /// Identificador da entidade Person.
        /// </summary>
        [Column("PERSON_ID")]
        public long PersonId { get; set; }

        /// <summary>
        /// Identificador da entidade Office.
        /// </summary>
        [Column("OFFICE_ID")]
        public long OfficeId { get; set; }

        /// <summary>
        /// Tipo de empregado.
        /// </summary>
        [Column("EMPLOYEE_TYPE")]
        public short EmployeeType { get; set; }

        /// <summary>
        /// Valor da comissão.
        /// </summary>
        [Column("COMMISSION")]
        public decimal? Commission { get; set; }

        /// <summary>
        /// Tipo de comissão.
        /// </summary>
        [Column("COMMISSION_TYPE")]
        public int? CommissionType { get; set; }

        /// <summary>
        /// Situação.
        /// </summary>
        [Column("STATUS")]
        public int Status { get; set; }

        /// <summary>
        /// Identificador da Escala.
        /// </summary>
        [Column("SCHEDULE_CONFIG_ID")]
        public long? ScheduleConfigId { get; set; }
        #endregion
    }
}
