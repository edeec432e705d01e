/*
 * Maps rows of the CLASS_LEVEL table to objects the same way as the other data objects: static
 * methods build SQL, run it through the base class or DataObjectRow, and return DataSets, rows or
 * typed lists. Two report queries join pupils through scheme and class tables down to their class
 * levels. Those queries group by level, so each level appears once. Queries that use '?'
 * placeholders take their values from an object array, bound in the order the placeholders appear.
 * This class keeps no cache, so writes need no extra steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class ClassLevel : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {

        public ClassLevel()
            : base("CLASS_LEVEL", null)
        {
        }

        /// <summary>
        /// Loads the row whose ID equals lngId into this instance.
        /// </summary>
        public ClassLevel(long lngId)
            : this()
        {
            string strSQL = String.Format("SELECT * FROM CLASS_LEVEL WHERE ID={0}", lngId);
            SelectInternal(strSQL);
        }

        [DataObjectField(true)]
        public long Id
        {
            get
            {
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public string Description
        {
            get
            {
                // Only DBNull is mapped to an empty string here; every other value is returned
                // through ToString.
                if (this["DESCRIPTION"] != DBNull.Value)
                    return this["DESCRIPTION"].ToString();
                return String.Empty;
            }
            set
            {
                this["DESCRIPTION"] = GetStringDefaultFormat(value);
            }
        }

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new ClassLevel();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        /// <summary>
        /// When pupilStatus is above -1, a P.STATUS condition is added to the first join; for
        /// example, 2 yields "AND P.STATUS=2". A value of -1 or lower leaves pupils unfiltered.
        /// dealDate fills only the last placeholder, so rows match when RPS.PAY is earlier than
        /// dealDate. The list named list holds the placeholder values in order.
        /// </summary>
        public static DataSet SelectWithPupilsLatePayment(int pupilStatus, DateTime dealDate)
        {
            List<object> list = new List<object>();
            string strSQL = string.Format(@"SELECT cl.id,cl.description
                                 FROM pupil p 
                                    INNER join rel_pupil_scheme rps ON (RPS.PUPIL_ID=P.ID {0})
                                    INNER JOIN SCHEME S ON (S.ID=RPS.SCHEME_ID)
                                    INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                    INNER JOIN REL_PUPIL_CLASS  RPC ON (RPC.SCHEME_ITEM_ID=SI.ID)
                                    INNER JOIN PUPIL_CLASS PC ON (PC.ID=RPC.PUPIL_CLASS_ID)
                                    inner join class_level cl on (cl.id =  pc.level_id)
                                 WHERE ( ( RPS.STATUS < ? ) OR (RPS.STATUS >= ? AND RPS.PAY < RPS.CANCEL_DATE  
                                     AND ( RPS.CANCEL_DATE  > ?)  ) )  and  RPS.PAY < ? 
                                 group by cl.description,cl.id", pupilStatus > -1 ? "AND P.STATUS=" + pupilStatus : String.Empty);
            // The values must stay in this order. The first two are the fixed number 11, used for
            // both RPS.STATUS comparisons. The current time is compared with CANCEL_DATE, and
            // dealDate is compared with PAY.
            list.Add(11);
            list.Add(11);
            list.Add(DateTime.Now);
            list.Add(dealDate);
            return DataObjectRow.DataSource(strSQL, list.ToArray());
        }

        /// <summary>
        /// The same grid query as the other data objects, run against the CL alias of CLASS_LEVEL.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder sb = new StringBuilder();
            var fields = new[]
            {                
                "CL.DESCRIPTION"
            };
            sb.Append(" SELECT * ");
            sb.Append(" FROM ");
            sb.Append(" CLASS_LEVEL CL ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fields,
                                                                strFind,
                                                                SQLFormat.EnumSQLLogic.OR,
                                                                SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(sb.ToString());
        }

        /// <summary>
        /// If the ID of the row passed in no longer exists, Rows[0] throws.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSQL = String.Format("SELECT * FROM CLASS_LEVEL WHERE ID={0}", objOldDataRow["ID"]);
            DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            return objDataSet.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            ClassLevel objClassLevel = new ClassLevel();
            object objResult = objClassLevel.InternalExecuteScalar("SELECT COUNT(ID) FROM CLASS_LEVEL");
            return Convert.ToInt32(objResult);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT COUNT(ID) FROM CLASS_LEVEL WHERE ");
            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            ClassLevel objClassLevel = new ClassLevel();
            object objResult = objClassLevel.InternalExecuteScalar(sb.ToString());
            return Convert.ToInt32(objResult);
        }

        /// <summary>
        /// The limit and offset text from SQLFormat goes between SELECT and the column list, limit
        /// first.
        /// </summary>
        public static List<ClassLevel> SelectLimited(int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");

            sb.Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));

            sb.Append("* FROM CLASS_LEVEL");

            ClassLevel objClassLevel = new ClassLevel();
            return objClassLevel.SelectInternal(new List<ClassLevel>(), sb.ToString()) as List<ClassLevel>;
        }

        public static List<ClassLevel> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT ");
            sb.Append(" ").Append(SQLFormat.Limit(limit));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append("* FROM CLASS_LEVEL WHERE ");

            sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            ClassLevel objClassLevel = new ClassLevel();
            return objClassLevel.SelectInternal(new List<ClassLevel>(), sb.ToString()) as List<ClassLevel>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static ClassLevel Insert(ClassLevel objClassLevel)
        {
            return (ClassLevel)objClassLevel.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static ClassLevel Update(ClassLevel objClassLevel)
        {
            return (ClassLevel)objClassLevel.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ClassLevel objClassLevel)
        {
            objClassLevel.Delete();
        }

        /// <summary>
        /// Returns a single row through DataObjectRow.SelectSingle, with the id appended directly
        /// to the SQL text.
        /// </summary>
        public static DataObjectRow Select(long classLevelId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append(" * ");
            sb.Append(" FROM ");
            sb.Append(" CLASS_LEVEL ");
            sb.Append(" WHERE ID = ").Append(classLevelId);
            
            DataObjectRow objDataRow = DataObjectRow.SelectSingle(sb.ToString());
            return objDataRow;
        }

        /// <summary>
        /// Returns every level ordered by description. The trailing semicolon and spaces are sent
        /// as part of the SQL text.
        /// </summary>
        public static List<ClassLevel> SelectAll()
        {
            return new ClassLevel().SelectInternal(new List<ClassLevel>(), @"SELECT CL.* FROM CLASS_LEVEL CL ORDER BY CL.DESCRIPTION;  ") as List<ClassLevel>;
        }

        /// <summary>
        /// The single '?' is bound to Constants.Status.Enable, so only levels used by at least one
        /// class with that status are returned. A nonzero activityId further keeps only levels
        /// whose DESCRIPTION matches the description of some level used by a class in that
        /// activity. As a result, another level with the same description but a different id also
        /// passes.
        /// </summary>
        public static List<ClassLevel> GetFromActivityId(long activityId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT CL.* FROM CLASS_LEVEL CL ");
            sb.Append("WHERE CL.ID IN (SELECT PC.LEVEL_ID FROM PUPIL_CLASS PC WHERE pc.status=? and PC.LEVEL_ID = CL.ID) ");
            if (activityId != 0)
            {
                sb.Append(" AND CL.DESCRIPTION IN ");
                sb.AppendFormat("(SELECT DISTINCT CL.DESCRIPTION FROM CLASS_LEVEL CL INNER JOIN PUPIL_CLASS PC ON (PC.LEVEL_ID=CL.ID) WHERE PC.ACTIVITY_ID={0})",
                                activityId);
            }
            sb.Append(" ORDER BY CL.DESCRIPTION");

            return new ClassLevel().SelectInternal(new List<ClassLevel>(), sb.ToString(), Constants.Status.Enable) as List<ClassLevel>;
        }

        /// <summary>
        /// Same lookup as SelectRow(DataRow) but takes the id directly. It throws if no row
        /// matches.
        /// </summary>
        public static DataRow SelectRow(long classLevelId)
        {
            string strSQL = String.Format("SELECT * FROM CLASS_LEVEL WHERE ID={0}", classLevelId);
            DataSet objDataSet = DataObjectRow.DataSource(strSQL);
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Returns the instance after SelectInternal runs, with the condition built by
        /// SQLFormat.Like on CL.DESCRIPTION.
        /// </summary>
        public static ClassLevel GetByDescription(string description)
        {
            ClassLevel classLevel = new ClassLevel();
            StringBuilder sd = new StringBuilder();
            sd.Append("SELECT * FROM CLASS_LEVEL CL WHERE ").Append(SQLFormat.Like("CL.DESCRIPTION", description));
            classLevel.SelectInternal(sd.ToString());
            return classLevel;
        }


        /// <summary>
        /// Both bounds are inclusive: startDate fills the first placeholder (PAY &gt;=) and endDate
        /// the second (PAY &lt;=). string.Format receives no arguments here, so a brace added to
        /// this SQL text would make it throw.
        /// </summary>
        public static DataSet SelectWithPupilSchemeMaturity(DateTime startDate, DateTime endDate)
        {
            List<object> list = new List<object>();
            string strSQL = string.Format(@"SELECT cl.id,cl.description
                                 FROM pupil p 
                                    INNER join rel_pupil_scheme rps ON (RPS.PUPIL_ID=P.ID)
                                    INNER JOIN SCHEME S ON (S.ID=RPS.SCHEME_ID)
                                    INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                    INNER JOIN REL_PUPIL_CLASS  RPC ON (RPC.SCHEME_ITEM_ID=SI.ID)
                                    INNER JOIN PUPIL_CLASS PC ON (PC.ID=RPC.PUPIL_CLASS_ID)
                                    inner join class_level cl on (cl.id =  pc.level_id)
                                 WHERE   RPS.PAY >= ?  and RPS.PAY <= ? 
                                 group by cl.description,cl.id");
           
            list.Add(startDate);
            list.Add(endDate);
            return DataObjectRow.DataSource(strSQL, list.ToArray());             
        }
    }
}
