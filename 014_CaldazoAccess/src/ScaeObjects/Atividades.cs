/*
 * Maps one row of the ATIVIDADES table onto typed properties through the inherited DataObject
 * indexer. Most columns are exposed as strings, including the numbered VrMatr, VrAula, Vr1Atraso
 * and Vr2Atraso groups from 1 to 6. DiaVcto and NrDiasAtraso are ints read without a DBNull check.
 * The long-id constructor loads a single row by CdAtividade, SelectAll loads the table into a
 * list, and the overrides supply a new instance and the CdAtividade key to the base class.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Access.ScaeObjects
{
	public class Atividades : DataObject
	{
		public Atividades() : base("Atividades")
		{
		}

		/// <summary>
		/// Calls the parameterless constructor first so the table name is set; an id of 12 gives
		/// "SELECT * FROM ATIVIDADES WHERE CdAtividade=12".
		/// </summary>
		public Atividades( long lngId ) : this()
		{
			string strSQL = string.Format("SELECT * FROM ATIVIDADES WHERE CdAtividade={0}", lngId);
			this.SelectInternal( strSQL );
		}

		#region Properties

		[DataObjectField(true)]
		public int CdAtividade
		{
			// DBNull here makes Convert.ToInt32 throw InvalidCastException; the text properties
			// below fall back to "" instead.
			get { return Convert.ToInt32(this["CdAtividade"]); }
			set { this["CdAtividade"] = value; }
		}

		[DataObjectField(false)]
		public String NmAtividade
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["NmAtividade"].ToString();
				}
				catch{}
				return val;
			}
			set { this["NmAtividade"] = value; }
		}

		[DataObjectField(false)]
		public String VrMatr1
		{
			get { 
				// A non-string column value is turned into text by its own ToString(), which for
				// numbers follows the current culture; DBNull gives "", and any exception is
				// swallowed, leaving "".
				String val = string.Empty;
				try
				{
					val = this["VrMatr1"].ToString();
				}
				catch{}
				return val;
			}
			// The string is passed to the indexer unconverted; no conversion to the column's type
			// is done here.
			set { this["VrMatr1"] = value; }
		}

		[DataObjectField(false)]
		public String VrAula1
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrAula1"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrAula1"] = value; }
		}

		[DataObjectField(false)]
		public String VrMatr2
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrMatr2"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrMatr2"] = value; }
		}

		[DataObjectField(false)]
		public String VrAula2
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrAula2"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrAula2"] = value; }
		}

		[DataObjectField(false)]
		public String VrMatr3
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrMatr3"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrMatr3"] = value; }
		}

		[DataObjectField(false)]
		public String VrAula3
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrAula3"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrAula3"] = value; }
		}

		[DataObjectField(false)]
		public String VrMatr4
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrMatr4"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrMatr4"] = value; }
		}

		
		[DataObjectField(false)]
		public String VrAula4
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrAula4"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrAula4"] = value; }
		}

		[DataObjectField(false)]
		public String VrMatr5
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrMatr5"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrMatr5"] = value; }
		}

		[DataObjectField(false)]
		public String VrAula5
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrAula5"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrAula5"] = value; }
		}

		[DataObjectField(false)]
		public String VrMatr6
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrMatr6"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrMatr6"] = value; }
		}

		[DataObjectField(false)]
		public String VrAula6
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["VrAula6"].ToString();
				}
				catch{}
				return val;
			}
			set { this["VrAula6"] = value; }
		}

		[DataObjectField(false)]
		public int DiaVcto
		{
			// Like the key, DiaVcto has no DBNull guard, so a row with no value throws; a stored
			// 10 reads as 10.
			get { return Convert.ToInt32(this["DiaVcto"]); }
			set { this["DiaVcto"] = value; }
		}

		[DataObjectField(false)]
		public int NrDiasAtraso
		{
			// As with DiaVcto, an empty NrDiasAtraso throws InvalidCastException rather than
			// returning 0.
			get { return Convert.ToInt32(this["NrDiasAtraso"]); }
			set { this["NrDiasAtraso"] = value; }
		}

		[DataObjectField(false)]
		public String Vr1Atraso1
		{
			get { 
				String val = string.Empty;
				try
				{
					// Each Vr1Atraso and Vr2Atraso property for 1 to 6 follows this pattern:
					// DBNull or an indexer failure yields "".
					val = this["Vr1Atraso1"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr1Atraso1"] = value; }
		}

		[DataObjectField(false)]
		public String Vr2Atraso1
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr2Atraso1"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr2Atraso1"] = value; }
		}

		[DataObjectField(false)]
		public String Vr1Atraso2
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr1Atraso2"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr1Atraso2"] = value; }
		}

		[DataObjectField(false)]
		public String Vr2Atraso2
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr2Atraso2"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr2Atraso2"] = value; }
		}

		[DataObjectField(false)]
		public String Vr1Atraso3
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr1Atraso3"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr1Atraso3"] = value; }
		}

		
		[DataObjectField(false)]
		public String Vr2Atraso3
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr2Atraso3"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr2Atraso3"] = value; }
		}

		[DataObjectField(false)]
		public String Vr1Atraso4
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr1Atraso4"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr1Atraso4"] = value; }
		}

		[DataObjectField(false)]
		public String Vr2Atraso4
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr2Atraso4"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr2Atraso4"] = value; }
		}

		[DataObjectField(false)]
		public String Vr1Atraso5
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr1Atraso5"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr1Atraso5"] = value; }
		}

		[DataObjectField(false)]
		public String Vr2Atraso5
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr2Atraso5"].ToString();
				}
				catch{}
				return val;
			}
			// Reads the column Vr2Atraso5 exactly as spelled; if the indexer throws for a renamed
			// column, the catch hides it and "" is returned.
			set { this["Vr2Atraso5"] = value; }
		}

		[DataObjectField(false)]
		public String Vr1Atraso6
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr1Atraso6"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr1Atraso6"] = value; }
		}

		[DataObjectField(false)]
		public String Vr2Atraso6
		{
			get { 
				String val = string.Empty;
				try
				{
					val = this["Vr2Atraso6"].ToString();
				}
				catch{}
				return val;
			}
			set { this["Vr2Atraso6"] = value; }
		}


		#endregion

		#region Methods

        /// <summary>
        /// Returns an empty Atividades bound to its table, for code that holds only a DataObject
        /// and needs another of this type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new Atividades();
        }

        #endregion

		#region Special Database Hooks

		protected override string[] ReadOnlyFields
		{ 
			// Each read builds a new one-element array; CdAtividade is also the only primary key
			// field below.
			get { return new string[] { "CdAtividade" }; }
		}

		protected override string[] PrimaryKeyFields
		{ 
			get { return new string[] { "CdAtividade" }; }
		}

		#endregion

		#region Retrieval Functions

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Atividades> SelectAll()
		{
			// The list from SelectInternal is cast with as, so a different return type yields null
			// rather than an exception.
			return new Atividades().SelectInternal( new List<Atividades>(), "SELECT * FROM ATIVIDADES") as List<Atividades>;
		}

		#endregion

	}
}
