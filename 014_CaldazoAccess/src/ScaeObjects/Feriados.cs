/*
 * Maps the Feriados table, whose only column shown is the int key DtFeriado, onto a DataObject.
 * One row is loaded by id through a ? placeholder, and SelectAll loads the whole table into a
 * list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Access.ScaeObjects
{
	public class Feriados : DataObject
	{
		public Feriados() : base("Feriados")
		{
		}

		/// <summary>
		/// The string id goes to SelectInternal as a separate argument for the ? placeholder,
		/// instead of being formatted into the SQL text.
		/// </summary>
		public Feriados( string strId ) : this()
		{
			string strSQL = "SELECT * FROM Feriados WHERE DtFeriado=?";
			this.SelectInternal( strSQL, strId );
		}
	
       #region Properties
		
		[DataObjectField(true)]
		public int DtFeriado
		{
			// DBNull makes Convert.ToInt32 throw InvalidCastException; there is no fallback value.
			get { return Convert.ToInt32(this["DtFeriado"]); }
			set { this["DtFeriado"] = value; }
		}
		#endregion
		
		#region Methods

        public override DataObject CreateNew()
        {
            return new Feriados();
        }

        #endregion

		#region Special Database Hooks

		protected override string[] ReadOnlyFields
		{ 
			get { return new string[] { "DtFeriado" }; }
		}

		protected override string[] PrimaryKeyFields
		{ 
			get { return new string[] { "DtFeriado" }; }
		}

		#endregion

		#region Retrieval Functions

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Feriados> SelectAll()
		{
			return new Feriados().SelectInternal( new List<Feriados>(), "SELECT * FROM Feriados") as List<Feriados>;
		}

		#endregion
	}
}
