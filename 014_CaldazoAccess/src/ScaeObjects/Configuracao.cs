/*
 * Maps rows of the Configuracao table to typed properties keyed by NmEmpresa. Each property reads
 * and writes one column through the base indexer and converts the value on read. An instance is
 * built empty, or is loaded by the string constructor through a parameterized select, while
 * SelectAll loads every row into a list. The base class learns the key through two overridden
 * hooks, which list NmEmpresa as both the primary key and read-only, and it gets blank instances
 * through CreateNew.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Access.ScaeObjects
{
	public class Configuracao : DataObject
	{
		/// <summary>
		/// Passes the base the same name that the queries below use as their table.
		/// </summary>
		public Configuracao() : base("Configuracao")
		{
		}

		public Configuracao( string strId ) : this()
		{
			// SelectInternal fills the ? placeholder with strId by position, so the key value is
			// not spliced into the SQL text.
			string strSQL = "SELECT * FROM Configuracao WHERE NmEmpresa=?";
			this.SelectInternal( strSQL, strId );
		}

       #region Properties

		/// <summary>
		/// A true argument marks NmEmpresa as the key for data-binding tools, matching
		/// PrimaryKeyFields below.
		/// </summary>
		[DataObjectField(true)]
		public String NmEmpresa
		{
			// Convert.ToString turns a null or DBNull column into an empty string, so string
			// getters never return null.
			get { return Convert.ToString(this["NmEmpresa"]); }
			set { this["NmEmpresa"] = value; }
		}

		[DataObjectField(false)]
		public String NmEndereco
		{
			get { return Convert.ToString(this["NmEndereco"]); }
			set { this["NmEndereco"] = value; }
		}

		[DataObjectField(false)]
		public String NmBairro
		{
			get { return Convert.ToString(this["NmBairro"]); }
			set { this["NmBairro"] = value; }
		}

		[DataObjectField(false)]
		public String NmCidade
		{
			get { return Convert.ToString(this["NmCidade"]); }
			set { this["NmCidade"] = value; }
		}

		[DataObjectField(false)]
		public String SgUf
		{
			get { return Convert.ToString(this["SgUf"]); }
			set { this["SgUf"] = value; }
		}

		[DataObjectField(false)]
		public String NrCGC
		{
			get { return Convert.ToString(this["NrCGC"]); }
			set { this["NrCGC"] = value; }
		}

		[DataObjectField(false)]
		public int NrDiasExMed
		{
			// Convert.ToInt32 gives 0 for null but throws InvalidCastException for DBNull, so
			// integer getters fail on NULL database values.
			get { return Convert.ToInt32(this["NrDiasExMed"]); }
			set { this["NrDiasExMed"] = value; }
		}

		[DataObjectField(false)]
		public int NrEmpresa
		{
			get { return Convert.ToInt32(this["NrEmpresa"]); }
			set { this["NrEmpresa"] = value; }
		}

		[DataObjectField(false)]
		public int UltMens
		{
			get { return Convert.ToInt32(this["UltMens"]); }
			set { this["UltMens"] = value; }
		}

		[DataObjectField(false)]
		public String NmFantasia
		{
			get { return Convert.ToString(this["NmFantasia"]); }
			set { this["NmFantasia"] = value; }
		}

		[DataObjectField(false)]
		public String CdCep
		{
			get { return Convert.ToString(this["CdCep"]); }
			set { this["CdCep"] = value; }
		}

		[DataObjectField(false)]
		public String NrFone
		{
			get { return Convert.ToString(this["NrFone"]); }
			set { this["NrFone"] = value; }
		}

		[DataObjectField(false)]
		public int Versao
		{
			get { return Convert.ToInt32(this["Versao"]); }
			set { this["Versao"] = value; }
		}

		[DataObjectField(false)]
		public int ImpDefault
		{
			get { return Convert.ToInt32(this["ImpDefault"]); }
			set { this["ImpDefault"] = value; }
		}

		[DataObjectField(false)]
		public int ImpRecibo
		{
			get { return Convert.ToInt32(this["ImpRecibo"]); }
			set { this["ImpRecibo"] = value; }
		}

		[DataObjectField(false)]
		public int Papel
		{
			get { return Convert.ToInt32(this["Papel"]); }
			set { this["Papel"] = value; }
		}

		[DataObjectField(false)]
		public String mensagem1
		{
			get { return Convert.ToString(this["mensagem1"]); }
			set { this["mensagem1"] = value; }
		}

		[DataObjectField(false)]
		public String mensagem2
		{
			get { return Convert.ToString(this["mensagem2"]); }
			set { this["mensagem2"] = value; }

		}
		#endregion

		#region Methods

		public override DataObject CreateNew()
        {
            // Returns a blank instance from the parameterless constructor, tied to the table name
            // but holding no row.
            return new Configuracao();
        }

        #endregion

		#region Special Database Hooks

		protected override string[] ReadOnlyFields
		{ 
			// Builds a new array on each read, so callers cannot change the list the base class
			// sees.
			get { return new string[] { "NmEmpresa" }; }
		}

		protected override string[] PrimaryKeyFields
		{ 
			get { return new string[] { "NmEmpresa" }; }
		}

		#endregion

		#region Retrieval Functions

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<Configuracao> SelectAll()
		{
			// The as cast yields null rather than throwing if SelectInternal returns something
			// other than a List<Configuracao>.
			return new Configuracao().SelectInternal( new List<Configuracao>(), "SELECT * FROM Configuracao") as List<Configuracao>;
		}

		#endregion
	}

}
