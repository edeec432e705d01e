/*
 * Maps PRINTER rows, each holding a provider name, class and data, model, address, status,
 * situation, column count and manager mode for one printer. Static queries cover grids, paging,
 * counts and lookups. String getters turn database nulls into empty strings and numeric getters
 * into fixed defaults. SetSituation and Exists go straight to the database by id without loading
 * an object. Insert, Update and Delete work through the base class, with ID as the read-only
 * primary key.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class Printer : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        #region Construct

        public Printer()
            : base("PRINTER", null)
        {
        }

        public Printer(long lngId)
            : this()
        {
            // Loads one printer by id, formatted into the SQL as a number.
            string strSQL = string.Format("SELECT * FROM PRINTER WHERE ID={0}", lngId);
            SelectInternal(strSQL); 
        }

        #endregion



        #region Properties

        [DataObjectField(true)]
        public long Id
        {
            get
            {
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }      

        [DataObjectField(false)]
        public string ProviderName
        {
            get
            {
                // A null provider name reads as an empty string.
                if (this["PROVIDER_NAME"] != DBNull.Value)
                    return this["PROVIDER_NAME"].ToString();
                else
                    return "";
            }
            set
            {
                this["PROVIDER_NAME"] = value;
            }
        }

        /// <summary>
        /// The DataObjectField attribute flags this column as a key for data-binding tools, while
        /// PrimaryKeyFields lists only ID.
        /// </summary>
        [DataObjectField(true)]
        public Int16 Situation
        {
            get
            {
                // A null situation reads as 0.
                if (this["SITUATION"] != DBNull.Value)
                    return Convert.ToInt16(this["SITUATION"]);
                else
                    return(short)0;
            }
            set
            {
                this["SITUATION"] = value;
            }
        }

        public string Address
        {
            get
            {
                return DataConvert.ToString(this["address"]);
            }
            set
            {
                this["address"] = value;
            }
        }
    
        [DataObjectField(false)]
        public string ProviderData
        {
            get
            {
                if (this["PROVIDER_DATA"] != DBNull.Value)
                    return this["PROVIDER_DATA"].ToString();
                else
                    return "";
              
            }
            set
            {                
                this["PROVIDER_DATA"] = value;            
            }
        }

        [DataObjectField(false)]
        public string ProviderClass
        {
            get
            {
                // Both a plain null from the indexer and a database null read as an empty string.
                if (this["PROVIDER_CLASS"] == null)
                    return String.Empty;
                
                if (this["PROVIDER_CLASS"] != DBNull.Value)
                    return this["PROVIDER_CLASS"].ToString();
                else
                    return "";
                
            }
            set
            {
                this["PROVIDER_CLASS"] = value;
            }
        }

        [DataObjectField(false)]
        public string ModelName
        {
            get
            {
                if (this["MODEL_NAME"] != DBNull.Value)
                    return this["MODEL_NAME"].ToString();
                else
                    return "";

            }
            set
            {
                this["MODEL_NAME"] = value;
            }

        }
        public int Status
        {
            get
            {
                // A null status reads as 1, but SelectAllEnable returns only rows where STATUS is
                // actually stored as 1.
                if (this["status"] != DBNull.Value)
                    return Convert.ToInt32(this["status"]);
                else
                    return 1;

            }
            set
            {
                this["status"] = value;
            }
        }
        
        public int Columns 
        {
            get
            {
                // A null column count reads as 0.
                if (this["COLUMNS"] != DBNull.Value)
                    return Convert.ToInt32(this["COLUMNS"]);
                else
                    return 0;

            }
            set
            {
                this["COLUMNS"] = value;
            }
        
        }

        #endregion

        #region Overridden methods

        public override DataObject CreateNew()
        {
            return new Printer();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                string[] strFlds = { "ID" };
                return strFlds;
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                string[] strFlds = { "ID" };
                return strFlds;
            }
        }
        
        /// <summary>
        /// Although it sits among the overrides, this is an ordinary column, read as a short with 0
        /// as the fallback and widened to int.
        /// </summary>
        public int ManagerMode
        {
            get
            {
                return DataConvert.ToInt16(this["MANAGER_MODE"], 0);
            }
            set
            {
                this["MANAGER_MODE"] = value;
            }
        }

        #endregion Overridden methods

        #region Static methods
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSQL = new StringBuilder();

            // The grid search runs over PROVIDER_NAME only.
            string[] strPesquisa = { "PROVIDER_NAME" };

            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" PRINTER ");
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strPesquisa,
                                        strFind, SQLFormat.EnumSQLLogic.OR,
                                        SQLFormat.EnumSQLLogic.AND));

            DataSet dtsDataSource = DataObjectRow.DataSource(strSQL.ToString());

            return dtsDataSource;
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // If the row no longer exists, Rows[0] throws IndexOutOfRangeException.
            string strSQL = string.Format("SELECT * FROM Printer WHERE ID={0}", objOldDataRow["ID"]);
            DataSet dtsDataSource = DataObjectRow.DataSource(strSQL);
            return dtsDataSource.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            // A throwaway instance is created to reach InternalExecuteScalar.
            object intVal = new Printer().InternalExecuteScalar("SELECT COUNT(ID) FROM PRINTER");

            return Convert.ToInt32(intVal);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();
            // Uses the same SuperLike filter as SelectWhere, so the count matches what SelectWhere
            // pages through for one field and expression.
            strSQL.Append("SELECT COUNT(ID) FROM Printer WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            object intVal = new Printer().InternalExecuteScalar(strSQL.ToString());

            return Convert.ToInt32(intVal);
        }

        public static System.Collections.Generic.List<Printer> SelectLimited(int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            // Limit comes before offset, both placed between SELECT and the column list.
            strSQL.Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM PRINTER");

            return new Printer().SelectInternal(new System.Collections.Generic.List<Printer>(), strSQL.ToString()) as
                System.Collections.Generic.List<Printer>;

        }

        public static System.Collections.Generic.List<Printer> SelectWhere(string strField, string strFindExpression,
                                                                          int offset,int limit)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM PRINTER WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return new Printer().SelectInternal(new System.Collections.Generic.List<Printer>(), strSQL.ToString()) as
                System.Collections.Generic.List<Printer>;

        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Insert)]
        public static Printer Insert(Printer a)
        {
            return (Printer)a.Insert();
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Update)]
        public static Printer Update(Printer a)
        {
            return (Printer)a.Update();
        }

        [System.ComponentModel.DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Printer printer)
        {
            printer.Delete();
        }
        
        /// <summary>
        /// Fetches one printer by the given id as a generic DataObjectRow, with the id appended as
        /// a number.
        /// </summary>
        public static DataObjectRow Select(long lngTurnstileId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT ");
            strSQL.Append(" * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" Printer ");
            strSQL.Append(" WHERE id = ").Append(lngTurnstileId);

            return DataObjectRow.SelectSingle(strSQL.ToString());
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<Printer> SelectAll()
        {
            return new Printer().SelectInternal(new System.Collections.Generic.List<Printer>(), "SELECT * FROM PRINTER") as
                System.Collections.Generic.List<Printer>;
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<Printer> SelectAllEnable()
        {
            // Keeps only rows whose STATUS column is stored as 1.
            return new Printer().SelectInternal(new System.Collections.Generic.List<Printer>(), "SELECT * FROM PRINTER WHERE STATUS = 1") as
                System.Collections.Generic.List<Printer>;
        }

        public static Printer SelectFromProviderName(string strProviderName)
        {
            // The provider name is bound as a parameter.
            string strSQL = "SELECT * FROM PRINTER WHERE Provider_name=?";

            Printer printer = new Printer();

            printer.SelectInternal(strSQL, strProviderName);

            // Always returns the new Printer object, whether or not a row matched, so a null check
            // cannot detect a missing name.
            return printer;
        }

        public static void SetSituation(long id, short situation)
        {
            // Changes only the situation column in the database; a Printer already loaded keeps
            // its old Situation until it is read again.
            string sql = "UPDATE printer SET situation=? WHERE id=?";
            DataObjectRow.ExecuteNonQuery(sql, situation, id);
        }

        public static bool Exists(long id)
        {
            // FIRST 1 fetches at most one id, and any row means the printer exists.
            var row = DataObjectRow.Select("SELECT FIRST 1 ID FROM PRINTER WHERE ID = ?", id);
            bool exist = row.Any();
            return exist;
        }

        #endregion Static methods

    }
}
