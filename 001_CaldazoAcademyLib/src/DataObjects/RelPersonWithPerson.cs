// Desenvolvido automaticamente. Não alterar esta classe manualmente.
using System; 
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text; 
using System.ComponentModel; 
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema; 
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
namespace Caldazo.Academy.Lib.DataObjects
{
	 /// <summary>
    /// This class was crated by .NET2 Framework (DatabaseLib) to manage table REL_PERSON_WITH_PERSON.
    /// </summary>

	[DataObject]
	public class RelPersonWithPerson : DataObject
	{

		#region Constructors

		

		/// <summary>
		/// Hands the table name REL_PERSON_WITH_PERSON to the base class with null as the second
		/// argument. The other constructors chain here, and the static helpers use such an empty
		/// instance only to reach the inherited query methods.
		/// </summary>
		public RelPersonWithPerson() : 
				base("REL_PERSON_WITH_PERSON", null)
		{
		}
		/// <summary>
		/// Loads the row with the given id into this instance. The number is formatted straight
		/// into the SQL text, so lngID 42 gives "SELECT * FROM REL_PERSON_WITH_PERSON WHERE id=42".
		/// </summary>
		public RelPersonWithPerson(long lngID) : this()
		{
			string strSQLCommand = String.Format("SELECT * FROM REL_PERSON_WITH_PERSON WHERE id={0}", lngID );
			SelectInternal(strSQLCommand);
		}
        /// <summary>
        /// Unlike the id constructor, the name is passed as a positional ? parameter to
        /// SelectInternal rather than written into the SQL text.
        /// </summary>
        public RelPersonWithPerson(String strName) : this()
        {
            string strSQLCommand = "SELECT * FROM REL_PERSON_WITH_PERSON WHERE Name=?";
            SelectInternal(strSQLCommand, strName);
        }
		#endregion

		#region Properties
		/// <summary>
		///  Gets or sets the ID
		/// </summary>
		[DataObjectField(true, false, false)]
		public Int64 Id
		{
			get
			{
				// Convert.ToInt64 throws on a DBNull value, so this getter expects ID to be
				// filled. The other getters go through DataConvert instead.
				return Convert.ToInt64(this["ID"]);
			} 
			set
			{
                this["ID"] = value;
			}
		}

		/// <summary>
		///  Gets or sets the FirstPersonId
		/// </summary>
		public Int64 FirstPersonId
		{
			get
			{
                // first_person_id and second_person_id hold the two ends of a link. The relation
                // queries at the end of the class treat either end as the person being looked up.
                return DataConvert.ToInt64(this["first_person_id"]);
			} 
			set
			{
                this["first_person_id"] = value;
			}
		}

		/// <summary>
		///  Gets or sets the SecondPersonId
		/// </summary>
		public Int64 SecondPersonId
		{
			get
			{
                return DataConvert.ToInt64(this["second_person_id"]);
			} 
			set
			{
                this["second_person_id"] = value;
			}
		}

		/// <summary>
		///  Gets or sets the ConnectionType
		/// </summary>
        public Int16 ConnectionType
        {
            get
            {
                // ConnectionType, Relationship and AccessMode are stored as 16-bit integers. Their
                // setters write the value as given, with no range check.
                return DataConvert.ToInt16(this["connection_type"]);
            }
            set
            {
                this["connection_type"] = value;
            }
        }

		/// <summary>
		///  Gets or sets the Relationship
		/// </summary>
        public Int16 Relationship
        {
            get
            {
                return DataConvert.ToInt16(this["relationship"]);
            }
            set
            {
                this["relationship"] = value;
            }
        }

		/// <summary>
		///  Gets or sets the AccessMode
		/// </summary>
        public Int16 AccessMode
        {
            get
            {
                return DataConvert.ToInt16(this["access_mode"]);
            }
            set
            {
                this["access_mode"] = value;
            }
        }


		#endregion

		#region Methods

		/// <summary>
		/// Overrides the base factory so that any object it builds through this method is a
		/// RelPersonWithPerson.
		/// </summary>
		public override DataObject CreateNew()
		{
			return new RelPersonWithPerson();
		}

        /// <summary>
        /// Guards GetPagesCountCache, which is static and shared by every instance and thread.
        /// Every read, write and Clear of the cache takes this lock.
        /// </summary>
        private static object SyncObject = new object(); 
        /// <summary>
        /// Maps a key of the form "rowsPerPage_find_strProductType" to a page count. For example,
        /// (20, "ana", "x") is stored under "20_ana_x".
        /// </summary>
        private static Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

