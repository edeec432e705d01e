/*
 * Maps rows of the employee table onto an object whose typed properties read and write named
 * column values through the base DataObject indexer. The ComponentModel DataObject attributes mark
 * static methods for select, insert, update and delete binding. The select methods return either
 * DataSets from SoftwareErpDataObjectRow.DataSource or lists of Employee filled by SelectInternal
 * on a throwaway instance. The write methods forward to the instance's own Insert, Update and
 * Delete. Two selects prepend a row with id -1, and CheckLogin looks up a single row by an email
 * condition and a bound password.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
	/// <summary>
	/// Objeto que representa a tabela EMPLOYEE
	/// </summary>
	 [DataObject(true)]
	public class Employee : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
	{
		/// <summary>
		/// Construtor defaut da classe Employee
		/// </summary>
		public Employee():base("Employee",null)
		{
		}
		/// <summary>
		/// Construtor da classe Employee que recebe como parâmetro o ID do Employee
		/// </summary>
		/// <param name="lngEmployeeID"></param>
		public Employee(long lngEmployeeID):this()
		{
			// Passes lngEmployeeID as the value for the single ? placeholder; this overload runs
			// on the instance itself, unlike the list-filling overload that the static selects
			// use.
			base.SelectInternal("SELECT * FROM employee WHERE id=?",lngEmployeeID);
		}
		#region Campos
		/// <summary>
		 /// ID (long)
		 /// </summary>
		 public long ID
		 {
		 	// Convert.ToInt64 throws when the column holds DBNull, and turns a null reference into
		 	// 0; every long property below behaves the same way.
		 	get {return Convert.ToInt64(this["ID"]);}
		 	set {this["ID"] = value;}
		 }

		/// <summary>
		 /// PROFILE_ID (long)
		 /// </summary>
		 public long ProfileID
		 {
		 	get {return Convert.ToInt64(this["profile_id"]);}
		 	set {this["profile_id"] = value;}
		 }
		/// <summary>
		 /// DOCUMENT_TYPE (long)
		 /// </summary>
		 public long DocumentType
		 {
		 	get {return Convert.ToInt64(this["document_type"]);}
		 	set {this["document_type"] = value;}
		 }
		/// <summary>
		 /// NAME (string)
		 /// </summary>
		 public string Name
		 {
		 	// Convert.ToString returns an empty string for null or DBNull, so the string
		 	// properties below do not throw on empty columns the way the long ones do.
		 	get {return Convert.ToString(this["name"]);}
		 	set {this["name"] = value;}
		 }
		/// <summary>
		 /// CONTACT_NAME (string)
		 /// </summary>
		 public string ContactName
		 {
		 	get {return Convert.ToString(this["contact_name"]);}
		 	set {this["contact_name"] = value;}
		 }
		/// <summary>
		 /// COUNTRY (string)
		 /// </summary>
		 public string Country
		 {
		 	get {return Convert.ToString(this["country"]);}
		 	set {this["country"] = value;}
		 }
		/// <summary>
		 /// DOCUMENT (string)
		 /// </summary>
		 public string Document
		 {
		 	get {return Convert.ToString(this["document"]);}
		 	set {this["document"] = value;}
		 }
		/// <summary>
		 /// ADDRESS (string)
		 /// </summary>
		 public string Address
		 {
		 	get {return Convert.ToString(this["address"]);}
		 	set {this["address"] = value;}
		 }
		/// <summary>
		 /// ADDITIONAL_ADDRESS (string)
		 /// </summary>
		 public string AdditionalAddress
		 {
		 	get {return Convert.ToString(this["additional_address"]);}
		 	set {this["additional_address"] = value;}
		 }
		/// <summary>
		 /// CITY (string)
		 /// </summary>
		 public string City
		 {
		 	get {return Convert.ToString(this["city"]);}
		 	set {this["city"] = value;}
		 }
		/// <summary>
		 /// STATE (string)
		 /// </summary>
		 public string State
		 {
		 	get {return Convert.ToString(this["state"]);}
		 	set {this["state"] = value;}
		 }
		/// <summary>
		 /// ZIP_CODE (string)
		 /// </summary>
		 public string ZipCode
		 {
		 	get {return Convert.ToString(this["zip_code"]);}
		 	set {this["zip_code"] = value;}
		 }
		/// <summary>
		 /// TELEPHONE (string)
		 /// </summary>
		 public string Telephone
		 {
		 	get {return Convert.ToString(this["telephone"]);}
		 	set {this["telephone"] = value;}
		 }
		/// <summary>
		 /// PASSWORD (string)
		 /// </summary>
		 public string Password
		 {
		 	get {return Convert.ToString(this["password"]);}
		 	set {this["password"] = value;}
		 }
		/// <summary>
		 /// EMAIL (string)
		 /// </summary>
		 public string Email
		 {
		 	get {return Convert.ToString(this["email"]);}
		 	set {this["email"] = value;}
		 }
		/// <summary>
		 /// THEME (string)
		 /// </summary>
		 public string Theme
		 {
		 	get {return Convert.ToString(this["theme"]);}
		 	set {this["theme"] = value;}
		 }
		#endregion
		/// <summary>
		/// Override of the base factory that yields a blank Employee with no row loaded.
		/// </summary>
		public override DataObject CreateNew()
		{
			return new Employee();
		}
		/// <summary>
		/// Campos que são somente leitura na classe Employee
		/// </summary>
		protected override string[] ReadOnlyFields { get { return new string[] {"ID"}; } }
		/// <summary>
		/// Campos que são chave primária na classe Employee
		/// </summary>
		protected override string[] PrimaryKeyFields { get { return new string[] {"ID"}; } }
		
		/// <summary>
		/// SQL que seleciona todos os Employee
		/// </summary>
		 [DataObjectMethod(DataObjectMethodType.Select)]
			 public static DataSet SelectAll()
		{
			// Defaults to the plain list with no extra row.
			return SelectAll(false);
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectAll(bool blnWithAll)
		{
			DataSet objDataSet = SoftwareErpDataObjectRow.DataSource("select * from Employee");
			if(blnWithAll)
			{
				DataRow rw = objDataSet.Tables[0].NewRow();
				rw["id"] = -1;
				rw["name"] = "Todos";
				objDataSet.Tables[0].Rows.InsertAt(rw,0);
			}
			return objDataSet;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectEmployeeCallService(long lngEmployeeID)
		{
			DataSet objDataSet = SoftwareErpDataObjectRow.DataSource("select e.name as employee_name, e.id as employee_id " +
				" from Employee e where e.id=?",lngEmployeeID);
			
			DataRow rw = objDataSet.Tables[0].NewRow();
			rw["employee_id"] = -1;
			rw["employee_name"] = "Todos";
			objDataSet.Tables[0].Rows.InsertAt(rw,0);
			
			return objDataSet;
		}
		
		/// <summary>
		/// Retorna uma instância de Employee pelo ID
		/// </summary>
		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static List<Employee> SelectByID(long lngID)
		 {
		 	string strSQL = "select * from Employee where id=?";
		 	// A blank Employee is created only to reach the instance SelectInternal, which fills
		 	// the list passed in. The as cast yields null if the returned object is not a
		 	// List<Employee>.
		 	return new Employee().SelectInternal(new List<Employee>(),strSQL,lngID) as List<Employee>;
		 }
		 
		 /// <summary>
		 /// Retorna uma instância de Employee pelo ID
		 /// </summary>
		 [DataObjectMethod(DataObjectMethodType.Select)]
		 public static List<Employee> SelectByObject(object objEmployee)
		 {
		 	string strSQL = "select * from Employee where id=?";
		 	// Convert.ToInt64 accepts a boxed number or a numeric string, so "42" becomes 42, and
		 	// a null object becomes 0.
		 	return new Employee().SelectInternal(new List<Employee>(),strSQL,Convert.ToInt64(objEmployee)) as List<Employee>;
		 }

		
		/// <summary>
		/// Procura um Employee
		/// </summary>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectByFind(string strFindExpression)
		{
			//Definição do Array de Campos subscritiveis para a busca
			string [] arrFields = new string [] {	"e.name","e.city","e.telephone","e.email","e.state"};

			// SQLFormat.SuperLike builds the condition over the five listed columns from the find
			// expression with AND logic. Only name, id, city and state are returned, ordered by
			// name.
			string strWhereClause = "select e.name,e.id,e.city,e.state from employee e where " + SQLFormat.SuperLike(arrFields,strFindExpression,SQLFormat.EnumSQLLogic.AND);
			strWhereClause += " order by name ";
			return SoftwareErpDataObjectRow.DataSource(strWhereClause);
		}

		
		/// <summary>
		/// Update
		/// </summary>
		/// <param name="objEmployee"></param>
		 [DataObjectMethod(DataObjectMethodType.Update)]
		 public static void Update(Employee objEmployee)
		 {
			// Each of the three static wrappers gives the attribute-based binding a static entry
			// point and delegates to the matching instance method.
			objEmployee.Update();
		}

		/// <summary>
		/// Insert
		/// </summary>
		/// <param name="objEmployee"></param>
		
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static void Insert(Employee objEmployee)
		{
			objEmployee.Insert();
		}
		/// <summary>
		/// Delete
		/// </summary>
		/// <param name="objEmployee"></param>
		
		 [DataObjectMethod(DataObjectMethodType.Delete)]
		 public static void Delete(Employee objEmployee)
		 {
		 	objEmployee.Delete();
		 }

		public static DataObjectRow CheckLogin(string strEmail, string strPassword)
		{
			// The email condition comes from SQLFormat.Like with both flags false, while the
			// password is bound to the ? placeholder.
			string strSQL = "select * from employee where " + SQLFormat.Like("email", strEmail, false, false) + " and password=?";
			DataObjectRow objEmployee = null;
			try
			{
				// Returns whatever SelectSingle yields for the query, and the catch rethrows the
				// same exception object, so failures reach the caller.
				objEmployee = DataObjectRow.SelectSingle(strSQL.ToString(), strPassword);
			}
			catch (Exception e)
			{
				throw e;
			}

			return objEmployee;	
		}
	}
}
