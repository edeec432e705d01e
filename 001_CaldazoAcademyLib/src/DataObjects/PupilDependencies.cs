/*
 * Maps rows of the PUPIL_DEPENDENCIES table, each linking a holder pupil to a dependent pupil,
 * onto a DataObject whose properties read and write columns through the base indexer. An instance
 * starts empty and can be loaded by id through SelectInternal. The static methods either fill
 * typed lists or return DataSets for grid binding. The grid query joins through PUPIL to PERSON so
 * each link row carries the dependent's name. The relation checks load a separate instance and
 * look at its Id.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PupilDependencies : DataObject
    {
        /// <summary>
        /// Binds the instance to the PUPIL_DEPENDENCIES table; the id constructor and every helper
        /// below start from this empty instance.
        /// </summary>
        public PupilDependencies()
            : base("PUPIL_DEPENDENCIES", null)
        {

        }

        public PupilDependencies(long id)
            : this()
        {
            // The id is a long, so formatting it into the text can only put digits there.
            string sqlSelect = string.Format("SELECT * FROM PUPIL_DEPENDENCIES WHERE ID={0}", id);
            this.SelectInternal(sqlSelect);
        }

        [DataObjectField(true, false, false)]
        public long Id
        {
            // Convert.ToInt64 accepts whichever numeric type the provider returns for the column.
            get { return System.Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false, false, false)]
        public long PupilHolderId
        {
            get { return System.Convert.ToInt64(this["PUPIL_HOLDER_ID"]); }
            set { this["PUPIL_HOLDER_ID"] = value; }
        }

        [DataObjectField(false, false, false)]
        public long PupilDependentId
        {
            get { return System.Convert.ToInt64(this["PUPIL_DEPENDENT_ID"]); }
            set { this["PUPIL_DEPENDENT_ID"] = value; }
        }

        /// <summary>
        /// Hands the base class a blank instance of this same type whenever it needs one.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new PupilDependencies();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                // ID is reported to the base class as the one read-only column, matching the
                // primary key below.
                return new string[] { "ID" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        static public List<PupilDependencies> SelectAll()
        {
            // An empty typed list is passed in to be filled; the as cast yields null rather than
            // throwing if another list type comes back.
            return new PupilDependencies().SelectInternal(new System.Collections.Generic.List<PupilDependencies>(), "SELECT * FROM PUPIL_DEPENDENCIES") as System.Collections.Generic.List<PupilDependencies>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        static public PupilDependencies Insert(PupilDependencies r)
        {
            return r.Insert() as PupilDependencies;
        }
        /// <summary>
        /// Select to gridview
        /// </summary>
        /// <param name="strFilter">filter expression</param>
        /// <param name="pupilHolderId">pupil holder id</param>
        /// <returns></returns>
        public static DataSet SelectToGridView(string strFilter, long pupilHolderId)
        {
            var sbldSql = new StringBuilder();
            // The search words are matched only against the dependent's person name.
            string[] fieldsFilter = { "PER.NAME" };

            sbldSql.Append("SELECT PUD.ID, PER.NAME FROM PUPIL_DEPENDENCIES PUD ");
            sbldSql.Append(" INNER JOIN PUPIL PUP ON (PUD.PUPIL_DEPENDENT_ID=PUP.ID) ");
            sbldSql.Append(" INNER JOIN PERSON PER ON (PUP.PERSON_ID=PER.ID) ");

            // The SuperLike result must be a complete condition, because the holder restriction is
            // joined to it with AND.
            sbldSql.Append(" WHERE ").Append(SQLFormat.SuperLike(fieldsFilter, strFilter, SQLFormat.EnumSQLLogic.AND,
                SQLFormat.EnumSQLLogic.AND));

            // This is the only placeholder in the statement, so pupilHolderId is the single
            // argument passed at the end.
            sbldSql.Append(" AND PUD.PUPIL_HOLDER_ID=? ");

            // Sorting by link id keeps the grid rows in a stable order between loads.
            sbldSql.Append(" ORDER BY PUD.ID ASC ");

            return DataObjectRow.DataSource(sbldSql.ToString(), pupilHolderId);
        }
        /// <summary>
        /// select by pupil holder
        /// </summary>
        /// <param name="lngPupilDepenciesId">pupil holder id</param>
        /// <returns></returns>
        public static List<PupilDependencies> SelectByPupil(long lngPupilDepenciesId)
        {
            // The argument is matched against PUPIL_HOLDER_ID, so the list holds every link in
            // which that pupil is the holder.
            string strSqlSelect = "SELECT * FROM PUPIL_DEPENDENCIES PUD WHERE PUD.PUPIL_HOLDER_ID=?";

            return new PupilDependencies().SelectInternal(new List<PupilDependencies>(), strSqlSelect, lngPupilDepenciesId) as List<PupilDependencies>;
        }
        /// <summary>
        /// Check if pupil dependencies is already registered.
        /// </summary>
        /// <param name="pupilHolderId">The pupil holder.</param>
        /// <param name="pupilDependentId">The pupil dependent.</param>
        /// <returns></returns>
        public bool HaveRelation(long pupilHolderId, long pupilDependentId)
        {
            string strSqlSelect = string.Format("SELECT * FROM PUPIL_DEPENDENCIES PUB WHERE PUB.PUPIL_HOLDER_ID = {0} AND PUB.PUPIL_DEPENDENT_ID = {1}", pupilHolderId, pupilDependentId);
            // Loading into a separate instance leaves the object this method is called on
            // unchanged.
            var getRelation = new PupilDependencies();
            getRelation.SelectInternal(strSqlSelect);
            // A positive Id means a matching link row was loaded into getRelation.
            return getRelation.Id > 0;
        }
        /// <summary>
        /// Check if pupil dependet is already registered.
        /// </summary>
        /// <param name="pupilDependentId">The pupil dependent.</param>
        /// <param name="pupilHolderId">The pupil holder id</param>
        /// <returns></returns>
        public bool HaveRelationHolder(long pupilDependentId, long pupilHolderId)
        {
            string strSqlSelect = string.Format("SELECT * FROM PUPIL_DEPENDENCIES PUB WHERE PUB.PUPIL_HOLDER_ID = {0} AND PUB.PUPIL_DEPENDENT_ID = {1}", pupilDependentId, pupilHolderId);
            var getRelation = new PupilDependencies();
            getRelation.SelectInternal(strSqlSelect);
            return getRelation.Id > 0;
        }
    }
}
