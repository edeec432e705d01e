/*
 * Maps one REL_EXERCISE_TRAINING row onto a DataObject and adds static queries for grid, print and
 * detail views. This row links an exercise to a training and carries its order, load, equipment
 * and rest data. Ordering goes through a static per-training cache of tuples holding id,
 * exercise_order and exercise_sub_order. Moves, grouping and ungrouping change those tuples in
 * memory, then RearrangeExerciseTuples renumbers them, writes each one back and stores the result
 * in the cache again. Rows that share an exercise_order form a group told apart by
 * exercise_sub_order, and a row on its own gets a null sub order. Order changes made outside these
 * methods need ReloadExerciseOrderCache or ClearExerciseOrderCache, because loading skips a
 * training that is already cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Caldazo.Academy.Lib.Extensions;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class RelExerciseTraining : DataObject
    {
        #region "Constructor/destructors"
        /// <summary>
        /// Binds the instance to the REL_EXERCISE_TRAINING table with no row loaded yet.
        /// </summary>
        public RelExerciseTraining()
            : base("REL_EXERCISE_TRAINING", null)
        {
        }
        public RelExerciseTraining(long lngID)
            : this()
        {
            // The id is formatted straight into the SQL text, and SelectInternal fills this
            // instance from the matching row.
            string SQL1 = string.Format("select * from rel_exercise_training where id={0}", lngID);
            this.SelectInternal(SQL1);
        }
        #endregion

        #region "Propriedades"
        /// <summary>
        ///  Representa a coluna ID na base de dados
        ///  Return al 	ID do objeto
        /// </summary>
        [DataObjectField(true)]
        public long ID
        {
            // Convert.ToInt64 is applied to the stored value, so the column must hold something
            // convertible.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public DateTime? MeasurementDate
        {
            // GetOrDefault yields null when the column has no value, so an unmeasured row reads as
            // null rather than throwing.
            get { return this.GetOrDefault<DateTime?>("MEASUREMENT_DATE"); }
            set { this["MEASUREMENT_DATE"] = value; }
        }

        [DataObjectField(false)]
        public long ExerciseId
        {
            get { return Convert.ToInt64(this["EXERCISE_ID"]); }
            set { this["EXERCISE_ID"] = value; }
        }

        [DataObjectField(false)]
        public long TrainingId
        {
            get { return Convert.ToInt64(this["TRAINING_ID"]); }
            set { this["TRAINING_ID"] = value; }
        }

        [DataObjectField(false)]
        public int ExerciseOrder
        {
            get { return Convert.ToInt32(this["EXERCISE_ORDER"]); }
            set { this["EXERCISE_ORDER"] = value; }
        }
        
        [DataObjectField(false)]
        public int? ExerciseSubOrder
        {
            // DBNull is mapped to null explicitly; any other value is converted to int.
            get { return Convert.IsDBNull(this["EXERCISE_SUB_ORDER"]) ? null : (int?)Convert.ToInt32(this["EXERCISE_SUB_ORDER"]); }
            set { this["EXERCISE_SUB_ORDER"] = value; }
        }

        [DataObjectField(false)]
        public long EquipmentId
        {
            get { return Convert.ToInt64(this["EQUIPMENT_ID"]); }
            set { this["EQUIPMENT_ID"] = value; }
        }

        [DataObjectField(false)]
        public String ExerciseRepeat
        {
            // A database null reads back as an empty string, so callers never see DBNull here.
            get { return this["EXERCISE_REPEAT"]==DBNull.Value?"":(string)this["EXERCISE_REPEAT"]; }
            // Text is passed through Limit(20) before storing.
            set { this["EXERCISE_REPEAT"] = value.Limit(20); }
        }

        [DataObjectField(false)]
        public String ExerciseLoad
        {
            get { return this["EXERCISE_LOAD"]==DBNull.Value?"":(string)this["EXERCISE_LOAD"]; }
            // Same pattern as ExerciseRepeat, but with a limit of 100.
            set { this["EXERCISE_LOAD"] = value.Limit(100); }
        }

        [DataObjectField(false)]
        public int? ExerciseLoadPerception
        {
            get { return this.GetOrDefault<int?>("EXERCISE_LOAD_PERCEPTION"); }
            set { this["EXERCISE_LOAD_PERCEPTION"] = value; }
        }

        /// <summary>
        /// The interval is stored as a DateTime whose date part is DateTime.MinValue. Example: 90
        /// seconds is written as MinValue plus 00:01:30, and the getter returns its TimeOfDay,
        /// 00:01:30.
        /// </summary>
        public TimeSpan? RestInterval
        {
            get
            { 
                var resInt = this.GetOrDefault<DateTime?>("REST_INTERVAL"); 
                // Only the time-of-day part is returned, so a stored span of 1 day 2 hours reads
                // back as 2 hours.
                return resInt!=null?resInt.Value.TimeOfDay:(TimeSpan?)null;
            }
            set
            {
                DateTime? resInt = null;
                // Adding the span to DateTime.MinValue turns it into a storable DateTime; null
                // stays null.
                if (value != null) {resInt = DateTime.MinValue + value.Value;}
                this["REST_INTERVAL"] = resInt;
            }
        }

        public bool FixRequest
        {
            // The flag is stored as a short, and any positive value reads as true; a missing value
            // defaults to 0, which is false.
            get { return this.GetOrDefault("FIX_REQUEST", (short)0) > 0; }
            set { this["FIX_REQUEST"] = (value?1:0); }
        }

        public short State
        {
            // Values correspond to the States constants, with 0 when the column is empty.
            get { return this.GetOrDefault("STATE",(short)0); }
            set { this["STATE"] = value; }
        }

        [DataObjectField(false)]
        public String Observations
        {
            get { return this["OBSERVATIONS"] == DBNull.Value ? "" : (string)this["OBSERVATIONS"]; }
            set { this["OBSERVATIONS"] = value; }
        }

        protected override string[] ReadOnlyFields
        {
            // The id column is excluded from writes and also serves as the key below.
            get { return new String[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }
        #endregion

        #region "Metodos"
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            // Supplies a blank instance of this concrete type to the base DataObject.
            return new RelExerciseTraining();
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder SQL1 = new StringBuilder();
            string[] fields = new string[] { "Exercise_Id" };

            SQL1.Append(" select * from REL_EXERCISE_TRAINING ");
            // The WHERE clause comes from SQLFormat.SuperLike applied to the search text over the
            // Exercise_Id column.
            SQL1.Append(" where ").Append(SQLFormat.SuperLike(fields, strFind,SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            return DataObjectRow.DataSource(SQL1.ToString());
        }

        public static List<RelExerciseTraining> GetFromTraining(long lngTrainingID)
        {
            StringBuilder SQL1 = new StringBuilder();

            SQL1.Append(" SELECT ret.* ");
            // The inner join keeps only rows whose training row exists; the result is filled as
            // typed objects by SelectInternal.
            SQL1.Append(" FROM training t INNER JOIN rel_exercise_training ret ON (ret.training_id = t.id)");
            SQL1.Append(" WHERE t.id=").Append(lngTrainingID);

            return new RelExerciseTraining().SelectInternal(new List<RelExerciseTraining>(), SQL1.ToString()) as List<RelExerciseTraining>; 
            
        }
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelExerciseTraining> SelectAll()
        {
            return new RelExerciseTraining().SelectInternal(new List<RelExerciseTraining>(), "select * from REL_EXERCISE_TRAINING") as List<RelExerciseTraining>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelExerciseTraining Insert(RelExerciseTraining r)
        {
            return (RelExerciseTraining)r.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static RelExerciseTraining Update(RelExerciseTraining r)
        {
            return (RelExerciseTraining)r.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(RelExerciseTraining r)
        {
            r.Delete();
        }

        public long[] AscendOrder()
        {
            // The cursor steps to the next index in the sorted tuple array, so the row swaps
            // places with the one after it.
            return TryMove(cursor => ++cursor);
        }

        public long[] DescendOrder()
        {
            // The cursor steps to the previous index, swapping the row with the one before it.
            return TryMove(cursor => --cursor);
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Reads the id from an existing row, with 0 when it cannot be converted, and
            // re-queries the full detail row.
            return SelectRow(DataConvert.ToInt64(objOldDataRow["id"], 0));
        }
        public static DataRow SelectRow(long id)
        {
            StringBuilder strSQL = new StringBuilder();

            // load_perception is returned as an empty string column alongside the joined training,
            // exercise, equipment and muscle group names.
            strSQL.Append(" SELECT '' as load_perception, t.training_type, ret.*, t.name as training_name, ex.name as exercise_name, eq.full_name as equipment_name, g.name as group_name ");
            strSQL.Append(" FROM  fiche f INNER JOIN training t ON ( f.id=t.fiche_id ) ");
            strSQL.Append("               LEFT JOIN rel_exercise_training ret ON ( t.id=ret.training_id ) ");
            strSQL.Append("               LEFT JOIN exercise ex ON ( ex.id=ret.exercise_id ) ");
            strSQL.Append("               LEFT JOIN vw_equipment eq ON ( eq.id=ret.equipment_id ) ");
            strSQL.Append("               LEFT JOIN group_muscle g ON ( g.id=ex.group_muscle_id ) ");
            // The WHERE on ret.id turns the left joins into a filter on the exercise link, so at
            // most the rows for that link come back.
            strSQL.Append(" WHERE  ret.id=").Append(id);

            DataSet ds = DataObjectRow.DataSource(strSQL.ToString());

            // The id must exist; with no row, indexing Rows[0] throws.
            return ds.Tables[0].Rows[0];
        }

        public static DataObjectRow Select(long lngRelExerciseTrainingId)
        {
            StringBuilder SQL = new StringBuilder();

            SQL.Append(" SELECT ");
            SQL.Append(" t.name as training_name,t.TRAINING_TYPE, ");
            SQL.Append(" e.full_name as exercise_name, ");
            SQL.Append(" eq.full_name as equipment_name, ");
            SQL.Append(" ret.* ");
            SQL.Append(" FROM ");
            SQL.Append(" training t ");
            // The id is bound to the ? placeholder inside the join condition, which limits the
            // result to that single link.
            SQL.Append(" INNER JOIN rel_exercise_training ret ON (ret.training_id = t.id AND ret.id = ? ) ");
            SQL.Append(" LEFT JOIN vw_exercise e ON (ret.exercise_id = e.exercise_id) ");
            SQL.Append(" LEFT JOIN vw_equipment eq ON (ret.equipment_id = eq.id) ");
            SQL.Append(" ORDER BY T.NAME ");

            DataObjectRow objDataObjectRow = null;

            try
            {
                objDataObjectRow = DataObjectRow.SelectSingle(SQL.ToString(), lngRelExerciseTrainingId);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objDataObjectRow;
        }

        public static int GetMaxOrder(long trainingId)
        {
            // MAX over no rows gives no number, so the conversion falls back to 0. Example: a
            // training with no exercises returns 0.
            return DataObjectRow.ExecuteScalar("SELECT MAX(EXERCISE_ORDER) FROM REL_EXERCISE_TRAINING WHERE TRAINING_ID = ?", trainingId).To<int?>() ?? 0;
        }

        public static ExerciseOrderInfo[] GetExerciseOrderInfos(long trainingId)
        {
            // Reads through the cache, loading it first if needed, and converts each tuple into an
            // ExerciseOrderInfo.
            var exerciseInfos = GetExerciseTuplesCache(trainingId).Select(o => new ExerciseOrderInfo(o.id, o.exercise_order, o.exercise_sub_order));
            return exerciseInfos.ToArray();
        }

        public static void ClearExerciseOrderCache()
        {
            _exerciseTuplesCache.Clear();
        }

        public static void ClearExerciseOrderCache(long trainingId)
        {
            // Removing only an existing key keeps the call harmless when the training was never
            // cached.
            if (_exerciseTuplesCache.ContainsKey(trainingId))
            {
                _exerciseTuplesCache.Remove(trainingId);
            }
        }

        public static void LoadExerciseOrderCache(long trainingId)
        {
            // A training already in the cache is left untouched, so stale data stays until it is
            // cleared.
            if(_exerciseTuplesCache.ContainsKey(trainingId))
                return;

            _exerciseTuplesCache[trainingId] = GetExerciseTuples(trainingId).ToArray();
        }

        public static void ReloadExerciseOrderCache(long trainingId)
        {
            // Clearing first forces LoadExerciseOrderCache to read fresh tuples from the database.
            ClearExerciseOrderCache(trainingId);
            LoadExerciseOrderCache(trainingId);
        }

        public static bool UpdateAllTrainingExerciseOrder(long lngTrainingID)
        {
            // The cache entry is dropped so nothing reads it between the fresh read and the
            // renumbering; RearrangeExerciseTuples stores the new array afterwards.
            ClearExerciseOrderCache(lngTrainingID);

            var tuples = GetExerciseTuples(lngTrainingID);
            RearrangeExerciseTuples(tuples, lngTrainingID);

            return false;
        }

        public static DataSet SelectFromPrint(long lngTrainingID)
        {
            StringBuilder query = new StringBuilder();

            // Joins each link of the training to its exercise, equipment and muscle group names
            // for printing.
            query.Append(" SELECT ret.rest_interval, t.name as training_name,ex.name as exercise_name, eq.full_name as equipment_name,g.name as group_name, ");
            query.Append(" ret.*,eq.CODE_IDENTIFIER  ");
            query.Append(" FROM  training t INNER JOIN rel_exercise_training ret ON ( t.id=ret.training_id ) ");
            query.Append("               LEFT JOIN exercise ex ON ( ex.id=ret.exercise_id ) ");
            query.Append("               LEFT JOIN vw_equipment eq ON ( eq.id=ret.equipment_id ) ");
            query.Append("               LEFT JOIN group_muscle g ON ( g.id=ex.group_muscle_id ) ");
            query.Append(" WHERE  t.id=").Append(lngTrainingID);
            // Sorts by training name, then exercise order, then muscle group, so grouped rows
            // print in their sequence.
            query.Append(" ORDER BY T.NAME,ret.exercise_order,ex.group_muscle_id ");

            var strSQL = query.ToString();

            var dataset = DataObjectRow.DataSource(strSQL);

            return dataset;
        }

        public static void GroupExercises(IEnumerable<int> exerciseIds)
        {
            if(exerciseIds == null) { throw new ArgumentNullException("exerciseIds"); }

            // Every id must belong to the same training; otherwise GetTrainingIdFromExercices
            // throws.
            var trainingId = GetTrainingIdFromExercices(exerciseIds);
            var tuples = GetExerciseTuples(trainingId);

            if(tuples.Any())
            {
                // Selected rows take the lowest order among them. Example: selected rows with
                // orders 2 and 5 both get order 2 before renumbering.
                int baseOrder = tuples.Where(x => exerciseIds.Contains((int)x.id)).Min(x => (int)x.exercise_order);

                foreach (var tuple in tuples.Where(x => exerciseIds.Contains((int)x.id)))
                {
                    tuple.exercise_order = baseOrder;
                }

                // Renumbering saves the new orders and replaces the cached tuples for the
                // training.
                RearrangeExerciseTuples(tuples, trainingId);
            }
        }

        public static void UngroupExercises(IEnumerable<int> exerciseIds)
        {
            if(exerciseIds == null) { throw new ArgumentNullException("exerciseIds"); }

            var trainingId = GetTrainingIdFromExercices(exerciseIds);
            var tuples = GetExerciseTuples(trainingId);

            if(tuples.Any())
            {
                // Clearing the sub order marks each selected row as ungrouped, so renumbering
                // gives it its own order.
                foreach(var tuple in tuples.Where(x => exerciseIds.Contains((int)x.id)))
                {
                    tuple.exercise_sub_order = null;
                }

                RearrangeExerciseTuples(tuples, trainingId);
            }
        }

        public static bool Exists(long relId)
        {
            // FIRST 1 limits the query to a single row, since only existence matters.
            var SQL = "SELECT FIRST 1 * FROM REL_EXERCISE_TRAINING WHERE ID = ?";
            return DataObjectRow.Select(SQL, relId).Any();
        }

        private long[] TryMove(Func<int, int> cursorAction)
        {
            // The tuples come from the cache, sorted by order and then sub order, and this row is
            // found in them by ID.
            var tuples = GetExerciseTuplesCache(TrainingId);
            
            var currentPosition = Array.FindIndex(tuples, x => x.id == ID);

            // A row missing from the cache yields an empty result with no change.
            if (currentPosition < 0 || currentPosition >= tuples.Length) { return new long[0]; }

            var currentTuple = tuples[currentPosition];
            currentPosition = cursorAction(currentPosition);

            // Moving past either end of the list also returns an empty result, so the first row
            // cannot move up and the last cannot move down.
            if (currentPosition < 0 || currentPosition >= tuples.Length) { return new long[0]; }

            var destTuple = tuples[currentPosition];

            int originOrder = Convert.ToInt32(currentTuple.exercise_order);
            int destOrder = Convert.ToInt32(destTuple.exercise_order);
            
            // Whole groups move together: every tuple sharing the origin order, and every tuple
            // sharing the destination order, is collected.
            var originTuples = tuples
                .Where(x => Convert.ToInt32(x.exercise_order) == originOrder)
                .ToArray();
            
            var destTuples = tuples
                .Where(x => Convert.ToInt32(x.exercise_order) == destOrder)
                .ToArray();

            // Neighbours in the same group swap sub orders only. Example: B(2,1) moving down to
            // C(2,2) leaves B at sub order 2 and C at 1.
            if(originOrder == destOrder)
            {
                int originSubOrder = Convert.ToInt32(currentTuple.exercise_sub_order);
                int destSubOrder = Convert.ToInt32(destTuple.exercise_sub_order);

                originTuples = originTuples.Where(x => Convert.ToInt32(x.exercise_sub_order) == originSubOrder).ToArray();
                destTuples = destTuples.Where(x => Convert.ToInt32(x.exercise_sub_order) == destSubOrder).ToArray();

                Array.ForEach(originTuples, tuple => tuple.exercise_sub_order = destSubOrder);
                Array.ForEach(destTuples, tuple => tuple.exercise_sub_order = originSubOrder);
            }
            else
            {
                // Neighbours in different groups swap orders. Example: A(1) moving down to B(2,1)
                // and C(2,2) gives A order 2 and both B and C order 1.
                Array.ForEach(originTuples, tuple => tuple.exercise_order = destOrder);
                Array.ForEach(destTuples, tuple => tuple.exercise_order = originOrder);
            }

            // Quicando pronto a tupla base, é necessario re-organizar todos os itens na ordem correta.
            tuples = tuples.OrderBy(x => Convert.ToInt32(x.exercise_order))
                            .ThenBy(x => Convert.IsDBNull(x.exercise_sub_order) ? 0 : Convert.ToInt32(x.exercise_sub_order))
                            .ToArray();

            // Renumbering saves the swapped orders and caches the new array.
            RearrangeExerciseTuples(tuples, TrainingId);

            // Returns the ids of the moved rows so the caller can keep them selected.
            return originTuples.Select(x => x.id).Cast<long>().ToArray();
        }

        /// <summary>
        /// Finds this row in the query result and swaps ExerciseOrder with the row right after it,
        /// saving both. It returns false when this row is last or absent.
        /// </summary>
        private bool UpdateExerciseOrder(String strSQL)
        {
            List<RelExerciseTraining> objExerciseTrainnig = new RelExerciseTraining().SelectInternal(new List<RelExerciseTraining>(), strSQL) as List<RelExerciseTraining>;
            bool bStatus = false;

            foreach (RelExerciseTraining objExeTrainning in objExerciseTrainnig)
            {
                if (bStatus)
                {
                    int intTmpOrderOrigem = ExerciseOrder;
                    ExerciseOrder = objExeTrainning.ExerciseOrder;
                    objExeTrainning.ExerciseOrder = intTmpOrderOrigem;

                    Update();
                    objExeTrainning.Update();

                    return true;
                }
                else
                {
                    if (objExeTrainning.ID == ID)
                    {
                        bStatus = true;
                    }
                }
            }

            return false;
        }

        static dynamic[] GetExerciseTuplesCache(long trainingId)
        {
            // Ensures the training is loaded, so the indexer below finds a key.
            LoadExerciseOrderCache(trainingId);

            return _exerciseTuplesCache[trainingId];
        }

        static IEnumerable<dynamic> GetExerciseTuples(long trainingId)
        {
            // Only the three ordering columns are read, which keeps the tuples small.
            var rows = DataObjectRow.Select("SELECT EXERCISE_ORDER, EXERCISE_SUB_ORDER, ID FROM REL_EXERCISE_TRAINING WHERE TRAINING_ID = ? ORDER BY EXERCISE_ORDER, EXERCISE_SUB_ORDER", trainingId);

            // The in-memory sort treats a DBNull sub order as 0, so within one order an ungrouped
            // row sorts before sub order 1.
            var tuples = rows.Select(row => row.ToDynamic()).OrderBy(row => Convert.ToInt32(row.exercise_order))
                             .ThenBy(row =>
                             {
                                 if(Convert.IsDBNull(row.exercise_sub_order)) { return 0; }
                                 return Convert.ToInt32(row.exercise_sub_order);
                             }).ToArray();
            
            return tuples;
        }

        /// <summary>
        /// Renumbers in two passes. First, each tuple whose sub order compares equal to null gets a
        /// distinct order counting up from int.MinValue, so no two ungrouped rows share an order.
        /// Second, tuples are grouped by order in order of first appearance, and each group gets
        /// the next number from 1.
        /// </summary>
        static void RearrangeExerciseTuples(IEnumerable<dynamic> tuples, long trainingId)
        { 
            var montabiel = tuples.Where(row => row.exercise_sub_order == null);
            int newBaseOrder = int.MinValue;

            foreach(var tuple in montabiel)
            {
                // Negative values cannot collide with real orders, which start at 1.
                tuple.exercise_order = newBaseOrder;

                newBaseOrder++;
            }

            int newOrder = 1;

            foreach (var orderTuple in tuples.GroupBy(row => row.exercise_order))
            {
                int currentSubOrder = 1;
                // A group of one gets a null sub order. Example: groups {A}, {B, C}, {D} become
                // A(1,null), B(2,1), C(2,2), D(3,null).
                bool hasSingleSubOrder = orderTuple.Count() == 1;

                foreach (var subOrderTuple in orderTuple)
                {
                    subOrderTuple.exercise_order = newOrder;
                    subOrderTuple.exercise_sub_order = currentSubOrder;
                    
                    if(hasSingleSubOrder)
                    {
                        subOrderTuple.exercise_sub_order = null;
                    }

                    currentSubOrder++;
                }

                newOrder++;
            }

            // Each tuple is written to the database before the cache is replaced, so a failure
            // while saving leaves the old cached array in place.
            SaveExerciseTuples(tuples);
            _exerciseTuplesCache[trainingId] = tuples.ToArray();
        }

        static void SaveExerciseTuples(IEnumerable<dynamic> tuples)
        {
            if(tuples == null) { throw new ArgumentNullException("tuples"); }

            foreach(var r in tuples)
            {
                // Issues one UPDATE per tuple; a null sub order is passed through as the parameter
                // value.
                DataObjectRow.ExecuteNonQuery("UPDATE REL_EXERCISE_TRAINING SET EXERCISE_ORDER = ?, EXERCISE_SUB_ORDER = ? WHERE ID = ?", r.exercise_order, r.exercise_sub_order, r.id);
            }
        }

        static long GetTrainingIdFromExercices(IEnumerable<int> exerciseIds)
        {
            // The ids are joined into a comma list formatted into an IN clause.
            var joinedIds = string.Join(", ", exerciseIds);
            var query = string.Format("SELECT DISTINCT TRAINING_ID FROM REL_EXERCISE_TRAINING WHERE ID IN ({0})", joinedIds);

            long[] trainingIds = DataObjectRow.Select(query).Select(x => Convert.ToInt64(x["TRAINING_ID"])).ToArray();

            // Rows from two trainings cannot be renumbered together, so more than one training id
            // is rejected.
            if(trainingIds.Length > 1)
            {
                throw new InvalidOperationException("Os exercicios selecionados pertencem a mais de um treino.");
            }

            // An empty result means none of the ids exist, so there is no training to use.
            if(trainingIds.Length == 0)
            {
                throw new InvalidOperationException("Não foram encontrados treinos para os exercicios selecionados.");
            }

            return trainingIds.Single();
        }

        #endregion

        #region "Definers"
        public class States
        {
            /// <summary>
            /// INITIAL is the State default when the column is empty.
            /// </summary>
            public const int INITIAL = 0;
            public const int CHANGED = 1;
            /// <summary>
            /// ChangedByStudent is the same value as CHANGED, which is 1.
            /// </summary>
            public const int ChangedByStudent = CHANGED;
        }
        #endregion

        /// <summary>
        /// Static and shared by every instance. It is keyed by training id, filled by
        /// LoadExerciseOrderCache, replaced by RearrangeExerciseTuples and emptied by the Clear
        /// methods.
        /// </summary>
        private static readonly Dictionary<long, dynamic[]> _exerciseTuplesCache = new Dictionary<long, dynamic[]>();

        public class ExerciseOrderInfo
        {
            private readonly int _exercOrder;
            private readonly int? _exercSubOrder;
            private readonly long _id;

            public ExerciseOrderInfo(object id, object exerciseOrder, object exerciseSubOrder)
            {
                _id = id.To<long>();
                _exercOrder = exerciseOrder.To<int>();
                // A DBNull sub order becomes null, matching the lone-row rule; other values are
                // converted to int.
                _exercSubOrder = Convert.IsDBNull(exerciseSubOrder) ? null : exerciseSubOrder.To<int?>();
            }

            public long Id { get { return _id; } }
            public int Order { get { return _exercOrder; } }
            public int? SubOrder { get { return _exercSubOrder; } }
        }
    }

}
