/*
 * Maps rows of the PRODUCT_HISTORY table onto typed properties that read and write the base
 * DataObject's column indexer, with ID as the only key and the only read-only column. The id
 * constructor loads one row by building its SELECT text. SelectAll and Insert are the static entry
 * points that the DataObject attributes expose to data binding. CreateNew lets the base class
 * create fresh instances of this type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
	public partial class ProductHistory : DataObject
	{
		public ProductHistory() : base( "PRODUCT_HISTORY", null)
		{
			
		}
		
		/// <summary>
		/// Chains to the parameterless constructor so the table name is set before the lookup runs;
		/// the id is formatted into the SQL text, and an empty parameter array is passed.
		/// </summary>
		public ProductHistory(long lngId) : this()
		{
			String sqlSelectString = String.Format("SELECT * FROM PRODUCT_HISTORY WHERE ID={0}", lngId);
			SelectInternal(sqlSelectString, new object[]{});
		}		
		
		/// <summary> "ID" column</summary>
		[DataObjectField(true)]
		public long Id
		{
			// Unlike the other columns, ID is read with Convert.ToInt64 and is given no fallback
			// value.
			get{ return Convert.ToInt64(this[ "ID" ]); }
			set{ this["ID"] = value; }
		}
		
		/// <summary> "PERSON_ID" column</summary>
		public long PersonId
		{
			get{ return DataConvert.ToInt64(this[ "person_id" ], 0); }
			set{ this[ "person_id" ] = value; }
		}
		
		/// <summary> "DEAL_ID" column</summary>
		public long DealId
		{
			get{ return DataConvert.ToInt64(this[ "deal_id" ], 0); }
			set{ this[ "deal_id" ] = value; }
		}
		
		/// <summary> "PRODUCT_ID" column</summary>
		public long ProductId
		{
			get{ return DataConvert.ToInt64(this[ "product_id" ], 0); }
			set{ this[ "product_id" ] = value; }
		}
		
		/// <summary> "EMPLOYEE_ID" column</summary>
		public long EmployeeId
		{
			get{ return DataConvert.ToInt64(this[ "employee_id" ], 0); }
			set{ this[ "employee_id" ] = value; }
		}
		
		/// <summary> "EXCLUSIVE_DEAL" column</summary>
		public int ExclusiveDeal
		{
			get{ return DataConvert.ToInt32(this[ "exclusive_deal" ], 0); }
			set{ this[ "exclusive_deal" ] = value; }
		}
		
		/// <summary> "PRODUCT_HISTORY_DATE" column</summary>
		public DateTime ProductHistoryDate
		{
			get{ return DataConvert.ToDateTime(this[ "product_history_date" ]); }
			set{ this[ "product_history_date" ] = value; }
		}
		
		/// <summary> "QUANTITY" column</summary>
		public decimal Quantity
		{
			get{ return DataConvert.ToDecimal(this[ "quantity" ], new decimal(), Int32.MaxValue); }
			set{ this[ "quantity" ] = value; }
		}
		
		/// <summary> "PREVIOUS_QUANTITY" column</summary>
		public decimal PreviousQuantity
		{
			get{ return DataConvert.ToDecimal(this[ "previous_quantity" ], new decimal(), Int32.MaxValue); }
			set{ this[ "previous_quantity" ] = value; }
		}
		
		
		public override DataObject CreateNew()
		{
			return new ProductHistory();
		}
		
		protected override string[] ReadOnlyFields
		{
			// A new array is built on every read; ID is both the only read-only field and the only
			// primary key field.
			get { return new []{ "ID" };}
		}
		
		/// <summary>
		/// It has to be implemented in the derivated classes
		/// because it could be changed acording to the production database structure
		/// </summary>
		protected override string[] PrimaryKeyFields
		{
			get{ return new string[]{ "ID" }; }
		}
		
		
		/// <summary>
		/// The fresh list is handed to SelectInternal to fill; the `as` cast yields null if the
		/// returned object is not a List&lt;ProductHistory&gt;.
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)] 
		public static List<ProductHistory> SelectAll() 
		{ 
			return new ProductHistory().SelectInternal(new List<ProductHistory>(), "SELECT * FROM PRODUCT_HISTORY") as List<ProductHistory>; 
		} 
		
		[DataObjectMethod(DataObjectMethodType.Insert)] 
		public static ProductHistory Insert(ProductHistory r) 
		{ 
			return (ProductHistory) r.Insert(); 
		} 
	}
}
