/*
 * Maps rows of MODALIDADES, a text CODMOD and a text DESCMOD, with CODMOD named both as the key
 * column and as the read-only column. The int constructor loads a row by CODMOD and SelectAll
 * loads all rows through a throwaway instance.
 */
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
    public class Modalidades : DataObject
    {

        #region Construtores

        public Modalidades()
            : base("MODALIDADES", null) //O 1º parâmetro é o nome da tabela que faz referência a este DataObject. O 2º parâmetro é um transaction, que pode ser nulo.
        {

        }

        public Modalidades(int lngId)
            : this()
        {
            // The id is written unquoted into the query; for 3 it reads SELECT * FROM MODALIDADES
            // WHERE CODMOD=3.
            base.SelectInternal(string.Format("SELECT * FROM MODALIDADES WHERE CODMOD={0}", lngId));
        }

        #endregion

        #region Propriedades mapeadoras para os campos do banco de dados

        [DataObjectField(true)]
        public string Codmod
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // Both getters of this class turn a null column or any indexer exception into
                    // "", so neither throws on read.
                    strTmp = this["CODMOD"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                // The setter hands the value straight to the indexer, even though CODMOD is also
                // listed among the read-only fields.
                this["CODMOD"] = value;
            }
        }

        [DataObjectField(false)]
        public string Descmod
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["DESCMOD"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["DESCMOD"] = value;
            }
        }

        #endregion Propriedades mapeadoras para os campos do banco de dados

        #region Overrides

        public override DataObject CreateNew()
        {
            return new Modalidades();
        }

        protected override string[] ReadOnlyFields { get { return new string[] { "CODMOD" }; } }

        protected override string[] PrimaryKeyFields { get { return new string[] { "CODMOD" }; } }

        #endregion

        #region Funções estáticas de cada objeto (Insert, SelectAll, delete, update, dentre outros metodos estaticos como os select especializados)


        /// <summary>
        /// Retorna uma lista de Modalidades
        /// </summary>
        /// <returns>List<Modalidades></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Modalidades> SelectAll()
        {
            // Loads every modality, with no ORDER BY, into a new list; the as cast yields null if
            // the base call returns another type.
            return new Modalidades().SelectInternal(new List<Modalidades>(), "SELECT * FROM MODALIDADES") as List<Modalidades>;
        }


        #endregion
    }
}
