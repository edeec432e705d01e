/*
 * Maps TURMALUNO rows, each pairing a text CODTURMA with an integer CODALUNO; the two columns
 * together form the key and are both read-only. SelectAll returns every pair, and GetOcupacaoTurma
 * counts the rows of one turma through a scalar query.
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
    public class TurmAluno : DataObject
    {

        #region Construtores

        public TurmAluno()
            : base("TurmAluno", null)// O 1º parâmetro é o nome da tabela que faz referência a este DataObject. O 2º parâmetro é um transaction, que pode ser nulo.
        {

        }

        #endregion

        #region Propriedades mapeadoras para os campos do banco de dados

        [DataObjectField(true)]
        public string CodTurma
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["CODTURMA"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CODTURMA"] = value;
            }
        }

        /// <summary>
        /// Second half of the key; CODALUNO has no null check, so a null value throws
        /// InvalidCastException on read.
        /// </summary>
        [DataObjectField(true)]
        public int CodAluno
        {
            get
            {
                return Convert.ToInt32(this["CODALUNO"]);
            }
            set
            {
                this["CODALUNO"] = value;
            }
        }

        #endregion Propriedades mapeadoras para os campos do banco de dados

        #region Overrides

        public override DataObject CreateNew()
        {
            return new TurmAluno();
        }

        protected override string[] ReadOnlyFields { get { return new string[] { "CODTURMA", "CODALUNO" }; } }

        protected override string[] PrimaryKeyFields { get { return new string[] { "CODTURMA", "CODALUNO" }; } }

        #endregion

        #region Funções estáticas de cada objeto (Insert, SelectAll, delete, update, dentre outros metodos estaticos como os select especializados)

        /// <summary>
        /// Retorna uma lista de TurmAluno
        /// </summary>
        /// <returns>List<TurmAluno></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<TurmAluno> SelectAll()
        {
            // Loads every link row through a throwaway instance.
            return new TurmAluno().SelectInternal(new List<TurmAluno>(), "SELECT * FROM TURMALUNO") as List<TurmAluno>;
        }

        public static int GetOcupacaoTurma(string codTurma)
        {
            // A null codTurma becomes "", and each single quote is doubled, so O'B becomes O''B
            // and stays inside the quoted SQL literal.
            string codTurmaSeguro = (codTurma ?? string.Empty).Replace("'", "''");
            // COUNT(CODALUNO) skips rows whose CODALUNO is null, and a turma with no rows yields
            // 0.
            var count = (new TurmAluno().InternalExecuteScalar(string.Format("SELECT COUNT(CODALUNO) FROM TURMALUNO WHERE CODTURMA LIKE '{0}'", codTurmaSeguro)));

            // The scalar result is converted with Convert.ToInt32, so a count of 25 returns 25.
            return Convert.ToInt32(count);
        }


        #endregion
    }
}
