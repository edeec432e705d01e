#region Using

using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Caldazo.Academy.Lib.Entities
{
    /// <summary>
    /// Code is separate from the Id key and nullable, so it need not be assigned.
    /// </summary>
    [Table("PERSON")]
    public class Person
    {
        #region Properties

        [Column("CODE")]
        public Nullable<long> Code { get; set; }

        /// <summary>
        /// Identificador.
        /// </summary>
        [Column("ID"), Key()]
        public long Id { get; set; }

        /// <summary>
        /// Nome.
        /// </summary>
        [Column("NAME")]
        public string Name { get; set; }

        /// <summary>
        /// E-mail.
        /// </summary>
        [Column("MAIL")]
        public string Mail { get; set; }

        /// <summary>
        /// Estado civil.
        /// </summary>
        [Column("MARITAL_STATUS")]
        public string MaritalStatus { get; set; }

        /// <summary>
        /// Cidade.
        /// </summary>
        [Column("CITY")]
        public string City { get; set; }

        /// <summary>
        /// Data de nascimento.
        /// </summary>
        [Column("BIRTH_DATE")]
        public DateTime? Birthdate { get; set; }

        /// <summary>
        /// CPF
        /// </summary>
        [Column("CPF")]
        public string Cpf { get; set; }

        /// <summary>
        /// Data da inclusão do cliente no sistema.
        /// </summary>
        [Column("INITIAL_DATE")]
        public DateTime? InitialDate { get; set; }

        /// <summary>
        /// Telefone.
        /// </summary>
        [Column("CELLPHONE")]
        public string Cellphone { get; set; }

        /// <summary>
        /// Saldo Carteira.
        /// </summary>
        [Column("MONEY_ACCOUNT")]
        public decimal? MoneyAccount { get; set; }

        /// <summary>
        /// Endereço.
        /// </summary>
        [Column("ADDRESS")]
        public string Address { get; set; }


        /// <summary>
        /// CEP.
        /// </summary>
        [Column("CEP")]
        public string Cep { get; set; }

        /// <summary>
        /// Estado.
        /// </summary>
        [Column("STATE")]
        public string State { get; set; }

        /// <summary>
        /// Sincronismo ligado para a pessoa.
        /// </summary>
        [Column("IS_SYNC_ON")]
        public short IsSyncOn { get; set; }

        /// <summary>
        /// Telefone instituição.
        /// </summary>
        [Column("PHONE")]
        public string Phone { get; set; }

        /// <summary>
        /// Sexo.
        /// </summary>
        [Column("GENDER")]
        public string Gender { get; set; }

        [Column("DISTRICT_ID")]
        public long? DistrictId { get; set; }
        #endregion
    }
}
