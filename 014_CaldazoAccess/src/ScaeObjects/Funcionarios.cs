/*
 * Maps one row of the Funcionarios table onto typed properties, reading each column by name
 * through the indexer inherited from DataObject. Text columns fall back to an empty string and
 * DtNasc falls back to DateTime.MinValue, while the CdFunci key has no fallback. The long-id
 * constructor loads one row by CdFunci, SelectAll loads the table into a list, and the overrides
 * hand the base class a new instance and the CdFunci key.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Access.ScaeObjects
{
	public class Funcionarios : DataObject
	{
		public Funcionarios() : base("Funcionarios")
		{
		}

		/// <summary>
		/// Chains to the parameterless constructor to set the table name first; an id of 3 gives
		/// "SELECT * FROM Funcionarios WHERE CdFunci=3".
		/// </summary>
		public Funcionarios( long lngId ) : this()
		{
			string strSQL = string.Format("SELECT * FROM Funcionarios WHERE CdFunci={0}", lngId);
			this.SelectInternal( strSQL );
		}
	
       #region Properties

		[DataObjectField(true)]
		public int CdFunci
		{
			// DBNull here throws InvalidCastException from Convert.ToInt32.
			get { return Convert.ToInt32(this["CdFunci"]); }
			set { this["CdFunci"] = value; }
		}

		[DataObjectField(false)]
		public String NmFunci
		{
			get { 
				String val = string.Empty;
				// DBNull.Value.ToString() is "", so a missing NmFunci reads as ""; exceptions from
				// the indexer are caught and also give "".
				try
				{
					val = this["NmFunci"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NmFunci"] = value; }
		}

		[DataObjectField(false)]
		public String Endereco
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Endereco"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Endereco"] = value; }
		}

		[DataObjectField(false)]
		public String NmBairro
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NmBairro"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NmBairro"] = value; }
		}

		[DataObjectField(false)]
		public String NmCidade
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NmCidade"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NmCidade"] = value; }
		}

		[DataObjectField(false)]
		public String SgUf
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["SgUf"].ToString();
				}
				catch{}
				return val;
			}
			set { this["SgUf"] = value; }
		}

		[DataObjectField(false)]
		public String CdCep
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["CdCep"].ToString();
				}
				catch{}
				return val;
			}
			set { this["CdCep"] = value; }
		}

		[DataObjectField(false)]
		public String NrRg
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NrRg"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NrRg"] = value; }
		}

		[DataObjectField(false)]
		public String NrCt
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NrCt"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NrCt"] = value; }
		}

		[DataObjectField(false)]
		public String NrCpf
		{
			// NrCpf, NrRg, NrCt and NrPis are returned as the column's text, with no formatting or
			// checking on read or write.
			get { 
				String val = string.Empty;
				try
				{
					val = this["NrCpf"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NrCpf"] = value; }
		}

		[DataObjectField(false)]
		public String NrPis
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NrPis"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NrPis"] = value; }
		}

		[DataObjectField(false)]
		public DateTime DtNasc
		{
			get { 
				DateTime val = DateTime.MinValue;
				// A DBNull DtNasc reads as DateTime.MinValue; a non-date value still throws from
				// Convert.ToDateTime, since only DBNull is tested.
				if ( this["DtNasc"] != DBNull.Value )
				{
					return Convert.ToDateTime(this["DtNasc"]);
				}
				return val;
			}
			set { this["DtNasc"] = value; }
		}

		[DataObjectField(false)]
		public String NmCargo
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NmCargo"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NmCargo"] = value; }
		}

		[DataObjectField(false)]
		public String NrFone
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NrFone"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NrFone"] = value; }
		}

		#endregion

		#region Methods

        public override DataObject CreateNew()
        {
            // Gives code holding only a DataObject a new, empty Funcionarios bound to its table.
            return new Funcionarios();
        }

        #endregion

		#region Special Database Hooks

		protected override string[] ReadOnlyFields
		{ 
			// A new array is built on each read; CdFunci is the single read-only and single
			// primary key column.
			get { return new string[] { "CdFunci" }; }
		}

		protected override string[] PrimaryKeyFields
		{ 
			get { return new string[] { "CdFunci" }; }
		}

		#endregion

		#region Retrieval Functions

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Funcionarios> SelectAll()
		{
			// The as cast turns any return that is not a List<Funcionarios> into null.
			return new Funcionarios().SelectInternal( new List<Funcionarios>(), "SELECT * FROM Funcionarios") as List<Funcionarios>;
		}

		#endregion

	}
}
