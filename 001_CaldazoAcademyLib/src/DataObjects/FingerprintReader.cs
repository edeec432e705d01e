/*
 * Maps rows of the FINGERPRINT_READER table onto a DataObject whose typed properties read and
 * write named columns through the base indexer. Most string properties turn DBNull into an empty
 * string, Situation turns it into 0 and Status into 1. Instances start empty or load one row by id
 * through SelectInternal. Static helpers build SQL text and run it either through DataObjectRow or
 * through a throwaway instance's SelectInternal or InternalExecuteScalar, returning datasets,
 * rows, lists or counts. Insert, Update and Delete call the matching base instance method and cast
 * the result back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Class que representa o o objeto da tabela de leitoras de dedo.
    /// </summary>
	[DataObject()]
	public class FingerprintReader : DataObject
	{
		#region Constructor
        /// <summary>
        /// Binds an empty object to the FINGERPRINT_READER table. CreateNew and most static helpers
        /// build an instance this way so they can call the base query methods on it.
        /// </summary>
        public FingerprintReader()
            : base("FINGERPRINT_READER", null)
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the table binding exists before
        /// SelectInternal fills the fields from the row with this id.
        /// </summary>
        public FingerprintReader(long lngId)
            : this()
        {
            string strComando = String.Format("SELECT * FROM FINGERPRINT_READER WHERE ID={0}", lngId);
            base.SelectInternal(strComando);
        }

        #endregion

        #region Public Properties
       

        [DataObjectField(true)]
        public long Id
        {
            // There is no DBNull guard here, unlike the string properties, so a DBNull ID makes
            // Convert.ToInt64 throw InvalidCastException.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(true)]
        public short Situation
        {
            get 
            {
                // A null SITUATION reads as 0, so callers cannot tell a missing value from a
                // stored 0.
                if (this["SITUATION"] == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt16(this["SITUATION"]);
            }
            set { this["SITUATION"] = value; }
        }
        
        /// <summary>
        /// Nome do Provider
        /// </summary>
        [DataObjectField(false)]
        public string ProviderName
        {
            get 
            {
                // DBNull reads as "", but assigning "" stores an empty string rather than DBNull,
                // so a read-then-write round trip turns a null column into "".
                return this["PROVIDER_NAME"] == DBNull.Value ? "" : this["PROVIDER_NAME"].ToString();
            }
            set { this["PROVIDER_NAME"] = value; }
        }

        /// <summary>
        /// indentificacao da catraca.
        /// </summary>
        [DataObjectField(false)]
        public long TurnstileId
        {
            // Same as Id: a DBNull TURNSTILE_ID throws instead of defaulting.
            get { return Convert.ToInt64(this["TURNSTILE_ID"]); }
            set { this["TURNSTILE_ID"] = value; }
        }

        [DataObjectField(false)]
        public string ProviderData
        {
            get 
            {
                return this["PROVIDER_DATA"] == DBNull.Value ? "" : this["PROVIDER_DATA"].ToString();
            }
            set { this["PROVIDER_DATA"] = value; }
        }


        /// <summary>
        /// Nome da Classe do Provider
        /// </summary>
        [DataObjectField(false)]
        public string ProviderClass
        {
            get 
            {
                // Tests C# null before DBNull, so an indexer result of null also yields an empty
                // string. The other string getters test only DBNull and would call ToString on
                // null.
                if (this["PROVIDER_CLASS"] == null)
                    return string.Empty;

                return this["PROVIDER_CLASS"] == DBNull.Value ? "" : this["PROVIDER_CLASS"].ToString();
            }
            set { this["PROVIDER_CLASS"] = value; }
        }

        [DataObjectField(false)]
        public string ModelName
        {
            get 
            {
                return this["MODEL_NAME"] == DBNull.Value ? "" : this["MODEL_NAME"].ToString();
            }
            set { this["MODEL_NAME"] = value; }
        }


        /// <summary>
        /// Endereço virtual da catraca. Se a mesma for conectada remota na central.
        /// </summary>
        public string Action
        {
            get
            {
                return this["action"] == DBNull.Value ? "" : this["action"].ToString();
            }
            set { this["action"] = value; }
        }

        /// <summary>
        /// Endereço de ip da catraca. Se a mesma for conectada localmente no pc.
        /// </summary>
        public string Address
        {
            get
            {
                return this["address"] == DBNull.Value ? "" : this["address"].ToString();
            }
            set { this["address"] = value; }
        }

		#endregion

        #region Methods

        #region Overrides

        /// <summary>
        /// Cria uma nova instância da classe
        /// </summary>
        public override DataObject CreateNew()
        {
            return new FingerprintReader();
        }

        /// <summary>
        /// Campos Apenas Ler
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        /// <summary>
        /// Chave Prmária
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        #endregion

        public int Status
        {
            // A null STATUS reads as 1. The STATUS = 1 filter in SelectAllEnable does not match
            // NULL rows, so such a reader looks enabled on the object but is left out of that
            // list.
            get { return this["STATUS"] == DBNull.Value ? 1 : Convert.ToInt32(this["STATUS"]); }
            set { this["STATUS"] = value; }
        }

        public int ManagerMode
        {
            get
            {
                // The value passes through a 16-bit conversion before being widened to the int
                // property type.
                return DataConvert.ToInt16(this["MANAGER_MODE"]);
            }
            set
            {
                this["MANAGER_MODE"] = value;
            }
        }

        /// <summary>
        /// Seleciona as leitoras de digital par anexibir no grid.
        /// </summary>
        /// <param name="strFind">filtro a ser utilizado.</param>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder cmd = new StringBuilder();

            // PROVIDER_NAME is the only column searched.
            string[] arrFields = new string[] { "PROVIDER_NAME" };

            cmd.Append(" SELECT * ");
            cmd.Append(" FROM ");
            cmd.Append(" FINGERPRINT_READER ");
            // SQLFormat.SuperLike builds the whole WHERE expression from strFind, with OR and AND
            // given as its two logic settings.
            cmd.Append(" WHERE ").Append(SQLFormat.SuperLike(arrFields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            DataSet objDataSet = DataObjectRow.DataSource(cmd.ToString());

            return objDataSet;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the current database row using the ID taken from the passed row.
            string strCommando = String.Format("SELECT * FROM FINGERPRINT_READER WHERE ID={0}", objOldDataRow["ID"]);

            //Executa o Comando e Pega o Dataset com os dados.
            DataSet objDataSet = DataObjectRow.DataSource(strCommando);

            // Takes the first row of the first table. If no row matches, Rows[0] throws
            // IndexOutOfRangeException.
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Retorna o número de leitoras
        /// </summary>
        public static int GetCount()
        {
            FingerprintReader objFingerprintReader = new FingerprintReader();
            // COUNT(ID) counts only rows whose ID is not null.
            object obj = objFingerprintReader.InternalExecuteScalar("SELECT COUNT(ID) FROM FINGERPRINT_READER");
            return System.Convert.ToInt32(obj);
        }

        /// <summary>
        /// Retorna o número de leitoras que atendem ao filtro
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder cmd = new StringBuilder();
            FingerprintReader objFingerprintReader = new FingerprintReader();

            cmd.Append("SELECT COUNT(ID) FROM FINGERPRINT_READER WHERE ");
            // This uses the single-column SuperLike overload, with the column name chosen by the
            // caller.
            cmd.Append(SQLFormat.SuperLike(strField, strFindExpression));
            
            object obj = objFingerprintReader.InternalExecuteScalar(cmd.ToString());
            return System.Convert.ToInt32(obj);
        }

        /// <summary>
        /// Retorno valores limitados e com offset
        /// </summary>
        public static List<FingerprintReader> SelectLimited(int offset, int limit)
        {
            FingerprintReader fingerprintReader = new FingerprintReader();
            StringBuilder cmd = new StringBuilder();

            cmd.Append("SELECT ");
            // The Limit and OffSet fragments sit between SELECT and the column list, in that
            // order. Nothing separates OffSet's output from the "*" that follows.
            cmd.Append(SQLFormat.Limit(limit));
            cmd.Append(SQLFormat.OffSet(offset));
            cmd.Append("* FROM FINGERPRINT_READER");
            // SelectInternal fills the supplied empty list. The as cast yields null if the
            // returned object is not a List<FingerprintReader>.
            return fingerprintReader.SelectInternal(new List<FingerprintReader>(), cmd.ToString()) as List<FingerprintReader>;

        }

        public static List<FingerprintReader> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            FingerprintReader fingerprintReader = new FingerprintReader();
            StringBuilder cmd = new StringBuilder();

            cmd.Append("SELECT ");
            // Adds a leading space before the limit fragment, which SelectLimited does not do.
            cmd.Append(" ").Append(SQLFormat.Limit(limit));
            cmd.Append(SQLFormat.OffSet(offset));
            cmd.Append("* FROM FINGERPRINT_READER WHERE ");
            cmd.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return fingerprintReader.SelectInternal(new List<FingerprintReader>(), cmd.ToString()) as List<FingerprintReader>;

        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static FingerprintReader Insert(FingerprintReader fingerprintReader)
        {
            // Returns whatever the base Insert returns, cast to FingerprintReader. The cast throws
            // if that object is of another type.
            return (FingerprintReader)fingerprintReader.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static FingerprintReader Update(FingerprintReader fingerprintReader)
        {
            return (FingerprintReader)fingerprintReader.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(FingerprintReader fingerprintReader)
        {
            fingerprintReader.Delete();
        }

        /// <summary>
        /// Carrega a linha da leitora com os valores que estão no banco de dados.
        /// </summary>
        /// <param name="fingerprintReaderId">Id da leitora a ser carregada</param>
        public static DataObjectRow Select(long fingerprintReaderId)
        {
            StringBuilder cmd = new StringBuilder();

            cmd.Append(" SELECT ");
            cmd.Append(" * ");
            cmd.Append(" FROM ");
            cmd.Append(" FINGERPRINT_READER ");
            cmd.Append(" WHERE ID = ").Append(fingerprintReaderId);

            // Returns a generic DataObjectRow rather than a FingerprintReader instance.
            DataObjectRow objDataObjectRow = DataObjectRow.SelectSingle(cmd.ToString());

            return objDataObjectRow;
        }
        
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<FingerprintReader> SelectAll()
        {
            return new FingerprintReader().SelectInternal(new List<FingerprintReader>(), "SELECT * FROM FINGERPRINT_READER") as List<FingerprintReader>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<FingerprintReader> SelectAllEnable()
        {
            // Only rows whose stored STATUS is exactly 1 are returned.
            return new FingerprintReader().SelectInternal(new List<FingerprintReader>(), "SELECT * FROM FINGERPRINT_READER WHERE STATUS = 1") as List<FingerprintReader>;
        }

        public static FingerprintReader SelectFromProviderName(string strProviderName)
        {
            FingerprintReader fingerprintReader = new FingerprintReader();
            // The provider name is bound to the ? placeholder rather than formatted into the text,
            // and the same instance that was loaded is returned.
            fingerprintReader.SelectInternal("SELECT * FROM FINGERPRINT_READER WHERE Provider_name=?", strProviderName);
            return fingerprintReader;
        }
		#endregion
	}
}
