/*
 * Maps rows of PROFIS to an integer CODIGO and a text PROFISSAO, with CODIGO named as the key and
 * read-only column. The int constructor loads a row by CODIGO, and SelectAll loads all rows.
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
    public class Profis : DataObject
    {

        #region Construtores

        public Profis()
            : base("PROFIS", null)            
        {

        }

        public Profis(int lngId)
            : this()
        {
            // For id 5 the query is SELECT * FROM PROFIS WHERE CODIGO=5.
            base.SelectInternal(string.Format("SELECT * FROM PROFIS WHERE CODIGO={0}", lngId));
        }

        #endregion

        #region Propriedades mapeadoras para os campos do banco de dados

        [DataObjectField(true)]
        public int Codigo
        {
            get
            {
                // There is no DBNull check, unlike AlunoFoto.Codigo: a null CODIGO throws
                // InvalidCastException here instead of reading as 0.
                return Convert.ToInt32(this["CODIGO"]);
            }
            set
            {
                this["CODIGO"] = value;
            }
        }

        [DataObjectField(false)]
        public string Profissao
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // A null or unreadable PROFISSAO comes back as "".
                    strTmp = this["PROFISSAO"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["PROFISSAO"] = value;
            }
        }

        #endregion Propriedades mapeadoras para os campos do banco de dados

        #region Overrides

        public override DataObject CreateNew()
        {
            return new Profis();
        }

        protected override string[] ReadOnlyFields { get { return new string[] { "CODIGO" }; } }

        protected override string[] PrimaryKeyFields { get { return new string[] { "CODIGO" }; } }

        #endregion

        #region Funções estáticas de cada objeto (Insert, SelectAll, delete, update, dentre outros metodos estaticos como os select especializados)

        /// <summary>
        /// Retorna uma lista de Profis
        /// </summary>
        /// <returns>List<Profis></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Profis> SelectAll()
        {
            // Returns every row as a new list, or null if the base call returns another type.
            return new Profis().SelectInternal(new List<Profis>(), "SELECT * FROM PROFIS") as List<Profis>;
        }

        #endregion
    }
}
