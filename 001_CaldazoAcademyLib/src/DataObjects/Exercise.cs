/*
 * Maps rows of the EXERCISE table to Exercise objects and collects the queries used around them.
 * These cover grid searches over the VW_EXERCISE view with optional group and status filters,
 * lookups by training, by name and by id, and a detail query that adds the muscle group name.
 * Instance data goes through the base-class indexer, and static methods build SQL for
 * SelectInternal or DataObjectRow. Insert, Update and Delete forward to the base instance methods.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject()]
    public class Exercise : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        public Exercise()
            : base("EXERCISE")
        {
        }

        /// <summary>
        /// Does not chain to the parameterless constructor but passes the same table name, then
        /// loads the row with the id bound as a parameter.
        /// </summary>
        public Exercise(long lngId)
            : base("EXERCISE")
        {
            SelectInternal("SELECT * FROM EXERCISE WHERE ID = ?", lngId);
        }

        [DataObjectField(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public long  GroupMuscleID
        {
            get { return Convert.ToInt64(this["GROUP_MUSCLE_ID"]); }
            set { this["GROUP_MUSCLE_ID"] = value; }
        }
         
        public long Status
        {
            // The value is converted through Int16, so a stored status must fit -32768 to 32767
            // before it widens to long; there is no DBNull check.
            get { return Convert.ToInt16(this["STATUS"]); }
            set { this["STATUS"] = value; }
        }

        [DataObjectField(false)]
        public string Name
        {
            // A NULL name reads as an empty string.
            get { if (this["NAME"] == DBNull.Value) return ""; return (String)this["NAME"]; }
            set { this["NAME"] = value; }
        }

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new Exercise();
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
        public static DataSet SelectToGridView(string strFind, long groupId = -1, int status = -1)
        {
            System.Text.StringBuilder strQuery = new System.Text.StringBuilder();
            // Parameters are collected in the same order as the ? placeholders appended below.
            var paramsDb = new List<object>();

            String[] fields = new String[] { "exercise_Name", "group_name" };
            strQuery.Append(" select * from VW_EXERCISE    ");
            strQuery.Append(" where ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));

            // Group ids of 0 or below add no filter, but status 0 does filter because the test is
            // >= 0. For example, groupId 5 with status 0 adds both clauses with parameters [5, 0],
            // while groupId 0 with status -1 adds neither.
            if (groupId > 0)
            {
                strQuery.Append(" and group_id = ?");
                paramsDb.Add(groupId);
            }
            if (status >= 0)
            {
                strQuery.Append(" and exercise_status = ?");
                paramsDb.Add(status);
            }

            return DataObjectRow.DataSource(strQuery.ToString(), paramsDb.ToArray());
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<Exercise> SelectAll()
        {
            // Only ID and NAME are fetched, so the returned objects hold just those two columns.
            return new Exercise().SelectInternal(new List<Exercise>(), "select id, name from EXERCISE") as List<Exercise>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Exercise Insert(Exercise e)
        {
            return e.Insert() as Exercise;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Exercise Update(Exercise e)
        {
            return e.Update() as Exercise;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Exercise e)
        {
            e.Delete();
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Reads from the view so the refreshed grid row has the same columns as
            // SelectToGridView; Rows[0] throws when no row matches.
            var sql = "SELECT * FROM vw_exercise WHERE id=?";
            DataSet ds = DataObjectRow.DataSource(sql, objOldDataRow["id"]);
            return ds.Tables[0].Rows[0];
        }

        /// <summary>
        /// Obtém os exercícios de um treino.
        /// </summary>
        /// <param name="lngTrainingID"></param>
        /// <returns></returns>
        public static List<Exercise> GetFromTraining(long lngTrainingID)
        {
            // The IN subquery returns each exercise once even if it is linked several times, and
            // the join to training returns nothing when that training row is missing.
            string strQuery = String.Format(@"SELECT e.* FROM exercise e
                                            WHERE e.id in 
                                            (SELECT ret.exercise_id from rel_exercise_training ret
                                            INNER JOIN training t 
                                            ON (ret.training_id = t.id and t.id={0}));  ", lngTrainingID);

            return new Exercise().SelectInternal(new List<Exercise>(), strQuery) as List<Exercise>;
        }

        public static List<Exercise> GetFromTrainingId(long lngTrainingId)
        {
            Exercise e = new Exercise();
            // Unlike GetFromTraining, this fetches only E.ID, and the inner join returns one row
            // per relation, so a repeated link gives repeated objects.
            string strQuery = string.Format(@"SELECT E.ID FROM EXERCISE E INNER JOIN REL_EXERCISE_TRAINING RET ON (E.ID = RET.EXERCISE_ID AND RET.TRAINING_ID = {0});",lngTrainingId);
            List<Exercise> colecao = e.SelectInternal(new List<Exercise>(), strQuery) as List<Exercise>;
            return colecao;
        }

        /// <summary>
        /// Obtém os exercícios pelo nome.
        /// </summary>
        public static List<Exercise> SelectByName(string name)
        {
            string strQuery = "SELECT * \r\n" +
                          "FROM exercise g \r\n" +
                          "WHERE " + SQLFormat.Like("g.name", name, false, false);

            // SQLFormat.Like builds the condition on g.name with both flags set to false, and the
            // static generic SelectInternalList is given null as its first argument.
            return Exercise.SelectInternalList<Exercise>(null, strQuery);
        }

        public static object Select(long id)
        {
            // The left join keeps exercises that have no muscle group, with group_muscle_name as
            // NULL; the id is bound to the ? placeholder.
            const string strQuery = " select e.*,gm.name as group_muscle_name from exercise e left join group_muscle gm on e.group_muscle_id=gm.id where e.id = ?";
            return DataObjectRow.SelectSingle(strQuery, id);
        }
    }
}
