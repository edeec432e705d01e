/*
 * Maps rows of REL_PUPIL_ACTIVITY to RelPupilActivity objects; each row links a pupil to an
 * activity and holds a frequency text. Static methods list all links, list one pupil's links,
 * check whether a pupil-activity pair exists, and read one link together with its activity name.
 * Insert forwards to the base instance method. The grid and detail queries join ACTIVITY so the
 * activity name appears next to each link.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;



namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject()]
    public class RelPupilActivity : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        public RelPupilActivity()
            : base("REL_PUPIL_ACTIVITY")
        { 
        }

        public RelPupilActivity(long lngID)
            : this()
        {
            // lngID is a long, so the formatted id contains only digits.
            string strQuery = String.Format("select * from rel_pupil_activity where id={0}",lngID);
            this.SelectInternal(strQuery);
        }

        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long PupilId
        {
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        [DataObjectField(false)]
        public long ActivityId
        {
            get { return Convert.ToInt64(this["ACTIVITY_ID"]); }
            set { this["ACTIVITY_ID"] = value; }
        }

        public string Frequency
        {
            // A NULL stored as DBNull reads as an empty string, since DBNull.ToString() returns
            // "".
            get { return this["FREQUENCY"].ToString(); }
            set { this["FREQUENCY"] = value; }
        }

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new RelPupilActivity();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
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

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelPupilActivity> SelectAll()
        {
            // Id, PupilId, ActivityId and Frequency are all loaded in
            // these objects.
            return new RelPupilActivity().SelectInternal(new List<RelPupilActivity>(), "select id, pupil_id, activity_id, frequency from REL_PUPIL_ACTIVITY") as List<RelPupilActivity>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelPupilActivity Insert(RelPupilActivity r)
        {
            return r.Insert() as RelPupilActivity;
        }

        /// <summary>
        /// Determina se existe um relacionamento entre o aluno e a atividade
        /// </summary>
        public static Boolean HaveRelation(long lngPupilID, long lngActivityID)
        {
            // Both ids are longs, so the formatted filter holds only digits; SelectInternal loads
            // a matching row into r.
            string strQuery = String.Format("SELECT * FROM rel_pupil_activity where pupil_id={0} and activity_id={1}", lngPupilID, lngActivityID);

            RelPupilActivity r = new RelPupilActivity();
            r.SelectInternal(strQuery);

            // Only a positive Id counts as an existing link, so an Id of 0 or below gives false.
            if (r.Id > 0) return true;

            return false;
        }

        public static DataSet SelectToGridView(string strFilter, long lngPupilID)
        {
            StringBuilder strQuery = new StringBuilder();

            // The grid gets the link id, the activity id, the activity name and the frequency.
            strQuery.Append(" SELECT rpa.id,rpa.activity_id,a.name,rpa.frequency ");
            strQuery.Append(" FROM rel_pupil_activity rpa INNER JOIN  activity a ON (rpa.activity_id=a.id) ");
            strQuery.Append(" WHERE rpa.pupil_id=").Append(lngPupilID);
            // The pupil filter comes first, then the SuperLike condition on a.name, joined with
            // AND.
            strQuery.Append(" AND  ").Append(SQLFormat.SuperLike("a.name", strFilter, SQLFormat.EnumSQLLogic.AND));
 
            return DataObjectRow.DataSource(strQuery.ToString());
        }

        public static DataObjectRow Select(long lngID)
        {
            StringBuilder strQuery = new StringBuilder();

            // Here the name is aliased as activity_name, unlike the grid query, which returns it
            // as name.
            strQuery.Append(" SELECT rpa.id,rpa.activity_id,a.name as activity_name,rpa.frequency ");
            strQuery.Append(" FROM rel_pupil_activity rpa INNER JOIN  activity a ON (rpa.activity_id=a.id) ");
            strQuery.Append(" WHERE  rpa.ID=").Append(lngID);

            DataObjectRow dw =  null;
            try
            {
                dw = DataObjectRow.SelectSingle(strQuery.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dw;
        }

        /// <summary>
        /// Seleciona as atividades do aluno
        /// </summary>
        public static List<RelPupilActivity> SelectByPupil(long lngPupilId)
        {
            // The pupil id is bound to the ? placeholder and every column is loaded into each
            // object.
            return new RelPupilActivity().SelectInternal(new List<RelPupilActivity>(), "SELECT * FROM rel_pupil_activity RPG WHERE RPG.PUPIL_ID=?", lngPupilId) as List<RelPupilActivity>;
        }       

    }
}