        protected override string[] ReadOnlyFields
        {
            get
            {
                // id is both the only read-only field and, below, the only primary-key column, so
                // rows are addressed by id alone.
                return new string[] { "id" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }

        /// <summary>
        /// Filters the NAME column through SQLFormat.SuperLike, with OR and AND as its two logic
        /// modes. The WHERE clause is built only from SuperLike's output, and the whole table's
        /// columns are returned as a DataSet.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static System.Data.DataSet SelectToGridView (string strFind)
        {
            StringBuilder query = new StringBuilder();
            string[] fields = new string[] { "NAME" };
            query.Append(" SELECT * ");
            query.Append(" FROM ");
            query.Append(" REL_PERSON_WITH_PERSON ");
            query.Append(" WHERE " + SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND)); 
            return DataObjectRow.DataSource(query.ToString());
        }

        /// <summary>
        /// The page count is cached per rowsPerPage, search text and strProductType until a row is
        /// inserted, updated or deleted through this class; changes made by other paths do not
        /// clear it. strProductType only takes part in the key and
        /// never in the query.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // String.Format renders null as empty, so (10, "ana", null) gives "10_ana_". A null
            // find and an empty find therefore share one cache entry.
            string cacheKey = String.Format("{0}_{1}_{2}", rowsPerPage,find, strProductType);
            // The lock is released before the count query runs. Two threads that miss the same key
            // may both query, and the later write overwrites the earlier one.
            lock (RelPersonWithPerson.SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(cacheKey))
                {
                    return (int)GetPagesCountCache[cacheKey];
                }
            }
            // A throwaway instance, used only to call InternalExecuteScalar.
            RelPersonWithPerson dt = new RelPersonWithPerson();
            StringBuilder query = new StringBuilder();
            string[] fields = new string[] { "NAME" };
            query.Append(" SELECT ");
            query.Append(" COUNT(ACC.ID)");
            query.Append(" FROM ");
            query.Append(" REL_PERSON_WITH_PERSON ACC "); 
            query.Append(" WHERE " + SQLFormat.SuperLike(fields, find, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND)); 
            string resultQry = query.ToString();
            // The number of matching rows and rowsPerPage go to
            // DataObjectUtils.CalculatePagesCount. Its Int64 result is narrowed to int both for
            // the cache and for the return value.
            int resCount = Convert.ToInt32(dt.InternalExecuteScalar(resultQry));
            Int64 PagesCount = DataObjectUtils.CalculatePagesCount(resCount, rowsPerPage);
            lock (SyncObject)
            {
                // Indexer assignment overwrites an existing entry instead of throwing if another
                // thread stored the same key in the meantime.
                GetPagesCountCache[cacheKey] = (int) PagesCount;
            }
            return (int)PagesCount;
        }
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the database row that has the same id as the passed row. Rows[0] throws
            // IndexOutOfRangeException when no row matches, for example after the row was deleted.
            string strSQLCommand = String.Format("SELECT * FROM REL_PERSON_WITH_PERSON WHERE id={0}", objOldDataRow["id"]);
            DataSet ds = DataObjectRow.DataSource(strSQLCommand);
            return ds.Tables[0].Rows[0];
        }
 
        public static Int32 GetCount()
        {
            RelPersonWithPerson dt = new RelPersonWithPerson();
            // Counts every row, with no filter and no caching.
            string strSQLCommand = "SELECT COUNT(ID) FROM REL_PERSON_WITH_PERSON";
            object o = dt.InternalExecuteScalar(strSQLCommand);
            return Convert.ToInt32(o);
        }

        public static Int32 GetCount(string strField, string strFindExpression)
        {
            StringBuilder sbSQLCommand = new StringBuilder();
            sbSQLCommand.Append("SELECT COUNT(ID) FROM REL_PERSON_WITH_PERSON WHERE ");
            // Uses the single-field SuperLike overload with OR logic only, unlike the field array
            // with OR/AND used by the grid queries.
            sbSQLCommand.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            RelPersonWithPerson dt = new RelPersonWithPerson();
            object o = dt.InternalExecuteScalar(sbSQLCommand.ToString());
            return Convert.ToInt32(o);
        }

        public static List<RelPersonWithPerson> SelectLimited(int offset, int limit)
        {
            StringBuilder sbSQLCommand = new StringBuilder();
            sbSQLCommand.Append("SELECT ");
            // The limit and offset fragments go between SELECT and "*" in that order. No ORDER BY
            // is added, so which rows fall inside a given offset depends on the database's default
            // row order.
            sbSQLCommand.Append(SQLFormat.Limit(limit));
            sbSQLCommand.Append(SQLFormat.OffSet(offset));
            sbSQLCommand.Append("* FROM REL_PERSON_WITH_PERSON");
            RelPersonWithPerson dt = new RelPersonWithPerson();
            return dt.SelectInternal(new List<RelPersonWithPerson>(), sbSQLCommand.ToString()) as List<RelPersonWithPerson>;
        }

        public static List<RelPersonWithPerson> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sbSQLCommand = new StringBuilder();
            sbSQLCommand.Append("SELECT ");
            // Unlike SelectLimited, a space is added before the limit fragment. The filter then
            // uses the same single-field OR form as GetCount(strField, strFindExpression).
            sbSQLCommand.Append(" " + SQLFormat.Limit(limit));
            sbSQLCommand.Append(SQLFormat.OffSet(offset));
            sbSQLCommand.Append("* FROM REL_PERSON_WITH_PERSON WHERE ");
            sbSQLCommand.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.OR));
            RelPersonWithPerson dt = new RelPersonWithPerson();
            return dt.SelectInternal(new List<RelPersonWithPerson>(), sbSQLCommand.ToString()) as List<RelPersonWithPerson>;
        }

		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static List<RelPersonWithPerson> SelectAll()
		{
			RelPersonWithPerson dt = new RelPersonWithPerson();
			// The list comes back through an "as" cast. That cast yields null instead of throwing
			// if SelectInternal returns anything other than a List of this type.
			return dt.SelectInternal(new List<RelPersonWithPerson>(), "select * from REL_PERSON_WITH_PERSON") as List<RelPersonWithPerson>;
		}
		[DataObjectMethod(DataObjectMethodType.Select, false)]
		public static List<RelPersonWithPerson> SelectAll(Int64 lngID)
		{ 
			RelPersonWithPerson dt = new RelPersonWithPerson();
			// The id is formatted with InvariantCulture so that its text in the SQL does not
			// depend on the thread's culture.
			return dt.SelectInternal(new List<RelPersonWithPerson>(), "select * from REL_PERSON_WITH_PERSON where id="+lngID.ToString(System.Globalization.CultureInfo.InvariantCulture)) as List<RelPersonWithPerson>;
		}

        [DataObjectMethod(DataObjectMethodType.Insert, false)]
        public static RelPersonWithPerson Insert(RelPersonWithPerson t)
        {
            // Calls the instance Insert override below, so the page-count cache is cleared as
            // well. The cast throws if the base returns another type.
            return (RelPersonWithPerson)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update, false)]
        public static RelPersonWithPerson Update(RelPersonWithPerson t)
        {
            // Like Insert, this goes through the override, which clears the page-count cache after
            // the base update.
            return (RelPersonWithPerson)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete, false)]
        public static void Delete(RelPersonWithPerson t)
        {
            t.Delete();
        }

        /// <summary>
        /// The cache is cleared only after base.Insert returns. If the insert throws, the cached
        /// page counts stay as they were.
        /// </summary>
        public override DataObject Insert()
        {
            var result = base.Insert();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override DataObject Update()
        {
            var result = base.Update();
            lock (SyncObject) GetPagesCountCache.Clear();
            return result;
        }

        public override void Delete()
        {
            base.Delete();
            // Cleared after the base delete, for the same reason as in Insert and Update: a
            // removed row can change the number of pages.
            lock (SyncObject) GetPagesCountCache.Clear();
        }


		public static DataObjectRow Select(Int64 lngRelPersonWithPersonId)
		{
            StringBuilder query = new StringBuilder();
            query.Append(" SELECT ");
            query.Append(" *");
            query.Append(" FROM");
            query.Append(" REL_PERSON_WITH_PERSON");
            // The id is concatenated into the SQL text rather than passed as a parameter.
            query.Append(" WHERE id = " + lngRelPersonWithPersonId);

            try
            {
                // The catch passes any exception from SelectSingle on to the caller, so this
                // method adds no handling of its own.
                return DataObjectRow.SelectSingle(query.ToString());
            }
            catch (Exception e)
            {

                throw e;
            }
		}

        
        /// <summary>
        /// Finds relations of personId in both directions. The first half joins PERSON on
        /// second_person_id where personId is the first person. The second half joins on
        /// first_person_id where personId is the second. Each row thus carries the other person's
        /// name, gender and code, plus pupil status and sub_status, or nulls through the LEFT JOIN.
        /// Both ? parameters are bound to personId in order, and the name filter is applied to
        /// p.NAME in each half.
        /// </summary>
        public static object SelectToGridView(string strFind, Int64 personId)
        {
            StringBuilder query = new StringBuilder();
            string[] fields = new string[] { "p.NAME" };
            query.Append(" SELECT rpwp.*,p.name,p.GENDER,p.code,pup.status,pup.sub_status  ");
            query.Append(" FROM ");
            query.Append(" REL_PERSON_WITH_PERSON  rpwp INNER JOIN PERSON p ON (p.id=rpwp.second_person_id )");
            query.Append(" LEFT JOIN  pupil pup  ON (p.id=pup.person_id )");
            query.Append(" WHERE " + SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            query.Append(" AND rpwp.first_PERSON_ID= ? ");
            query.Append(" UNION ");
            query.Append(" SELECT rpwp.*,p.name,p.GENDER,p.code,pup.status,pup.sub_status   ");
            query.Append(" FROM ");
            query.Append(" REL_PERSON_WITH_PERSON  rpwp INNER JOIN PERSON p ON (p.id=rpwp.first_person_id )");
            query.Append(" LEFT JOIN  pupil pup  ON (p.id=pup.person_id )");
            query.Append(" WHERE " + SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            query.Append(" AND rpwp.second_PERSON_ID= ? ");
            return DataObjectRow.DataSource(query.ToString(), personId, personId);
        }

        /// <summary>
        /// Same two-direction lookup as the grid query, but it returns only the relation columns.
        /// The personId test sits inside each join's ON clause, and the inner join keeps only links
        /// whose other person exists in PERSON.
        /// </summary>
        public static List<RelPersonWithPerson> GetRelations(Int64 personId)
        {
            StringBuilder query = new StringBuilder();
            query.Append(" SELECT rpwp.*  ");
            query.Append(" FROM ");
            query.Append(" REL_PERSON_WITH_PERSON  rpwp INNER JOIN PERSON p ON (p.id=rpwp.second_person_id )");
            query.Append(" AND rpwp.first_PERSON_ID= ? ");
            query.Append(" UNION ");
            query.Append(" SELECT rpwp.*  ");
            query.Append(" FROM ");
            query.Append(" REL_PERSON_WITH_PERSON  rpwp INNER JOIN PERSON p ON (p.id=rpwp.first_person_id )");
            query.Append(" AND rpwp.second_PERSON_ID= ? ");
            // UNION drops duplicate rows. For example, a link whose first_person_id and
            // second_person_id both equal personId comes out of both halves but is returned once.
            return SelectInternalList<RelPersonWithPerson>(null, query.ToString(), personId, personId);
        }

        /// <summary>
        /// Obtem relações de alunos
        /// </summary>
        /// <param name="personId"></param>
        /// <returns></returns>
        public static List<RelPersonWithPerson> GetPupilRelations(Int64 personId)
        {
            // somente pessoas com cadastro de pupil.
            StringBuilder query = new StringBuilder();
            query.Append(" SELECT rpwp.*  ");
            query.Append(" FROM ");
            query.Append(" REL_PERSON_WITH_PERSON  rpwp INNER JOIN PERSON p ON (p.id=rpwp.second_person_id )");
            // Only links whose other person has a pupil row with status at most 10 qualify. A
            // person with several such pupil rows would repeat the link, but the UNION removes
            // those duplicates.
            query.Append(" inner join pupil pup on (pup.person_id= p.id and pup.status <=10)");
            query.Append(" AND rpwp.first_PERSON_ID= ? ");
            query.Append(" UNION ");
            query.Append(" SELECT rpwp.*  ");
            query.Append(" FROM ");
            query.Append(" REL_PERSON_WITH_PERSON  rpwp INNER JOIN PERSON p ON (p.id=rpwp.first_person_id )");
            query.Append(" inner join pupil pup on (pup.person_id= p.id and pup.status <=10)");
            query.Append(" AND rpwp.second_PERSON_ID= ? ");
            return SelectInternalList<RelPersonWithPerson>(null, query.ToString(), personId, personId);
        }
		#endregion



	}
}
