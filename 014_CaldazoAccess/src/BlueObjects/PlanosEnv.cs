/*
 * Maps rows of PLANOSENV, identified by the pair CODPLANO and MODALID, which are listed together
 * as the key and as read-only columns. Valor is an integer read with no null check. Only SelectAll
 * loads data, returning every row through a throwaway instance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Access.BlueObjects
{
    public class PlanosEnv : DataObject
    {

        #region Construtores

        public PlanosEnv()
            : base("PlanosEnv", null)// O 1º parâmetro é o nome da tabela que faz referência a este DataObject. O 2º parâmetro é um transaction, que pode ser nulo.
        {

        }

        #endregion

        #region Propriedades mapeadoras para os campos do banco de dados

        [DataObjectField(true)]
        public string CodPlano
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["CODPLANO"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CODPLANO"] = value;
            }
        }

        /// <summary>
        /// Second half of the key: a row is identified by CodPlano together with Modalid, so one
        /// CodPlano can appear on several rows with different Modalid values.
        /// </summary>
        [DataObjectField(true)]
        public string Modalid
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["MODALID"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["MODALID"] = value;
            }
        }

        [DataObjectField(false)]
        public int Valor
        {
            get
            {
                // Same conversion as Planos.ValorPlano: a null VALOR throws, and fractional values
                // round to the nearest integer with ties to even, so 7.5 reads as 8.
                return Convert.ToInt32(this["VALOR"]);
            }
            set
            {
                this["VALOR"] = value;
            }
        }

        #endregion Propriedades mapeadoras para os campos do banco de dados

        #region Overrides

        public override DataObject CreateNew()
        {
            return new PlanosEnv();
        }

        /// <summary>
        /// Both key columns are listed, in the same order as in PrimaryKeyFields.
        /// </summary>
        protected override string[] ReadOnlyFields { get { return new string[] { "CODPLANO", "MODALID" }; } }

        protected override string[] PrimaryKeyFields { get { return new string[] { "CODPLANO", "MODALID" }; } }

        #endregion

        #region Funções estáticas de cada objeto (Insert, SelectAll, delete, update, dentre outros metodos estaticos como os select especializados)

        /// <summary>
        /// Retorna uma lista de PlanosEnv
        /// </summary>
        /// <returns>List<PlanosEnv></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PlanosEnv> SelectAll()
        {
            // Returns every plan and modality pair.
            return new PlanosEnv().SelectInternal(new List<PlanosEnv>(), "SELECT * FROM PLANOSENV") as List<PlanosEnv>;
        }

        #endregion
    }
}
