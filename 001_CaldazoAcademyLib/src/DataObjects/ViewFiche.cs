/*
 * Maps rows of the VW_Fiche view to objects whose typed properties read and write columns through
 * the base DataObject indexer. Rows are loaded either by id through the second constructor or by
 * pupil id through the static methods. Each static method builds a throwaway instance only to run
 * its query and get back a List of ViewFiche.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
	public class ViewFiche : DataObject
	{
		public ViewFiche() : base("VW_Fiche") { }
		/// <summary>
		/// Chains to the parameterless constructor first so the view name is set before the select
		/// runs; the id is formatted into the query text rather than passed as a '?' argument.
		/// </summary>
		public ViewFiche(long lngID) : this() {
			String strSQL = String.Format("SELECT * FROM VW_Fiche WHERE id={0}", lngID);
			this.SelectInternal(strSQL, new object[] { });
		}

		[DataObjectField(true)]
		public long Id
		{
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		[DataObjectField(false)]
		public long ActivityId
		{
			get { return Convert.ToInt64(this["ACTIVITY_ID"]); }
			set { this["ACTIVITY_ID"] = value; }
		}

		[DataObjectField(false)]
		public string FullDate
		{
			get {
				// A NULL column reads as "" instead of reaching the string cast.
				if (this["FULL_DATE"] == DBNull.Value)
				{
					return "";
				}
				else
				{
					return (string)this["FULL_DATE"];
				}
			}
			set { this["FULL_DATE"] = value; }
		}
		public override DataObject CreateNew()
		{
			return new ViewFiche();
		}
		protected override string[] ReadOnlyFields
		{
			get { return new string[1] { "id" }; }
		}
		protected override string[] PrimaryKeyFields
		{
			get { return new string[1] { "id" }; }
		}

		#region Métodos estáticos


		/// <summary>
		/// Returns the pupil's row only when exactly one matches; with zero or, say, three matching
		/// rows it returns null.
		/// </summary>
		public static ViewFiche GetFicheCount(long lngPupilId)
		{
			ViewFiche loFiche = new ViewFiche();
			List<ViewFiche> lstFiche = loFiche.SelectInternal(new List<ViewFiche>(), "select * from vw_fiche where pupil_id=? order by id", lngPupilId) as List<ViewFiche>;
			if (lstFiche.Count == 1)
				return lstFiche[0];
			return null;
		}

		public static List<ViewFiche> GetFichesFromPupil(long lngPupilId)
		{
			ViewFiche loFiche = new ViewFiche();
			List<ViewFiche> lstFiche = loFiche.SelectInternal(new List<ViewFiche>(), "SELECT * FROM VW_FICHE WHERE PUPIL_ID=? ORDER BY ID", lngPupilId) as List<ViewFiche>;
			return lstFiche;
		}

		/// <summary>
		/// Counts by loading every matching row, so cost grows with the number of rows the pupil
		/// has.
		/// </summary>
		public static int GetFicheCountTotal(long mlngPupilID)
		{
			ViewFiche loFiche = new ViewFiche();
			List<ViewFiche> lstFiche = loFiche.SelectInternal(new List<ViewFiche>(), "select * from vw_fiche where pupil_id=? order by id", mlngPupilID) as List<ViewFiche>;
			return lstFiche.Count;
		}

		#endregion
	}
}
