/*
 * Maps rows of PLANOS to a text code, a text description and an integer value. There is no id
 * constructor, so rows are loaded only through SelectAll, which returns the whole table. CODPLANO
 * is named as both the key column and the read-only column.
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
    public class Planos : DataObject
    {

        #region Construtores

        /// <summary>
        /// Only a default constructor is offered; finding one plan means filtering the list from
        /// SelectAll.
        /// </summary>
        public Planos()
            : base("Planos", null)// O 1º parâmetro é o nome da tabela que faz referência a este DataObject. O 2º parâmetro é um transaction, que pode ser nulo.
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

        [DataObjectField(false)]
        public string DescPlano
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["DESCPLANO"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["DESCPLANO"] = value;
            }
        }

        [DataObjectField(false)]
        public int ValorPlano
        {
            get
            {
                // No null check: a null VALORPLANO throws InvalidCastException. A fractional
                // stored value is rounded by Convert.ToInt32 to the nearest integer, with ties
                // going to the even neighbour, so 12.5 reads as 12 and 13.5 as 14.
                return Convert.ToInt32(this["VALORPLANO"]);
            }
            set
            {
                this["VALORPLANO"] = value;
            }
        }

        #endregion Propriedades mapeadoras para os campos do banco de dados

        #region Overrides

        public override DataObject CreateNew()
        {
            return new Planos();
        }

        protected override string[] ReadOnlyFields { get { return new string[] { "CODPLANO" }; } }

        protected override string[] PrimaryKeyFields { get { return new string[] { "CODPLANO"}; } }

        #endregion

        #region Funções estáticas de cada objeto (Insert, SelectAll, delete, update, dentre outros metodos estaticos como os select especializados)

        /// <summary>
        /// Retorna uma lista de Planos
        /// </summary>
        /// <returns>List<Planos></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Planos> SelectAll()
        {
            // The list holds one Planos per row, in the order the database returns them.
            return new Planos().SelectInternal(new List<Planos>(), "SELECT * FROM PLANOS") as List<Planos>;
        }

        #endregion
    }
}
