/*
 * Maps rows of REL_PURCHASE_PRODUCT, each linking a purchase to a product with a price, length,
 * description and renew flag, onto a DataObject with typed column properties. Static select,
 * insert, update and delete methods support attribute-based binding. Besides plain lookups by id
 * or purchase, the class builds report queries that join purchase, rel_purchase_product and
 * product. These queries keep only purchases whose status is Constants.EnumPurchaseStatus.PAGO,
 * filter by the month or year of paymant_date and optionally by company, and sum length and price
 * times length per product. Some report methods then rework the DataSet in memory, either
 * appending a Total row or folding a product's renew and non-renew rows into one row.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System;

namespace SoftwareERP.Lib.DataObjects
{
	/// <summary>
	/// Objeto que representa a tabela REL_PURCHASE_PRODUCT
	/// </summary>
	 [DataObject(true)]
	public class RelPurchaseProduct : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
		/// <summary>
		/// Construtor defaut da classe RelPurchaseProduct
		/// </summary>
		public RelPurchaseProduct():base("REL_PURCHASE_PRODUCT",null)
		{
		}
		/// <summary>
		/// SQL que seleciona todos RelPurchaseProduct
		/// </summary>
		 [DataObjectMethod(DataObjectMethodType.Select)]
			 public static DataSet SelectAll()
		{
			// Returns every column of every row, in no set order.
			DataSet objDataSet = SoftwareErpDataObjectRow.DataSource("select * from Rel_Purchase_Product");
			return objDataSet;
		}
		 
		 #region Campos
		/// <summary>
		 /// ID (long)
		 /// </summary>
		 public long ID
		 {
		 	get {return Convert.ToInt64(this["ID"]);}
		 	set {this["ID"] = value;}
		 }

		/// <summary>
		 /// PRODUCT_ID (long)
		 /// </summary>
		 public long ProductID
		 {
		 	get {return Convert.ToInt64(this["product_id"]);}
		 	set {this["product_id"] = value;}
		 }
		/// <summary>
		 /// PRICE (decimal)
		 /// </summary>
		 public decimal Price
		 {
		 	// Convert.ToDecimal throws on DBNull; Description is the only property here that
		 	// guards against an empty column.
		 	get {return Convert.ToDecimal(this["price"]);}
		 	set {this["price"] = value;}
		 }
		/// <summary>
		 /// DESCRIPTION (string)
		 /// </summary>
		 public string Description
		 {
		 	get 
			{
				// The null check keeps ToString from being called on a null reference, so both
				// null and DBNull yield an empty string.
				if( this["description"] == null || this["description"] == System.DBNull.Value )
                {
                    return string.Empty;
                }
                else
                {
                    return this["description"].ToString();
                }
		 	}
		 	set {this["description"] = value;}
		 }
		/// <summary>
		 /// PURCHASE_ID (long)
		 /// </summary>
		 public long PurchaseID
		 {
		 	get {return Convert.ToInt64(this["purchase_id"]);}
		 	set {this["purchase_id"] = value;}
		 }
		/// <summary>
		 /// LENGTH (long)
		 /// </summary>
		 public long Length
		 {
		 	get {return Convert.ToInt64(this["length"]);}
		 	set {this["length"] = value;}
		 }
		/// <summary>
		 /// RENEW (bool)
		 /// </summary>
		 public bool Renew
		 {
		 	// Convert.ToBoolean throws on DBNull, which is why the average reports replace a
		 	// DBNull renew with false before converting.
		 	get {return Convert.ToBoolean(this["renew"]);}
		 	set {this["renew"] = value;}
		 }
		#endregion
		/// <summary>
		/// Override of the base factory that yields a blank RelPurchaseProduct.
		/// </summary>
		public override DataObject CreateNew()
		{
			return new RelPurchaseProduct();
		}
		/// <summary>
		/// Campos que são somente leitura na classe RelPurchaseProduct
		/// </summary>
		protected override string[] ReadOnlyFields { get { return new string[] {"ID"}; } }
		/// <summary>
		/// Campos que são chave primária na classe RelPurchaseProduct
		/// </summary>
		protected override string[] PrimaryKeyFields { get { return new string[] {"ID"}; } }
		
		/// <summary>
		/// Retorna uma instância de RelPurchaseProduct pelo ID
		/// </summary>
		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static List<RelPurchaseProduct> SelectByID(long lngID)
		 {
		 	string strSQL = "select * from Rel_Purchase_Product where id=?";
		 	// A throwaway instance fills the list passed in; the as cast yields null if the result
		 	// is not that list type.
		 	return new RelPurchaseProduct().SelectInternal(new List<RelPurchaseProduct>(),strSQL,lngID) as List<RelPurchaseProduct>;
		}
		
		/// <summary>
		/// Retorna uma instância de RelPurchaseProduct pelo ID
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		 public static List<RelPurchaseProduct> SelectByObject(object objRelPurchaseProduct)
		 {
		 	string strSQL = "select * from Rel_Purchase_Product where id=?";
		 	// Convert.ToInt64 turns a boxed number or numeric string into the id, and turns a null
		 	// object into 0.
		 	return new RelPurchaseProduct().SelectInternal(new List<RelPurchaseProduct>(),strSQL,Convert.ToInt64(objRelPurchaseProduct)) as List<RelPurchaseProduct>;
		}

		
		/// <summary>
		/// Procura um RelPurchaseProduct
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectByFind(string strFindExpression)
		{
			//Definição do Array de Campos subscritiveis para a busca
			string [] arrFields = new string [] {"prod.name"};
			// The inner joins drop link rows whose product or purchase is missing, even though no
			// purchase column is selected; rpp.* adds every link column after product_name.
			string strWhereClause = "select prod.name as product_name, rpp.* from rel_purchase_product rpp inner join product prod on(prod.id = rpp.product_id) inner join purchase purc on(purc.id = rpp.purchase_id)";

			// The search condition covers only the product name, and SQLFormat.SuperLike builds it
			// from the find expression.
			strWhereClause += " where " + SQLFormat.SuperLike(arrFields,strFindExpression,SQLFormat.EnumSQLLogic.AND);
				
			strWhereClause += " order by prod.name ";
			return SoftwareErpDataObjectRow.DataSource(strWhereClause);
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectByPurchaseID(long lngPurchaseID)
		{
			// Uses the same joins as SelectByFind, adds the product's tax_name, filters to one
			// purchase by the ? parameter, and orders by product name.
			string strWhereClause = "select prod.name as product_name,prod.tax_name as product_tax_name, rpp.* from rel_purchase_product rpp inner join product prod on(prod.id = rpp.product_id) inner join purchase purc on(purc.id = rpp.purchase_id)";
			strWhereClause += " where purc.id = ?";
			strWhereClause += " order by prod.name ";
			DataSet dtsInvoiceProduct = SoftwareErpDataObjectRow.DataSource (strWhereClause, lngPurchaseID);
			return dtsInvoiceProduct;
		}

		
		

		/// <summary>
		/// Update
		/// </summary>
		/// <param name="objRelPurchaseProduct"></param>
		 [DataObjectMethod(DataObjectMethodType.Update)]
		 public static void Update(RelPurchaseProduct objRelPurchaseProduct)
		 {
			objRelPurchaseProduct.Update();
		}

		/// <summary>
		/// Insert
		/// </summary>
		/// <param name="objRelPurchaseProduct"></param>
		
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static void Insert(RelPurchaseProduct objRelPurchaseProduct)
		{
			objRelPurchaseProduct.Insert();
		}
		/// <summary>
		/// Delete
		/// </summary>
		/// <param name="objRelPurchaseProduct"></param>
		
		 [DataObjectMethod(DataObjectMethodType.Delete)]
		 public static void Delete(RelPurchaseProduct objRelPurchaseProduct)
		 {
		 	objRelPurchaseProduct.Delete();
		 }

		 /// <summary>
		 /// Internal, list-returning counterpart of SelectByPurchaseID. It has no join, so the
		 /// objects carry only rel_purchase_product columns and include rows whose product is
		 /// missing.
		 /// </summary>
		 internal static List<RelPurchaseProduct> SelectByPurchase (long lngPurchaseID)
		 {
		 	string strSQL = "select rpp.* from rel_purchase_product rpp "; 
		 	strSQL += " where rpp.purchase_id=?";
		 	 	
		 	return new RelPurchaseProduct().SelectInternal(new List<RelPurchaseProduct>(), strSQL, lngPurchaseID) as List<RelPurchaseProduct>;
		 }

		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static DataSet SelectTotalLength(long lngCompanyID, int intMonth, int intYear)
		 {
             // Sums length per product over paid purchases whose paymant_date falls in the given
             // month and year. Grouping also by prod.id keeps two products that share a name
             // apart, so one name can appear twice.
             string strSQL = "select prod.name as prod_name, SUM(rpp.length) as total_length";
			 strSQL += " from purchase p inner join rel_purchase_product rpp on p.id = rpp.purchase_id";
			 strSQL += "                 inner join product prod on prod.id = rpp.product_id";
			 strSQL += " where";
			 // A company id of -1 drops the company filter. Any other id is appended as a literal
			 // followed by "and", so the WHERE still reads correctly; 7 gives "where p.company_id
			 // = 7 and EXTRACT(...)".
			 if (lngCompanyID != -1)
				 strSQL += " p.company_id = " + lngCompanyID + " and ";
			 strSQL += " EXTRACT(MONTH FROM (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ?";
			 strSQL += " AND p.status=?";
			 strSQL += " group by prod.name, prod.id";
			 strSQL += " order by prod.name";


            // Values bind in placeholder order: month, then year, then the paid status cast to
            // int.
            return SoftwareErpDataObjectRow.DataSource(strSQL, intMonth, intYear, (int)Constants.EnumPurchaseStatus.PAGO);
		 }

		 /// <summary>
		 /// Year-only form of the query above, with the year and the paid status as its two
		 /// parameters.
		 /// </summary>
		 public static DataSet SelectTotalLength(long lngCompanyID, int intYear)
		 {
			 string strSQL = "select prod.name as prod_name, SUM(rpp.length) as total_length";
			 strSQL += " from purchase p inner join rel_purchase_product rpp on p.id = rpp.purchase_id";
			 strSQL += "                 inner join product prod on prod.id = rpp.product_id";
			 strSQL += " where";
			 if (lngCompanyID != -1)
				 strSQL += " p.company_id = " + lngCompanyID + " and ";
			 strSQL += " EXTRACT(YEAR from (p.paymant_date)) = ?";
			 strSQL += " AND p.status=?";
			 strSQL += " group by prod.name, prod.id";
			 strSQL += " order by prod.name";

			 return SoftwareErpDataObjectRow.DataSource(strSQL, intYear, (int)Constants.EnumPurchaseStatus.PAGO);
		 }

		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static DataSet SelectProductTotalValue(long lngCompanyID, int intMonth, int intYear)
		 {
			 // intDays is the divisor for the daily averages. It is the full month length, or
			 // today's day number when the requested month and year are the current ones; asking
			 // for the current 30-day month on its 12th day divides by 12.
			 int intDays = DateTime.DaysInMonth(intYear, intMonth);
			 
			 if (DateTime.Now.Month == intMonth)
				 if (DateTime.Now.Year == intYear)
					 intDays = DateTime.Now.Day;

			 // intDays is spliced into the SQL text. average_daily is summed length over those
			 // days, and average_daily_value multiplies it by the catalogue prod.price, not the
			 // line's rpp.price.
			 string strSQL = "select prod.name as prod_name, SUM(rpp.price * rpp.length) as total_value, sum(rpp.length)/" + intDays + " as average_daily, sum(rpp.length)/" + intDays + " *prod.price as average_daily_value";
			 strSQL += " from purchase p inner join rel_purchase_product rpp on p.id = rpp.purchase_id";
			 strSQL += "                 inner join product prod on prod.id = rpp.product_id";
			 strSQL += " where";
             if (lngCompanyID != -1)
				 strSQL += " p.company_id = " + lngCompanyID + " and ";
			 strSQL += " EXTRACT(MONTH FROM (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ?";
			 strSQL += " AND p.status=?";
			 // Grouping by prod.price as well as prod.name lets prod.price appear outside an
			 // aggregate in the select list.
			 strSQL += " group by prod.price, prod.name";
			 strSQL += " order by prod.name";

			 DataSet ds = SoftwareErpDataObjectRow.DataSource(strSQL, intMonth, intYear, (int)Constants.EnumPurchaseStatus.PAGO);

			 decimal dclTotal = 0;
			 decimal dclAverageDaily = 0;
			 decimal dclAverageDailyValue = 0;
			 
			 // Sums the three aggregates for the Total row; with no matching rows the loop does
			 // nothing and the Total row holds zeros.
			 foreach (DataRow row in ds.Tables[0].Rows)
			 {
				 dclTotal += Convert.ToDecimal(row["total_value"]);
				 dclAverageDaily += Convert.ToDecimal(row["average_daily"]);
				 dclAverageDailyValue += Convert.ToDecimal(row["average_daily_value"]);
			 }

			 // The Total row goes last, after the ordered product rows, and its other columns stay
			 // empty. Two rows with total_value 10 and 15 give a Total of 25.
			 DataRow rw = ds.Tables[0].NewRow();
			 rw["prod_name"] = "Total";
			 rw["total_value"] = dclTotal;
			 rw["average_daily"] = dclAverageDaily;
			 rw["average_daily_value"] = dclAverageDailyValue; ;
			 ds.Tables[0].Rows.Add(rw);

			 return ds;
		 }

		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static DataSet SelectProductTotalValue(long lngCompanyID, int intYear)
		 {
			 // Divisor for the yearly figures: 366 when the year divides by 4, otherwise 365,
			 // replaced by today's day of year when the year is the current one. A year divisible
			 // by 4 that is not the current year uses 366.
			 int intDays = 365;

			 if (intYear % 4 == 0)
				 intDays = 366;

			 if (DateTime.Now.Year == intYear)
				 intDays = DateTime.Now.DayOfYear;

			 // Same select as the monthly version, so average_daily is still a per-day figure,
			 // here spread over the days counted in the year.
			 string strSQL = "select prod.name as prod_name, SUM(rpp.price * rpp.length) as total_value, sum(rpp.length)/" + intDays + " as average_daily, sum(rpp.length)/" + intDays + " *prod.price as average_daily_value";
			 strSQL += " from purchase p inner join rel_purchase_product rpp on p.id = rpp.purchase_id";
			 strSQL += "                 inner join product prod on prod.id = rpp.product_id";
			 strSQL += " where";
			 if (lngCompanyID != -1)
				 strSQL += " p.company_id = " + lngCompanyID + " and ";
			 strSQL += " EXTRACT(YEAR from (p.paymant_date)) = ?";
			 strSQL += " AND p.status=?";
			 strSQL += " group by prod.price, prod.name";
			 strSQL += " order by prod.name";

			 DataSet ds = SoftwareErpDataObjectRow.DataSource(strSQL, intYear, (int)Constants.EnumPurchaseStatus.PAGO);

			 decimal dclTotal = 0;
			 decimal dclAverageDaily = 0;
			 decimal dclAverageDailyValue = 0;

			 foreach (DataRow row in ds.Tables[0].Rows)
			 {
				 dclTotal += Convert.ToDecimal(row["total_value"]);
				 dclAverageDaily += Convert.ToDecimal(row["average_daily"]);
				 dclAverageDailyValue += Convert.ToDecimal(row["average_daily_value"]);
			 }

			 // Appends the Total row exactly as in the monthly overload.
			 DataRow rw = ds.Tables[0].NewRow();
			 rw["prod_name"] = "Total";
			 rw["total_value"] = dclTotal;
			 rw["average_daily"] = dclAverageDaily;
			 rw["average_daily_value"] = dclAverageDailyValue; ;
			 ds.Tables[0].Rows.Add(rw);

			 return ds;
			 
		 }

		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static DataSet SelectTotalValue(long lngCompanyID, int intYear)
		 {

			 // Returns one row per product per payment month with the summed line value, and
			 // month_date holds the month number from 1 to 12. This query has no averages and no
			 // Total row.
			 string strSQL = "select prod.name as prod_name, SUM(rpp.price * rpp.length) as total_value, EXTRACT(MONTH from (p.paymant_date)) as month_date";
			 strSQL += " from purchase p inner join rel_purchase_product rpp on p.id = rpp.purchase_id";
			 strSQL += "                 inner join product prod on prod.id = rpp.product_id";
			 strSQL += " where";
			 if (lngCompanyID != -1)
				 strSQL += " p.company_id = " + lngCompanyID + " and ";
			 strSQL += " EXTRACT(YEAR from (p.paymant_date)) = ?";
			 strSQL += " AND p.status=?";
			 // The month expression is repeated in GROUP BY and ORDER BY, so rows come out by
			 // product name and then by month.
			 strSQL += " group by prod.price, prod.name, EXTRACT(MONTH from (p.paymant_date))";
			 strSQL += " order by prod.name, EXTRACT(MONTH from (p.paymant_date))";

			 return SoftwareErpDataObjectRow.DataSource(strSQL, intYear, (int)Constants.EnumPurchaseStatus.PAGO);
		 }

		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static DataSet SelectTotalValueAverage(long lngCompanyID, int intMonth, int intYear)
		 {
             // Same divisor rule as SelectProductTotalValue: the month length, or today's day for
             // the current month.
             int intDays = DateTime.DaysInMonth(intYear, intMonth);

			 if (DateTime.Now.Month == intMonth)
				 if (DateTime.Now.Year == intYear)
					 intDays = DateTime.Now.Day;

             // p.discount is subtracted from each line's price times length before summing.
             // Grouping also by rpp.renew means one product can yield up to three rows, for renew
             // true, false and null.
             string strSQL = "select prod.id as prod_id, rpp.renew, prod.name as prod_name, SUM(rpp.price * rpp.length - p.discount) as total_value, sum(rpp.length)/" + intDays + " as average_daily, sum(rpp.length)/" + intDays + " *prod.price as average_daily_value";
			 strSQL += " from purchase p inner join rel_purchase_product rpp on p.id = rpp.purchase_id";
			 strSQL += "                 inner join product prod on prod.id = rpp.product_id";
			 strSQL += " where";
             if (lngCompanyID != -1)
				 strSQL += " p.company_id = " + lngCompanyID + " and ";
			 strSQL += " EXTRACT(MONTH FROM (p.paymant_date)) = ? and EXTRACT(YEAR from (p.paymant_date)) = ?";
			 strSQL += " AND p.status=?";
			 strSQL += " group by prod.price, prod.name, rpp.renew, prod_id";
			 strSQL += " order by prod.name";

			 DataSet ds = SoftwareErpDataObjectRow.DataSource(strSQL, intMonth, intYear, (int)Constants.EnumPurchaseStatus.PAGO);

			 // Columns added without a type hold strings, which is why the values below are
			 // written as n2-formatted text and read back through Convert.ToDecimal.
			 ds.Tables[0].Columns.Add("new_total_value");
			 ds.Tables[0].Columns.Add("new_average_daily");
			 ds.Tables[0].Columns.Add("new_average_daily_value");

			 ds.Tables[0].Columns.Add("renew_total_value");
			 ds.Tables[0].Columns.Add("renew_average_daily");
			 ds.Tables[0].Columns.Add("renew_average_daily_value");


			 // rwLast is the first row seen for the current product and lngLastProdID is its id.
			 // The merge only folds together rows that arrive next to each other, which the ORDER
			 // BY on prod.name arranges.
			 DataRow rwLast = null;
			 long lngLastProdID = -1;
			 foreach (DataRow row in ds.Tables[0].Rows)
			 {
				// A null renew becomes false, so those rows count as new purchases.
				if(row["renew"] == System.DBNull.Value)
					row["renew"] = false;

				// On a product's first row, its figures go into either the renew or the new
				// columns, the other set is zeroed, and the row becomes rwLast for the rows that
				// follow.
				if (Convert.ToInt64(row["prod_id"]) != lngLastProdID)
				{
					//atribuir os valores normalmente
					if(Convert.ToBoolean(row["renew"]))
					{
						row["renew_total_value"] = Convert.ToDecimal(row["total_value"]).ToString("n2");
						row["renew_average_daily"] = Convert.ToDecimal(row["average_daily"]).ToString("n2");
						row["renew_average_daily_value"] = Convert.ToDecimal(row["average_daily_value"]).ToString("n2");

						//Zerar os demais
						row["new_total_value"] = 0;
						row["new_average_daily"] = 0;
						row["new_average_daily_value"] = 0;
					}
					else
					{
						row["new_total_value"] = Convert.ToDecimal(row["total_value"]).ToString("n2");
						row["new_average_daily"] = Convert.ToDecimal(row["average_daily"]).ToString("n2");
						row["new_average_daily_value"] = Convert.ToDecimal(row["average_daily_value"]).ToString("n2");

						//Zerar os demais
						row["renew_total_value"] = 0;
						row["renew_average_daily"] = 0;
						row["renew_average_daily_value"] = 0;



					}
					lngLastProdID = Convert.ToInt64(row["prod_id"]);
					rwLast = row;
				}
				else
				{
					//Atribuir o valor
					if (Convert.ToBoolean(row["renew"]))
					{
						// A later renew row writes its figures into rwLast's renew columns and
						// replaces whatever was there.
						rwLast["renew_total_value"] = Convert.ToDecimal(row["total_value"]).ToString("n2");
						rwLast["renew_average_daily"] = Convert.ToDecimal(row["average_daily"]).ToString("n2");
						rwLast["renew_average_daily_value"] = Convert.ToDecimal(row["average_daily_value"]).ToString("n2");


					}
					else
					{
						// A later non-renew row adds onto rwLast's new columns, so a null-renew
						// row and a false row for the same product are summed.
						rwLast["new_total_value"] =  (Convert.ToDecimal(row["total_value"]) + Convert.ToDecimal(rwLast["new_total_value"])).ToString("n2");
						rwLast["new_average_daily"] = (Convert.ToDecimal(row["average_daily"]) + Convert.ToDecimal(rwLast["new_average_daily"])).ToString("n2");
						rwLast["new_average_daily_value"] = (Convert.ToDecimal(row["average_daily_value"]) + Convert.ToDecimal(rwLast["new_average_daily_value"])).ToString("n2");
					}
					// rwLast's totals are rebuilt as new plus renew. A false row of 100 followed
					// by a true row of 40 leaves total_value 140, with new_total_value 100.00 and
					// renew_total_value 40.00.
					rwLast["total_value"] = Convert.ToDecimal(rwLast["new_total_value"]) + Convert.ToDecimal(rwLast["renew_total_value"]);
					rwLast["average_daily"] =  Convert.ToDecimal(rwLast["new_average_daily"]) + Convert.ToDecimal(rwLast["renew_average_daily"]);
					rwLast["average_daily_value"] = Convert.ToDecimal(rwLast["new_average_daily_value"]) + Convert.ToDecimal(rwLast["renew_average_daily_value"]);
					// Marks the folded-in row for deletion, so each product keeps one row carrying
					// the combined figures.
					row.Delete();
				}
			 }
			 
			 return ds;
		 }

		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static DataSet SelectTotalValueAverage(long lngCompanyID, int intYear)
		 {
			 // Same yearly divisor rule as the other yearly overload: 366 or 365, or today's day
			 // of year for the current year.
			 int intDays = 365;

			 if (intYear % 4 == 0)
				 intDays = 366;

			 if (DateTime.Now.Year == intYear)
				 intDays = DateTime.Now.DayOfYear;

             // Same as the monthly version but over a whole year. The average_monthly columns are
             // still summed length divided by intDays, a day count.
             string strSQL = "select prod.id as prod_id, rpp.renew, prod.name as prod_name, SUM(rpp.price * rpp.length - p.discount) as total_value, sum(rpp.length)/" + intDays + " as average_monthly, sum(rpp.length)/" + intDays + " *prod.price as average_monthly_value";
			 strSQL += " from purchase p inner join rel_purchase_product rpp on p.id = rpp.purchase_id";
			 strSQL += "                 inner join product prod on prod.id = rpp.product_id";
			 strSQL += " where";
			 if (lngCompanyID != -1)
				 strSQL += " p.company_id = " + lngCompanyID + " and ";
			 strSQL += " EXTRACT(YEAR from (p.paymant_date)) = ?";
			 strSQL += " AND p.status=?";
			 strSQL += " group by prod.price, prod.name, rpp.renew, prod_id";
			 strSQL += " order by prod.name";

			 DataSet ds = SoftwareErpDataObjectRow.DataSource(strSQL, intYear, (int)Constants.EnumPurchaseStatus.PAGO);

			 // String columns again, named for the monthly aliases, which the merge below reads
			 // and writes.
			 ds.Tables[0].Columns.Add("new_total_value");
			 ds.Tables[0].Columns.Add("new_average_monthly");
			 ds.Tables[0].Columns.Add("new_average_monthly_value");

			 ds.Tables[0].Columns.Add("renew_total_value");
			 ds.Tables[0].Columns.Add("renew_average_monthly");
			 ds.Tables[0].Columns.Add("renew_average_monthly_value");


			 DataRow rwLast = null;
			 long lngLastProdID = -1;
			 // Performs the same adjacent-row merge as the monthly overload, keyed on prod_id with
			 // rwLast as the surviving row.
			 foreach (DataRow row in ds.Tables[0].Rows)
			 {
				 if (row["renew"] == System.DBNull.Value)
					 row["renew"] = false;

				 if (Convert.ToInt64(row["prod_id"]) != lngLastProdID)
				 {
					 //atribuir os valores normalmente
					 if (Convert.ToBoolean(row["renew"]))
					 {
						 row["renew_total_value"] = Convert.ToDecimal(row["total_value"]).ToString("n2");
						 row["renew_average_monthly"] = Convert.ToDecimal(row["average_monthly"]).ToString("n2");
						 row["renew_average_monthly_value"] = Convert.ToDecimal(row["average_monthly_value"]).ToString("n2");

						 //Zerar os demais
						 row["new_total_value"] = 0;
						 row["new_average_monthly"] = 0;
						 row["new_average_monthly_value"] = 0;
					 }
					 else
					 {
						 row["new_total_value"] = Convert.ToDecimal(row["total_value"]).ToString("n2");
						 row["new_average_monthly"] = Convert.ToDecimal(row["average_monthly"]).ToString("n2");
						 row["new_average_monthly_value"] = Convert.ToDecimal(row["average_monthly_value"]).ToString("n2");

						 //Zerar os demais
						 row["renew_total_value"] = 0;
						 row["renew_average_monthly"] = 0;
						 row["renew_average_monthly_value"] = 0;



					 }
					 lngLastProdID = Convert.ToInt64(row["prod_id"]);
					 rwLast = row;
				 }
				 else
				 {
					 //Atribuir o valor
					 if (Convert.ToBoolean(row["renew"]))
					 {
						 // A later renew row replaces rwLast's renew figures.
						 rwLast["renew_total_value"] = Convert.ToDecimal(row["total_value"]).ToString("n2");
						 rwLast["renew_average_monthly"] = Convert.ToDecimal(row["average_monthly"]).ToString("n2");
						 rwLast["renew_average_monthly_value"] = Convert.ToDecimal(row["average_monthly_value"]).ToString("n2");


					 }
					 else
					 {
						 // A later non-renew row accumulates into rwLast's new figures.
						 rwLast["new_total_value"] = (Convert.ToDecimal(row["total_value"]) + Convert.ToDecimal(rwLast["new_total_value"])).ToString("n2");
						 rwLast["new_average_monthly"] = (Convert.ToDecimal(row["average_monthly"]) + Convert.ToDecimal(rwLast["new_average_monthly"])).ToString("n2");
						 rwLast["new_average_monthly_value"] = (Convert.ToDecimal(row["average_monthly_value"]) + Convert.ToDecimal(rwLast["new_average_monthly_value"])).ToString("n2");
					 }
					 // Recomputes the surviving row's totals as new plus renew.
					 rwLast["total_value"] = Convert.ToDecimal(rwLast["new_total_value"]) + Convert.ToDecimal(rwLast["renew_total_value"]);
					 rwLast["average_monthly"] = Convert.ToDecimal(rwLast["new_average_monthly"]) + Convert.ToDecimal(rwLast["renew_average_monthly"]);
					 rwLast["average_monthly_value"] = Convert.ToDecimal(rwLast["new_average_monthly_value"]) + Convert.ToDecimal(rwLast["renew_average_monthly_value"]);
					 // Marks the folded row for deletion.
					 row.Delete();
				 }
			 }

			 return ds;
		 }

		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static List<RelPurchaseProduct> Select(long purchaseId)
		 {
		 	// Reads the same rows as the internal SelectByPurchase, selecting from the table
		 	// directly by purchase_id.
		 	string strSQL = "select * from Rel_Purchase_Product where purchase_id=?";
            return new RelPurchaseProduct().SelectInternal(new List<RelPurchaseProduct>(), strSQL, purchaseId) as List<RelPurchaseProduct>;
		 }
	}
}
