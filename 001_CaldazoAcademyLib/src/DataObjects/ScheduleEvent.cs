/*
 * Maps SCHEDULE_EVENT rows onto typed properties and exposes the base Insert, Update and Delete as
 * static methods for data binding, next to grid, count, paging and lookup queries. Commit and
 * LoadModels move events between the table and ScheduleEventModel lists. LoadModels builds the
 * models for one employee, and Commit walks a model list, saving items marked Changed and deleting
 * the stored rows of the others. Priority and SchedulingReason are stored as short and cast to and
 * from EnumPriority and EnumSchedulingReason at that boundary.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Models;
using Caldazo.Academy.Lib.EnumsUtil;
namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class ScheduleEvent : DataObject
    {
        public ScheduleEvent()
            : base("SCHEDULE_EVENT")
        {
        }
        /// <summary>
        /// The id is written into the SQL text, and the parameterless constructor runs first to
        /// bind the table name.
        /// </summary>
        public ScheduleEvent(long lngID)
            : this()
        {
            var sql = string.Format("SELECT * FROM SCHEDULE_EVENT WHERE id={0}", lngID);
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
        public DateTime StartDate
        {
            get { return DataConvert.ToDateTime(this["START_DATE"]); }
            set { this["START_DATE"] = value; }
        }
        
        [DataObjectField(false)]
        public DateTime EndDate
        {
            get { return DataConvert.ToDateTime(this["END_DATE"]); }
            set { this["END_DATE"] = value; }
        }
        public short SchedulingReason
        {
            get { return DataConvert.ToInt16(this["SCHEDULING_REASON"], 0); }
            set { this["SCHEDULING_REASON"] = value; }
        }
        public short Priority
        {
            get { return DataConvert.ToInt16(this["PRIORITY"], 0); }
            set { this["PRIORITY"] = value; }
        }
        public long PersonId
        {
            get { return DataConvert.ToInt64(this["PERSON_ID"], 0); }
            set { this["PERSON_ID"] = value; }
        }
        public long EmployeeId
        {
            get { return DataConvert.ToInt64(this["EMPLOYEE_ID"], 0); }
            set { this["EMPLOYEE_ID"] = value; }
        }
        public string Comments
        {
            get { return DataConvert.ToString(this["COMMENTS"],""); }
            set { this["COMMENTS"] = value; }
        }
        [DataObjectField(false)]
        public DateTime CreateDate
        {
            // An unset or DBNull CREATE_DATE reads as the current time, so an unsaved event
            // reports a new value on each read. Any other value goes through Convert.ToDateTime,
            // and a non-date value throws.
            get { if (this["CREATE_DATE"] == DBNull.Value || this["CREATE_DATE"]==null)
                    return DateTime.Now;
                return Convert.ToDateTime(this["CREATE_DATE"]); }
            set { this["CREATE_DATE"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new ScheduleEvent();
        }
        protected override string[] ReadOnlyFields
        {
            get
            {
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

        /// <summary>
        /// Grid query whose only condition is the SuperLike search on CLASS_NAME; no parameters are
        /// bound.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder objSbSQL = new StringBuilder();
            string[] strDesired = { "CLASS_NAME" };
            objSbSQL.Append("SELECT sa.* ");
            objSbSQL.Append("FROM ");
            objSbSQL.Append("SCHEDULE_EVENT sa ");
            objSbSQL.Append("WHERE ").Append(SQLFormat.SuperLike(strDesired, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.AND));
            return DataObjectRow.DataSource(objSbSQL.ToString());

        }
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            var sql = string.Format("SELECT * FROM SCHEDULE_EVENT WHERE id={0}", objOldDataRow["id"]);
            var data = DataObjectRow.DataSource(sql);
            return data.Tables[0].Rows[0];
        }
        /// <summary>
        /// Convert.ToInt32 returns 0 for a null scalar and throws InvalidCastException for DBNull,
        /// while COUNT itself always yields a number.
        /// </summary>
        public static int GetCount()
        {
            var obj = new ScheduleEvent().InternalExecuteScalar("SELECT COUNT(ID) FROM SCHEDULE_EVENT");
            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// strField is placed into the SQL as a column name, and the SuperLike condition forms the
        /// whole WHERE clause.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder objSbSql = new StringBuilder();
            objSbSql.Append("SELECT COUNT(ID) FROM SCHEDULE_EVENT WHERE ");
            objSbSql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            var obj = new ScheduleEvent().InternalExecuteScalar(objSbSql.ToString());
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// The Limit and OffSet text goes right after SELECT. There is no ORDER BY, so which rows
        /// land on a page is left to the database.
        /// </summary>
        public static List<ScheduleEvent> SelectLimited(int offset, int limit)
        {
            StringBuilder objSbSql = new StringBuilder();
            objSbSql.Append("SELECT ");
            objSbSql.Append(SQLFormat.Limit(limit));
            objSbSql.Append(SQLFormat.OffSet(offset));
            objSbSql.Append("* FROM SCHEDULE_EVENT");
            return (List<ScheduleEvent>)new ScheduleEvent().SelectInternal(new List<ScheduleEvent>(), objSbSql.ToString());
        }

        /// <summary>
        /// Works like SelectLimited, with a SuperLike filter on strField added as the WHERE clause.
        /// </summary>
        public static List<ScheduleEvent> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder objSbSql = new StringBuilder();
            objSbSql.Append("SELECT ");
            objSbSql.Append(" ").Append(SQLFormat.Limit(limit));
            objSbSql.Append(SQLFormat.OffSet(offset));
            objSbSql.Append("* FROM SCHEDULE_EVENT WHERE ");
            objSbSql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            return (List<ScheduleEvent>)new ScheduleEvent().SelectInternal(new List<ScheduleEvent>(), objSbSql.ToString());
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ScheduleEvent> SelectAll()
        {
            return (List<ScheduleEvent>)new ScheduleEvent().SelectInternal(new List<ScheduleEvent>(), "select * from SCHEDULE_EVENT");
        }
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ScheduleEvent> SelectAll(Int64 lngID)
        {
            // The id is written into the SQL text and the result comes back as a list.
            return (List<ScheduleEvent>)new ScheduleEvent().SelectInternal(new List<ScheduleEvent>(), "select * from SCHEDULE_EVENT where id=" + lngID);
        }
        /// <summary>
        /// DataObjectMethodAttribute marks these static wrappers for design-time data-binding tools
        /// such as ObjectDataSource.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static ScheduleEvent Insert(ScheduleEvent t)
        {
            return (ScheduleEvent)t.Insert();
        }
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static ScheduleEvent Update(ScheduleEvent t)
        {
            return (ScheduleEvent)t.Update();
        }
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ScheduleEvent t)
        {
            t.Delete();
        }

        /// <summary>
        /// lngAccountId is bound to the placeholder and matched against SCHEDULE_EVENT.ID.
        /// </summary>
        public static DataObjectRow Select(Int64 lngAccountId)
        {
            StringBuilder objSbSql = new StringBuilder();
            objSbSql.Append("SELECT * FROM SCHEDULE_EVENT sa WHERE sa.ID=?");
            DataObjectRow objDataRow = null;
            try
            {
                objDataRow = DataObjectRow.SelectSingle(objSbSql.ToString(), lngAccountId);
            }
            catch (Exception objException)
            {
                throw objException;

            }
            return objDataRow;
        }

        /// <summary>
        /// Returns events whose EXECUTE_DATE is strictly earlier than the given time; the caller
        /// supplies that time as the single cutoff.
        /// </summary>
        public static List<ScheduleEvent> SelectMatured(DateTime now)
        {
            return (List<ScheduleEvent>)new ScheduleEvent().SelectInternal(new List<ScheduleEvent>(), "select * from SCHEDULE_EVENT WHERE EXECUTE_DATE < ?",now);
        }

        /// <summary>
        /// For each model, status Changed builds a fresh ScheduleEvent from the model's fields. A
        /// positive ScheduleEventId updates that row, and otherwise a new row is inserted. Any
        /// other status with a positive id loads and deletes the stored row, and items with neither
        /// are skipped.
        /// </summary>
        internal static void Commit(IEnumerable<ScheduleEventModel> models, long employeeId = -1)
        {
            foreach (var item in models)
            {
                if (item.Status == EnumItemStatus.Changed)
                {
                    ScheduleEvent objScheduleEvent = new ScheduleEvent();
                    objScheduleEvent.Comments = item.Comments;
                    // An employeeId above zero replaces the model's employee on every saved item.
                    // Example: with employeeId 7 and a model employee of 3, the row gets 7; with
                    // the default -1, it gets 3.
                    objScheduleEvent.EmployeeId = employeeId > 0 ? employeeId: item.EmployeeId;
                    objScheduleEvent.EndDate = item.EndDate;
                    objScheduleEvent.Id = item.ScheduleEventId;
                    objScheduleEvent.PersonId = item.PersonId;
                    objScheduleEvent.Priority = (short)item.Priority;
                    objScheduleEvent.SchedulingReason = (short)item.SchedulingReason;
                    objScheduleEvent.StartDate = item.StartDate;
                    // The object is built rather than loaded, so the id copied from the model
                    // alone decides between Update and Insert.
                    if (objScheduleEvent.Id > 0)
                    {
                        objScheduleEvent.Update();
                    }
                    else
                    {
                        objScheduleEvent.Insert();
                    }
                }
                else if (item.ScheduleEventId > 0)
                {
                    // The row is loaded by its id first and then deleted through the base.
                    new ScheduleEvent(item.ScheduleEventId).Delete();
                }
            }
        }

        /// <summary>
        /// The employee id is written into the SQL text. The inner join on person drops events
        /// without a matching person row, and adds the name column that fills PersonName.
        /// </summary>
        internal static List<ScheduleEventModel> LoadModels(long employeeId)
        {
            var sql = "SELECT se.*,p.name FROM SCHEDULE_EVENT se inner join person p on p.id=se.person_id WHERE se.EMPLOYEE_ID=" + employeeId;
            List<ScheduleEventModel> lstModel = new List<ScheduleEventModel>();
            foreach (var item in SelectInternalList<ScheduleEvent>(null,sql))
            {
                var model = new ScheduleEventModel();
                model.Comments = item.Comments;
                model.EmployeeId = item.EmployeeId;
                model.EndDate = item.EndDate;
                model.ScheduleEventId = item.Id;
                model.PersonId = item.PersonId;
                // C# enum casts do not validate, so a stored number outside EnumPriority or
                // EnumSchedulingReason still casts without error.
                model.Priority = (EnumPriority)item.Priority;
                model.SchedulingReason = (EnumSchedulingReason)item.SchedulingReason;
                model.StartDate = item.StartDate;
                // name is not a ScheduleEvent property, so it is read from the raw row through the
                // indexer.
                model.PersonName = DataConvert.ToString(item["name"],"");
                lstModel.Add(model);
            }
            return lstModel;
        }
    }
}
