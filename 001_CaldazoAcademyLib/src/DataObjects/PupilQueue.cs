/*
 * Maps rows of the PUPIL_QUEUE table onto a DataObject subclass and offers static queries over it;
 * each row links a pupil to a pupil class with an inclusion date. Typed properties read and write
 * columns through the base indexer. The id constructor and SelectAll load through SelectInternal,
 * while the grid, description and report queries build SQL text and return untyped DataSets
 * through DataObjectRow.DataSource. Insert, Update and Delete forward to the base instance
 * methods, whereas RemovePupilFromQueueClass deletes by pupil and class with raw SQL.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject(true)]
    public class PupilQueue : DataObject
    {
        public PupilQueue() : base("PUPIL_QUEUE", null)
        {

        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the base is set up with the
        /// PUPIL_QUEUE table before SelectInternal runs the lookup by id.
        /// </summary>
        public PupilQueue(long lngID)
            : this()
        {
            string strSQL = string.Format("SELECT * FROM pupil_queue WHERE id={0}", lngID);
            this.SelectInternal(strSQL);
        }

        // Identity: False - Primary Key: True
        [DataObjectField(true)]
        public long Id
        {
            // Unlike DateInclusion, the long getters do not test for DBNull, and Convert.ToInt64
            // throws InvalidCastException on a DBNull value.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        // Identity: False - Primary Key: True
        [DataObjectField(true)]
        public long PupilClassId
        {
            get { return Convert.ToInt64(this["PUPIL_CLASS_ID"]); }
            set { this["PUPIL_CLASS_ID"] = value; }
        }

        // Identity: False - Primary Key: True
        [DataObjectField(true)]
        public long PupilId
        {
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        // Identity: False - Primary Key: False
        [DataObjectField(false)]
        public DateTime? DateInclusion
        {
            // A DBNull column becomes a null DateTime?, and any other value goes through
            // Convert.ToDateTime; the setter passes the nullable straight to the indexer.
            get { return this["DATE_INCLUSION"] == DBNull.Value ? new DateTime?() : Convert.ToDateTime(this["DATE_INCLUSION"]); }
            set { this["DATE_INCLUSION"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new PupilQueue();
        }

        /// <summary>
        /// Only id is given to the base as read-only and as key, even though three properties carry
        /// DataObjectField(true); that attribute is designer metadata, while these overrides are
        /// what DataObject receives.
        /// </summary>
        protected override string[] ReadOnlyFields { get { return new[] { "id" }; } }

        protected override string[] PrimaryKeyFields { get { return new[] { "id" }; } }

        /// <summary>
        /// Select buscando valores para serem usados em um gridview, dataset
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(long pupilClassId, string strFind)
        {
            StringBuilder builder = new StringBuilder();

            string[] aFields = new string[] { "CODE", "NAME", "DATE_INCLUSION" };
            // The WHERE clause ends with a trailing AND, so the condition that SQLFormat.SuperLike
            // builds from strFind over CODE, NAME and DATE_INCLUSION becomes its second term.
            // Callers must mind the aliases: ID is the queue row id, PUPIL_ID is the pupil id and
            // CLASS_ID is the class id.
            builder.Append(string.Format(@"SELECT PUP.ID AS PUPIL_ID, PER.NAME, PER.CODE, PQE.ID, PQE.PUPIL_CLASS_ID AS CLASS_ID, PQE.DATE_INCLUSION FROM
                                                    PUPIL PUP INNER JOIN PERSON PER ON (PER.ID = PUP.PERSON_ID)
                                                    INNER JOIN PUPIL_QUEUE PQE ON (PQE.PUPIL_ID = PUP.ID) WHERE PQE.PUPIL_CLASS_ID = {0} AND ", pupilClassId));

            builder.Append(SQLFormat.SuperLike(aFields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            // Ordenação aqui pois sempre faz o sort de acordo com o DATE_INCLUSION apenas na interface
            builder.Append(" ORDER BY(pqe.DATE_INCLUSION) ASC");

            return DataObjectRow.DataSource(builder.ToString());
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<PupilQueue> SelectAll()
        {
            PupilQueue dummy = new PupilQueue();
            // The throwaway instance only gives access to the instance SelectInternal; the as cast
            // yields null if the returned object is not a List<PupilQueue>.
            return dummy.SelectInternal(new List<PupilQueue>(), "SELECT * FROM PUPIL_QUEUE") as List<PupilQueue>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static PupilQueue Insert(PupilQueue t)
        {
            // The direct cast throws InvalidCastException if the base Insert returns something
            // other than a PupilQueue; Update behaves the same way.
            return (PupilQueue)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static PupilQueue Update(PupilQueue t)
        {

            return (PupilQueue)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(PupilQueue t)
        {
            t.Delete();
        }

        public static void RemovePupilFromQueueClass(long lngPupilId, long lngPupilClass)
        {
            // Removes every queue row that matches both pupil and class, so duplicate entries go
            // together; it runs raw SQL rather than going through Delete on a loaded object.
            string strSql = string.Format(@"DELETE FROM PUPIL_QUEUE PQE WHERE PQE.PUPIL_ID = {0} AND PQE.PUPIL_CLASS_ID = {1}", lngPupilId, lngPupilClass);
            DataObjectRow.ExecuteNonQuery(strSql);
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByPupilClassId(long pupilClassId)
        {
            StringBuilder builder = new StringBuilder();

            // Returns all columns of every queue row for the class, one row per queued pupil, in
            // no set order.
            builder.Append(string.Format(@"SELECT * FROM PUPIL_QUEUE PQ 
                                        WHERE PQ.PUPIL_CLASS_ID = {0} ", pupilClassId));

            return DataObjectRow.DataSource(builder.ToString());
        }

        /// <summary>
        /// Seleciona algumas informações interessantes sobre determinada turma na qual o aluno
        /// esta matriculado através da tabela de fila (pupil queue)
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectDescriptionsByPupilClassId(long pupilClassId)
        {
            StringBuilder builder = new StringBuilder();

            // Every join is inner, so a class that lacks its activity, room, level, teacher or
            // teacher's person yields no rows. There is one row per queue entry, so the same class
            // description repeats for each queued pupil.
            builder.Append(string.Format(@"SELECT AC.NAME AS ACTIVITY_NAME, RO.DESCRIPTION AS ROOM_NAME, PER.NAME AS TEACHER_NAME, CL.DESCRIPTION AS LEVEL_NAME,
                                        PC.INITIAL_TIMETABLE, PC.FINAL_TIMETABLE   
                                        FROM PUPIL_QUEUE PQ
                                        INNER JOIN PUPIL_CLASS PC ON (PC.ID = PQ.PUPIL_CLASS_ID)
                                        INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID)
                                        INNER JOIN ROOM RO ON (RO.ID = PC.ROOM_ID)
                                        INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID)
                                        INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID)
                                        INNER JOIN PERSON PER ON (PER.ID = EMP.PERSON_ID)
                                        WHERE PQ.PUPIL_CLASS_ID = {0} ", pupilClassId));

            return DataObjectRow.DataSource(builder.ToString());
        }

        
        public static DataSet GetReportData()
        {
            // A correlated scalar subquery builds one description per class. LPAD pads each hour
            // and minute to two digits, so a class from 8:05 to 9:30 ends in 08:05 às 09:30, and
            // 'Ativ.' has no space before the activity name. If its inner joins find no match, the
            // subquery yields NULL instead of dropping the queue row. The outer inner joins do
            // drop queue rows whose pupil or person is missing, and there is no filter or
            // ordering.
            StringBuilder builder = new StringBuilder(@"SELECT 
                PER.CODE AS PERSON_CODE, 
                PER.NAME, 
                PQ.DATE_INCLUSION,
                PQ.PUPIL_CLASS_ID AS PUPIL_CLASS_ID,
                (SELECT PUPIL_CLASS_DESCRIPTION FROM
                (SELECT 
                PC.ID AS PUPIL_CLASS_ID,
                'Ativ.' ||
                AC.NAME || ' ' ||
                'Nivel ' ||
                CL.DESCRIPTION || ' ' ||
                'Local ' ||
                R.DESCRIPTION || ' ' ||
                'Prof. ' ||
                P.NAME || ' ' ||
                LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') ||
                ' às ' || 
                LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0')
                AS PUPIL_CLASS_DESCRIPTION
                FROM PUPIL_CLASS PC
                INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID)
                INNER JOIN PERSON P ON (EMP.PERSON_ID = P.ID)
                INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID)
                INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID)
                INNER JOIN ROOM R ON (R.ID = PC.ROOM_ID)) 
                WHERE PUPIL_CLASS_ID=PQ.PUPIL_CLASS_ID)
                FROM PUPIL_QUEUE PQ
                INNER JOIN PUPIL PUP ON PUP.ID=PQ.PUPIL_ID
                INNER JOIN PERSON PER ON PER.ID=PUP.PERSON_ID");

            return DataObjectRow.DataSource(builder.ToString());
        }

        public static DataSet GetTotalsReportData()
        {
            // Groups queue rows by class and counts PUPIL_ID into QUEUE_TOTAL, so a pupil queued
            // twice in one class counts twice, and classes with no queue rows do not appear. The
            // description subquery matches GetReportData and can correlate on PQ.PUPIL_CLASS_ID
            // because that column is the grouping key.
            StringBuilder builder = new StringBuilder(@"SELECT PQ.PUPIL_CLASS_ID, 
                (SELECT PUPIL_CLASS_DESCRIPTION FROM
                (SELECT 
                PC.ID AS PUPIL_CLASS_ID,
                'Ativ.' ||
                AC.NAME || ' ' ||
                'Nivel ' ||
                CL.DESCRIPTION || ' ' ||
                'Local ' ||
                R.DESCRIPTION || ' ' ||
                'Prof. ' ||
                P.NAME || ' ' ||
                LPAD(EXTRACT(HOUR FROM PC.INITIAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.INITIAL_TIMETABLE), 2, '0') ||
                ' às ' || 
                LPAD(EXTRACT(HOUR FROM PC.FINAL_TIMETABLE), 2, '0') || ':' || LPAD(EXTRACT(MINUTE FROM PC.FINAL_TIMETABLE), 2, '0')
                AS PUPIL_CLASS_DESCRIPTION
                FROM PUPIL_CLASS PC
                INNER JOIN EMPLOYEE EMP ON (EMP.ID = PC.TEACHER_ID)
                INNER JOIN PERSON P ON (EMP.PERSON_ID = P.ID)
                INNER JOIN ACTIVITY AC ON (AC.ID = PC.ACTIVITY_ID)
                INNER JOIN CLASS_LEVEL CL ON (CL.ID = PC.LEVEL_ID)
                INNER JOIN ROOM R ON (R.ID = PC.ROOM_ID)) 
                WHERE PUPIL_CLASS_ID=PQ.PUPIL_CLASS_ID), 
                COUNT(PQ.PUPIL_ID) AS QUEUE_TOTAL
                FROM PUPIL_QUEUE PQ
                GROUP BY PQ.PUPIL_CLASS_ID");

            return DataObjectRow.DataSource(builder.ToString());
        }
    }
}
