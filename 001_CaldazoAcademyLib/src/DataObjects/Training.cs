/*
 * Maps the TRAINING table, where each row belongs to a fiche through FICHE_ID and has a
 * TRAINING_TYPE and a NAME. It provides lookups by fiche and by fiche plus name. Static helpers
 * reach the inherited query methods through a new Training instance. UpdateAllFicheExerciseOrder
 * walks every training of a fiche and passes each id to RelExerciseTraining. RemoveGhosts deletes
 * that fiche's trainings whose name is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
	public class Training : DataObject
	{

		public Training() : base("TRAINING") { }
		/// <summary>
		/// Loads the training with id lngID into this instance. The id is embedded in the SQL text
		/// rather than bound as a parameter.
		/// </summary>
		public Training(long lngID) : this() {
			string strSQL = String.Format("SELECT * FROM training WHERE id={0}", lngID);
			this.SelectInternal(strSQL, new object[] { });
		}

		[DataObjectField(true)]
		public long Id
		{
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		/// <summary>
		/// DataObjectField(true) marks FicheId and TrainingType as key fields for data-bound
		/// controls, while PrimaryKeyFields below lists only id.
		/// </summary>
		[DataObjectField(true)]
		public long FicheId
		{
			get { return Convert.ToInt64(this["FICHE_ID"]); }
			set { this["FICHE_ID"] = value; }
		}

		[DataObjectField(true)]
		public short TrainingType
		{
			get { return Convert.ToInt16(this["TRAINING_TYPE"]); }
			set { this["TRAINING_TYPE"] = value; }
		}

		[DataObjectField(false)]
		public string Name
		{
			get {
				if (this["NAME"] == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)this["NAME"];
				}
			}
			set { this["NAME"] = value; }
		}

		protected override string[] ReadOnlyFields
		{
			get { return new string[1] { "id" }; }
		}

		protected override string[] PrimaryKeyFields
		{
			get { return new string[1] { "id" }; }
		}

		public override DataObject CreateNew()
		{
			return new Training();
		}

		#region Métodos estáticos

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(String strFind, long lngFicheId = -1)
		{
			StringBuilder sb = new StringBuilder();
			String[] fieldList = { "Name" };
			List<object> loObjectList = new List<object>();

			sb.Append(" select * from TRAINING ");
			sb.Append(" where ").Append(SQLFormat.SuperLike(fieldList, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
			// lngFicheId defaults to -1, and any value of 0 or less skips the fiche filter. For
			// example, a value of 7 adds "and fiche_id=?" with 7 as the only positional parameter.
			if (lngFicheId > 0)
			{
				sb.Append(" and fiche_id=? ");
				loObjectList.Add(lngFicheId);
			}
			// ORDER BY must come after every WHERE condition, so it is appended last.
			sb.Append(" ORDER BY NAME");
			return DataObjectRow.DataSource(sb.ToString(), loObjectList.ToArray());
		}

		public static List<Training> GetFromFiche(long lngFicheID)
		{
			StringBuilder sb = new StringBuilder();
			
			sb.Append(" SELECT t.* ");
			// The inner join returns a training only when its fiche row exists.
			sb.Append(" FROM fiche f INNER JOIN training t ON (t.fiche_id = f.id)");
			sb.Append(" WHERE f.id=").Append(lngFicheID);
			sb.Append(" ORDER BY NAME ");
			
			return new Training().SelectInternal(new List<Training>(),sb.ToString()) as List<Training>;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Training> SelectAll()
		{
			// Only id and name are selected, so the other columns are not part of this query.
			return new Training().SelectInternal(new List<Training>(), "select id, name from TRAINING") as List<Training>;
		}

		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static Training Insert(Training t) {
			return (Training)t.Insert();
		}

		[DataObjectMethod(DataObjectMethodType.Update)]
		public static Training Update(Training t) {
			return (Training)t.Update();
		}
	
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(Training t) {
			t.Delete();
		}

		public static Training FromFicheTrainingName(long lngFicheID, string strName)
		{
			Training loResult = new Training();
			// The fiche id and the name bind to the two ? markers in that order.
			loResult.SelectInternal("SELECT * FROM training WHERE fiche_id = ? AND name = ?", lngFicheID, strName);
			// Only an Id above 0 counts as a match; any other value makes the method return null.
			if (loResult.Id > 0)
				return loResult;
			return null;
		}

		public static void UpdateAllFicheExerciseOrder(long lngFicheID)
		{
			string strSql = String.Format("select * from training WHERE fiche_ID={0} ", lngFicheID);
			List<Training> lstTr = new Training().SelectInternal(new List<Training>(), strSql) as List<Training>;
			foreach (Training t in lstTr)
			{
				// Issues one reorder call per training, in the order the rows came back.
				RelExerciseTraining.UpdateAllTrainingExerciseOrder(t.Id);
			}
		}


		#endregion

		internal static void RemoveGhosts(long ficheId)
		{
			// Only names that are exactly the empty string match = '', so trainings with a NULL
			// name are kept.
			DataObjectRow.ExecuteNonQuery("delete from training where name = '' and fiche_id = ?", ficheId);
		}
	}
}
