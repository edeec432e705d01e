/*
 * Maps personal_trainer_ticket rows, each tied to a personal trainer, onto typed properties.
 * Static members provide paged grid queries, a page count, lookups by id or by pupil, and a check
 * for an existing pupil-trainer ticket. SelectToGridView and GetPagesCount build the same FROM and
 * WHERE clauses, so the page count describes the same rows the grid pages through. In both, the
 * date filter applies only when both bounds are supplied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PersonalTrainerTicket : DataObject
    {
        public PersonalTrainerTicket(IDbTransaction transaction = null) : base("personal_trainer_ticket", transaction){}

        /// <summary>
        /// The transaction is forwarded to the first constructor, so the load by id runs inside it
        /// when one is given; the id is written into the SQL text.
        /// </summary>
        public PersonalTrainerTicket(long lngID, IDbTransaction transaction = null)
            : this(transaction)
        {
            var sql = string.Format("select RPTP.* from personal_trainer_ticket RPTP where id={0}", lngID);
            base.SelectInternal(sql);
        }
        
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // Convert.ToInt64 throws InvalidCastException if ID holds DBNull.
                return Convert.ToInt64(this["ID"]);
            }

            set
            {
                this["ID"] = value;
            }
        }
        
        [DataObjectField(false)]
        public long PersonalTrainerId
        {
            get { return Convert.ToInt64(this["PERSONAL_TRAINER_ID"]); }
            set { this["PERSONAL_TRAINER_ID"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new PersonalTrainerTicket();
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
        public static List<PersonalTrainerTicket> SelectAll()
        {
            return (List<PersonalTrainerTicket>)new PersonalTrainerTicket().SelectInternal(new List<PersonalTrainerTicket>(), "select id, name from personal_trainer_ticket");
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PersonalTrainerTicket Insert(PersonalTrainerTicket r)
        {
            return (PersonalTrainerTicket)r.Insert();
        }
        
        /// <summary>
        /// Loads a ticket matching both ids into a scratch object; a positive Id afterwards is
        /// taken as proof that such a ticket exists.
        /// </summary>
        public static bool HaveRelation(Int64 lngPupilID, Int64 lngPersonalTrainerID)
        {
            var sql = string.Format("SELECT * FROM personal_trainer_ticket where pupil_id={0} and personal_trainer_id={1}", lngPupilID, lngPersonalTrainerID);
            var objRelPupilTicket = new PersonalTrainerTicket();
            objRelPupilTicket.SelectInternal(sql);
            if (objRelPupilTicket.Id > 0)
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Fetches one grid page. The Limit and OffSet text goes straight after SELECT, ahead of
        /// the column list. The LEFT JOINs through personal_trainer to person supply code and name,
        /// and SuperLike builds the name search.
        /// </summary>
        public static DataSet SelectToGridView(int offset, int length, string strFilter, DateTime? startDate = null, DateTime? endDate = null)
        {
            var parameters = new List<object>();
            var objSbSql = new StringBuilder();
            objSbSql.Append(" SELECT ");
            objSbSql.Append(SQLFormat.Limit(length));
            objSbSql.Append(SQLFormat.OffSet(offset));
            objSbSql.Append("rpa.*,p.code as code,p.name as name");
            objSbSql.Append(" FROM personal_trainer_ticket rpa left JOIN  personal_trainer e ON (rpa.personal_trainer_id=e.id) ");
            objSbSql.Append("                             left JOIN  person p ON (e.person_id=p.id) ");
            objSbSql.Append(" WHERE  ").Append(SQLFormat.SuperLike("p.name", strFilter));
            // Both dates must be present, and one alone adds no filter. Parameters are added only
            // here, so the list always matches the placeholders; both bounds are inclusive on
            // lesson_date.
            if (startDate.HasValue && endDate.HasValue)
            {
                objSbSql.Append(" AND  rpa.lesson_date >= ? and rpa.lesson_date <= ? ");
                parameters.Add(startDate);
                parameters.Add(endDate);
            }
            objSbSql.Append(" order by start_date desc ");
            return DataObjectRow.DataSource(objSbSql.ToString(), parameters.ToArray());
        }
        
        /// <summary>
        /// Counts the rows SelectToGridView pages through, so its FROM and WHERE must stay
        /// identical to that query. The count is turned into a page total by
        /// DataObjectUtils.CalculatePagesCount.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string strFind, DateTime? startDate = null, DateTime? endDate = null)
        {
            var parameters = new List<object>();
            var objSbSql = new StringBuilder();
            objSbSql.Append(" SELECT ");
            objSbSql.Append("count(rpa.id) ");
            objSbSql.Append(" FROM personal_trainer_ticket rpa left JOIN  personal_trainer e ON (rpa.personal_trainer_id=e.id) ");
            objSbSql.Append("                             left JOIN  person p ON (e.person_id=p.id) ");
            objSbSql.Append(" WHERE  ").Append(SQLFormat.SuperLike("p.name", strFind));
            if (startDate.HasValue && endDate.HasValue)
            {
                objSbSql.Append(" AND  rpa.lesson_date >= ? and rpa.lesson_date <= ? ");
                parameters.Add(startDate);
                parameters.Add(endDate);
            }
            string s = objSbSql.ToString();

            int count = DataConvert.ToInt32(DataObjectRow.ExecuteScalar(s, parameters.ToArray()), 0);
            int pagesCount = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);
            return pagesCount;
        }
        
        /// <summary>
        /// The INNER JOINs mean a ticket whose trainer or person row is missing returns nothing.
        /// The trainer's person name comes back as pupil_name and the trainer id as
        /// personal_trainer_id, and the id is written into the SQL text.
        /// </summary>
        public static DataObjectRow Select(Int64 lngID)
        {
            StringBuilder objSbSql = new StringBuilder();
            objSbSql.Append(" SELECT rpa.*,per.name as pupil_name,pup.id as personal_trainer_id");
            objSbSql.Append(" FROM personal_trainer_ticket rpa INNER JOIN  personal_trainer pup ON (rpa.personal_trainer_id=pup.id)  inner join person per on per.id=pup.person_id ");
            objSbSql.Append(" WHERE  rpa.ID=").Append(lngID);
            DataObjectRow objDataRow = null;
            try
            {
                objDataRow = DataObjectRow.SelectSingle(objSbSql.ToString());
            }
            catch (Exception objException)
            {
                throw objException;

            }
            return objDataRow;
        }

        public static List<PersonalTrainerTicket> SelectByPupil(Int64 lngPupilId)
        {
            // The pupil id is bound to the placeholder rather than formatted into the text.
            return (List<PersonalTrainerTicket>)new PersonalTrainerTicket().SelectInternal(new List<PersonalTrainerTicket>(), "SELECT * FROM personal_trainer_ticket RPG WHERE RPG.PUPIL_ID=?", lngPupilId);
        }
        
        public DateTime StartDate
        {
            get { return DataConvert.ToDateTime(this["START_DATE"]); }
            set { this["START_DATE"] = value; }
        }
        
        public DateTime EndDate
        {
            get { return DataConvert.ToDateTime(this["END_DATE"]); }
            set { this["END_DATE"] = value; }
        }
        
        public int Credits
        {
            get { return DataConvert.ToInt32(this["CREDITS"], 0); }
            set { this["CREDITS"] = value; }
        }

        /// <summary>
        /// Joins PERSON through P.PERSON_ID and puts the id from the old row into the join
        /// condition.
        /// </summary>
        public static DataRow SelectRow(DataRow oldDataRow)
        {
            var sql = String.Format("SELECT P.*, PER.* FROM personal_trainer_ticket  P INNER JOIN PERSON PER ON (PER.ID=P.PERSON_ID AND P.ID={0})", DataConvert.ToInt64(oldDataRow["id"], 0));

            var data = DataObjectRow.DataSource(sql);

            // Unlike the SelectRow methods of the credit classes, a missing row gives null here
            // instead of an exception, so callers must check before use.
            if (data.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return data.Tables[0].Rows[0];
        }
    }
}
