/*
 * Maps PERSON_CONTACT rows onto an object backed by the base class column indexer; each row ties a
 * person to an employee with a nature, motivation, status, type, date and content. Static helpers
 * build SQL that either fills PersonContact instances through SelectInternal or returns raw rows
 * and data sets through DataObjectRow, joining employee and person for the employee's code and
 * name. Two queries also reach CONTACT_INTERACTION and CONTACT_RETURN. The grid query folds
 * interaction contents into one column, and the expiry query finds contacts whose latest activity
 * is at least a given number of months old.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.ComponentModel;
using System.Text;
using Caldazo.Academy.Lib.Util;
using System.Data;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PersonContact : DataObject
    {
        public PersonContact() : base("PERSON_CONTACT") { }

        public PersonContact(long lngID)
            : this()
        {
            string strSql = string.Format("select * from person_contact where id={0}", lngID);
            SelectInternal(strSql);
        }

        #region Mapeamento tabela -- Nome dos campos
        [DataObjectField(true)]
        public long Id
        {
            // Convert.ToInt64 turns a null column into 0 but throws InvalidCastException on
            // DBNull; the same holds for the other long getters here and for Convert.ToInt32 in
            // ContactStatus.
            get
            {
                return Convert.ToInt64(this["ID"]);
            }

            set
            {
                base["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long PersonId
        {
            get
            {
                return Convert.ToInt64(this["PERSON_ID"]);
            }
            
            set
            {
                 base["PERSON_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long EmployeeId
        {
            get
            {
                return Convert.ToInt64(this["EMPLOYEE_ID"]);
            }

            set
            {
                base["EMPLOYEE_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long ContactNatureId
        {
            get
            {
                return Convert.ToInt64(this["CONTACT_NATURE_ID"]);
            }
            
            set
            {
                 base["CONTACT_NATURE_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long ContactMotivationId
        {
            get
            {
                return Convert.ToInt64(this["CONTACT_MOTIVATION_ID"]);
            }

            set
            {
                base["CONTACT_MOTIVATION_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public int ContactStatus
        {
            get
            {
                return Convert.ToInt32(this["CONTACT_STATUS"]);
            }

            set
            {
                base["CONTACT_STATUS"] = value;
            }
        }
        #endregion

        public override DataObject CreateNew()
        {
            return new PersonContact();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }//fim PrimaryKey

        #region Metodos
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PersonContact> SelectAll()
        {
            return new PersonContact().SelectInternal(new List<PersonContact>(),
                    "select * from PERSON_CONTACT") as List<PersonContact>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PersonContact Insert(PersonContact r)
        {
            return r.Insert() as PersonContact;
        }

        /// <summary>
        /// lngPupilID is compared with the person_id column and lngEmployeeID with employee_id. The
        /// result is true only when Id reads above zero after the select.
        /// </summary>
        public static bool HaveRelation(long lngPupilID, long lngEmployeeID)
        {
            string strSQL = string.Format("SELECT * FROM person_contact where person_id={0} and employee_id={1}", lngPupilID, lngEmployeeID);
            PersonContact rp = new PersonContact();
            rp.SelectInternal(strSQL);

            if (rp.Id > 0)
            {
                return true;
            }

            return false;
        }

        public static DataSet SelectToGridView(string strFilter, long personId)
        {
            StringBuilder SQL = new StringBuilder();
            
            SQL.Append("SELECT rpa.ID, rpa.CONTACT_DATE, RPA.FINAL_DATE, RPA.CONTACT_STATUS, ");
            SQL.Append("p.code as employee_code, ");
            SQL.Append("p.name as employee_name, ");
            // LIST aggregates the CONTENT of every interaction of a contact into one value per
            // contact, which is why every other selected column is repeated in the GROUP BY below.
            SQL.Append("List(ci.CONTENT) as CONTENT_INTERACTIONS ");

            // Left joins keep contacts that have no employee, person or interaction rows rather
            // than dropping them.
            SQL.Append(" FROM person_contact rpa left JOIN  employee e ON (rpa.employee_id=e.id) ");
            SQL.Append("                             left JOIN  person p ON (e.person_id=p.id) ");
            SQL.Append("                             left JOIN CONTACT_INTERACTION ci on (rpa.id = ci.person_contact_id) ");

            SQL.Append(" WHERE rpa.person_id=").Append(personId);
            // The filter runs SQLFormat.SuperLike on the joined employee's person name, within the
            // contacts of personId.
            SQL.Append(" AND  ").Append(SQLFormat.SuperLike("p.name", strFilter));

            SQL.Append(" group by rpa.ID, "); 
            SQL.Append("          p.code, ");
            SQL.Append("          p.name, ");
            SQL.Append("          rpa.CONTACT_DATE, ");
            SQL.Append("          rpa.FINAL_DATE, ");
            SQL.Append("          rpa.CONTACT_STATUS ");

            return DataObjectRow.DataSource(SQL.ToString());
        }

        /// <summary>
        /// The inner joins mean that SelectSingle finds no row for a contact without a matching
        /// employee and person.
        /// </summary>
        public static DataObjectRow Select(long lngID)
        {
            StringBuilder SQL = new StringBuilder();

            SQL.Append(" SELECT rpa.id,rpa.employee_id,p.name as employee_name");
            SQL.Append(" FROM person_contact rpa INNER JOIN  employee a ON (rpa.employee_id=a.id) ");
            SQL.Append("                             INNER JOIN  person p ON (a.person_id=p.id) ");
            SQL.Append(" WHERE  rpa.ID=").Append(lngID);

            DataObjectRow obj = null;
            try
            {
                obj = DataObjectRow.SelectSingle(SQL.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }

            return obj;
        }
        #endregion
        #region Regras de negócio.
        /// <summary>
        /// Filters on PERSON_ID with a bound parameter, so it returns every contact row of that
        /// person.
        /// </summary>
        public static List<PersonContact> SelectByPupil(long lngPupilId)
        {
            return new PersonContact().SelectInternal(
                            new List<PersonContact>(),
                            "SELECT * FROM person_contact RPG WHERE RPG.PERSON_ID=?",
                            lngPupilId) as List<PersonContact>;
        }

        public DateTime ContactDate
        {
            get
            {
                return DataConvert.ToDateTime(this["contact_date"]);
            }
            set
            {
                this["contact_date"] = value;
            }
        }

        /// <summary>
        /// Re-reads the contact by the id in the given row, together with the employee code and
        /// name; DataConvert falls back to 0 when the id cannot be read.
        /// </summary>
        public static DataObjectRow SelectRow(DataRow row)
        {
            StringBuilder SQL = new StringBuilder();

            SQL.Append(" SELECT rpa.*,p.code as employee_code,p.name as employee_name");
            SQL.Append(" FROM person_contact rpa INNER JOIN  employee e ON (rpa.employee_id=e.id) ");
            SQL.Append("                             INNER JOIN  person p ON (e.person_id=p.id) ");
            SQL.Append(" WHERE rpa.id=").Append(DataConvert.ToInt64(row["id"], 0L));

            return DataObjectRow.SelectSingle(SQL.ToString());
        }

        public string Content
        {
            get
            {
                return DataConvert.ToString(this["content"], "");
            }
            set
            {
                this["content"] = value;
            }
        }

        public short ContactType
        {
            get
            {
                return DataConvert.ToInt16(this["CONTACT_TYPE"], 0);
            }

            set
            {
                this["CONTACT_TYPE"] = value;
            }
        }

        public static DataSet SelectExpiredContactsByMonth(int month)
        {
            StringBuilder SQL = new StringBuilder();
            List<object> sqlParams = new List<object>();
            
            // For each contact, takes the latest of its own contact date, its newest interaction
            // date and its newest return date. COALESCE swaps any null for a far-past timestamp so
            // MAXVALUE still yields a date, and the left joins keep contacts that have no
            // interactions or returns. HAVING keeps contacts whose months from that date to today
            // are at least the first parameter and whose contact_status differs from the second.
            // Example: if the latest activity was two months ago, the contact passes with month 2
            // but not with month 3.
            SQL.Append(@" Select pc2.ID from 
            PERSON_CONTACT pc2 left join CONTACT_INTERACTION ci on (pc2.ID = ci.PERSON_CONTACT_ID)
            left join CONTACT_RETURN cr on (pc2.ID = cr.PERSON_CONTACT_ID)
            group by pc2.ID, pc2.CONTACT_DATE, pc2.PERSON_ID, pc2.contact_status
            HAVING (DATEDIFF(month from CAST(MAXVALUE(COALESCE(pc2.CONTACT_DATE, CAST('January 1, 1753' as TIMESTAMP) ) , COALESCE(MAX(ci.CONTACT_DATE), CAST('January 1, 1753' as TIMESTAMP) ), COALESCE(MAX(cr.RETURN_DATE), CAST('January 1, 1753' as TIMESTAMP) )) as date) to current_date)) >= ? and pc2.contact_status <> ?");

            // Parameters bind in order: month to the month comparison, then 1 to the
            // contact_status comparison.
            sqlParams.Add(month);
            sqlParams.Add(1);

            return DataObjectRow.DataSource(SQL.ToString(), sqlParams.ToArray());
        }

        #endregion
    }
}
