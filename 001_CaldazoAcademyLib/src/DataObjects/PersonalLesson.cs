/*
 * Maps rows of the PERSONAL_LESSON table to objects over the DataObject base class, each row
 * pairing a pupil with a personal trainer on a lesson date. Typed properties read and write
 * columns by name through the base indexer. Static queries either load instances through
 * SelectInternal and SelectInternalList or return display rows and data sets through
 * DataObjectRow. Queries with '?' placeholders bind their arguments by position, so argument order
 * must follow placeholder order in the SQL text.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PersonalLesson : DataObject
    {
        /// <summary>
        /// Binds the instance to the PERSONAL_LESSON table; the id constructor chains here before
        /// it loads its row.
        /// </summary>
        public PersonalLesson() : base("PERSONAL_LESSON") { }

        public PersonalLesson(long lngID)
            : this()
        {
            // The id is a long, so the formatted text holds only digits and an optional sign.
            string strSql = string.Format("select RPTP.* from personal_lesson RPTP where id={0}", lngID);
            base.SelectInternal(strSql);
        }

        [DataObjectField(true)]
        public long Id
        {
            // Convert.ToInt64 turns a null value into 0 but throws on DBNull or on text that is
            // not a number.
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
        public long PersonalTrainerId
        {
            get { return Convert.ToInt64(this["PERSONAL_TRAINER_ID"]); }
            set { this["PERSONAL_TRAINER_ID"] = value; }
        }      

        public override DataObject CreateNew()
        {
            return new PersonalLesson();
        }

        protected override string[] ReadOnlyFields
        {
            // A new array is built on each call, so no caller can change a list shared with
            // another.
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PersonalLesson> SelectAll()
        {
            return (new PersonalLesson()).SelectInternal(new List<PersonalLesson>(), "select id, name from PERSONAL_LESSON") as List<PersonalLesson>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PersonalLesson Insert(PersonalLesson r)
        {
            // The cast passes through null unchanged and throws if Insert returns an object of
            // another type.
            return (PersonalLesson)r.Insert();
        }

        public static bool HaveRelation(long lngPupilID, long lngPersonalTrainerID)
        {
            string strSQL = string.Format("SELECT * FROM personal_lesson where pupil_id={0} and personal_trainer_id={1}", lngPupilID, lngPersonalTrainerID);
            PersonalLesson rel = new PersonalLesson();
            rel.SelectInternal(strSQL);
            // A positive Id counts as a found lesson for this pupil and trainer pair; 0 or below
            // counts as none.
            if (rel.Id > 0)
                return true;
            return false;
        }

        public static DataSet SelectToGridView(string strFilter, long personalTrainerId, long pupilId, DateTime startDate, DateTime endDate)
        {
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.Append(" SELECT rpa.*,p.code as pupil_code,p.name as pupil_name");
            // Left joins keep a lesson even when its pupil or person row is missing, with the
            // pupil columns null.
            strSQL.Append(" FROM personal_lesson rpa left JOIN  pupil e ON (rpa.pupil_id=e.id) ");
            strSQL.Append("                             left JOIN  person p ON (e.person_id=p.id) ");
            strSQL.Append(" WHERE rpa.personal_trainer_id=").Append(personalTrainerId);
            // The name condition comes from SQLFormat.SuperLike and is joined with AND to the
            // trainer filter.
            strSQL.Append(" AND  ").Append(SQLFormat.SuperLike("p.name", strFilter));
            // The two placeholders take startDate and then endDate, and both bounds are inclusive.
            strSQL.Append(" AND  rpa.lesson_date >= ? and rpa.lesson_date <= ? ");
            // The pupil id is appended as a literal after the placeholders, so the parameter order
            // stays the same; 0 or below keeps every pupil of the trainer.
            if (pupilId > 0)
                strSQL.Append(" AND  e.id= ").Append(pupilId);

            return DataObjectRow.DataSource(strSQL.ToString(), startDate, endDate);
        }

        public static DataObjectRow Select(long lngID)
        {
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.Append(" SELECT rpa.*,per.name as pupil_name,pup.id as pupil_id");
            // Inner joins leave out a lesson whose pupil or person row is missing, so such an id
            // gets whatever SelectSingle returns when nothing matches.
            strSQL.Append(" FROM personal_lesson rpa INNER JOIN  pupil pup ON (rpa.pupil_id=pup.id)  inner join person per on per.id=pup.person_id ");
            strSQL.Append(" WHERE  rpa.ID=").Append(lngID);

            DataObjectRow doc = null;
            try
            {
                doc = DataObjectRow.SelectSingle(strSQL.ToString());
            }
            catch (Exception oEx)
            {
                throw oEx;
            }

            return doc;
        }

        public static List<PersonalLesson> SelectByPupil(long lngPupilId)
        {
            // The pupil id is the only argument and fills the single placeholder.
            return (new PersonalLesson()).SelectInternal(new List<PersonalLesson>(), "SELECT * FROM personal_lesson RPG WHERE RPG.PUPIL_ID=?", lngPupilId) as List<PersonalLesson>;
        }

        public DateTime LessonDate
        {
            get
            {
                return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(this["LESSON_DATE"]);
            }
            set
            {
                this["LESSON_DATE"] = value;
            }
        }
        public static List<PersonalLesson> Select(long personalTrainerId, DateTime startDate, DateTime endDate)
        {
            // Both bounds are inclusive; if endDate is a midnight value and LESSON_DATE holds
            // times, lessons later on that day fall outside the range.
            string sql = "SELECT * FROM PERSONAL_LESSON WHERE PERSONAL_TRAINER_ID=? and LESSON_DATE>=? AND LESSON_DATE <= ?";
            return SelectInternalList<PersonalLesson>(null, sql, personalTrainerId, startDate, endDate);
        }
    }
}
