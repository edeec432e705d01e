/*
 * Maps rows of the ALUNOFOTO table onto a DataObject subclass whose typed properties read and
 * write columns through the base indexer by column name. The default constructor binds the object
 * to the table, the long constructor then loads one row by CODIGO, and SelectAll returns every row
 * as a list. CreateNew, ReadOnlyFields and PrimaryKeyFields give the base class a way to make more
 * instances of this type and name CODIGO as the key column that is also read-only.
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
    public class AlunoFoto : DataObject
    {

        #region Construtores

        public AlunoFoto()
            : base("AlunoFoto", null) //O 1º parâmetro é o nome da tabela que faz referência a este DataObject. O 2º parâmetro é um transaction, que pode ser nulo.
        {

        }

        public AlunoFoto(long lngId)
            : this()
        {
            // The long id is formatted into the SQL text without quotes, so for id 42 the query
            // reads SELECT * FROM ALUNOFOTO WHERE CODIGO=42.
            base.SelectInternal(string.Format("SELECT * FROM ALUNOFOTO WHERE CODIGO={0}", lngId));
        }

        #endregion

        #region Propriedades mapeadoras para os campos do banco de dados

        [DataObjectField(true)]
        public int Codigo
        {
            get
            {
                // A null CODIGO, as on an object that has loaded no row, reads as 0 instead of
                // reaching Convert.ToInt32.
                if (this["CODIGO"] != DBNull.Value)
                    return Convert.ToInt32(this["CODIGO"]);
                else
                    return 0;
            }
            set
            {
                this["CODIGO"] = value;
            }
        }

        [DataObjectField(false)]
        public string Nome
        {
            get
            {
                string strTmp = string.Empty;

                // DBNull.ToString() gives an empty string, and any exception from the indexer is
                // caught here, so a null column and a failed read both return "" and this getter
                // does not throw.
                try
                {
                    strTmp = this["NOME"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["NOME"] = value;
            }
        }

        #endregion

        #region Overrides

        public override DataObject CreateNew()
        {
            return new AlunoFoto();
        }

        protected override string[] ReadOnlyFields { get { return new string[] { "CODIGO" }; } }

        protected override string[] PrimaryKeyFields { get { return new string[] { "CODIGO" }; } }

        #endregion

        #region Funções estáticas de cada objeto (Insert, SelectAll, delete, update, dentre outros metodos estaticos como os select especializados)


        /// <summary>
        /// Retorna uma lista de AlunoFoto
        /// </summary>
        /// <returns>List<AlunoFoto></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<AlunoFoto> SelectAll()
        {
            // A throwaway instance runs the query and fills the supplied list; the as cast gives
            // null rather than throwing if the base call returns something that is not a
            // List<AlunoFoto>.
            return new AlunoFoto().SelectInternal(new List<AlunoFoto>(), "SELECT * FROM ALUNOFOTO") as List<AlunoFoto>;
        }


        #endregion
    }
}
