/*
 * Maps rows of REL_SCHEME_ACTIVITY, each pairing a scheme ID with an activity ID, onto a
 * DataObject whose typed properties read and write the ID, SCHEME_ID and ACTIVITY_ID columns
 * through the base indexer. Instances are filled by SelectInternal, either from the ID constructor
 * or from the static helpers. SelectToGridView and Select instead join ACTIVITY so the activity
 * name comes back with the link. HaveRelation loads a throwaway instance to test whether a scheme
 * and activity pair is already stored.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject()]
    public class RelSchemeActivity : DataObject
    {
        public RelSchemeActivity()
            : base("REL_SCHEME_ACTIVITY", null)
        {
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the table name is set before
        /// SelectInternal loads the row whose ID equals lngId.
        /// </summary>
        public RelSchemeActivity(long lngId):this()
        {
            string strSql=String.Format("select * from REL_SCHEME_ACTIVITY where id={0}",lngId);
            this.SelectInternal(strSql);
        }

        #region Properties
        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set
            {
                this["ID"] = value;
            }
        }
        [DataObjectField(false)]
        public long SchemeId
        {
            get { return Convert.ToInt64(this["SCHEME_ID"]); }
            set
            {
                this["SCHEME_ID"] = value;
            }
        }
        [DataObjectField(false)]
        public long ActivityId
        {
            get { return Convert.ToInt64(this["ACTIVITY_ID"]); }
            set
            {
                this["ACTIVITY_ID"] = value;
            }
        }
        #endregion

        #region Base implement

        public override DataObject CreateNew()
        {
            RelSchemeActivity objPupil = new RelSchemeActivity();
            return objPupil;
        }

        /// <summary>
        /// ID is both the only read-only column and the only primary key column handed to the base
        /// class.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID"}; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID"}; }
        }
        #endregion

        #region Implementations

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelSchemeActivity> SelectAll()
        {

            // SelectInternal fills the list passed in; the as-cast turns the result back into
            // List<RelSchemeActivity>, and it yields null if the base returns any other type.
            return new RelSchemeActivity().SelectInternal(new List<RelSchemeActivity>(), "SELECT * FROM REL_SCHEME_ACTIVITY") as List<RelSchemeActivity>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelSchemeActivity Insert(RelSchemeActivity r)
        {
            // Delegates to the instance Insert and casts its result back; the as-cast gives null
            // if that result is not a RelSchemeActivity.
            return r.Insert() as RelSchemeActivity;
        }

        public static DataSet SelectToGridView(string strFilter, long lngSchemeId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT RSA.ID,RSA.SCHEME_ID,RSA.ACTIVITY_ID,A.NAME ");
            strSql.Append(" FROM REL_SCHEME_ACTIVITY RSA INNER JOIN  ACTIVITY A ON (RSA.ACTIVITY_ID=A.ID) ");
            // Only links of the given scheme are returned, narrowed further by the SuperLike
            // condition that SQLFormat builds on the activity name from strFilter.
            strSql.Append(" WHERE RSA.SCHEME_ID=").Append(lngSchemeId);
            strSql.Append(" AND ").Append(SQLFormat.SuperLike("A.NAME",strFilter));


            return DataObjectRow.DataSource(strSql.ToString());
        }
        public static DataObjectRow Select(long lngId)
        {

            StringBuilder strSql = new StringBuilder();
            // Here the activity name is aliased ACTIVITY_NAME, while SelectToGridView returns the
            // same column as NAME, so callers must read the matching name.
            strSql.Append(" SELECT RSA.ID,RSA.ACTIVITY_ID,RSA.SCHEME_ID,A.NAME AS ACTIVITY_NAME ");
            strSql.Append(" FROM REL_SCHEME_ACTIVITY RSA INNER JOIN  ACTIVITY A ON (RSA.ACTIVITY_ID=A.ID) ");
            strSql.Append(" WHERE  RSA.ID=").Append(lngId);

            try
            {
                return DataObjectRow.SelectSingle(strSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Verify if exists relation between the scheme and activity.
        /// </summary>
        /// <param name="lngSchemeId"></param>
        /// <param name="lngActivityId"></param>
        /// <returns></returns>
        public static bool HaveRelation(long lngSchemeId, long lngActivityId)
        {
            // Filters on both foreign keys. The answer depends only on the Id of the instance that
            // SelectInternal filled: true when it is above zero, false otherwise.
            string strSql=String.Format("SELECT * FROM REL_SCHEME_ACTIVITY WHERE SCHEME_ID={0} AND ACTIVITY_ID={1}",lngSchemeId,lngActivityId);
            RelSchemeActivity sche=new RelSchemeActivity();
            sche.SelectInternal(strSql);
            return sche.Id>0;
        }
        #endregion
    }
}
