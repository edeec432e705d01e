/*
 * Maps REL_PUPIL_EMPLOYEE rows onto an object backed by the base class column indexer; each row
 * pairs a pupil id with an employee id. Static helpers check whether a pair exists and list the
 * links of one pupil. They also build grid and single-row queries that join employee and person,
 * so the employee's code and name come back with the link.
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
    public class RelPupilEmployee : DataObject
    {
        public RelPupilEmployee() : base("REL_PUPIL_EMPLOYEE") { }

        public RelPupilEmployee(long lngID)
            : this()
        {
            string strSql = string.Format("select * from rel_pupil_employee where id={0}", lngID);
            SelectInternal(strSql);
        }

        #region Mapeamento tabela -- Nome dos campos
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // Convert.ToInt64 turns a null column into 0 but throws InvalidCastException on
                // DBNull; HaveRelation treats an Id of zero or below as no row found.
                return Convert.ToInt64(this["ID"]);
            }

            set
            {
                base["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long PupilId
        {
            get
            {
                return Convert.ToInt64(this["PUPIL_ID"]);
            }
            
            set
            {
                 base["PUPIL_ID"] = value;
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
        #endregion

        public override DataObject CreateNew()
        {
            return new RelPupilEmployee();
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
        public static List<RelPupilEmployee> SelectAll()
        {
            // Selects only the three mapped columns, so each instance carries id, pupil_id and
            // employee_id and nothing else.
            return new RelPupilEmployee().SelectInternal(new List<RelPupilEmployee>(),
                    "select id, pupil_id, employee_id from REL_PUPIL_EMPLOYEE") as List<RelPupilEmployee>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelPupilEmployee Insert(RelPupilEmployee r)
        {
            return r.Insert() as RelPupilEmployee;
        }

        /// <summary>
        /// Both ids are longs formatted into the query text; the answer is true only when the
        /// select leaves Id above zero.
        /// </summary>
        public static bool HaveRelation(long lngPupilID, long lngEmployeeID)
        {
            string strSQL = string.Format("SELECT * FROM rel_pupil_employee where pupil_id={0} and employee_id={1}", lngPupilID, lngEmployeeID);
            RelPupilEmployee rp = new RelPupilEmployee();
            rp.SelectInternal(strSQL);

            if (rp.Id > 0)
            {
                return true;
            }

            return false;
        }

        public static DataSet SelectToGridView(string strFilter, long lngPupilID)
        {
            StringBuilder SQL = new StringBuilder();


            // The inner joins leave out links whose employee or person row is missing. Results are
            // limited to one pupil and filtered by SuperLike on the employee's person name.
            SQL.Append(" SELECT rpa.id,rpa.employee_id,p.code as employee_code,p.name as employee_name");
            SQL.Append(" FROM rel_pupil_employee rpa INNER JOIN  employee e ON (rpa.employee_id=e.id) ");
            SQL.Append("                             INNER JOIN  person p ON (e.person_id=p.id) ");
            SQL.Append(" WHERE rpa.pupil_id=").Append(lngPupilID);
            SQL.Append(" AND  ").Append(SQLFormat.SuperLike("p.name", strFilter));


            return DataObjectRow.DataSource(SQL.ToString());
        }//fim metodo SelectToGridView  

        /// <summary>
        /// Returns a single joined row by id, with the employee name read from the person table.
        /// </summary>
        public static DataObjectRow Select(long lngID)
        {
            StringBuilder SQL = new StringBuilder();

            SQL.Append(" SELECT rpa.id,rpa.employee_id,p.name as employee_name");
            SQL.Append(" FROM rel_pupil_employee rpa INNER JOIN  employee a ON (rpa.employee_id=a.id) ");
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
        /// Binds the pupil id to the ? placeholder and returns every link row of that pupil as
        /// RelPupilEmployee instances.
        /// </summary>
        public static List<RelPupilEmployee> SelectByPupil(long lngPupilId)
        {
            return new RelPupilEmployee().SelectInternal(
                            new List<RelPupilEmployee>(),
                            "SELECT * FROM rel_pupil_employee RPG WHERE RPG.PUPIL_ID=?",
                            lngPupilId) as List<RelPupilEmployee>;
        }
        #endregion
    }
}
