/*
 * Maps database tables to typed row objects. Each class passes its table name to the DataObject
 * base and reads and writes its columns through the base's string indexer, converting values on
 * read. Each class also tells the base which columns form its key and which are read-only. The
 * string constructor builds a SELECT for one key value and runs it through SelectInternal on the
 * new instance. The static SelectAll fetches every row of the table into a typed list. Integer
 * getters convert with Convert.ToInt32, string getters fall back to an empty string when the read
 * fails, and Turmas reduces its Horario column to a time of day.
 */
using System;
using System.Collections.Generic;

namespace Caldazo.Access.ScaeObjects
{
    using System;
    using System.Collections.Generic;
    using Bridevan.Biblioteca.DatabaseLib.DataObject;
    using System.ComponentModel;
    using System.Data;

    /// <summary>
    /// Row of the Matriculas table, identified by the pair CdAluno and CdTurma. It is the only
    /// class here with a composite key and with no read-only columns.
    /// </summary>
    public class Matriculas : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        /// <summary>
        /// Passes the table name to the base and hands on the null second argument unchanged. The
        /// string constructors chain to this one, so the table binding is set before any query
        /// runs.
        /// </summary>
        public Matriculas() : base("Matriculas", null)
        {
        }

        public Matriculas(string strId) : this()
        {
            int cd;
            // If strId is not a valid integer, TryParse leaves cd at 0, so "x1" produces WHERE
            // CdAluno=0 instead of an exception.
            int.TryParse(strId, out cd);
            // Only CdAluno is filtered although the key also includes CdTurma, so a student in
            // several classes matches several rows. The parsed integer, not the raw string, is
            // what reaches the SQL text.
            string sql = string.Format("SELECT * FROM Matriculas WHERE CdAluno={0}", cd);
            // Runs the query on this instance; any return value is ignored.
            SelectInternal(sql);
        }

        /// <summary>
        /// DataObjectField(true) is the System.ComponentModel flag that marks a property as a key
        /// for data-binding designers. The key this class reports to its base comes from
        /// PrimaryKeyFields instead, so the two can differ, as they do for Desconto here.
        /// </summary>
        [DataObjectField(true)]
        public int CdAluno
        {
            // Convert.ToInt32 accepts an int or a numeric string from the indexer, but a DBNull
            // column throws InvalidCastException here rather than giving 0.
            get { return Convert.ToInt32(this["CdAluno"]); }
            // Stores the boxed int under the column name; nothing is validated here.
            set { this["CdAluno"] = value; }
        }

        [DataObjectField(true)]
        public int CdTurma
        {
            get { return Convert.ToInt32(this["CdTurma"]); }
            set { this["CdTurma"] = value; }
        }

        [DataObjectField(true)]
        public int CdAulas
        {
            get { return Convert.ToInt32(this["CdAulas"]); }
            set { this["CdAulas"] = value; }
        }

        [DataObjectField(true)]
        public int Desconto
        {
            get { return Convert.ToInt32(this["Desconto"]); }
            set { this["Desconto"] = value; }
        }

        [DataObjectField(false)]
        public string DtMatr
        {
            get
            {
                // Starts as empty so that a failing read returns an empty string instead of
                // throwing.
                string _val = string.Empty;
                // Any exception from the indexer, or from ToString on a null value, is swallowed.
                // DBNull also converts to an empty string, so callers cannot tell a null date from
                // a failed read.
                try { _val = this["DtMatr"].ToString(); }
                catch { }
                return _val;
            }
            set
            {
                // Stores the given string as is; no parsing or format check happens before it
                // reaches the row.
                this["DtMatr"] = value;
            }
        }



