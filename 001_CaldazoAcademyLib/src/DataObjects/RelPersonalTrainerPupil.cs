/*
 * Maps rows of REL_PERSONAL_TRAINER_PUPIL, each linking one pupil to one personal trainer, to
 * objects over the DataObject base class. It follows the same pattern of typed column properties
 * and static queries. HaveRelation tests whether a link exists, and SelectToGridView and Select
 * return display rows joined to the pupil's person record. SelectByPersonal and SelectByPupil load
 * the links from the trainer side or the pupil side. SelectByPersonal builds its SQL text and its
 * parameter list side by side, so each '?' meets its value in order.
 */
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class RelPersonalTrainerPupil : DataObject
    {
        /// <summary>
        /// Binds the instance to the REL_PERSONAL_TRAINER_PUPIL table; the id constructor chains
        /// here before it loads its row.
        /// </summary>
        public RelPersonalTrainerPupil() : base("REL_PERSONAL_TRAINER_PUPIL") { }

        public RelPersonalTrainerPupil(long lngID)
            : this()
        {
            // The id is a long, so the formatted text holds only digits and an optional sign.
            string strSql = string.Format("select RPTP.* from rel_personal_trainer_pupil RPTP where id={0}", lngID);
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
            return new RelPersonalTrainerPupil();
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
        public static List<RelPersonalTrainerPupil> SelectAll()
        {
            // Every mapped column is selected, so each property of these rows has a column to read.
            return (new RelPersonalTrainerPupil()).SelectInternal(new List<RelPersonalTrainerPupil>(), "select id, pupil_id, personal_trainer_id from REL_PERSONAL_TRAINER_PUPIL") as List<RelPersonalTrainerPupil>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelPersonalTrainerPupil Insert(RelPersonalTrainerPupil r)
        {
            // The cast passes through null unchanged and throws if Insert returns an object of
            // another type.
            return (RelPersonalTrainerPupil)r.Insert();
        }

        public static bool HaveRelation(long lngPupilID, long lngPersonalTrainerID)
        {
            string strSQL = string.Format("SELECT * FROM rel_personal_trainer_pupil where pupil_id={0} and personal_trainer_id={1}", lngPupilID, lngPersonalTrainerID);
            RelPersonalTrainerPupil rel = new RelPersonalTrainerPupil();
            rel.SelectInternal(strSQL);
            // A positive Id counts as an existing link; an Id of 0 or below, as after no row,
            // means the pair is not linked.
            if (rel.Id > 0)
                return true;
            return false;
        }

        public static DataSet SelectToGridView(string strFilter, long personalTrainerId)
        {
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.Append(" SELECT rpa.id,rpa.personal_trainer_id,p.code as pupil_code,p.name as pupil_name");
            // Inner joins leave out links whose pupil or person row is missing, so only pupils
            // with a person record appear in the grid.
            strSQL.Append(" FROM rel_personal_trainer_pupil rpa INNER JOIN  pupil e ON (rpa.pupil_id=e.id) ");
            strSQL.Append("                             INNER JOIN  person p ON (e.person_id=p.id) ");
            strSQL.Append(" WHERE rpa.personal_trainer_id=").Append(personalTrainerId);
            // The name condition comes from SQLFormat.SuperLike and is joined with AND to the
            // trainer filter.
            strSQL.Append(" AND  ").Append(SQLFormat.SuperLike("p.name", strFilter));

            // No parameters are passed, since the trainer id and the filter are already written
            // into the text.
            return DataObjectRow.DataSource(strSQL.ToString());
        }

        public static DataObjectRow Select(long lngID)
        {
            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            strSQL.Append(" SELECT rpa.id,rpa.personal_trainer_id,per.name as pupil_name,pup.id as pupil_id");
            // Inner joins mean a link whose pupil or person row is missing yields whatever
            // SelectSingle returns when nothing matches.
            strSQL.Append(" FROM rel_personal_trainer_pupil rpa INNER JOIN  pupil pup ON (rpa.pupil_id=pup.id)  inner join person per on per.id=pup.person_id ");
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

        /// <summary>
        ///  seleciona os alunos do personal
        /// </summary>
        public static List<RelPersonalTrainerPupil> SelectByPersonal(long personalTrainerId, bool onlyEnable = true)
        {
            List<object> lParameters = new List<object>();
            // The trailing space lets the join or the WHERE clause be appended directly after the
            // alias.
            string sql = "SELECT * FROM rel_personal_trainer_pupil RPG ";
            if(onlyEnable)
            {
                // With onlyEnable, the join keeps only links whose pupil has the Normal status;
                // this placeholder comes first in the text, so its value is added to the list
                // first.
                sql += "inner join pupil p on (p.id=rpg.pupil_id and p.status=?)";
                lParameters.Add(Constants.PupilStatus.Normal);
            }
            // The trainer id is always the last placeholder, so with onlyEnable the list is the
            // Normal status and then the id, and without it only the id.
            sql += "WHERE RPG.personal_trainer_id=?";
            lParameters.Add(personalTrainerId);
            return SelectInternalList<RelPersonalTrainerPupil>(null, sql, lParameters.ToArray());
        }

        /// <summary>
        /// select all personal trainners by pupil
        /// </summary>
        public static List<RelPersonalTrainerPupil> SelectByPupil(long pupilId)
        {
            List<object> lParameters = new List<object>();
            // No status join is applied here, so links to pupils of any status are returned,
            // unlike SelectByPersonal with its default.
            string sql = "SELECT * FROM rel_personal_trainer_pupil RPG ";
            sql += "WHERE RPG.pupil_id=?";
            lParameters.Add(pupilId);
            return SelectInternalList<RelPersonalTrainerPupil>(null, sql, lParameters.ToArray());
        }
    }
}
