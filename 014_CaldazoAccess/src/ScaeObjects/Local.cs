/*
 * Maps the Local table's CdLocal key and NmLocal text onto a DataObject. The long-id constructor
 * loads one row by CdLocal, SelectAll loads all rows, and the overrides give the base class a new
 * instance and the CdLocal key.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Access.ScaeObjects
{
	public class Local : DataObject
	{
		public Local() : base("Local")
		{
		}

		public Local( long lngId ) : this()
		{
			// An id of 5 gives "SELECT * FROM Local WHERE CdLocal=5".
			string strSQL = string.Format("SELECT * FROM Local WHERE CdLocal={0}", lngId);
			this.SelectInternal( strSQL );
		}
	
       #region Properties
		
		[DataObjectField(true)]
		public int CdLocal
		{
			get { return Convert.ToInt32(this["CdLocal"]); }
			set { this["CdLocal"] = value; }
		}

		[DataObjectField(false)]
		public String NmLocal
		{
			get { 
				String val = string.Empty;
				try
				{
					// DBNull gives "" through DBNull.ToString(), and indexer exceptions are caught
					// with the same result.
					val = this["NmLocal"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NmLocal"] = value; }
		}
		#endregion
		
		#region Methods

        public override DataObject CreateNew()
        {
            return new Local();
        }

        #endregion

		#region Special Database Hooks

		protected override string[] ReadOnlyFields
		{ 
			get { return new string[] { "CdLocal" }; }
		}

		protected override string[] PrimaryKeyFields
		{ 
			get { return new string[] { "CdLocal" }; }
		}

		#endregion

		#region Retrieval Functions

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Local> SelectAll()
		{
			// The square brackets quote Local as an identifier in the SQL text.
			return new Local().SelectInternal( new List<Local>(), "SELECT * FROM [Local]") as List<Local>;
		}

		#endregion
	}
}
