/*
 * Maps the ListaEspera table, with int columns CdTurma, DtLista and HrLista, onto a DataObject.
 * One constructor loads rows by CdTurma from a string id, and SelectAll loads the whole table into
 * a list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Access.ScaeObjects
{
	public class ListaEspera : DataObject
	{
		public ListaEspera() : base("ListaEspera")
		{
		}

		public ListaEspera( string strId ) : this()
		{
			// The string id is parsed with Convert.ToInt32 before formatting, so "42" gives
			// "SELECT * FROM ListaEspera WHERE CdTurma=42", a null id gives CdTurma=0, and
			// non-numeric text throws FormatException before any query.
			string strSQL = string.Format("SELECT * FROM ListaEspera WHERE CdTurma={0}", Convert.ToInt32(strId));
			this.SelectInternal( strSQL );
		}
	
       #region Properties
		
		[DataObjectField(true)]
		public int CdTurma
		{
			get { return Convert.ToInt32(this["CdTurma"]); }
			set { this["CdTurma"] = value; }
		}

		[DataObjectField(true)]
		public int DtLista
		{
			get { return Convert.ToInt32(this["DtLista"]); }
			set { this["DtLista"] = value; }
		}

		[DataObjectField(true)]
		public int HrLista
		{
			get { return Convert.ToInt32(this["HrLista"]); }
			set { this["HrLista"] = value; }
		}
		#endregion
		
		#region Methods

        public override DataObject CreateNew()
        {
            return new ListaEspera();
        }

        #endregion

		#region Special Database Hooks

		protected override string[] ReadOnlyFields
		{ 
			get { return new string[] { "CdTurma" }; }
		}

		protected override string[] PrimaryKeyFields
		{ 
			get { return new string[] { "CdTurma" }; }
		}

		#endregion

		#region Retrieval Functions

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<ListaEspera> SelectAll()
		{
			// The as cast yields null if SelectInternal returns anything but a List<ListaEspera>.
			return new ListaEspera().SelectInternal( new List<ListaEspera>(), "SELECT * FROM ListaEspera") as List<ListaEspera>;
		}

		#endregion
	}
}
