/*
 * Maps one CLASSES_SCHEDULE row onto the DataObject base, whose column indexer backs every
 * property. It also offers static queries for data-source binding that list the pupil classes tied
 * to one schedule, and the pupils who are enrolled, not enrolled, not paid, or without a scheme
 * item for it. Each list query builds its SQL in a StringBuilder and passes the "?" placeholders
 * positionally through lstParametros to DataObjectRow.DataSource, which returns a DataSet. The
 * pupil queries other than the enrolled list first load the schedule by id, and use its Id and,
 * where needed, PaymentConditionDate as parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib;
using System.Data;
using System.ComponentModel;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{    

    /// <summary>
    /// The DataObject attribute here and the DataObjectMethod attributes below are
    /// System.ComponentModel markers that let designers offer this class and its static methods as
    /// a bindable data source.
    /// </summary>
    [DataObject()]
    public class ClassesSchedule : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {        
        /// <summary>
        /// Binds a blank instance to the CLASSES_SCHEDULE table and passes null as the second base
        /// argument; no row is loaded.
        /// </summary>
        public ClassesSchedule()
            : base("CLASSES_SCHEDULE", null)
        {

        }

        /// <summary>
        /// Loads the schedule row for the given id into this instance; SelectNotEnrolledPupils,
        /// SelectNotPaidPupils and SelectScholarsPupils read its properties right after calling
        /// this.
        /// </summary>
        public ClassesSchedule(Int64 lngID)
            : this()
        {
            // lngID is an Int64, so String.Format writes it as plain decimal digits, for example
            // 42 gives "WHERE id=42".
            string strSql = String.Format("SELECT * FROM CLASSES_SCHEDULE WHERE id={0}", 
                lngID);

            SelectInternal(strSql);
        }


        [DataObjectField(true)]
        public Int64 Id
        {
            // Convert.ToInt64 on a DBNull column throws InvalidCastException, so this getter
            // expects a loaded row.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(true)]
        public int ActionAfter
        {
            // There is no DBNull guard here, so a null ACTION_AFTER makes Convert.ToInt32 throw
            // InvalidCastException.
            get { return Convert.ToInt32(this["ACTION_AFTER"]); }
            set { this["ACTION_AFTER"] = value; }
        }

        public DateTime ScheduleDate
        {
            // Unlike ReserveDate, a null SCHEDULE_DATE goes straight to Convert.ToDateTime and
            // throws.
            get { return Convert.ToDateTime(this["SCHEDULE_DATE"]); }
            set { this["SCHEDULE_DATE"] = value; }
        }

        public DateTime ReserveDate
        {
            // A null RESERVE_DATE is reported as DateTime.MinValue, so callers test for MinValue
            // rather than null.
            get { return this["RESERVE_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["RESERVE_DATE"]); }
            // The setter stores the value exactly as given, so assigning the MinValue read from a
            // null column writes MinValue back, not DBNull.
            set { this["RESERVE_DATE"] = value; }
        }

        public DateTime PaymentConditionDate
        {
            // A null date becomes DateTime.MinValue. This value is the pay cut-off in the pupil
            // queries: with MinValue, "pay >= ?" keeps every non-null pay and "pay < ?" keeps
            // none.
            get { return this["PAYMENT_CONDITION_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["PAYMENT_CONDITION_DATE"]); }
            set { this["PAYMENT_CONDITION_DATE"] = value; }
        }

        public int ReserveType
        {
            // The column is read through Convert.ToInt16, so a stored value outside -32768..32767
            // throws OverflowException even though the property type is int.
            get { return Convert.ToInt16(this["RESERVE_TYPE"]); }
            set { this["RESERVE_TYPE"] = value; }
        }



        /// <summary>
        /// Overrides the base factory so that instances it creates are ClassesSchedule objects
        /// bound to CLASSES_SCHEDULE.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new ClassesSchedule();
        }

        protected override string[] ReadOnlyFields
        {
            // Declares id as the only read-only column; a new array is returned on each read.
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            // Declares id as the only primary-key column, which matches the WHERE id lookups in
            // this class.
            get { return new string[] { "id" }; }
        }

        #region Métodos estáticos

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<ClassesSchedule> SelectAll()
        {
              // Passes a typed List so SelectInternal can fill it. The "as" cast yields null
              // instead of throwing if SelectInternal returns a different list type. Rows come
              // back ordered by schedule_date.
              return new ClassesSchedule().SelectInternal(new List<ClassesSchedule>(), "select * from CLASSES_SCHEDULE order by schedule_date") as List<ClassesSchedule>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static ClassesSchedule Insert(ClassesSchedule t)
        {
            // Wraps the instance Insert for binding. The hard cast throws InvalidCastException if
            // the returned object is not a ClassesSchedule.
            return (ClassesSchedule)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static ClassesSchedule Update(ClassesSchedule t)
        {
            // Wraps the instance Update for binding, with the same hard cast as Insert.
            return (ClassesSchedule)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(ClassesSchedule t)
        {
            // Wraps the instance Delete; nothing is returned to the caller.
            t.Delete();
        }

        /// <summary>
        /// Lists the pupil classes linked to one schedule through REL_CLASSES_SCHEDULE, optionally
        /// narrowed by activity, level, room, teacher, a day-of-week word and free-text search.
        /// Each filter id is applied only when greater than zero.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, long classesScheduleId, String strFind, long activityId, long levelId, long roomId, long teacherEmployeeId, string strDayOfWeek)
        {
            StringBuilder strSql = new StringBuilder();

            // These are the columns that SuperLike matches strFind against, combined with OR as
            // the WHERE clause is built below.
            string[] campos = { "AC.NAME", "RO.DESCRIPTION", "CL.DESCRIPTION", "PC.CODE" };
            List<Object> lstParametros = new List<object>();
            strSql.Append(" SELECT ");
            // The paging text from SQLFormat is placed directly after SELECT and before the column
            // list, as in every list query here.
            strSql.Append(SQLFormat.Limit(length));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append(" PC.*, AC.*, CL.DESCRIPTION AS LEVEL_NAME, RO.DESCRIPTION AS ROOM_NAME, ");
            // Builds HORARIO as "HH:MM - HH:MM" with zero-padded parts, for example 8:05 to 9:30
            // gives "08:05 - 09:30". The padding keeps the text ORDER BY in time order.
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || ");
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS HORARIO, ");
            // The *_CORRECT columns replace nulls with 0, or with '-' for CODE, so grids get a
            // value on every row.
            strSql.Append(" COALESCE(PC.VACANCIES, 0) AS VACANCIES_CORRECT, ");
            strSql.Append(" COALESCE(PC.REPLACEMENT_VACANCIES, 0) AS REPLACEMENT_VACANCIES_CORRECT, ");
            strSql.Append(" COALESCE(PC.OCCUPANCY, 0) AS OCCUPANCY_CORRECT, ");
            strSql.Append(" COALESCE(PC.CODE, '-') AS CODE_CORRECT ");
            strSql.Append(" FROM ");
            // This "?" is the first placeholder and classesScheduleId is the first list entry. Any
            // placeholder added earlier in the text must be added to the list in the same
            // position.
            strSql.Append(" REL_CLASSES_SCHEDULE RCS INNER JOIN  PUPIL_CLASS PC ON (RCS.PUPIL_CLASS_ID=PC.ID AND RCS.CLASSES_SCHEDULE_ID=?)");
            lstParametros.Add(classesScheduleId);
            // The optional id filters sit inside INNER JOIN conditions, where they act like WHERE
            // filters. A value of 0 or less leaves the join unfiltered.
            strSql.Append(" INNER JOIN ACTIVITY AC ON (PC.ACTIVITY_ID=AC.ID" + (activityId > 0 ? " AND PC.activity_ID=" + activityId.ToString() : String.Empty) + ") ");
            strSql.Append(" INNER JOIN CLASS_LEVEL CL ON (PC.LEVEL_ID=CL.ID" + (levelId > 0 ? " AND PC.LEVEL_ID=" + levelId.ToString() : String.Empty) + ") ");
            strSql.Append(" INNER JOIN ROOM RO ON (PC.ROOM_ID = RO.ID" + (roomId > 0 ? " AND PC.room_ID=" + roomId.ToString() : String.Empty) + ") ");
            // The WHERE clause always starts with the SuperLike fragment, so the teacher and day
            // filters that follow are written with a leading AND.
            strSql.Append(" WHERE ").Append(
                SQLFormat.SuperLike(campos, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            // The teacher filter is added only for a teacher id greater than zero; it compares
            // PC.teacher_ID directly.
            strSql.Append(teacherEmployeeId > 0 ? " AND PC.teacher_ID=" + teacherEmployeeId.ToString () : String.Empty);

            //segunda-> 1,3,5, terça-> 2,4, sabado->6
            if (strDayOfWeek.ToLower().IndexOf("seg") > -1)
            {
                // The day filters are tested in the order seg, ter, sab as case-insensitive
                // substrings, and the first match wins. Any other text adds no day filter, and a
                // null strDayOfWeek throws at ToLower.
                strSql.Append(" AND ( PC.DAY_OF_WEEK = 1 OR  PC.DAY_OF_WEEK = 3 OR  PC.DAY_OF_WEEK = 5 ) ");
            }
            else if (strDayOfWeek.ToLower().IndexOf("ter") > -1)
            {
                strSql.Append(" AND ( PC.DAY_OF_WEEK = 2 OR  PC.DAY_OF_WEEK = 4  ) ");
            }
            else if (strDayOfWeek.ToLower().IndexOf("sab") > -1)
            {
                strSql.Append(" AND ( PC.DAY_OF_WEEK = 6 ) ");
            }

            //ordena por sala -> horario -> aula
            strSql.Append(" ORDER BY ROOM_NAME, HORARIO, LEVEL_NAME, CODE_CORRECT, DAY_OF_WEEK, AC.NAME " );

            // The parameter array is passed in list order, which must follow the order of the "?"
            // marks in the SQL.
            DataSet myData = DataObjectRow.DataSource(strSql.ToString(), lstParametros.ToArray());
            return myData;
        }


        /// <summary>
        /// Lists pupils linked to the pupil classes of one schedule. Rows are grouped so that each
        /// row is one pupil per class combination, and its days and link ids are collapsed with
        /// LIST.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectEnrolledPupils(int offset, int length, long classesScheduleId, String strFind, Constants.FilterType udtFilterType)
        {
            StringBuilder strSql = new StringBuilder();
            string[] campos = { "PER.NAME", "PER.CODE" };
            List<Object> lstParametros = new List<object>();
            strSql.Append(" SELECT ");
            strSql.Append(SQLFormat.Limit(length));
            strSql.Append(SQLFormat.OffSet(offset));
            // The contact column concatenates phone and cellphone; under SQL rules a null in
            // either one makes the whole contact null.
            strSql.Append(@" RPS.PAY,PER.NAME AS PERSON_NAME, PUP.ID as PUPIL_ID, PER.CODE AS PERSON_CODE,  PER.PHONE || ' / '|| per.cellphone as contact, 
                          LIST( PC.DAY_OF_WEEK) as DAY_OF_WEEK, AC.NAME AS ACTIVITY_NAME, 
                          CL.DESCRIPTION AS LEVEL_NAME, RO.DESCRIPTION AS ROOM_NAME,
                           PC.ACTIVITY_ID,PC.ROOM_ID,PC.LEVEL_ID,");
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || ");
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS HORARIO, ");
            strSql.Append(" COALESCE(PC.CODE, '-') AS CODE_CORRECT, LIST(rpc.id) as rel_pupil_class_id  ");
            strSql.Append(" FROM ");
            // classesScheduleId is the only positional parameter in this query.
            strSql.Append(" REL_CLASSES_SCHEDULE RCS INNER JOIN  PUPIL_CLASS PC ON (RCS.PUPIL_CLASS_ID=PC.ID AND RCS.CLASSES_SCHEDULE_ID=?)");
            lstParametros.Add(classesScheduleId);
            strSql.Append(" INNER JOIN ACTIVITY AC ON (PC.ACTIVITY_ID=AC.ID) ");
            strSql.Append(" INNER JOIN CLASS_LEVEL CL ON (PC.LEVEL_ID=CL.ID) ");
            strSql.Append(" INNER JOIN ROOM RO ON (PC.ROOM_ID = RO.ID) ");
            // One row is produced per REL_PUPIL_CLASS link before grouping, so a pupil enrolled in
            // several classes of the schedule appears once per group.
            strSql.Append(" INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID = PC.ID) ");
            strSql.Append(" INNER JOIN PUPIL PUP ON (RPC.PUPIL_ID = PUP.ID) ");
            strSql.Append(" INNER JOIN PERSON PER ON (PUP.PERSON_ID = PER.ID) ");
            // The scheme join is a LEFT JOIN, so pupils without a scheme still appear, with a null
            // PAY.
            strSql.Append(" LEFT JOIN REL_PUPIL_SCHEME RPS  ON (RPS.PUPIL_ID=Pup.ID) ");
            strSql.Append(" WHERE ").Append(
                SQLFormat.SuperLike(campos, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            
            // The filter type adds a second search condition on top of the WHERE fragment. All
            // repeats the two-column SuperLike, Name searches only per.NAME, and Code uses Like on
            // per.CODE. Other values add nothing.
            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSql.Append(" AND ").Append(SQLFormat.SuperLike(campos, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Name:
                    strSql.Append(" AND ").Append(SQLFormat.SuperLike("per.NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSql.Append(" AND ").Append(SQLFormat.Like("per.CODE", strFind, false, false));
                    break;

            }

            // Every non-aggregated selected column or expression has to be listed here; a column
            // added to the SELECT list without being added here makes the GROUP BY invalid.
            strSql.Append(@" GROUP BY RPS.PAY,PER.NAME,PER.CODE,RO.DESCRIPTION,   
                                    CODE_CORRECT, PUP.ID,
                                    AC.NAME,CL.DESCRIPTION,
                                   PC.INITIAL_TIMETABLE, 
                                   PC.FINAL_TIMETABLE,PC.ACTIVITY_ID,PC.ROOM_ID,PC.LEVEL_ID,
                                  PC.CODE,per.phone,per.cellphone");

            // Results are sorted by pupil name first, then in the same order that SelectToGridView
            // uses.
            strSql.Append(" ORDER BY PER.NAME,ROOM_NAME, HORARIO, LEVEL_NAME, CODE_CORRECT,  AC.NAME ");

            DataSet myData = DataObjectRow.DataSource(strSql.ToString(), lstParametros.ToArray());
            return myData;
        }

        /// <summary>
        /// Lists pupils whose scheme pay date is on or after the schedule's PaymentConditionDate
        /// and who still have fewer links into this schedule than their product frequency allows.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectNotEnrolledPupils(int offset, int length, long classesScheduleId, String strFind, Constants.FilterType udtFilterType)
        {
            StringBuilder strSql = new StringBuilder();
            string[] campos = { "PER.NAME", "PER.CODE" };
            
            // Loads the schedule only to read PaymentConditionDate and Id for the parameters
            // below.
            ClassesSchedule myClassesSchedule = new ClassesSchedule(classesScheduleId);

            List<Object> lstParametros = new List<object>();
            strSql.Append(" SELECT ");
            strSql.Append(SQLFormat.Limit(length));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append(@" rps.pay,PER.NAME AS PERSON_NAME,PER.CODE AS PERSON_CODE,LIST( PC.DAY_OF_WEEK) as DAY_OF_WEEK, AC.NAME AS ACTIVITY_NAME, CL.DESCRIPTION AS LEVEL_NAME, RO.DESCRIPTION AS ROOM_NAME, 
                        PER.PHONE ||' / ' || per.cellphone as contact,  PC.ACTIVITY_ID,PC.ROOM_ID,PC.LEVEL_ID,");
            
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || ");
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS HORARIO, ");
            strSql.Append(" COALESCE(PC.CODE, '-') AS CODE_CORRECT, list(rpc.id) as rel_pupil_class_id,  ");
            
            strSql.Append(@" P.id as pupil_id 

                        FROM ");
            // rps.pay >= ? is the first placeholder, so PaymentConditionDate must be the first
            // list entry.
            strSql.Append(@" rel_pupil_scheme rps  
                          INNER JOIN  PUPIL P ON ( rps.pupil_id=p.id and rps.pay>=? )");
            lstParametros.Add(myClassesSchedule.PaymentConditionDate);

            // The path runs from the pupil's scheme to the scheme items, then to the product and
            // its activity. The class joins are LEFT JOINs, so a scheme item with no class link
            // still yields a row with null class columns. PC.STATUS = 1 sits in the join, so a
            // link to a class with another status also leaves those columns null without dropping
            // the row.
            strSql.Append(@"   inner join scheme_item si on (si.scheme_id=rps.scheme_id ) 
                         inner JOIN PERSON PER ON (P.PERSON_ID = PER.ID) 
                         inner join product prod on (prod.id=si.product_id)
                         inner JOIN ACTIVITY AC ON (prod.ACTIVITY_ID=AC.ID) 
                         left JOIN REL_PUPIL_CLASS RPC ON (RPC.scheme_item_id=si.id) 
                         left JOIN pupil_class pc ON (PC.id=rpc.pupil_class_id and PC.STATUS = 1) 
                         left JOIN CLASS_LEVEL CL ON (PC.LEVEL_ID=CL.ID) 
                         left JOIN ROOM RO ON (PC.ROOM_ID = RO.ID) 
                         
         
                        WHERE ");
            strSql.Append(
                SQLFormat.SuperLike(campos, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));


            // This keeps a pupil only while the product frequency exceeds their links in this
            // schedule. For example, with frequency 2, a pupil with 1 link passes (2 > 1) and a
            // pupil with 2 links is excluded.
            strSql.Append(@" AND prod.frequency >  
                       (select coalesce(count(rpc2.id),0) 
                         from  rel_pupil_class rpc2  
                            inner join rel_classes_schedule rcs 
                             on (rcs.pupil_class_id=rpc2.pupil_class_id 
                                    and rcs.classes_schedule_id = ? 
                                    and rpc2.pupil_id=p.id)
                         ) ");

            // This second placeholder sits in the subquery; the loaded Id fills it.
            lstParametros.Add(myClassesSchedule.Id);

            // The filter types behave the same way as in SelectEnrolledPupils.
            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSql.Append(" AND ").Append(SQLFormat.SuperLike(campos, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Name:
                    strSql.Append(" AND ").Append(SQLFormat.SuperLike("per.NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSql.Append(" AND ").Append(SQLFormat.Like("per.CODE", strFind, false, false));
                    break;
            }

            strSql.Append(@" GROUP BY RPS.PAY,PER.NAME,PER.CODE,RO.DESCRIPTION,   
                                    CODE_CORRECT, 
                                    AC.NAME,CL.DESCRIPTION,
                                   PC.INITIAL_TIMETABLE, 
                                   PC.FINAL_TIMETABLE,PC.ACTIVITY_ID,PC.ROOM_ID,PC.LEVEL_ID,
                                  PC.CODE,P.id,per.phone,per.cellphone");

            strSql.Append(" ORDER BY PER.NAME,ROOM_NAME, HORARIO, LEVEL_NAME, CODE_CORRECT, AC.NAME ");

            DataSet myData = DataObjectRow.DataSource(strSql.ToString(), lstParametros.ToArray());
            return myData;
            
        }

        /// <summary>
        /// Follows SelectNotEnrolledPupils but keeps pupils whose pay date is before
        /// PaymentConditionDate.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectNotPaidPupils(int offset, int length, long classesScheduleId, String strFind, Constants.FilterType udtFilterType)
        {
            StringBuilder strSql = new StringBuilder();
            string[] campos = { "PER.NAME", "PER.CODE" };
            
            ClassesSchedule myClassesSchedule = new ClassesSchedule(classesScheduleId);

            List<Object> lstParametros = new List<object>();
            strSql.Append(" SELECT ");
            strSql.Append(SQLFormat.Limit(length));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append(@" rps.pay,PER.NAME AS PERSON_NAME,PER.CODE AS PERSON_CODE,LIST( PC.DAY_OF_WEEK) as DAY_OF_WEEK, AC.NAME AS ACTIVITY_NAME, CL.DESCRIPTION AS LEVEL_NAME, RO.DESCRIPTION AS ROOM_NAME, 
                          PER.PHONE || ' / ' || per.cellphone as contact, ");
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || ");
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS HORARIO, ");
            strSql.Append(" COALESCE(PC.CODE, '-') AS CODE_CORRECT, list(rpc.id) as rel_pupil_class_id, ");
            
            strSql.Append(@" P.id as pupil_id 

                        FROM ");
            strSql.Append(@" rel_pupil_scheme rps  
                          INNER JOIN  PUPIL P ON ( rps.pupil_id=p.id and rps.pay<? )");
            // The first placeholder receives PaymentConditionDate here as well, compared with <
            // instead of >=.
            lstParametros.Add(myClassesSchedule.PaymentConditionDate);

            // Unlike SelectNotEnrolledPupils, the pupil_class join has no STATUS condition, so
            // classes of any status fill the class columns.
            strSql.Append(@"   inner join scheme_item si on (si.scheme_id=rps.scheme_id ) 
                         INNER JOIN PERSON PER ON (P.PERSON_ID = PER.ID) 
                         inner join product prod on (prod.id=si.product_id)
                         inner JOIN ACTIVITY AC ON (prod.ACTIVITY_ID=AC.ID) 
                         left JOIN REL_PUPIL_CLASS RPC ON (RPC.scheme_item_id=si.id) 
                         left JOIN pupil_class pc ON (PC.id=rpc.pupil_class_id) 
                         left JOIN CLASS_LEVEL CL ON (PC.LEVEL_ID=CL.ID) 
                         left JOIN ROOM RO ON (PC.ROOM_ID = RO.ID)  
                         
         
                        WHERE ");
            strSql.Append(
                SQLFormat.SuperLike(campos, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));


            // This uses the same frequency test against this schedule's link count; the loaded Id
            // fills the placeholder.
            strSql.Append(@" AND prod.frequency >  
                       (select coalesce(count(rpc2.id),0) 
                         from  rel_pupil_class rpc2  
                            inner join rel_classes_schedule rcs 
                             on (rcs.pupil_class_id=rpc2.pupil_class_id 
                                    and rcs.classes_schedule_id = ? 
                                    and rpc2.pupil_id=p.id)
                         ) ");

            lstParametros.Add(myClassesSchedule.Id);

            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSql.Append(" AND ").Append(SQLFormat.SuperLike(campos, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Name:
                    strSql.Append(" AND ").Append(SQLFormat.SuperLike("per.NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSql.Append(" AND ").Append(SQLFormat.Like("per.CODE", strFind, false, false));
                    break;
            }

            strSql.Append(@" GROUP BY RPS.PAY,PER.NAME,PER.CODE,RO.DESCRIPTION,   
                                    CODE_CORRECT, 
                                    AC.NAME,CL.DESCRIPTION,
                                   PC.INITIAL_TIMETABLE, 
                                   PC.FINAL_TIMETABLE,
                                  PC.CODE,P.id,per.phone,per.cellphone");

            strSql.Append(" ORDER BY PER.NAME,ROOM_NAME, HORARIO, LEVEL_NAME, CODE_CORRECT, AC.NAME ");

            DataSet myData = DataObjectRow.DataSource(strSql.ToString(), lstParametros.ToArray());
            return myData;
        }

        /// <summary>
        /// Lists pupils whose class links have SCHEME_ITEM_ID = 0 and who have more such links in a
        /// group than links already placed in this schedule for classes with the same code.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectScholarsPupils(int offset, int length, long classesScheduleId, String strFind, Constants.FilterType udtFilterType)
        {
            StringBuilder strSql = new StringBuilder();
            string[] campos = { "PER.NAME", "PER.CODE" };
            List<Object> lstParametros = new List<object>();
            // The schedule is loaded only for Id, which fills the HAVING subquery.
            ClassesSchedule myClassesSchedule = new ClassesSchedule(classesScheduleId);
            strSql.Append(" SELECT ");
            strSql.Append(SQLFormat.Limit(length));
            strSql.Append(SQLFormat.OffSet(offset));
            strSql.Append(@" PER.NAME AS PERSON_NAME,PER.CODE AS PERSON_CODE,LIST( PC.DAY_OF_WEEK) as DAY_OF_WEEK, AC.NAME AS ACTIVITY_NAME, CL.DESCRIPTION AS LEVEL_NAME, RO.DESCRIPTION AS ROOM_NAME, 
                          PER.PHONE || ' / ' || per.cellphone as contact, PC.ACTIVITY_ID,PC.ROOM_ID,PC.LEVEL_ID, ");
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') || ' - ' || ");
            strSql.Append(" LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0') AS HORARIO, ");
            strSql.Append(" COALESCE(PC.CODE, '-') AS CODE_CORRECT, list(rpc.id) as rel_pupil_class_id,  ");
            strSql.Append(@" pup.id as pupil_id 

                        FROM ");
            // PC.STATUS = 1 in the inner join drops links to classes with any other status.
            strSql.Append(@" PUPIL_CLASS PC  
                          INNER JOIN REL_PUPIL_CLASS RPC ON (RPC.PUPIL_CLASS_ID = PC.ID  AND PC.STATUS = 1) ");
            strSql.Append(@"   INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID)
                            INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID)
                            INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID)
                            INNER JOIN PUPIL PUP ON (PUP.ID = RPC.PUPIL_ID)
                            INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID)
         
                        WHERE ");
            strSql.Append(
                SQLFormat.SuperLike(campos, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            // Only links whose SCHEME_ITEM_ID equals 0 are counted.
            strSql.Append(" AND RPC.SCHEME_ITEM_ID = 0 ");
            switch (udtFilterType)
            {
                case Constants.FilterType.All:
                    strSql.Append(" AND ").Append(SQLFormat.SuperLike(campos, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Name:
                    strSql.Append(" AND ").Append(SQLFormat.SuperLike("per.NAME", strFind, SQLFormat.EnumSQLLogic.AND));
                    break;
                case Constants.FilterType.Code:
                    strSql.Append(" AND ").Append(SQLFormat.Like("per.CODE", strFind, false, false));
                    break;

            }

            strSql.Append(@" GROUP BY PER.NAME,PER.CODE,RO.DESCRIPTION,   
                                    CODE_CORRECT, 
                                    AC.NAME,CL.DESCRIPTION,
                                   PC.INITIAL_TIMETABLE, 
                                   PC.FINAL_TIMETABLE,PC.ACTIVITY_ID,PC.ROOM_ID,PC.LEVEL_ID,
                                  PC.CODE,pup.id,per.phone,per.cellphone");

            // This compares the link count of each group with links already in this schedule for
            // classes with the same code. For example, 3 links against 1 scheduled passes (3 > 1),
            // and 2 against 2 does not. This "?" is the only placeholder in the query.
            strSql.Append(@"  HAVING  count(rpc.id) > (select coalesce(count(rpc2.id),0) 
                         from  rel_pupil_class rpc2  
                         inner join pupil_class pc2 on (pc2.ID = rpc2.PUPIL_CLASS_ID AND pc2.CODE = pc.code)
                         inner join rel_classes_schedule rcs 
                             on (rcs.PUPIL_CLASS_ID=rpc2.pupil_class_id 
                                    and rcs.classes_schedule_id = ?
                                    and rpc2.pupil_id=pup.id )
                         )  ");
             lstParametros.Add(myClassesSchedule.Id);
            strSql.Append(" ORDER BY PER.NAME,ROOM_NAME, HORARIO, LEVEL_NAME, CODE_CORRECT, AC.NAME " );

            DataSet myData = DataObjectRow.DataSource(strSql.ToString(), lstParametros.ToArray());
            return myData;
        }

        /// <summary>
        /// Returns the single row for id through SelectSingle. The long id is appended as digits
        /// and no parameters are used.
        /// </summary>
        public static DataObjectRow Select(long id)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(" SELECT ");
            strSql.Append(" * ");
            strSql.Append(" FROM ");
            strSql.Append(" CLASSES_SCHEDULE ");
            strSql.Append(" WHERE ID = "  ).Append(id);
            

            DataObjectRow myData = DataObjectRow.SelectSingle(strSql.ToString());
            return myData;

        }

        /// <summary>
        /// Unlike Select, this passes the id as a positional parameter and returns a plain DataRow.
        /// </summary>
        public static DataRow SelectRow(long ClassesScheduleId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT * from classes_schedule where id = ? ");
            DataSet myData = DataObjectRow.DataSource(strSql.ToString(),   new object[] { ClassesScheduleId });
            // An id with no row leaves Rows empty, so Rows[0] throws IndexOutOfRangeException.
            return myData.Tables[0].Rows[0];
        }

        #endregion
    }
}
