/*
 * Maps rows of the ACTIVITY table to objects, exposing columns through the base DataObject indexer
 * with defaults for null values. Static queries return lists, DataSets, single rows and counts.
 * GetPagesCount caches page counts in a static dictionary guarded by SyncObject, and the
 * overridden Insert, Update and Delete clear that dictionary after the base call. Several queries
 * keep only activities referenced by enabled PUPIL_CLASS rows or reached through PRODUCT and
 * SCHEME_ITEM, and the report queries join pupils' schemes to the activities of their products.
 * Union moves references from one activity id to another, and GetBodyBuilderActivity loads or
 * creates the activity whose id is configured in AppRegistry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
	/// <summary>
	/// DataObject for table Activity.<br/> 
	/// 
	/// </summary>
	[DataObject]
	public class Activity:Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
        /// <summary>
        /// Lock object for this class's own page-count cache, separate from the cache and lock in
        /// Accord.
        /// </summary>
        private static readonly object SyncObject = new object();

        /// <summary>
        /// Page counts keyed by rows-per-page, search text and product type, shared by all threads.
        /// </summary>
        private static readonly Dictionary<string, int> GetPagesCountCache = new Dictionary<string, int>();

		#region Properties
		#region Id
		/// <summary>
		/// field for ID<br/> 
        /// NUMERIC(<18>)<br/> 
        /// NOT NULL and PK
		/// </summary>
		[DataObjectField(true, false, false)]
		public Int64 Id 
		{
			get{ return  Convert.ToInt64(this["ID"]);}
			set{this["ID"]=value;}
		}
		#endregion

		#region Name
		/// <summary>
		/// field for NAME<br/> 
		/// CHAR(40)<br/> 
		/// NOT NULL<br/>
		/// </summary>
		[DataObjectField(false, false, false)]
		public String Name
		{
			get 
			{
                // Both DBNull and a null reference read as an empty string; any other value is
                // turned into text with ToString.
                if (this["NAME"] != DBNull.Value && this["NAME"] != null)
                {
                    return this["NAME"].ToString();
                }
                return string.Empty;
            }
			// The assigned value passes through GetStringDefaultFormat, so the stored text may
			// differ from what was assigned.
			set{this["NAME"] = GetStringDefaultFormat(value);}
		}
		#endregion

        #region Intelli Reserved
        
        /// <summary>
        /// Desenvolvedor deve informar quais as atividades usam reserva, e o sistema valida quando o aluno faz a reserva dos horários, se a atividade
        /// estiver dentro das atividades que usam reserva, então deve definir a qtdd de alunos por aula.
        /// </summary>
        public string IntelliReserved
        {
            get
            {
                // A null intelli_reserved column reads as an empty string.
                // SelectPupilClassByIntelliReserved filters on this same column with LIKE.
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(this["intelli_reserved"], "");
            }
            set { this["intelli_reserved"] = value; }
        }
        #endregion

        /// <summary>
		/// Simple constructor for when calling from a GUI builder, don't use
		/// for real data access
		/// </summary>
		public Activity():base("ACTIVITY",null)
		{
		}

		public Activity(Int64 lngID):this()
		{
            // The long id is formatted into the SQL. When no row matches, the object holds no
            // data, and GetBodyBuilderActivity checks for that case through Id being 0 or less.
            string strSQL = string.Format("SELECT * FROM activity WHERE id={0}", lngID);
			SelectInternal(strSQL);
		}

		#endregion

		#region Abstract methods
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new Activity();
        }

		protected override string[] ReadOnlyFields
		{
			get
			{
				return new string[]{"id"};
			}
		}
		
		protected override string[] PrimaryKeyFields
		{
			get { return new []{"id"}; }
		}
		#endregion

        #region Physical assessment mandatory
        public bool PhisycalAssessmentMandatory
        {
            get
            {
                // A null physical_assessment_mandatory column reads as false.
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToBoolean(this["physical_assessment_mandatory"], false);
            }
            set { this["physical_assessment_mandatory"] = value; }
        }
        #endregion
		
		#region SelectToGridView
		/// <summary>
		/// Select grid.<br/> 
		/// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder strSQL = new StringBuilder();
            string[] fields = { "NAME" };

            strSQL.Append(" SELECT * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" ACTIVITY ");
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            // Unlike the Accord grid query, this one returns rows sorted by name.
            strSQL.Append(" ORDER BY NAME ASC ");

            return Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(strSQL.ToString());
        }
		#endregion
		
		#region GetPagesCount
        /// <summary>
        /// Pages count.<br/> 
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
        {
            // Same caching rules as in Accord: strProductType is part of the key but not the
            // query, and cached counts are cleared when activities are inserted, updated or deleted here.
            string key = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);
            lock (SyncObject)
            {
                if (GetPagesCountCache.ContainsKey(key))
                    return GetPagesCountCache[key];
            }
            Activity a = new Activity();
            StringBuilder sb = new StringBuilder();
            string[] fields = { "NAME" };

            sb.Append(" SELECT ");
            sb.Append(" COUNT(ACT.ID)");
            sb.Append(" FROM ");
            sb.Append(" ACTIVITY ACT ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, find, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            string SQL = sb.ToString();
            // The COUNT uses the same NAME condition as SelectToGridView, so the page count
            // matches the rows that the grid shows for the same search text.
            int total = Convert.ToInt32(a.InternalExecuteScalar(SQL));
            int count = (int)DataObjectUtils.CalculatePagesCount(total, rowsPerPage);

            lock (SyncObject)
                GetPagesCountCache[key] = count;
            return count;

        }
        #endregion

		#region Select
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			var strSql=string.Format("SELECT * FROM activity WHERE id={0}",objOldDataRow["id"]);
			var ds=Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(strSql);
			// Rows[0] throws IndexOutOfRangeException when the id no longer exists.
			return ds.Tables[0].Rows[0];
		}
		#endregion
	
		#region GetQuantity
		/// <summary>
		/// Returns the count of this table rows
		/// </summary>
		public static int GetCount()
		{
            Activity a = new Activity();
			var obj= a.InternalExecuteScalar("SELECT COUNT(ID) FROM ACTIVITY");
			return Convert.ToInt32(obj);
		}

		/// <summary>
		/// Returns the rows count for a determined condition
		/// </summary>
		public static int GetCount(string strField, string strFindExpression)
		{
			var strSQL=new StringBuilder();
			strSQL.Append("SELECT COUNT(ID) FROM ACTIVITY WHERE ");
			strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

			var a = new Activity();
			var obj = a.InternalExecuteScalar(strSQL.ToString());
			return Convert.ToInt32(obj);
		}

		#endregion
		
		#region SelectLimited
		/// <summary>
		/// Select with limit.<br/> 
		/// </summary>
		public static List<Activity> SelectLimited(int offset, int limit)
		{
			var strSQL=new StringBuilder();
			strSQL.Append("SELECT ");
			strSQL.Append(SQLFormat.Limit(limit));
			// The paging fragments sit between SELECT and the column list, and "* FROM ACTIVITY"
			// follows them directly, so each fragment must supply its own spacing.
			strSQL.Append(SQLFormat.OffSet(offset));
			strSQL.Append("* FROM ACTIVITY");
            return new Activity().SelectInternal(new List<Activity>(), strSQL.ToString()
                ) as List<Activity>;
        }
		#endregion

        #region SelectWhere
        /// <summary>
        /// Select with limit and where expression<br/> 
        /// </summary>
        public static List<Activity> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ");
            strSQL.Append(" ").Append(SQLFormat.Limit(limit));
            strSQL.Append(SQLFormat.OffSet(offset));
            strSQL.Append("* FROM ACTIVITY WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            return new Activity().SelectInternal(new List<Activity>(),
                strSQL.ToString()) as List<Activity>;
        }

        #endregion

		#region CRUD
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static Activity Insert(Activity a)
		{
			// This goes through the overridden Insert, so cached page counts are cleared.
			return (Activity)a.Insert();
		}

		[DataObjectMethod(DataObjectMethodType.Update)]
		public static Activity Update(Activity a)
		{
			return (Activity)a.Update();
		}

		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(Activity a)
		{
			a.Delete();
		}

		public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Insert()
		{
			var result = base.Insert();
			// The cache is cleared only after base.Insert returns, so an insert that fails leaves
			// it as it was.
			lock (SyncObject) GetPagesCountCache.Clear();
			return result;
		}

		public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Update()
		{
			var result = base.Update();
			lock (SyncObject) GetPagesCountCache.Clear();
			return result;
		}

		public override void Delete()
		{
			base.Delete();
			lock (SyncObject) GetPagesCountCache.Clear();
		}
		#endregion
	
		#region SelectRow
		public static DataObjectRow Select(long activityId)
		{
		    StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append(" * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" ACTIVITY ");
            strSQL.Append(" WHERE ID = ").Append(activityId);
            // SelectSingle loads the one row for this id, which is appended to the SQL as a
            // number.
            var row = DataObjectRow.SelectSingle(strSQL.ToString());
			return row;
		}
        #endregion

        #region GetAvailableForPupil
        /// <summary>
        /// Retorna todas as atividades, ordenadas por nome.
        /// </summary>
        public static List<Activity> GetAvailableForPupil(long pupilId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ACT.* FROM ACTIVITY ACT");

            strSQL.Append(" ORDER BY ACT.NAME ASC");

            return new Activity().SelectInternal(new List<Activity>(),
                strSQL.ToString()) as List<Activity>;
        }

        #endregion

        #region SelectAll
        public static List<Activity> SelectAll()
        {
            var strSQL = new StringBuilder();
            strSQL.Append("SELECT ACT.* FROM ACTIVITY ACT ORDER BY ACT.NAME ASC");

            return new Activity().SelectInternal(new List<Activity>(),
                strSQL.ToString()) as List<Activity>;
        }
        #endregion

        #region SelectWhenHavePupilClass

        public static List<Activity> SelectWhenHavePupilClass()
        {
            // Passing 0 means no teacher filter, because the teacher condition is added only for
            // ids above 0.
            return SelectWhenHavePupilClass(0);
        }

        public static List<Activity> SelectWhenHavePupilClass(long lngEmployeeId)
        {

            // The subquery is correlated on ACT.ID, so an activity qualifies when at least one
            // PUPIL_CLASS row for it has the status bound to the ? placeholder.
            var strSQL = @"SELECT ACT.* FROM ACTIVITY ACT 

             WHERE ACT.ID IN 
                
            (SELECT PC.ACTIVITY_ID FROM PUPIL_CLASS PC 
             WHERE pc.status  =? and  PC.ACTIVITY_ID = ACT.ID";

            if (lngEmployeeId > 0)
            {
                // The teacher id is formatted into the subquery, so only classes taught by that
                // employee count: an id of 7 appends " AND PC.TEACHER_ID=7 ".
                strSQL += string.Format(" AND PC.TEACHER_ID={0} ", lngEmployeeId);
            }

            // This closes the subquery, so the optional teacher condition must be appended before
            // this point to stay inside it.
            strSQL += @")

            ORDER BY ACT.NAME ASC";

            // Constants.Status.Enable fills the single ? placeholder in the subquery.
            return new Activity().SelectInternal(new List<Activity>(), strSQL, Constants.Status.Enable) as List<Activity>;
        }

        #endregion

        #region SelectByName

        public static Activity GetByName(string name)
        {

            Activity a = new Activity();

            var strSQL = new StringBuilder();
            // SQLFormat.Like builds the condition on the name. If no activity matches, the
            // returned object holds no row data.
            strSQL.Append(String.Format("SELECT * FROM ACTIVITY AC WHERE {0}  ", SQLFormat.Like("AC.name", name, false, false)));

            a.SelectInternal(strSQL.ToString());

            return a;
        }

        #endregion

        #region SelectFromComboSchemeItemid

        public static List<Activity> GetFromSchemeItemId(long selectedSchemeItemId)
        {
            var strSQL = new StringBuilder();
            var parameters = new List<object>();
            strSQL.Append("SELECT ACT.* FROM ACTIVITY ACT ");

            // The PRODUCT and SCHEME_ITEM joins are added only for a positive id, which is the
            // only branch that filters on SI.ID.
            if(selectedSchemeItemId > 0)
            {
                strSQL.Append("INNER JOIN PRODUCT PROD ON (PROD.ACTIVITY_ID=ACT.ID) ");
                strSQL.Append("INNER JOIN SCHEME_ITEM SI ON (SI.PRODUCT_ID=PROD.ID) ");
            }

            // The base filter keeps activities used by at least one PUPIL_CLASS row whose status
            // equals Enable, which is bound as the only parameter.
            strSQL.Append("WHERE ACT.ID IN (SELECT PC.ACTIVITY_ID FROM PUPIL_CLASS PC WHERE pc.status = ? and PC.ACTIVITY_ID = ACT.ID) ");
            parameters.Add(Constants.Status.Enable);

            // -1000 adds an OR for the body-builder activity id in AppRegistry, so that activity
            // is listed even without an enabled class. No joins were added on this branch, and any
            // other value of 0 or less keeps only the base filter.
            if (selectedSchemeItemId == -1000)
            {
                strSQL.Append(" or ACT.ID = ").Append(SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId);
            }
            else if (selectedSchemeItemId > 0)
            {
                // Keeps only activities whose products belong to this scheme item. Rows come from
                // the joins without DISTINCT, so an activity with several matching products can
                // appear more than once.
                strSQL.AppendFormat(" AND SI.ID = {0} ", selectedSchemeItemId );
            }

            strSQL.Append(" ORDER BY ACT.NAME ASC");

            return new Activity().SelectInternal(new List<Activity>(), strSQL.ToString(), parameters.ToArray()) as List<Activity>;
        }

        #endregion

        #region SelectDuplicates
        internal static DataSet SelectDuplicates()
        {
            // Each row pairs a name with the number of ACTIVITY rows that share it, and only names
            // used more than once are returned.
            return DataObjectRow.DataSource(@"SELECT  COUNT(A.ID), A.NAME 
                               FROM ACTIVITY A 
                               GROUP BY A.NAME 
                               HAVING COUNT(A.ID)>1");
        }
        #endregion

        #region SelectByName
        #region SelectToGridView
        /// <summary>
        /// Pesquisar por nome.<br/> 
        /// </summary>
        public static List<Activity> SelectByName(string strName)
        {
            //"j%" ou {"%w%","a%"}
            string strSQL = @"SELECT * 
                          FROM activity a 
                          WHERE " + SQLFormat.Like("a.name", strName, false, false);

            return new Activity().SelectInternal(new List<Activity>(), strSQL) as List<Activity>;
        }
        #endregion

        #endregion

        #region Union
        internal static void Union(long mainActivityId, long activityId)
        {
            // Moves references in PRODUCT, pupil_class, rel_pupil_activity and rel_scheme_activity
            // from activityId to mainActivityId as four separate statements. The ACTIVITY row for
            // activityId itself is not touched.
            DataObjectRow.ExecuteNonQuery("UPDATE PRODUCT SET ACTIVITY_ID=? WHERE ACTIVITY_ID=?", mainActivityId, activityId);
            DataObjectRow.ExecuteNonQuery("UPDATE pupil_class SET ACTIVITY_ID=? WHERE ACTIVITY_ID=?", mainActivityId, activityId);
            DataObjectRow.ExecuteNonQuery("UPDATE rel_pupil_activity SET ACTIVITY_ID=? WHERE ACTIVITY_ID=?", mainActivityId, activityId);
            DataObjectRow.ExecuteNonQuery("UPDATE rel_scheme_activity SET ACTIVITY_ID=? WHERE ACTIVITY_ID=?", mainActivityId, activityId);
        }
        #endregion

        #region Buscar Por Atraso de Contratação

        public static DataSet SelectWithPupilsLatePayment(int pupilStatus, DateTime dealDate)
        {
            var parameters = new List<object>();
            // A pupilStatus of -1 or less adds no pupil status filter. Otherwise the status is
            // formatted into the join condition, so 2 gives "AND P.STATUS=2".
            var strSQL = string.Format(@"SELECT a.id,a.name
                                 FROM pupil p 
                                    INNER join rel_pupil_scheme rps ON (RPS.PUPIL_ID=P.ID {0})
                                    INNER JOIN SCHEME S ON (S.ID=RPS.SCHEME_ID)
                                    INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                    inner join product prod on (prod.id=si.product_id)
                                    inner join activity a on (a.id =  prod.activity_id)
                                 WHERE ( ( RPS.STATUS <> ? ) OR (RPS.STATUS = ? AND RPS.PAY < RPS.CANCEL_DATE  
                                     AND ( RPS.CANCEL_DATE  > ?)  ) )  and  RPS.PAY < ? 
                                 group by a.name,a.id", pupilStatus > -1 ? "AND P.STATUS=" + pupilStatus : string.Empty);

            // The four values fill the four ? placeholders in order: the two RPS.STATUS
            // comparisons, the CANCEL_DATE bound taken from the current time, and the PAY bound
            // dealDate.
            parameters.Add(11);
            parameters.Add(11);
            parameters.Add(DateTime.Now);
            parameters.Add(dealDate);

            return DataObjectRow.DataSource(strSQL, parameters.ToArray());
        }

        #endregion

        #region Buscar Por Vencimento de Contrato
        public static DataSet SelectWithPupilSchemeMaturity(DateTime startDate, DateTime endDate)
        {
            var parameters = new List<object>();
            // The text has no format placeholders and no arguments are passed, so string.Format
            // returns the SQL unchanged.
            var strSQL = string.Format(@"SELECT a.id,a.name
                                 FROM pupil p 
                                    INNER join rel_pupil_scheme rps ON (RPS.PUPIL_ID=P.ID)
                                    INNER JOIN SCHEME S ON (S.ID=RPS.SCHEME_ID)
                                    INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                    inner join product prod on (prod.id=si.product_id)
                                    inner join activity a on (a.id =  prod.activity_id)
                                 WHERE  RPS.PAY >= ?  and RPS.PAY <= ?
                                 group by a.name,a.id");
            

            // Both bounds are inclusive, selecting rows whose PAY falls from startDate through
            // endDate.
            parameters.Add(startDate);
            parameters.Add(endDate);

            return DataObjectRow.DataSource(strSQL, parameters.ToArray());
        }
        #endregion

        public static List<Activity> SelectPupilClassByIntelliReserved(string intelliReserved)
        {
            StringBuilder strSQL = new StringBuilder();
            // intelliReserved is used as the whole LIKE pattern, so callers supply any wildcards
            // themselves.
            strSQL.Append("SELECT * FROM activity  WHERE INTELLI_RESERVED LIKE ?");

            List<Activity> response = new Activity().SelectInternal(new List<Activity>(), strSQL.ToString(), intelliReserved) as List<Activity>;

            return response;
        }

        public static Activity GetBodyBuilderActivity()
        {
            // Loads the id configured in AppRegistry. If no row has that id, Id is 0 or less and
            // the lookup falls back to the name.
            Activity activity = new Activity(SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId);
            
            if(activity.Id <= 0)
            {
                List<Activity> activities = Activity.SelectByName("Musculação");
                // When any activities match the name, the first one returned is used.
                if(activities.Count > 0)
                {
                    activity = activities[0];
                }
                
                // If neither the configured id nor the name found a row, a new activity with that
                // name is inserted; the configured id in AppRegistry is not changed here.
                if (activity.Id <= 0)
                {
                    activity.Name = "Musculação";
                    activity.Insert();
                }
            }

            return activity;
        }

	}
}
