/*
 * Maps rows of the FILESTORE table onto an object that reads and writes columns through the base
 * class indexer; the FILE_DATA column holds gzip-compressed file contents. Constructors load one
 * row by id or by name. Static helpers build SQL text and run it through a throwaway instance or
 * through DataObjectRow, returning lists, counts, data sets or single rows. A page-count cache
 * shared by the whole process sits behind a lock, and the overridden Insert, Update and Delete
 * empty it, including when they are reached through the static wrappers. FileData compresses on
 * set and decompresses on get, so callers only handle raw bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using Caldazo.Academy.Lib.EnumsUtil;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class Filestore : DataObject
    {
        
        public Filestore()
            : base("FILESTORE")
        { }

        /// <summary>
        /// Loads the row whose id equals lngID into this instance; the long is formatted straight
        /// into the query text.
        /// </summary>
        public Filestore(long lngID)
            : this()
        {
            string strSql = string.Format("SELECT * FROM filestore WHERE id={0}", lngID);
            SelectInternal(strSql);
        }

        /// <summary>
        /// The name is passed as a bound value for the ? placeholder rather than spliced into the
        /// text; string.Format with no arguments returns the text unchanged.
        /// </summary>
        public Filestore(string name)
            : this()
        {
            string strSql = string.Format("SELECT * FROM filestore WHERE name=?");
            SelectInternal(strSql, name);
        }
        #region Mapeamento tabela -- Nome dos campos
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                base["ID"] = value;
            }
        }
        
        
        
        [DataObjectField(false)]
        public string Name
        {
            get
            {
                // Both DBNull and null read as an empty string, so this getter gives callers an
                // empty string rather than null for a missing name.
                if (base["NAME"] != DBNull.Value && base["NAME"] != null)
                {
                    return base["NAME"].ToString();
                }
                return string.Empty;
            }
            set
            {
                base["NAME"] = GetStringDefaultFormat(value);
            }
        }

        /// <summary>
        /// Reads intelli_reserved with an empty string as the DataConvert fallback; the setter
        /// stores the value as given, without the GetStringDefaultFormat step that Name applies.
        /// </summary>
        public string IntelliReserved
		{
			get 
            {
				return DataConvert.ToString(this[ "intelli_reserved"], "");
			}
			set 
            { 
                this[ "intelli_reserved"] = value; 
            }	
		}
        #endregion

        public override DataObject CreateNew()
        {
            return new Filestore();
        }

        /// <summary>
        /// Lists id as read-only and as the only key column; both properties build a new array on
        /// each read.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }//fim PrimaryKey

        #region Metodos
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder SQL = new StringBuilder();
            string[] fields = new string[] { "NAME" };

            SQL.Append(" SELECT * ");
            SQL.Append(" FROM ");
            SQL.Append(" FILESTORE ");

            SQL.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, strFind));
            SQL.Append(" ORDER BY NAME ASC ");

            return DataObjectRow.DataSource(SQL.ToString());
        }//fim metodo SelectToGridView   

        /// <summary>
        /// Page counts are cached per process by row count, search text and product type. Entries
        /// are cleared when a file is inserted, updated or deleted through this class, and
        /// every distinct search text adds a key.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();
        private static readonly object SyncObject = new object();
        
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // Checks the cache first. The lock is released before the count query runs, so two
            // callers that miss the same key at once may both query, and the later store
            // overwrites the earlier one.
            lock (SyncObject)
            {
                // Key example: rowsPerPage 20, find "abc" and strProductType "B" give "20_abc_B";
                // a null argument formats as empty, so 20 with a null find and "B" gives "20__B".
                string strCacheKey = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
                if (GetPagesCountCache.ContainsKey(strCacheKey))
                    return GetPagesCountCache[strCacheKey];
            }

            Filestore dao = new Filestore();
            StringBuilder SQL = new StringBuilder();
            string[] fields = new string[] { "NAME" };

            SQL.Append(" SELECT ");
            SQL.Append(" COUNT(ACT.ID)");

            SQL.Append(" FROM ");
            SQL.Append(" FILESTORE ACT ");
            SQL.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, find));

            string query = SQL.ToString();
            // The count uses the same SuperLike filter on NAME as SelectToGridView, so the page
            // count matches the rows that method returns for the same search text.
            int count = Convert.ToInt32(dao.InternalExecuteScalar(query));

            int pages = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);
            lock (SyncObject)
            {
                // The key is rebuilt here in the same format as the lookup above; both formats
                // must stay identical or the cache never hits.
                GetPagesCountCache[string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType)] = pages;
            }

            return pages;
        }//fim metodo GetPagesCount

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the row from the database by the id held in the old row, so the caller gets
            // current column values; Rows[0] throws IndexOutOfRangeException when that id no
            // longer exists.
            string strSQL = string.Format("SELECT * FROM filestore WHERE id={0}", objOldDataRow["id"]);

            DataSet ds = DataObjectRow.DataSource(strSQL);

            return ds.Tables[0].Rows[0];
        }//fim SelectDataRow

        public static int GetCount()
        {
            Filestore dao = new Filestore();
            object obj = dao.InternalExecuteScalar("SELECT COUNT(ID) FROM FILESTORE");
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Counts rows whose strField matches strFindExpression through SQLFormat.SuperLike; the
        /// overload above counts every row with no filter.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder SQL = new StringBuilder();

            SQL.Append("SELECT COUNT(ID) FROM FILESTORE WHERE ");
            SQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            Filestore dao = new Filestore();
            object obj = dao.InternalExecuteScalar(SQL.ToString());
            return Convert.ToInt32(obj);
        }

        public static List<Filestore> SelectLimited(int offset, int limit)
        {
            // The Limit and OffSet fragments go right after SELECT and before the column list,
            // with Limit ahead of OffSet, so SQLFormat must produce a prefix form of row limiting
            // for this query to parse.
            StringBuilder SQL = new StringBuilder();
            SQL.Append("SELECT ");
            SQL.Append(SQLFormat.Limit(limit));
            SQL.Append(SQLFormat.OffSet(offset));
            SQL.Append("* FROM FILESTORE");
            
            return new Filestore().SelectInternal(new List<Filestore>(), SQL.ToString()) as List<Filestore>;
        }

        public static List<Filestore> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            // Uses the same placement of Limit and OffSet as SelectLimited, and adds a SuperLike
            // filter on strField after WHERE.
            StringBuilder SQL = new StringBuilder();

            SQL.Append("SELECT ");
            SQL.Append(" ").Append(SQLFormat.Limit(limit));
            SQL.Append(SQLFormat.OffSet(offset));
            SQL.Append("* FROM FILESTORE WHERE ");
            SQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return new Filestore().SelectInternal(new List<Filestore>(), SQL.ToString()) as List<Filestore>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Filestore Insert(Filestore a)
        {
            // Calls the instance Insert override, so the page-count cache is cleared here too; the
            // as cast yields null if the base returns an object of another type.
            return a.Insert() as Filestore;
        }//fim metodo Insert

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Filestore Update(Filestore a)
        {
            return a.Update() as Filestore;
        }//fim metodo Update

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Filestore a)
        {
            a.Delete();
        }//fim metodo Delete

        public override DataObject Insert()
        {
            // The base insert runs first, and the cache is cleared only after it returns; if it
            // throws, the cache stays as it was.
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override DataObject Update()
        {
            // Follows the same order as Insert: cached page counts for every key are dropped only
            // after a successful base update.
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override void Delete()
        {
            base.Delete();
            lock (SyncObject) GetPagesCountCache.Clear();
        }

        /// <summary>
        /// Returns the row as a DataObjectRow from DataObjectRow.SelectSingle, not as a Filestore
        /// instance.
        /// </summary>
        public static DataObjectRow Select(long filestoreId)
        {
            var SQL = new StringBuilder();

            SQL.Append(" SELECT ");
            SQL.Append(" * ");
            SQL.Append(" FROM ");
            SQL.Append(" FILESTORE ");
            SQL.Append(" WHERE ID = ").Append(filestoreId);

            DataObjectRow obj = DataObjectRow.SelectSingle(SQL.ToString());

            return obj;
        }//fim metodo Select

        #endregion

        #region Regras de negócio.
        public static List<Filestore> GetAvailableForPupil(long pupilId)
        {
            var SQL = new StringBuilder();
            SQL.Append("SELECT ACT.* FROM FILESTORE ACT");
            SQL.Append(" ORDER BY ACT.NAME ASC");

            Filestore dao = new Filestore();
            return dao.SelectInternal(new List<Filestore>(), SQL.ToString()) as List<Filestore>;
        }

        public static List<Filestore> SelectAll()
        {
            var sql = new StringBuilder();

            sql.Append("SELECT ACT.* FROM FILESTORE ACT ORDER BY ACT.NAME ASC");

            Filestore dao = new Filestore();
            return dao.SelectInternal(new List<Filestore>(), sql.ToString()) as List<Filestore>;
        }

        /// <summary>
        /// Passing 0 drops the teacher condition, because only a positive id adds it.
        /// </summary>
        public static List<Filestore> SelectWhenHavePupilClass()
        {
            return SelectWhenHavePupilClass(0);
        }
        public static List<Filestore> SelectWhenHavePupilClass(long lngEmployeeId)
        {
            // Keeps only files that have at least one PUPIL_CLASS row whose status equals the
            // bound Constants.Status.Enable value. The subquery is left open here so the optional
            // teacher condition can go inside it before the closing parenthesis is appended below.
            string strSQL = "SELECT ACT.* FROM FILESTORE ACT \r\n\r\n" +
                           @"             WHERE ACT.ID IN 
                
            (SELECT PC.FILESTORE_ID FROM PUPIL_CLASS PC 
             WHERE pc.status  =? and  PC.FILESTORE_ID = ACT.ID";
            if (lngEmployeeId > 0)
            {
                // Example: lngEmployeeId 7 adds AND PC.TEACHER_ID=7 inside the subquery, so only
                // that teacher's classes count.
                strSQL += string.Format(" AND PC.TEACHER_ID={0} ", lngEmployeeId);
            }
            strSQL += @")

            ORDER BY ACT.NAME ASC";

            Filestore dao = new Filestore();
            return dao.SelectInternal(new List<Filestore>(), strSQL, Constants.Status.Enable) as List<Filestore>;
        }
        
        public static Filestore GetByName(string name)
        {
            // The new instance is returned as it stands after SelectInternal, with no check that
            // SQLFormat.Like matched any row.
            Filestore filestore = new Filestore();

            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("SELECT * FROM FILESTORE AC WHERE {0}  ",
              SQLFormat.Like("AC.name", name, false, false)));

            filestore.SelectInternal(sql.ToString());
            return filestore;
        }

        /// <summary>
        /// List form of GetByName: every row matched by the same Like call comes back as a
        /// Filestore.
        /// </summary>
        internal static List<Filestore> SelectByName(string strName)
        {
            string strSQL =
            @" SELECT * 
                          FROM filestore a 
                          WHERE " + SQLFormat.Like("a.name", strName, false, false);

            Filestore dao = new Filestore();
            return dao.SelectInternal(new List<Filestore>(), strSQL) as List<Filestore>;

        }
        #endregion

        public byte[] FileData
        {
            get 
            {
                // A column that does not hold a byte array, such as null or DBNull, reads as an
                // empty array instead of failing.
                if (!(this["FILE_DATA"] is byte[]))
                {
                    return new byte[0];
                }
                MemoryStream ms = new MemoryStream((byte[])this["FILE_DATA"]);
                GZipInputStream inStream = new GZipInputStream(ms);
                var fileDataList = new List<byte>();
                byte[] buffer = new byte[1024];
                int offset = 0;
                // offset holds the number of bytes Read placed in the buffer, and only that many
                // are copied; a return of 0 marks the end of the stream. For example, 2500
                // decompressed bytes arrive over several reads of at most 1024 each, and the loop
                // stops on the first 0.
                while ((offset = inStream.Read(buffer, 0, 1024)) > 0)
                {
                    for (int i = 0; i < offset; i++)
                    {
                        fileDataList.Add(buffer[i]);
                    }
                }
                return fileDataList.ToArray();
            }
	        set 
            {
                //gzip o filestore
                MemoryStream outStream = new MemoryStream();
                // IsStreamOwner set to false keeps outStream open when gzoStream closes. Close
                // must run before ToArray because it writes the final compressed block and the
                // gzip trailer.
                GZipOutputStream gzoStream = new GZipOutputStream(outStream);
                gzoStream.IsStreamOwner = false;
                // A null value throws here, because its Length is read.
                gzoStream.Write(value, 0, value.Length);
                gzoStream.Close();
                base["FILE_DATA"] = outStream.ToArray();
            }
        }

        internal static List<Filestore> SelectAll(EnumFilestoreType filestoreType)
        {
            // The enum is cast to int, so the bound value matches the integer that the FileType
            // setter stores.
            return Filestore.SelectInternalList<Filestore>(null, "select * from filestore where file_type=?", (int)filestoreType);
        }

        public int FileType
        {
            // Reads through DataConvert.ToInt16 with 0 as the fallback, so a missing value reads
            // as 0; FileStoreMode below works the same way.
            get { return DataConvert.ToInt16(this["FILE_TYPE"], 0); }
            set { this["FILE_TYPE"] = value; }
        }

        public short FileStoreMode
        {
            get { return DataConvert.ToInt16(this["FILESTORE_MODE"], 0); }
            set { this["FILESTORE_MODE"] = value; }
        }
    }
}