        #region IDataObject implementation
        /// <summary>
        /// Returns a fresh Matriculas through the default constructor, bound to the same table but
        /// holding no loaded row.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new Matriculas();
        }

        protected override string[] ReadOnlyFields
        {
            // An empty array means no column of this type is declared read-only, not even the key
            // columns.
            get { return new string[0]; }
        }

        protected override string[] PrimaryKeyFields
        {
            // Both columns together form the key, CdAluno first and then CdTurma. A new array is
            // built on each read, so changing the returned array does not affect later calls.
            get { return new string[2] { "CdAluno", "CdTurma" }; }
        }
        #endregion

        #region IListProvider Members
        /// <summary>
        /// Marks SelectAll as the select method that data source components such as
        /// ObjectDataSource can discover.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Matriculas> SelectAll()
        {
            // A throwaway instance supplies the table binding, and the list is passed in empty
            // with no query parameters. The as cast yields null instead of throwing if the base
            // returns anything other than a List<Matriculas>.
            return new Matriculas().SelectInternal(new List<Matriculas>(), "SELECT * FROM Matriculas", new object[0]) as List<Matriculas>;
        }
        #endregion
    }

    /// <summary>
    /// Row of the Nivel lookup table, keyed by the integer CdNivel, which is also its only
    /// read-only column.
    /// </summary>
    public class Nivel : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        public Nivel() : base("Nivel", null)
        {
        }

        public Nivel(string strId)
            : this()
        {
            int cd;
            int.TryParse(strId, out cd);
            // A non-numeric strId such as "x1" leaves cd at 0 and selects WHERE CdNivel=0.
            string sql = string.Format("SELECT * FROM Nivel WHERE CdNivel={0}", cd);
            SelectInternal(sql);
        }

        [DataObjectField(true)]
        public int CdNivel
        {
            get { return Convert.ToInt32(this["CdNivel"]); }
            set { this["CdNivel"] = value; }
        }

        [DataObjectField(false)]
        public string NmNivel
        {
            get
            {
                string _val = string.Empty;
                // Returns an empty string when the name column is DBNull or the read fails.
                try { _val = this["NmNivel"].ToString(); }
                catch { }
                return _val;
            }
            set
            {
                this["NmNivel"] = value;
            }
        }



        /*region IDataObject implementation*/

        public override DataObject CreateNew()
        {
            return new Nivel();
        }

        protected override string[] ReadOnlyFields
        {
            // The key is reported to the base as read-only, while the CdNivel setter above still
            // writes it directly through the indexer.
            get { return new string[1] { "CdNivel" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[1] { "CdNivel" }; }
        }
        /*endregion*/

        /*region IListProvider Members*/
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Nivel> SelectAll()
        {
            // Same pattern as every SelectAll here: an empty typed list, the whole-table query, no
            // parameters, and a null result if the cast fails.
            return new Nivel().SelectInternal(new List<Nivel>(), "SELECT * FROM Nivel", new object[0]) as List<Nivel>;
        }
        /*endregion*/
    }

    /// <summary>
    /// Row of the Pagamentos table keyed by CdPgto. Its dates, times and amounts are all read as
    /// integers.
    /// </summary>
    public class Pagamentos : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        public Pagamentos() : base("Pagamentos", null)
        {
        }

        public Pagamentos(string strId)
            : this()
        {
            int cd;
            int.TryParse(strId, out cd);
            // A non-numeric strId queries CdPgto=0, as in the other integer lookups.
            string sql = string.Format("SELECT * FROM Pagamentos WHERE CdPgto={0}", cd);
            SelectInternal(sql);
        }

        [DataObjectField(true)]
        public int CdPgto
        {
            get { return Convert.ToInt32(this["CdPgto"]); }
            set { this["CdPgto"] = value; }
        }

        [DataObjectField(true)]
        public int DtVcto
        {
            // DtVcto is converted with Convert.ToInt32, so the column must hold a numeric value; a
            // DateTime value throws InvalidCastException here.
            get { return Convert.ToInt32(this["DtVcto"]); }
            set { this["DtVcto"] = value; }
        }

        [DataObjectField(true)]
        public int VrBruto
        {
            // Amounts are whole integers. A stored fractional value is rounded to even by
            // Convert.ToInt32, so 10.6 gives 11 and 10.5 gives 10.
            get { return Convert.ToInt32(this["VrBruto"]); }
            set { this["VrBruto"] = value; }
        }

        [DataObjectField(true)]
        public int VrLiq
        {
            get { return Convert.ToInt32(this["VrLiq"]); }
            set { this["VrLiq"] = value; }
        }

        [DataObjectField(true)]
        public int DtPgto
        {
            // The payment date is read as an int, like DtVcto.
            get { return Convert.ToInt32(this["DtPgto"]); }
            set { this["DtPgto"] = value; }
        }

        [DataObjectField(true)]
        public int HrPgto
        {
            // The payment time is read as an int as well.
            get { return Convert.ToInt32(this["HrPgto"]); }
            set { this["HrPgto"] = value; }
        }



        /*region IDataObject implementation*/

        public override DataObject CreateNew()
        {
            return new Pagamentos();
        }

        protected override string[] ReadOnlyFields
        {
            // The key CdPgto is reported as read-only.
            get { return new string[1] { "CdPgto" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[1] { "CdPgto" }; }
        }
        /*endregion*/

        /*region IListProvider Members*/
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Pagamentos> SelectAll()
        {
            return new Pagamentos().SelectInternal(new List<Pagamentos>(), "SELECT * FROM Pagamentos", new object[0]) as List<Pagamentos>;
        }
        /*endregion*/
    }

    /// <summary>
    /// Row of the PgtoPendente table keyed by CdPgto alone, with CdAtividade as an ordinary column
    /// in the key list.
    /// </summary>
    public class PgtoPendente : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        public PgtoPendente() : base("PgtoPendente", null)
        {
        }

        public PgtoPendente(string strId)
            : this()
        {
            int cd;
            int.TryParse(strId, out cd);
            // The lookup filters on CdPgto, which matches the declared key rather than
            // CdAtividade.
            string sql = string.Format("SELECT * FROM PgtoPendente WHERE CdPgto={0}", cd);
            SelectInternal(sql);
        }

        [DataObjectField(true)]
        public int CdAtividade
        {
            get { return Convert.ToInt32(this["CdAtividade"]); }
            set { this["CdAtividade"] = value; }
        }

        [DataObjectField(true)]
        public int CdPgto
        {
            get { return Convert.ToInt32(this["CdPgto"]); }
            set { this["CdPgto"] = value; }
        }

        [DataObjectField(true)]
        public int dtVcto
        {
            // The column name is written dtVcto with a lowercase d, and that exact string is what
            // the indexer receives.
            get { return Convert.ToInt32(this["dtVcto"]); }
            set { this["dtVcto"] = value; }
        }

        [DataObjectField(true)]
        public int Desconto
        {
            get { return Convert.ToInt32(this["Desconto"]); }
            set { this["Desconto"] = value; }
        }

        [DataObjectField(true)]
        public int VrBruto
        {
            get { return Convert.ToInt32(this["VrBruto"]); }
            set { this["VrBruto"] = value; }
        }

        [DataObjectField(true)]
        public int NrAulas
        {
            // The class count is read as an int.
            get { return Convert.ToInt32(this["NrAulas"]); }
            set { this["NrAulas"] = value; }
        }



        /*region IDataObject implementation*/

        public override DataObject CreateNew()
        {
            return new PgtoPendente();
        }

        protected override string[] ReadOnlyFields
        {
            // CdPgto is the only read-only column.
            get { return new string[1] { "CdPgto" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[1] { "CdPgto" }; }
        }
        /*endregion*/

        /*region IListProvider Members*/
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PgtoPendente> SelectAll()
        {
            return new PgtoPendente().SelectInternal(new List<PgtoPendente>(), "SELECT * FROM PgtoPendente", new object[0]) as List<PgtoPendente>;
        }
        /*endregion*/
    }

    /// <summary>
    /// Row of the Senhas table keyed by the string column Chave rather than by an integer code.
    /// </summary>
    public class Senhas : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        public Senhas() : base("Senhas", null)
        {
        }

        public Senhas(string strId)
            : this()
        {
            // Unlike the other lookups, the id is not parsed. The raw string is passed to
            // SelectInternal as the argument for the ? placeholder instead of being formatted into
            // the SQL, so "x1" is searched for as text.
            string sql = "SELECT * FROM Senhas WHERE Chave=?";
            SelectInternal(sql, strId);
        }

        [DataObjectField(true)]
        public int CdFunci
        {
            get { return Convert.ToInt32(this["CdFunci"]); }
            set { this["CdFunci"] = value; }
        }

        [DataObjectField(false)]
        public string Chave
        {
            get
            {
                string _val = string.Empty;
                // Returns an empty string when Chave is DBNull or the read fails.
                try { _val = this["Chave"].ToString(); }
                catch { }
                return _val;
            }
            set
            {
                this["Chave"] = value;
            }
        }

        [DataObjectField(false)]
        public string Senha
        {
            get
            {
                string _val = string.Empty;
                // Returns the column text exactly as stored; the getter applies no transformation.
                try { _val = this["Senha"].ToString(); }
                catch { }
                return _val;
            }
            set
            {
                this["Senha"] = value;
            }
        }

        [DataObjectField(true)]
        public int Acesso
        {
            // Acesso is read as an int and throws if the column is DBNull.
            get { return Convert.ToInt32(this["Acesso"]); }
            set { this["Acesso"] = value; }
        }



        /*region IDataObject implementation*/
        public override DataObject CreateNew()
        {
            return new Senhas();
        }

        protected override string[] ReadOnlyFields
        {
            // The string key Chave is reported as read-only.
            get { return new string[1] { "Chave" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[1] { "Chave" }; }
        }
        /*endregion*/

        /*region IListProvider Members*/
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Senhas> SelectAll()
        {
            return new Senhas().SelectInternal(new List<Senhas>(), "SELECT * FROM Senhas", new object[0]) as List<Senhas>;
        }
        /*endregion*/
    }

    /// <summary>
    /// Row of the Tempos table keyed by the integer NmProva.
    /// </summary>
    public class Tempos : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        public Tempos()
            : base("Tempos", null)
        {
        }

        public Tempos(string strId)
            : this()
        {
            int cd;
            int.TryParse(strId, out cd);
            // strId "12" selects NmProva=12, and non-numeric input selects NmProva=0.
            string sql = string.Format("SELECT * FROM Tempos WHERE NmProva={0}", cd);
            SelectInternal(sql);
        }

        [DataObjectField(true)]
        public int NmProva
        {
            get { return Convert.ToInt32(this["NmProva"]); }
            set { this["NmProva"] = value; }
        }

        [DataObjectField(true)]
        public int Estilo
        {
            get { return Convert.ToInt32(this["Estilo"]); }
            set { this["Estilo"] = value; }
        }

        [DataObjectField(true)]
        public int Tempo
        {
            // The recorded time is read as a whole int, so any fractional part is rounded by
            // Convert.ToInt32.
            get { return Convert.ToInt32(this["Tempo"]); }
            set { this["Tempo"] = value; }
        }

        [DataObjectField(true)]
        public int DtTempo
        {
            get { return Convert.ToInt32(this["DtTempo"]); }
            set { this["DtTempo"] = value; }
        }



        /*region IDataObject implementation*/

        public override DataObject CreateNew()
        {
            return new Tempos();
        }

        protected override string[] ReadOnlyFields
        {
            // NmProva is both the key and the only read-only column.
            get { return new string[1] { "NmProva" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[1] { "NmProva" }; }
        }
        /*endregion*/

        /*region IListProvider Members*/
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Tempos> SelectAll()
        {
            return new Tempos().SelectInternal(new List<Tempos>(), "SELECT * FROM Tempos", new object[0]) as List<Tempos>;
        }
        /*endregion*/
    }

    /// <summary>
    /// Row of the TipoPgto table keyed by CdPgto, with a single value column.
    /// </summary>
    public class TipoPgto : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        public TipoPgto()
            : base("TipoPgto", null)
        {
        }

        public TipoPgto(string strId)
            : this()
        {
            int cd;
            int.TryParse(strId, out cd);
            string sql = string.Format("SELECT * FROM TipoPgto WHERE CdPgto={0}", cd);
            SelectInternal(sql);
        }

        [DataObjectField(true)]
        public int CdPgto
        {
            get { return Convert.ToInt32(this["CdPgto"]); }
            set { this["CdPgto"] = value; }
        }

        [DataObjectField(false)]
        public int Tipo
        {
            // Tipo reads and writes the column named TipoPgto, which is also the table name.
            // Renaming the property leaves the column unchanged, but changing this string changes
            // which column is used.
            get { return Convert.ToInt32(this["TipoPgto"]); }
            set { this["TipoPgto"] = value; }
        }



        /*region IDataObject implementation*/

        public override DataObject CreateNew()
        {
            return new TipoPgto();
        }

        protected override string[] ReadOnlyFields
        {
            // CdPgto is the read-only key.
            get { return new string[1] { "CdPgto" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[1] { "CdPgto" }; }
        }
        /*endregion*/

        /*region IListProvider Members*/
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<TipoPgto> SelectAll()
        {
            return new TipoPgto().SelectInternal(new List<TipoPgto>(), "SELECT * FROM TipoPgto", new object[0]) as List<TipoPgto>;
        }
        /*endregion*/
    }

    /// <summary>
    /// Row of the Transacoes table keyed by CdTransacao. Every column, including the date and the
    /// time, is an int.
    /// </summary>
    public class Transacoes : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        public Transacoes()
            : base("Transacoes", null)
        {
        }

        public Transacoes(string strId)
            : this()
        {
            int cd;
            int.TryParse(strId, out cd);
            string sql = string.Format("SELECT * FROM Transacoes WHERE CdTransacao={0}", cd);
            // A non-numeric strId selects CdTransacao=0.
            SelectInternal(sql);
        }

        [DataObjectField(true)]
        public int CdTransacao
        {
            get { return Convert.ToInt32(this["CdTransacao"]); }
            set { this["CdTransacao"] = value; }
        }

        /// <summary>
        /// Only CdTransacao carries DataObjectField(true), so here the designer key and
        /// PrimaryKeyFields agree.
        /// </summary>
        [DataObjectField(false)]
        public int DtTransacao
        {
            get { return Convert.ToInt32(this["DtTransacao"]); }
            set { this["DtTransacao"] = value; }
        }

        [DataObjectField(false)]
        public int HrTransacao
        {
            get { return Convert.ToInt32(this["HrTransacao"]); }
            set { this["HrTransacao"] = value; }
        }

        [DataObjectField(false)]
        public int Transacao
        {
            get { return Convert.ToInt32(this["Transacao"]); }
            set { this["Transacao"] = value; }
        }

        [DataObjectField(false)]
        public int Complemento
        {
            // Complemento is read as an int like the other columns.
            get { return Convert.ToInt32(this["Complemento"]); }
            set { this["Complemento"] = value; }
        }

        /*region IDataObject implementation*/

        public override DataObject CreateNew()
        {
            return new Transacoes();
        }

        protected override string[] ReadOnlyFields
        {
            // CdTransacao is the read-only key.
            get { return new string[1] { "CdTransacao" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[1] { "CdTransacao" }; }
        }
        /*endregion*/

        /*region IListProvider Members*/
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Transacoes> SelectAll()
        {
            return new Transacoes().SelectInternal(new List<Transacoes>(), "SELECT * FROM Transacoes", new object[0]) as List<Transacoes>;
        }
        /*endregion*/

    }

    /// <summary>
    /// Representa uma turma da escola.
    /// </summary>
    public class Turmas : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        /// <summary>
        /// Construtor.
        /// </summary>
        public Turmas()
            : base("Turmas", null)
        {
        }

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="id"></param>
        public Turmas(string id)
            : this()
        {
            int cd;
            // A non-numeric id leaves cd at 0, so the query becomes WHERE CdTurma=0.
            int.TryParse(id, out cd);
            string sql = String.Format("SELECT * FROM Turmas WHERE CdTurma={0}", cd);
            this.SelectInternal(sql);
        }

        /// <summary>
        /// Obtém ou define o código da turma.
        /// </summary>
        [DataObjectField(true)]
        public int CdTurma
        {
            get { return Convert.ToInt32(this["CdTurma"]); }
            set { this["CdTurma"] = value; }
        }

        /// <summary>
        /// Obtém ou define o código da atividade.
        /// </summary>
        [DataObjectField(false)]
        public int CdAtividade
        {
            get { return Convert.ToInt32(this["CdAtividade"]); }
            set { this["CdAtividade"] = value; }
        }

        /// <summary>
        /// Obtém ou define o nome do professor.
        /// </summary>
        [DataObjectField(false)]
        public string NmProfessor
        {
            get
            {
                string _val = string.Empty;
                // Returns an empty string when the professor name is DBNull or the read fails.
                try { _val = this["NmProfessor"].ToString(); }
                catch { }
                return _val;
            }
            set
            {
                this["NmProfessor"] = value;
            }
        }

        /// <summary>
        /// Obtém ou define o código do nível.
        /// </summary>
        [DataObjectField(false)]
        public int CdNivel
        {
            get { return Convert.ToInt32(this["CdNivel"]); }
            set { this["CdNivel"] = value; }
        }

        /// <summary>
        /// Obtém ou define o código do local.
        /// </summary>
        [DataObjectField(false)]
        public int CdLocal
        {
            get { return Convert.ToInt32(this["CdLocal"]); }
            set { this["CdLocal"] = value; }
        }

        /// <summary>
        /// Obtém ou define o horário da aula.
        /// </summary>
        [DataObjectField(false)]
        public DateTime Horario
        {
            get
            {
                // DBNull is checked first because its ToString gives an empty string, which
                // Convert.ToDateTime cannot parse; a null column yields DateTime.MinValue.
                if (this["Horario"] != DBNull.Value)
                {
                    // The value is parsed from its string form using the current culture, so the
                    // stored text must be in a format that culture accepts.
                    DateTime _val = Convert.ToDateTime(this["Horario"].ToString());
                    // Keeps only the hour and minute, placed on the date part of DateTime.MinValue
                    // with seconds set to zero, so a stored 14:35:20 on any day returns 14:35:00.
                    // A null column also returns MinValue, at 00:00, so a class at midnight reads
                    // the same as a missing time.
                    return new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, _val.Hour, _val.Minute, 0);
                }
                else
                    return DateTime.MinValue;
            }
            set
            {
                // Stores the full DateTime, including its date and seconds; only the getter trims
                // it.
                this["Horario"] = value;
            }
        }

        /// <summary>
        /// Obtém ou define a duração da aula.
        /// </summary>
        [DataObjectField(false)]
        public int Duracao
        {
            // The duration is read as an int and throws if the column is DBNull.
            get { return Convert.ToInt32(this["Duracao"]); }
            set { this["Duracao"] = value; }
        }

        /// <summary>
        /// Obtém ou define o número de vagas disponíveis.
        /// </summary>
        [DataObjectField(false)]
        public int NrVagas
        {
            // Vacancy count, read as an int with the same DBNull rule.
            get { return Convert.ToInt32(this["NrVagas"]); }
            set { this["NrVagas"] = value; }
        }

        /// <summary>
        /// Obtém ou define o número de aulas
        /// </summary>
        [DataObjectField(false)]
        public int CdAulas
        {
            get { return Convert.ToInt32(this["CdAulas"]); }
            set { this["CdAulas"] = value; }
        }


        /// <summary>
        /// Obtém ou define o tipo de cálculo
        /// </summary>
        [DataObjectField(false)]
        public string CalculoVagas
        {
            get
            {
                string _val = string.Empty;
                // Returns an empty string when CalculoVagas is DBNull or the read fails.
                try { _val = this["CalculoVagas"].ToString(); }
                catch { }
                return _val;
            }
            set
            {
                this["CalculoVagas"] = value;
            }
        }

        #region IDataObject implementation
        /// <summary>
        /// Cria um novo objeto Turmas.
        /// </summary>
        /// <returns>Um novo objeto Turmas</returns>
        public override DataObject CreateNew()
        {
            return new Turmas();
        }

        /// <summary>
        /// Obtém os campos de escrita proibida.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // CdTurma is the only read-only column.
            get { return new string[1] { "CdTurma" }; }
        }

        /// <summary>
        /// Obtém as chaves primárias.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            // The same single column forms the key.
            get { return new string[1] { "CdTurma" }; }
        }
        #endregion

        #region IListProvider Members
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Turmas> SelectAll()
        {
            // Loads every class row into a new List<Turmas>, or null if the base returns another
            // type.
            return new Turmas().SelectInternal(new List<Turmas>(), "SELECT * FROM Turmas", new object[0]) as List<Turmas>;
        }
        #endregion
    }
}
