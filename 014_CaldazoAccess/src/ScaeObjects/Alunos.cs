/*
 * Maps one row of the Alunos table onto typed properties, reading and writing each column by name
 * through the indexer inherited from DataObject. The parameterless constructor binds the instance
 * to the table. The long-id constructor builds a query on CdAluno and loads it through
 * SelectInternal. The static SelectAll loads the whole table into a list, and the CreateNew,
 * ReadOnlyFields and PrimaryKeyFields overrides hand the base class a fresh instance and the
 * CdAluno key.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Access.ScaeObjects
{
	public class Alunos : DataObject
	{
		public Alunos() : base("Alunos")
		{
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the table name is set before loading;
		/// an id of 7 gives "SELECT * FROM Alunos WHERE CdAluno=7".
		/// </summary>
		public Alunos( long lngId ) : this()
		{
			string strSQL = string.Format("SELECT * FROM Alunos WHERE CdAluno={0}", lngId);
			this.SelectInternal( strSQL );
		}
	
       #region Properties

		[DataObjectField(true)]
		public int CdAluno
		{
			// There is no null check here: a DBNull key makes Convert.ToInt32 throw
			// InvalidCastException, unlike the text getters below.
			get { return Convert.ToInt32(this["CdAluno"]); }
			set { this["CdAluno"] = value; }
		}

		[DataObjectField(false)]
		public String NmAluno
		{
			get { 
				String val = string.Empty;
				// A DBNull column yields an empty string, since DBNull.Value.ToString() returns
				// ""; any exception from the indexer, or a null value, is swallowed and also gives
				// "".
				try
				{
					val = this["NmAluno"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NmAluno"] = value; }
		}

		[DataObjectField(false)]
		public String NmPai
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NmPai"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NmPai"] = value; }
		}

		[DataObjectField(false)]
		public String NmMae
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NmMae"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NmMae"] = value; }
		}

		
		[DataObjectField(false)]
		public DateTime DtNasc
		{
			get { 
				DateTime val = DateTime.MinValue;
				// A DBNull DtNasc is returned as DateTime.MinValue, so callers must test for that
				// value rather than null; any other non-date value still throws from
				// Convert.ToDateTime.
				if ( this["DtNasc"] != DBNull.Value )
				{
					return Convert.ToDateTime(this["DtNasc"]);
				}
				return val;
			}
			set { this["DtNasc"] = value; }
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
		public DateTime DtExMed
		{
			get { 
				DateTime val = DateTime.MinValue;
				if ( this["DtExMed"] != DBNull.Value )
				{
					return Convert.ToDateTime(this["DtExMed"]);
				}
				return val;
			}
			set { this["DtExMed"] = value; }
		}

		[DataObjectField(false)]
		public String Obs
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Obs"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Obs"] = value; }
		}

		
		[DataObjectField(false)]
		public String NrMatr
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NrMatr"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NrMatr"] = value; }
		}

		[DataObjectField(false)]
		public String NrFoneCom
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NrFoneCom"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NrFoneCom"] = value; }
		}

		
		[DataObjectField(false)]
		public int IsMale
		{
			get { 
				// Reads the column spelled isMale; DBNull maps to 0, so an unset value and a
				// stored 0 read the same.
				if( this["isMale"] != DBNull.Value )
					return Convert.ToInt32(this["isMale"]);
				return 0;
			}
			set { this["isMale"] = value; }
		}

		[DataObjectField(false)]
		public String NrFoneCelu
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NrFoneCelu"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NrFoneCelu"] = value; }
		}

		
		[DataObjectField(false)]
		public String Email
		{
			get { 
				String val = string.Empty;
				try
				{
					// The property is backed by the column e_mail, not by a column named Email.
					val = this["e_mail"].ToString();
				}
				catch{}
				return val;
			}
			set { this["e_mail"] = value; }
		}

		#endregion

		#region Methods

        /// <summary>
        /// Returns an empty instance bound to the Alunos table, so code holding only a DataObject
        /// can make another Alunos.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new Alunos();
        }

        #endregion

		#region Special Database Hooks

		protected override string[] ReadOnlyFields
		{ 
			// A new array is built on each read; CdAluno is the only column listed, here and as
			// the primary key.
			get { return new string[] { "CdAluno" }; }
		}

		protected override string[] PrimaryKeyFields
		{ 
			get { return new string[] { "CdAluno" }; }
		}

		#endregion

		#region Retrieval Functions

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Alunos> SelectAll()
		{
			// The result of SelectInternal is cast with as, so a return that is not a List<Alunos>
			// comes back as null instead of throwing.
			return new Alunos().SelectInternal( new List<Alunos>(), "SELECT * FROM Alunos") as List<Alunos>;
		}

		#endregion
	}
}
