/*
 * Maps SECTION_ACCESS rows onto a DataObject with Id, Description and SectionName, whose string
 * getters turn DBNull into empty strings. Constructors load a row by numeric id or by section
 * name; static methods build SQL for counts, paging, grid searches and single-row lookups, and
 * static Insert, Update and Delete forward to the base instance methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class SectionAccess : DataObject
    {
        #region Construtores

        /// <summary>
        /// Binds the instance to SECTION_ACCESS with no row loaded, for CreateNew and the static
        /// helpers.
        /// </summary>
        public SectionAccess()
            : base("SECTION_ACCESS", null)
        {
        }

        public SectionAccess(System.Int64 lngID)
            : this()
        {
			// The long id formats as a plain number; SelectInternal loads the matching row into
			// this instance.
			string strSql = String.Format("SELECT * FROM SECTION_ACCESS WHERE ID={0}", lngID);
			SelectInternal(strSql);
		}

        public SectionAccess(String sectionName): this()
        {
            // The name is stored on the instance first and then bound to the ? placeholder for the
            // lookup.
            string strSql = "SELECT * FROM SECTION_ACCESS WHERE SECTION_NAME=?";
            this.SectionName = sectionName;
            SelectInternal(strSql, sectionName);
        }
        #endregion
       
        #region Atributos

        /// <summary>
        /// PK, NN
        /// </summary>
        [DataObjectField(true)]
        public long Id
        {
            // Unlike the DataConvert getters in SchemeItem, Convert.ToInt64 has no fallback, and a
            // DBNull value throws InvalidCastException.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// NULL
        /// </summary>
        [DataObjectField(false)]
        public String Description
        {
			get
			{
				// DBNull reads as String.Empty; any other value comes back in its string form.
				if ( this["DESCRIPTION"] == DBNull.Value )
				{
					return String.Empty;
				}
				return this["DESCRIPTION"].ToString();
			}
			set { this["DESCRIPTION"] = value; }
        }

        [DataObjectField(false)]
        public String SectionName
        {
            get
            {
                // Same DBNull rule as Description.
                if ( this["SECTION_NAME"] == DBNull.Value )
                {
                    return String.Empty;
                }
                return this["SECTION_NAME"].ToString();
            }
            set { this["SECTION_NAME"] = value; }
        }

        #endregion

        public override DataObject CreateNew()
        {
            // Returns an empty SectionAccess so the base class can produce objects of this
            // concrete type.
            return new SectionAccess();
		}
		
        protected override string[] ReadOnlyFields
        {
            get
            {
                // ID is the only read-only column; a new array is built on every access.
                return new string[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                // ID is the single key column, matching the WHERE ID= lookups in this class.
                return new string[] { "ID" };
            }
        }

        #region Select

        /// <summary>
        /// Busca todos os registros da tabela SECTION_ACCESS retornando um grid pronto separado com busca.
        /// </summary>
        /// <returns>DataSet</returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(String strFind)
        {
			StringBuilder sql = new StringBuilder();
            var array = new[] {"DESCRIPTION" };

			sql.Append(" SELECT * ");
			sql.Append(" FROM ");
            sql.Append(" SECTION_ACCESS ");
            sql.Append(" WHERE ").Append(SQLFormat.SuperLike(array, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            sql.Append(" ORDER BY SECTION_ACCESS.DESCRIPTION ASC");
         
			return DataObjectRow.DataSource(sql.ToString());
		}

        /// <summary>
        /// Método para buscar um determinado registro.
        /// </summary>
        /// <returns>DataRow</returns>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
			// Re-reads the record by the ID of the row passed in; Rows[0] throws
			// IndexOutOfRangeException when no row has that ID.
			string strSQL = String.Format("SELECT * FROM SECTION_ACCESS WHERE ID={0}", objOldDataRow["ID"]);
			DataSet ds = DataObjectRow.DataSource(strSQL);
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Método com o objetivo de retornar o número de registros da tabela SECTION_ACCESS.
        /// </summary>
        /// <returns></returns>
        public static Int32 GetCount()
        {
            object value = new SectionAccess().InternalExecuteScalar("SELECT COUNT(ID) FROM SECTION_ACCESS");

            // Convert.ToInt32 has no default, so a DBNull scalar would throw instead of giving 0.
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Método com o objetivo de retornar o número de registros da tabela SECTION_ACCESS filtrando
        /// uma coluna expecífica.
        /// </summary>
        /// <param name="strField"></param>
        /// <param name="strFindExpression"></param>
        /// <returns></returns>
        public static Int32 GetCount(string strField, string strFindExpression)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT COUNT(ID) FROM SECTION_ACCESS WHERE ");
            // Only the one named column is matched against the find expression.
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            object value = new SectionAccess().InternalExecuteScalar(sql.ToString());

            return Convert.ToInt32(value);
        }


        public static List<SectionAccess> SelectLimited(int offset, int limit)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            // The paging fragments sit between SELECT and the column list, limit before offset.
            sql.Append(SQLFormat.Limit(limit));
            sql.Append(SQLFormat.OffSet(offset));
            sql.Append("* FROM SECTION_ACCESS");

            return new SectionAccess().SelectInternal(new List<SectionAccess>(), sql.ToString()) as List<SectionAccess>;

        }

        public static List<SectionAccess> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            sql.Append(" ").Append(SQLFormat.Limit(limit));
            sql.Append(SQLFormat.OffSet(offset));
            sql.Append("* FROM SECTION_ACCESS WHERE ");
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            return new SectionAccess().SelectInternal(new List<SectionAccess>(), sql.ToString()) as List<SectionAccess>;

        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SectionAccess> SelectAll()
        {
            // Returns every row in one list with no paging.
            return new SectionAccess().SelectInternal(new List<SectionAccess>(), "SELECT * FROM SECTION_ACCESS") as List<SectionAccess>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SectionAccess> SelectAll(long lngID)
        {
            // Despite its name, this overload keeps only rows whose ID equals lngID.
            return new SectionAccess().SelectInternal(new List<SectionAccess>(), "SELECT * FROM SECTION_ACCESS WHERE ID=" + lngID) as List<SectionAccess>;
        }

        #endregion 
        #region Insert, Update and Delete

        /// <summary>
        /// Método para inserir visualização na tabela SECTION_ACCESS.
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static SectionAccess Insert(SectionAccess t)
        {
            // Returns whatever the base Insert returns, cast back; null if that object is not a
            // SectionAccess.
            return t.Insert() as SectionAccess;
        }

        /// <summary>
        /// Método que executa o Update na tabela SECTION_ACCESS.
        /// </summary>
        /// <returns></returns>        
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static SectionAccess Update(SectionAccess t)
        {
            return t.Update() as SectionAccess;
        }

        /// <summary>
        /// Método com o objetivo de deletar(excluir) registro da tabela SECTION_ACCESS.
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(SectionAccess t)
        {
            t.Delete();            
        }

        #endregion

        #region Static

        public static DataObjectRow Select( long lngSectionAccess)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append(" *");
            strSQL.Append(" FROM");
            strSQL.Append(" SECTION_ACCESS");
            // The id is a long, so the appended text is a plain number.
            strSQL.Append(" WHERE ID = ").Append(lngSectionAccess);
            DataObjectRow objSectionAccessRow = null;

            try
            {
                // SelectSingle returns a DataObjectRow rather than a SectionAccess, and that row
                // is what callers receive.
                objSectionAccessRow = DataObjectRow.SelectSingle(strSQL.ToString());
            }
            catch ( Exception e )
            {
                throw e;
            }

            return objSectionAccessRow;
        }
        #endregion
    }
}
