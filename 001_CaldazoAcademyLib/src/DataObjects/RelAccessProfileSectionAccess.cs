/*
 * Maps the link table REL_AP_SECTION_ACCESS, where each row pairs an access profile id with a
 * section access id, through the DataObject base class. Static methods count, page and list link
 * rows, fetch one link with its section description, or find the link for a given profile and
 * section. SelectByAccessProfile starts from SECTION_ACCESS instead. It lists sections filtered by
 * search text and prefix, each with the link id for one profile, or null where that profile has no
 * link, so the result shows which sections the profile holds. Insert, Update and Delete forward to
 * the instance methods and carry DataObjectMethod attributes for data-bound controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class RelAccessProfileSectionAccess : DataObject
    {
        #region "Construtors"
        
        public RelAccessProfileSectionAccess()
            : base("REL_AP_SECTION_ACCESS", null)
        {

        }

        public RelAccessProfileSectionAccess(long lngID)
            : this()
        {
            string sSQL = string.Format("SELECT * FROM REL_AP_SECTION_ACCESS WHERE id={0}", lngID);
            SelectInternal(sSQL);
        }
        #endregion

        #region "Properties"

        [DataObjectField(true)]
        public long Id { get { return System.Convert.ToInt64(this["ID"]); } set { this["ID"] = value; } }

        [DataObjectField(false)]
        public long AccessProfileId { get { return System.Convert.ToInt64(this["ACCESS_PROFILE_ID"]); } set { this["ACCESS_PROFILE_ID"] = value; } }

        [DataObjectField(false)]
        public long SectionAccessId { get { return System.Convert.ToInt64(this["SECTION_ACCESS_ID"]); } set { this["SECTION_ACCESS_ID"] = value; } }
        #endregion

        #region "CRUD Methods"
        public override DataObject CreateNew() { return new RelAccessProfileSectionAccess(); }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(String strFind)
        {
            StringBuilder sSQL = new StringBuilder();
            // The search text is matched against ACCESS_PROFILE_ID only, although the query also
            // returns the section description.
            String[] str = { "ACCESS_PROFILE_ID" };
            
            // The inner join keeps only link rows whose SECTION_ACCESS_ID has a matching
            // SECTION_ACCESS row.
            sSQL.Append(" SELECT SA.DESCRIPTION, RAS.* FROM REL_AP_SECTION_ACCESS RAS INNER JOIN SECTION_ACCESS SA ON (RAS.SECTION_ACCESS_ID=SA.ID) ");
            sSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(str, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
           
            return DataSource(sSQL.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string sSQL = "SELECT * FROM REL_AP_SECTION_ACCESS WHERE ID=?";

            // Re-reads the row whose id is in the given DataRow. If no row matches, Rows[0]
            // throws.
            DataSet objDataSet = DataSource(sSQL, objOldDataRow["id"]);
            DataRow objDataRow = objDataSet.Tables[0].Rows[0];
            return objDataRow;
        }

        public static int GetCount()
        {
            RelAccessProfileSectionAccess objData = new RelAccessProfileSectionAccess();

            // Counts all link rows with no filter, and Convert.ToInt32 turns the scalar result
            // into an int.
            object objReturn = objData.InternalExecuteScalar("SELECT COUNT(ID) FROM REL_AP_SECTION_ACCESS");
            return Convert.ToInt32(objReturn);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT COUNT(ID) FROM REL_AP_SECTION_ACCESS WHERE ");
            // The WHERE clause is whatever SQLFormat.SuperLike builds from the field name and
            // expression. SelectWhere builds it in the same way, so this count matches the rows it
            // pages through.
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression));

            RelAccessProfileSectionAccess objData = new RelAccessProfileSectionAccess();

            object objReturn = objData.InternalExecuteScalar(sb.ToString());
            return Convert.ToInt32(objReturn);
        }

        /// <summary>
        /// Limit and offset go directly after SELECT, and there is no ORDER BY, so which rows fall
        /// on a page depends on the order the database returns.
        /// </summary>
        public static List<RelAccessProfileSectionAccess> SelectLimited(int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM REL_AP_SECTION_ACCESS");

            return new RelAccessProfileSectionAccess().SelectInternal(new List<RelAccessProfileSectionAccess>(), sb.ToString()) as List<RelAccessProfileSectionAccess>;
        }

        public static List<RelAccessProfileSectionAccess> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(" ").Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));

            sb.Append("* FROM REL_AP_SECTION_ACCESS WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression));

            return new RelAccessProfileSectionAccess().SelectInternal(new List<RelAccessProfileSectionAccess>(), sb.ToString()) as List<RelAccessProfileSectionAccess>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelAccessProfileSectionAccess> SelectAll()
        {
            return new RelAccessProfileSectionAccess().SelectInternal(new List<RelAccessProfileSectionAccess>(), "SELECT * FROM REL_AP_SECTION_ACCESS") as List<RelAccessProfileSectionAccess>;
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelAccessProfileSectionAccess> SelectAll(long lngID)
        {
            // Filters on a single ID, the field named as the primary key, so the list holds no
            // more than one row for that id.
            return new RelAccessProfileSectionAccess().SelectInternal(new List<RelAccessProfileSectionAccess>(), "SELECT * FROM REL_AP_SECTION_ACCESS WHERE ID=" + lngID) as List<RelAccessProfileSectionAccess>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelAccessProfileSectionAccess Insert(RelAccessProfileSectionAccess t)
        {
            // Returns what the instance Insert returns, cast back to this type. The 'as' cast
            // yields null if that object is of another type.
            return t.Insert() as RelAccessProfileSectionAccess;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static RelAccessProfileSectionAccess Update(RelAccessProfileSectionAccess t)
        {
            return t.Update() as RelAccessProfileSectionAccess;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(RelAccessProfileSectionAccess t)
        {
            t.Delete();
        }

        public static DataObjectRow Select(long lngId)
        {
            StringBuilder objSB = new StringBuilder();

            // Reads the link with its section description aliased as SECTION_ACCESS_DESCRIPTION.
            // DataObjectRow.SelectSingle returns it as a generic row rather than as a typed
            // object.
            objSB.Append(" SELECT RAS.ID, RAS.ACCESS_PROFILE_ID, RAS.SECTION_ACCESS_ID, SA.DESCRIPTION AS SECTION_ACCESS_DESCRIPTION ");
            objSB.Append(" FROM REL_AP_SECTION_ACCESS RAS INNER JOIN SECTION_ACCESS SA ON (RAS.SECTION_ACCESS_ID=SA.ID) ");
            objSB.Append(" WHERE RAS.ID=").Append(lngId);

            try
            {
                return DataObjectRow.SelectSingle(objSB.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        

        public static RelAccessProfileSectionAccess SelectByAccessProfileAndSectionAccess(long lngAccessProfileId, long lngSectionAccessId)
        {
            StringBuilder objSB = new StringBuilder();

            objSB.Append(" SELECT RAS.* ");
            objSB.Append(" FROM REL_AP_SECTION_ACCESS RAS ");
            // Looks up the link for one profile and section pair, with both ids formatted into the
            // SQL text.
            objSB.Append(String.Format(" WHERE RAS.ACCESS_PROFILE_ID={0} AND RAS.SECTION_ACCESS_ID={1};  ", lngAccessProfileId, lngSectionAccessId));

            // SelectInternal loads the row into the new instance, and its result is cast to this
            // type with 'as'.
            return new RelAccessProfileSectionAccess().SelectInternal(objSB.ToString()) as RelAccessProfileSectionAccess;

        }

        public static DataSet SelectByAccessProfile(long lngAccessProfileId, string strFind, string prefixWord)
        {
            StringBuilder objSB = new StringBuilder();
            String[] str = { "DESCRIPTION" };

            objSB.Append(" SELECT SA.*,RAPUC.ID AS REL_AP_SECTION_ACCESS_ID ");
            objSB.Append(" FROM ");
            // The profile id sits in the LEFT JOIN condition rather than the WHERE clause.
            // Sections with no link for that profile therefore still appear, with
            // REL_AP_SECTION_ACCESS_ID null. Moving the condition into WHERE would drop them.
            objSB.Append(" SECTION_ACCESS SA LEFT JOIN REL_AP_SECTION_ACCESS RAPUC ON (RAPUC.SECTION_ACCESS_ID = SA.ID AND RAPUC.ACCESS_PROFILE_ID= ? ) ");
            objSB.Append(" WHERE ").Append(SQLFormat.SuperLike(str, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            // Both filters act on the section description: the free search through SuperLike and
            // prefixWord through SQLFormat.Like.
            objSB.Append(" AND ").Append(SQLFormat.Like("sa.description", prefixWord, false, true));
            objSB.Append(" ORDER BY SA.DESCRIPTION ASC");
            
            return DataSource(objSB.ToString(), lngAccessProfileId);
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelAccessProfileSectionAccess> SelectBySectionAccess(long lngSectionAccessId)
        {
            // Lists every link row for one section access, across all profiles.
            return new RelAccessProfileSectionAccess().SelectInternal(new List<RelAccessProfileSectionAccess>(), "SELECT * FROM REL_AP_SECTION_ACCESS WHERE SECTION_ACCESS_ID=?", lngSectionAccessId) as List<RelAccessProfileSectionAccess>;
        }
        #endregion
    }
}
