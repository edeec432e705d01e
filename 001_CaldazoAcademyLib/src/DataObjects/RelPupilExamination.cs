/*
 * Links a pupil to an examination in REL_PUPIL_EXAMINATION, recording the date it was taken and
 * the date it expires. The class works both as a single row with typed properties and as a set of
 * static queries. Some queries return lists of instances. Others return a DataSet or a single
 * DataObjectRow joined with EXAMINATION to get the exam name, and one returns a scalar.
 * HaveRelation and GetMaturity answer questions about a pupil and exam pair without returning
 * rows.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// DataObject(true) marks the class as a data component for design-time data sources such as
    /// ObjectDataSource.
    /// </summary>
    [DataObject(true)]
    public sealed class RelPupilExamination : DataObject
    {
        #region Metodos Construtores
        public RelPupilExamination()
            : base("REL_PUPIL_EXAMINATION")
        {
        }

        /// <summary>
        /// Puts the id into the SQL text as a numeric literal and fills this instance from the
        /// matching row.
        /// </summary>
        public RelPupilExamination(long lngId)
            : this()
        {
            string strSql = string.Format(@"SELECT * FROM REL_PUPIL_EXAMINATION WHERE ID={0}", lngId);
            this.SelectInternal(strSql);
        }
        #endregion
        #region Atributos

        /// <summary>
        /// DataObjectField(true) flags Id as the primary key to data-bound controls; the other
        /// properties pass false.
        /// </summary>
        [DataObjectField(true)]
        public long Id
        {
            // Convert.ToInt64 converts numeric or string values and throws InvalidCastException on
            // DBNull, so the ID column must hold a value when this is read.
            get { return System.Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long PupilId
        {
            get { return System.Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        [DataObjectField(false)]
        public long ExaminationId
        {
            get { return System.Convert.ToInt64(this["EXAMINATION_ID"]); }
            set { this["EXAMINATION_ID"] = value; }
        }

        [DataObjectField(false)]
        public DateTime ExaminationDate
        {
            get
            {
                // A null column gives new DateTime(), which equals DateTime.MinValue. That is the
                // same value ExpirationDate returns for null, so callers can test either date
                // against MinValue.
                if (this["EXAMINATION_DATE"] == System.DBNull.Value)
                    return new DateTime();
                else
                    return System.Convert.ToDateTime(this["EXAMINATION_DATE"]);
            }
            set { this["EXAMINATION_DATE"] = value; }
        }

        [DataObjectField(false)]
        public DateTime ExpirationDate
        {
            get
            {
                if (this["EXPIRATION_DATE"] == System.DBNull.Value)
                    return System.DateTime.MinValue;
                else
                    return System.Convert.ToDateTime(this["EXPIRATION_DATE"]);
            }
            set { this["EXPIRATION_DATE"] = value; }
        }
        #endregion
        #region Métodos especiais
        public override DataObject CreateNew()
        {
            return new RelPupilExamination();
        }

        protected override string[] ReadOnlyFields
        {
            get
            { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            { return new string[] { "ID" }; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelPupilExamination> SelectAll()
        {
            // All columns are fetched, so every property of the returned objects is populated.
            return (new RelPupilExamination().SelectInternal(new List<RelPupilExamination>(), @"SELECT * FROM REL_PUPIL_EXAMINATION") as List<RelPupilExamination>);
        }
        #endregion

        #region Métodos de persistência
        /// <summary>
        /// Static wrapper that lets a data source call the instance Insert. The as cast gives null
        /// if the base returns an object of another type.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelPupilExamination Insert(RelPupilExamination r)
        {
            return r.Insert() as RelPupilExamination;
        }
        #endregion

        #region "Acesso a banco de dados"

        /// <summary>Returns a Dataset of RelPupilExamination objects.</summary>
        /// <returns>Dataset in .NET form of the matching RelPupilExamination objects.</returns>
        public static DataSet SelectToGridView(string strFilter, long lngPupilId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append("SELECT RPE.ID, RPE.PUPIL_ID, RPE.EXAMINATION_ID, RPE.EXAMINATION_DATE, RPE.EXPIRATION_DATE, E.NAME ");
            strSQL.Append("FROM REL_PUPIL_EXAMINATION RPE INNER JOIN EXAMINATION E ON (RPE.EXAMINATION_ID=E.ID) ");
            // The pupil restriction sits in the join condition and uses the one positional
            // parameter, lngPupilId. The whole WHERE clause comes from SuperLike on the exam name.
            strSQL.Append("INNER JOIN PUPIL P ON (RPE.PUPIL_ID=P.ID AND P.ID=?) ");
                 strSQL.Append("WHERE ").Append(SQLFormat.SuperLike("E.NAME", strFilter, SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(strSQL.ToString(), lngPupilId);
        }


        /// <summary>
        /// Looks a relation up by its own ID, given as a numeric literal, and returns it with the
        /// exam name aliased as EXAMINATION_NAME.
        /// </summary>
        public static DataObjectRow Select(long lngId)
        {
            StringBuilder strSQL = new StringBuilder();
            // The date column selected here comes from the relation row, and the expiry date is
            // not selected.
            strSQL.Append("SELECT RPE.ID, RPE.PUPIL_ID, RPE.EXAMINATION_ID, E.NAME AS EXAMINATION_NAME, RPE.EXAMINATION_DATE AS EXAMINATION_DATE ");
            strSQL.Append("FROM REL_PUPIL_EXAMINATION RPE INNER JOIN EXAMINATION E ON (RPE.EXAMINATION_ID=E.ID) ");
            strSQL.Append("WHERE RPE.ID=").Append(lngId);
            try
            {
                return DataObjectRow.SelectSingle(strSQL.ToString());

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// Returns true only when the select loads a row for the pair whose Id is positive.
        /// </summary>
        public static bool HaveRelation(long lngPupilId, long lngExaminationId)
        {
            string strSQL = string.Format(@"SELECT * FROM REL_PUPIL_EXAMINATION WHERE PUPIL_ID={0} AND EXAMINATION_ID={1}", lngPupilId, lngExaminationId);
            RelPupilExamination objRel = new RelPupilExamination();
            objRel.SelectInternal(strSQL);

            if (objRel.Id > 0)
                return true;
            else
                return false;
        }

        /// <summary>Returns a RelPupilExamination list for a given Pupil.</summary>
        /// <param name="lngPupilId">Pupil whose objects are retrieved.</param>
        /// <returns>A list of RelPupilExamination objects.</returns>
        public static List<RelPupilExamination> SelectByPupil(long lngPupilId)
        {
            // Reads every relation column for one pupil, with no ORDER BY, so list order is
            // whatever the database returns.
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT RPE.* ");
            strSQL.Append(" FROM REL_PUPIL_EXAMINATION RPE ");
            strSQL.Append(string.Format(" WHERE RPE.PUPIL_ID={0};  ", lngPupilId));

            return (new RelPupilExamination().SelectInternal(new List<RelPupilExamination>(), strSQL.ToString()) as List<RelPupilExamination>);
        }

        /// <summary>
        /// Obtem data da última danação de um determinado aluno + exame
        /// </summary>
        /// <param name="pupilId"></param>
        /// <param name="examinationId"></param>
        /// <returns></returns>
        public static DateTime GetMaturity(long pupilId, long examinationId)
        {
            // MAX picks the latest EXPIRATION_DATE across all rows for the pair, so a repeated
            // exam with a later expiry wins. In SQL, MAX skips null dates and yields NULL when no
            // row matches; that result is handed to ToDateTime.
            return DataObjectRow.ExecuteScalar("select max(expiration_date) from rel_pupil_examination where pupil_id=? and examination_id=?", pupilId, examinationId).ToDateTime();
        }
        #endregion

    }
}
