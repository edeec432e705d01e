/*
 * Maps a row of the Alunos table to typed properties, each reading and writing one column through
 * the base indexer. Text columns fall back to an empty string, numeric columns to 0 and date
 * columns to DateTime.MinValue when the column is null. The long constructor loads one row by
 * Nromatr and SelectAll loads the whole table through a throwaway instance. NroMatr is named both
 * as the read-only column and as the key column.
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
    public class Alunos : DataObject
    {
        #region Construtores

        public Alunos()
            : base("Alunos", null)// O 1º parâmetro é o nome da tabela que faz referência a este DataObject. O 2º parâmetro é um transaction, que pode ser nulo.
        {

        }

        public Alunos(long lngId)
            : this()
        {
            // The long id goes into the SQL text unquoted; for id 1050 the query is SELECT * FROM
            // Alunos WHERE Nromatr=1050.
            base.SelectInternal(string.Format("SELECT * FROM Alunos WHERE Nromatr={0}", lngId));
        }

        #endregion Construtores

        #region Propriedades mapeadoras para os campos do banco de dados

        [DataObjectField(true)]
        public int NroMatr
        {
            get
            {
                // A row with no registration number reads as 0, but a non-null value that is not
                // numeric still throws from Convert.ToInt32.
                if (this["NroMatr"] != DBNull.Value)
                    return Convert.ToInt32(this["NROMATR"]);
                else
                    return 0;
            }
            set
            {
                this["NROMATR"] = value;
            }
        }

        [DataObjectField(false)]
        public string Nome
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // ToString on DBNull yields "", and the empty catch turns any indexer
                    // exception into "" as well, so callers cannot tell a missing name from a
                    // failed read.
                    strTmp = this["Nome"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Nome"] = value;
            }
        }

        [DataObjectField(false)]
        public string Sobrenome
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // Sobrenome follows the same fallback, so joining Nome and Sobrenome for
                    // display yields empty parts rather than an exception when either column is
                    // null.
                    strTmp = this["Sobrenome"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Sobrenome"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime DtMatr
        {
            get
            {
                // DateTime.MinValue stands in for a null DTMATR; code that shows or compares this
                // date has to test for MinValue first, or it treats the student as enrolled in
                // year 1.
                if (this["DTMATR"] != DBNull.Value)
                    return Convert.ToDateTime(this["DTMATR"]);
                else
                    return DateTime.MinValue;
            }
            set
            {
                this["DTMATR"] = value;
            }
        }

        [DataObjectField(false)]
        public string Pai
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // Pai and Mae each read their own column the same way, so a parent name stored
                    // as null and one stored as an empty string come back identical.
                    strTmp = this["Pai"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Pai"] = value;
            }
        }

        [DataObjectField(false)]
        public string Mae
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["Mae"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Mae"] = value;
            }
        }

        [DataObjectField(false)]
        public int Fone
        {
            get
            {
                // The phone is exposed as an int: a null reads as 0, text that is not a number
                // throws FormatException, and a value above 2147483647 throws OverflowException.
                if (this["Fone"] != DBNull.Value)
                    return Convert.ToInt32(this["Fone"]);
                else
                    return 0;
            }
            set
            {
                this["Fone"] = value;
            }
        }

        [DataObjectField(false)]
        public string Bairro
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["BAIRRO"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["BAIRRO"] = value;
            }
        }

        [DataObjectField(false)]
        public string Cidade
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["CIDADE"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CIDADE"] = value;
            }
        }

        [DataObjectField(false)]
        public string Cep
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // CEP is kept as text, so any separator or leading zero in the stored value
                    // comes back exactly as stored.
                    strTmp = this["CEP"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CEP"] = value;
            }
        }

        [DataObjectField(false)]
        public string Uf
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["UF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["UF"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime DtNasc
        {
            get
            {
                // Same null-to-MinValue rule as DtMatr; an age computed from this date without
                // that check comes out absurdly large.
                if (this["DTNASC"] != DBNull.Value)
                    return Convert.ToDateTime(this["DTNASC"]);
                else
                    return DateTime.MinValue;
            }
            set
            {
                this["DTNASC"] = value;
            }
        }

        [DataObjectField(false)]
        public string Sexo
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // Sexo is returned as stored text; nothing here limits it to particular
                    // letters.
                    strTmp = this["SEXO"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["SEXO"] = value;
            }
        }

        [DataObjectField(false)]
        public string Cic
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["CIC"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["CIC"] = value;
            }
        }

        [DataObjectField(false)]
        public int ProfAluno
        {
            get
            {
                // The property is ProfAluno, while the column read and written is PROFALUN; both
                // the getter and setter use that column name.
                if (this["PROFALUN"] != DBNull.Value)
                    return Convert.ToInt32(this["PROFALUN"]);
                else
                    return 0;
            }
            set
            {
                this["PROFALUN"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime UltPagto
        {
            get
            {
                // A null last payment reads as DateTime.MinValue, which is earlier than any real
                // date, so a test such as UltPagto < limite counts a student who never paid as
                // having paid before every limit.
                if (this["UltPagto"] != DBNull.Value)
                    return Convert.ToDateTime(this["UltPagto"]);
                else
                    return DateTime.MinValue;
            }
            set
            {
                this["UltPagto"] = value;
            }
        }

        [DataObjectField(false)]
        public string MesRef
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // MESREF is free text; the setter passes the string to the indexer unchanged
                    // and the getter parses nothing, so any month format is left to the callers.
                    strTmp = this["MESREF"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["MESREF"] = value;
            }
        }

        [DataObjectField(false)]
        public string MotivoDesconto
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["MOTIVODESCONTO"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["MOTIVODESCONTO"] = value;
            }
        }

        [DataObjectField(false)]
        public int Fone2
        {
            get
            {
                // Same rules as Fone: 0 for a null column, an exception for text that is not a
                // number or does not fit in an int.
                if (this["Fone2"] != DBNull.Value)
                    return Convert.ToInt32(this["Fone2"]);
                else
                    return 0;
            }
            set
            {
                this["Fone2"] = value;
            }
        }

        [DataObjectField(false)]
        public int DiaPgt
        {
            get
            {
                // DiaPgt has no range check, so 0 means either a null column or a stored zero, and
                // values outside 1 to 31 pass through unchanged.
                if (this["DiaPgt"] != DBNull.Value)
                    return Convert.ToInt32(this["DiaPgt"]);
                else
                    return 0;
            }
            set
            {
                this["DiaPgt"] = value;
            }
        }

        [DataObjectField(false)]
        public decimal Desconto
        {
            get
            {
                // Convert.ToDecimal keeps the fractional part, so a stored 12.5 reads back as
                // 12.5m; a null reads as 0.
                if (this["DESCONTO"] != DBNull.Value)
                    return Convert.ToDecimal(this["DESCONTO"]);
                else
                    return 0;
            }
            set
            {
                this["DESCONTO"] = value;
            }
        }

        [DataObjectField(false)]
        public string Plano
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // Plano is returned as stored text and is not checked here against any other
                    // table.
                    strTmp = this["Plano"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Plano"] = value;
            }
        }

        [DataObjectField(false)]
        public string Promotor
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["Promotor"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Promotor"] = value;
            }
        }

        [DataObjectField(false)]
        public DateTime DtInic
        {
            get
            {
                // A null DtInic reads as DateTime.MinValue, the same sentinel used for the other
                // dates of this class.
                if (this["DtInic"] != DBNull.Value)
                    return Convert.ToDateTime(this["DtInic"]);
                else
                    return DateTime.MinValue;
            }
            set
            {
                this["DtInic"] = value;
            }
        }

        [DataObjectField(false)]
        public string Rg
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["Rg"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Rg"] = value;
            }
        }

        [DataObjectField(false)]
        public int Fone3
        {
            get
            {
                if (this["Fone3"] != DBNull.Value)
                    return Convert.ToInt32(this["Fone3"]);
                else
                    return 0;
            }
            set
            {
                this["Fone3"] = value;
            }
        }

        [DataObjectField(false)]
        public int Celular
        {
            get
            {
                try
                {
                    // Unlike Fone, Fone2 and Fone3, this getter catches every exception and
                    // returns 0, so a non-numeric or too large CELULAR value reads as 0 instead of
                    // throwing.
                    if (this["CELULAR"] != DBNull.Value)
                        return Convert.ToInt32(this["Celular"]);
                    else
                        return 0;
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                this["Celular"] = value;
            }
        }

        [DataObjectField(false)]
        public string Email
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["Email"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Email"] = value;
            }
        }

        [DataObjectField(false)]
        public string Plano2
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["Plano2"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Plano2"] = value;
            }
        }       

        [DataObjectField(false)]
        public string DDD
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    // DDD is read as text, so a value such as "011" keeps its leading zero, which
                    // the int phone getters would turn into 11.
                    strTmp = this["DDD"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["DDD"] = value;
            }
        }

        [DataObjectField(false)]
        public string Ende
        {
            get
            {
                string strTmp = string.Empty;

                try
                {
                    strTmp = this["Ende"].ToString();
                }
                catch
                {

                }

                return strTmp;
            }
            set
            {
                this["Ende"] = value;
            }
        }


        #endregion Propriedades mapeadoras para os campos do banco de dados

        #region Overrides

        public override DataObject CreateNew()
        {
            // Returns a new, unloaded Alunos through the base-typed signature, so base code that
            // calls CreateNew gets this subclass and its column mappings.
            return new Alunos();
        }

        /// <summary>
        /// The column marked DataObjectField(true), which flags it as the key for data-binding
        /// tools, is the same one listed here as read-only.
        /// </summary>
        protected override string[] ReadOnlyFields { get { return new string[] { "NroMatr" }; } }

        /// <summary>
        /// The key field listed is NroMatr, so updates and deletes built from this
        /// list use that column name.
        /// </summary>
        protected override string[] PrimaryKeyFields { get { return new string[] { "NroMatr" }; } }

        #endregion

        #region Funções estáticas de cada objeto (Insert, SelectAll, delete, update, dentre outros metodos estaticos como os select especializados)

        /// <summary>
        /// Retorna uma lista de Alunos
        /// </summary>
        /// <returns>List<Alunos></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Alunos> SelectAll()
        {
            // The query has no WHERE or ORDER BY, so every row is loaded and the list order is
            // whatever the database returns.
            return new Alunos().SelectInternal(new List<Alunos>(), "SELECT * FROM Alunos") as List<Alunos>;
        }

        #endregion
    }
}
