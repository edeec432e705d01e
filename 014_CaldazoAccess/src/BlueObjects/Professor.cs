/*
 * Maps rows of the Professor table: a text key CODPROF, text contact columns, an integer FONEPROF
 * and a birth date. The long constructor loads one row by CODPROF, and SelectAll loads the whole
 * table through a throwaway instance. CreateNew, ReadOnlyFields and PrimaryKeyFields tie the base
 * class to this type and to CODPROF.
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
    public class Professor : DataObject
    {

        #region Construtores

        public Professor()
            : base("Professor", null) //O 1º parâmetro é o nome da tabela que faz referência a este DataObject. O 2º parâmetro é um transaction, que pode ser nulo.
        {

        }

        public Professor(long lngId)
            : this()
        {
            // The long id is written unquoted into the query; for 7 it reads SELECT * FROM
            // Professor WHERE CODPROF=7.
            base.SelectInternal(string.Format("SELECT * FROM Professor WHERE CODPROF={0}", lngId));
        }

        #endregion

        #region Propriedades mapeadoras para os campos do banco de dados

        [DataObjectField(true)]
        public string CodProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // CodProf is the property marked as key; "" stands for both a null code and a
                    // failed read, so a missing code cannot be told apart from an empty one.
                    strTmp = this["CODPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CODPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public string NomeProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // NomeProf returns "" when the column is null or the indexer throws, so a
                    // display that shows it does not need its own null check.
                    strTmp = this["NOMEPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["NOMEPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public string EndProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // EndProf, CidadeProf, UfProf, BairroProf and CepProf each read their own
                    // column as text with no trimming or validation, returning "" on a null column
                    // or an indexer exception.
                    strTmp = this["ENDPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["ENDPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public string CidadeProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["CIDADEPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CIDADEPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public string UfProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["UFPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["UFPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public string BairroProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["BAIRROPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["BAIRROPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public string CepProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["CEPPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CEPPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public int FoneProf
        {
            get
            {
                // FoneProf has no catch: a null reads as 0, but a non-numeric value
                // throws, unlike the text fields.
                if (this["FONEPROF"] != DBNull.Value)
                    return Convert.ToInt32(this["FONEPROF"]);
                else
                    return 0;
            }
            set
            {
                this["FONEPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public string CelularProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // CelularProf is read as text while FoneProf is an int, so this number keeps
                    // punctuation and leading zeros; for "011" the int getter would give 11.
                    strTmp = this["CELULARPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CELULARPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public string EmailProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // EmailProf is returned as stored text; nothing here checks its format.
                    strTmp = this["EMAILPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["EMAILPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime DtNascProf
        {
            get
            {
                // A null birth date reads as DateTime.MinValue; test for that value before
                // computing an age or showing the date.
                if (this["DTNASCPROF"] != DBNull.Value)
                    return Convert.ToDateTime(this["DTNASCPROF"]);
                else
                    return DateTime.MinValue;
            }
            set
            {
                this["DTNASCPROF"] = value;
            }
        }

        [DataObjectField(false)]
        public string SexoProf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // SexoProf accepts and returns any text; nothing here limits it to particular
                    // letters.
                    strTmp = this["SEXOPROF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["SEXOPROF"] = value;
            }
        }

        #endregion Propriedades mapeadoras para os campos do banco de dados

        #region Overrides

        public override DataObject CreateNew()
        {
            // Returns a new Professor through the base-typed signature, so base code that calls
            // CreateNew gets this subclass.
            return new Professor();
        }

        protected override string[] ReadOnlyFields { get { return new string[] { "CODPROF" }; } }

        /// <summary>
        /// CODPROF is the only column in both the key and read-only lists.
        /// </summary>
        protected override string[] PrimaryKeyFields { get { return new string[] { "CODPROF" }; } }

        #endregion

        #region Funções estáticas de cada objeto (Insert, SelectAll, delete, update, dentre outros metodos estaticos como os select especializados)

        /// <summary>
        /// Retorna uma lista de Professor
        /// </summary>
        /// <returns>List<Professor></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Professor> SelectAll()
        {
            // Reads every row with no ORDER BY.
            return new Professor().SelectInternal(new List<Professor>(), "SELECT * FROM PROFESSOR") as List<Professor>;
        }

        #endregion
    }
}
