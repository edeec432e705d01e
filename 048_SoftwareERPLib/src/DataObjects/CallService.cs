/*
 * Maps rows of call_service to CallService objects and gathers the queries that list, filter and
 * count them. Typed properties read and write columns through the base DataObject indexer, and
 * several getters turn database nulls into 0 or DateTime.MinValue. The search methods grow a SQL
 * string step by step, adding one AND clause for each filter whose argument is not its "no filter"
 * value, and where they use ? placeholders they pass the values in the same order. Results come
 * back as DataSets for display, as typed lists through SelectInternal, or as scalar counts.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;


namespace SoftwareERP.Lib.DataObjects
{
    [DataObject]
    public class CallService : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        #region Construtores -----------------------------------------------

        public CallService()
            : base("call_service", null)
        {
        }

        /// <summary>
        /// Calls this() first so the base is set up for the call_service table, then loads the row
        /// with the given id into this instance.
        /// </summary>
        public CallService(long lngCallServiceID)
            : this()
        {
            SelectInternal("SELECT * FROM call_service WHERE id=?", new Object[] {lngCallServiceID});

        }

        #endregion Construtores --------------------------------------------

        #region Propriedades -----------------------------------------------

        /// <summary>
        /// This class keys the indexer with lowercase column names such as id, while BankAccount
        /// and Category use ID.
        /// </summary>
        public long ID
        {
            get { return System.Convert.ToInt64(this["id"]); }
            set { this["id"] = value; }
        }

        public long LicenseID
        {
            get { return System.Convert.ToInt64(this["license_id"]); }
            set { this["license_id"] = value; }
        }

        public string Email
        {
            get { return System.Convert.ToString(this["email"]); }
            set { this["email"] = value; }
        }
        public long CategoryId
        {
            get { return System.Convert.ToInt32(this["category_id"]); }
            set { this["category_id"] = value; }
        }
        public long CompanyID
        {
            get {
                // Returns 0 when the column is null or DBNull, so a call with no company reads as
                // 0 instead of making Convert.ToInt32 throw on DBNull.
                if (this["company_id"] == null || this["company_id"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt32(this["company_id"]);
            }
            set { this["company_id"] = value; }
        }

        public string Title
        {
            get { return System.Convert.ToString(this["title"]); }
            set { this["title"] = value; }
        }

        public string DataHidden
        {
            get { return System.Convert.ToString(this["data_hidden"]); }
            set { this["data_hidden"] = value; }
        }

        public DateTime CreateDate
        {
            // A DBNull date reads as DateTime.MinValue, so callers compare against MinValue to
            // detect an unset date; FinishDate and EstimateFinishDate below follow the same rule.
            get { if (this["create_date"] == DBNull.Value)
                    {
                        return DateTime.MinValue;
                    }
                    return System.Convert.ToDateTime(this["create_date"]); }
            set { this["create_date"] = value; }
        }

        public DateTime FinishDate
        {
            get { if (this["finish_date"] == DBNull.Value)
                    {
                        return DateTime.MinValue;
                    }
                    return System.Convert.ToDateTime(this["finish_date"]); }
            set { this["finish_date"] = value; }
        }

        public DateTime EstimateFinishDate
        {
            get { if (this["estimate_finish_date"] == DBNull.Value)
                    {
                        return DateTime.MinValue;
                    }
                    return System.Convert.ToDateTime(this["estimate_finish_date"]); }
            set { this["estimate_finish_date"] = value; }
        }

        /// <summary>
        /// Backs the type column; SelectByFindControl and SelectTotals filter the same column
        /// through their intType argument.
        /// </summary>
        public int MyType
        {
            get { return System.Convert.ToInt32(this["type"]); }
            set { this["type"] = value; }
        }

        public int Nature
        {
            get {
                // Same null handling as CompanyID: a null or DBNull nature reads as 0.
                if (this["nature"] == null || this["nature"] == DBNull.Value)
                {
                    return 0;
                }
                return Convert.ToInt32(this["nature"]); }
            set { this["nature"] = value; }
        }

        public string ContactName
        {
            get { return System.Convert.ToString(this["contact_name"]); }
            set { this["contact_name"] = value; }
        }

        public long CustomerID
        {
            get { return System.Convert.ToInt64(this["customer_id"]); }
            set { this["customer_id"] = value; }
        }

        public long EmployeeID
        {
            get { return System.Convert.ToInt64(this["employee_id"]); }
            set { this["employee_id"] = value; }
        }

        public string Telephone
        {
            get { return System.Convert.ToString(this["telephone"]); }
            set { this["telephone"] = value; }
        }

        /// <summary>
        /// Status is a plain int; the queries below compare it against fixed numbers (0, 1, 3, 10,
        /// 11) without naming them.
        /// </summary>
        public int Status
        {
            get { return System.Convert.ToInt32(this["status"]); }
            set { this["status"] = value; }
        }

        #endregion Propriedades --------------------------------------------

        #region Métodos Sobrepostos ----------------------------------------

        /// <summary>
        /// Cria um novo objeto no qual sera clonado no New
        /// </summary>
        /// <returns></returns>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            // Gives the base class a blank CallService whenever it needs a new instance of this
            // type.
            return new CallService();
        }


        /// <summary>
        /// 
        /// Campos apenas de leitura
        /// 
        /// </summary>
        protected override String[] ReadOnlyFields
        {
            get
            {
                // id is both the only read-only field and the only primary-key column, spelled in
                // lowercase to match the indexer keys used above.
                return new String[] {
											"id",
											};
            }
        }


        /// <summary>
        /// 
        /// Campos da chave primaria
        /// 
        /// </summary>
        protected override String[] PrimaryKeyFields
        {
            get
            {
                return new String[] {
											"id",
											};
            }
        }

        #endregion Metodos Sobrepostos -------------------------------------

        #region Metodos Estaticos ------------------------------------------

        /// <summary>
        /// Seleciona todos os registros
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<CallService> SelectAll()
        {
            string strQuery = "select * from call_service";
            // The direct cast throws InvalidCastException if SelectInternal returns another type,
            // unlike the as casts used in SelectByID.
            List<CallService> objRetorno = (List<CallService>)new CallService().SelectInternal(new List<CallService>(), strQuery);
            return objRetorno;
        }

        /// <summary>
        /// Busca no banco de dados os chamados, a busca é feita no campo titulo
        /// </summary>
        /// <param name="strFindExpression"></param>
        /// <param name="intStatus"></param>
        /// <param name="intDaysAgo"></param>
        /// <param name="lngCustomerID"></param>
        /// <param name="lngLicenseID"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByFindCustomer(string strFindExpression, int intStatus, int intDaysAgo, long lngCustomerID, long lngLicenseID)
        {
          
            // Only the call title is matched against the find expression; customer and employee
            // names come through left joins, so calls with no customer or employee still appear
            // with null names.
            string[] arrConditions = {
                                         "cs.title"
                                     };
            
	        string sql = 
                              " select cs.*, c.name as CustomerName,c.city as CustomerCity,e.name as EmployeeName\r\n" +
                              "\r\n" +
                               "                               from call_service cs left join Customer c on(c.id = cs.customer_id) \r\n" +
                               "                                                    left join  Employee e on (e.id=cs.employee_id )\r\n" +
	                              "                               where " + SQLFormat.SuperLike(arrConditions, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLValue.NotQuote);


            // A negative status means no status filter; because status is an int, string.Format
            // writes only its digits into the SQL.
            if (intStatus >= 0)
            {
                sql += string.Format("   AND cs.status={0}",intStatus);
            }

            DateTime thirtyDaysAgo = DateTime.MinValue;

            // Example: with intDaysAgo 30, the cutoff is the current time minus 30 days, and only
            // calls created at or after it pass.
            if (intDaysAgo > 0)
            {
                thirtyDaysAgo = DateTime.Now.AddDays(-intDaysAgo);
                // The cutoff binds to this placeholder as the one argument handed to DataSource.
                sql += "   AND cs.create_date >=?";
            }
            // -1 means any customer, while for the license 0 means any license; both are longs, so
            // only digits go into the SQL text.
            if (lngCustomerID != -1)
            {
                sql += string.Format("   AND cs.customer_id = {0}", lngCustomerID);
            }
            if (lngLicenseID != 0)
            {
                sql += string.Format("   AND cs.license_id = {0}", lngLicenseID);
            }
            
            
            
            // Newest ids come first.
            sql += " order by cs.id desc ";

            //Monta a string / DataSet para exibição.
            return SoftwareErpDataObjectRow.DataSource(sql, thirtyDaysAgo);
        }

        /// <summary>
        /// Busca no banco de dados os chamados, a busca é feita no campo titulo
        /// </summary>
        /// <param name="strFindExpression"></param>
        /// <param name="intStatus"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByFind(string strFindExpression, int intStatus)
        {

            // Works like SelectByFindCustomer without the date, customer and license filters: only
            // the title search and an optional status remain.
            string[] arrConditions = {
                                         "cs.title"
                                     };

            string sql =
                              " select e.name as EmployeeName, cs.*, c.name as CustomerName,c.city as CustomerCity\r\n" +
                               "                               from call_service cs left join Customer c on(c.id = cs.customer_id) \r\n" +
                               "                                                    left join Employee e on (cs.employee_id=e.id )\r\n" +
                                  "                               where " + SQLFormat.SuperLike(arrConditions, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLValue.NotQuote);


            if (intStatus >= 0)
            {
                sql += string.Format("   AND cs.status={0}", intStatus);
            }

            sql += " order by cs.id desc ";

            //Monta a string / DataSet para exibição.
            return SoftwareErpDataObjectRow.DataSource(sql);
        }


        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectAllWhere(string whereClause)
        {
            return null;
        }

        /// <summary>
        /// Busca no banco de dados os chamados, a busca é feita nos dados do cliente, do chamado e das interacoes
        /// </summary>
        /// <param name="strFindExpression"></param>
        /// <param name="intStatus"></param>
        /// <param name="lngEmployeeID"></param>
        /// <param name="intType"></param>
        /// <param name="intNature"></param>
        /// <param name="lngCompanyID"></param>
        /// <param name="lngProductId"></param>
        /// <param name="blnHideFinish"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectByFindControl(string strFindExpression, int intStatus, long lngEmployeeID, int intType, int intNature, long lngCompanyID, long lngProductId,bool blnHideFinish)
        {
            // The search text is tried against customer fields, the call's own contact fields and
            // the content of its interactions, joined with OR, so a match in any one of them
            // selects the call.
            string[] arrConditions = {
                                         "c.id",
                                         "c.name",
                                         "c.document",
                                         "c.email",
                                         "c.state",
                                         "c.city",
                                         "c.telephone",
                                         "cs.title",
                                         "cs.email",
                                         "cs.contact_name",
                                         "cs.telephone",
                                         "ci.content"
                                     };

            // Collects the values for the ? placeholders; each filter below appends its clause and
            // its value together, so the list order always matches the placeholder order.
            var parameters = new List<object> { };
            // The SuperLike result is wrapped in parentheses so its OR-joined terms stay grouped;
            // without them, each AND filter appended later would bind only to the last OR term.
            string sql =
                              " select cs.id,cs.status, \r\n" +
                             "                                        cs.telephone,\r\n" +
                             "                                        cs.title,\r\n" +
                             "                                        cs.create_date,\r\n" +
                             "                                        cs.License_Id,\r\n" +
                             "                                        cs.Type,\r\n" +
                             "                                        cs.Nature,\r\n" +
                             "                                        cs.Finish_Date,\r\n" +
                             "                                        cs.Estimate_Finish_Date,\r\n" +
                             "                                        cs.Employee_Id,\r\n" +
                             "                                        cs.Customer_Id,\r\n" +
                             "                                        cs.Email,\r\n" +
                             "                                        cs.Company_Id,\r\n" +
                             "                                        cs.Contact_Name,\r\n" +
                             "                                        cs.Category_Id,\r\n" +
                             "                                        c.name as CustomerName,\r\n" +
                             "                                        e.name as EmployeeName,\r\n" +
                             "                                        c.city as CustomerCity\r\n" +

                               "                               from call_service cs left join call_interaction ci on (ci.call_service_id=cs.id)\r\n" +
                               "                                                    left join Customer c on(c.id = cs.customer_id) \r\n" +
                               "                                                    left join  Employee e on (e.id=cs.employee_id )\r\n" +
                               "                                                    left join license l on (l.id=cs.license_id)\r\n" +
                                  "                               where ( " + SQLFormat.SuperLike(arrConditions, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLValue.NotQuote) + " ) ";


            // Status turns its filter on with >= 0, while employee, type, nature, company and
            // product treat exactly -1 as "no filter"; for example, lngEmployeeID -2 still adds
            // employee_id = -2.
            if (intStatus >= 0)
            {
                sql += "   AND cs.status=? ";
                parameters.Add(intStatus);
            }

            if (lngEmployeeID != -1)
            {
                sql += "   AND cs.employee_id = ?";
                parameters.Add(lngEmployeeID);
            }
               
            if (intType != -1)
            {
                sql += "   AND cs.type = ?";
                parameters.Add(intType);
            }
            if (intNature != -1)
            {
                sql += "   AND cs.nature = ?";
                parameters.Add(intNature);
            }
            if (lngCompanyID != -1)
            {
                sql += "   AND cs.company_id = ?";
                parameters.Add(lngCompanyID);
            }
            if (lngProductId != -1)
            {
                // The product is checked on the license joined through cs.license_id, so when this
                // filter is on, calls without a license drop out because l.product_id is null for
                // them.
                sql += "   AND l.product_id = ?";
                parameters.Add(lngProductId);
            }

            if (blnHideFinish)
            {
                // Drops every call whose status is 11 or higher; this clause takes no parameter,
                // so the list is left as it is.
                sql += "   AND cs.status < 11 ";
            }
            // The join with call_interaction gives one row per interaction, so a call with three
            // interactions arrives three times; grouping on every selected column folds those rows
            // back into one, which means any column added to the select list must be added here
            // too.
            sql += " group           by   cs.id,cs.status, \r\n" +
                    "                                         cs.telephone,\r\n" +

                             "                                        cs.title,\r\n" +
                             "                                        cs.create_date,\r\n" +
                             "                                        cs.License_Id,\r\n" +
                             "                                        cs.Type,\r\n" +
                             "                                        cs.Nature,\r\n" +
                             "                                        cs.Finish_Date,\r\n" +
                             "                                        cs.Estimate_Finish_Date,\r\n" +
                             "                                        cs.Employee_Id,\r\n" +
                             "                                        cs.Customer_Id,\r\n" +
                             "                                        cs.Email,\r\n" +
                             "                                        cs.Company_Id,\r\n" +
                             "                                        cs.Contact_Name,\r\n" +
                             "                                        cs.Category_Id,\r\n" +
                             "                                        c.name,\r\n" +
                             "                                        e.name,\r\n" +
                             "                                        c.city";
            sql += " order by cs.id desc ";

            //Monta a string / DataSet para exibição.
            return SoftwareErpDataObjectRow.DataSource(sql, parameters.ToArray());
        }

        /// <summary>
        /// Busca no banco de dados os chamados, a busca retorna os totais agrupados pelo funcionario e situação
        /// </summary>
        /// <param name="strFindExpression"></param>
        /// <param name="intStatus"></param>
        /// <param name="lngEmployeeID"></param>
        /// <param name="intType"></param>
        /// <param name="intNature"></param>
        /// <param name="lngCompanyID"></param>
        /// <param name="lngProductID"></param>
        /// <param name="blnHideFinish"></param>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectTotals(
            string strFindExpression, int intStatus, long lngEmployeeID, int intType, int intNature, long lngCompanyID, long lngProductID, bool blnHideFinish)
        {
            // Uses the same search columns and filters as SelectByFindControl, so for identical
            // arguments the totals cover the same calls as that list.
            string[] arrConditions = {
                                         "c.id",
                                         "c.name",
                                         "c.document",
                                         "c.email",
                                         "c.state",
                                         "c.city",
                                         "c.telephone",
                                         "cs.title",
                                         "cs.email",
                                         "cs.contact_name",
                                         "cs.telephone",
                                         "ci.content"
                                     };

            var parameters = new List<object> { };
            // Counts distinct licenses per employee, status and nature, and uses the customer id
            // when license_id is not positive. Example: in one group, two calls on license 5 and
            // one call with license 0 for customer 9 give total 2. A null license_id matches
            // neither branch, so the case yields null and count skips that call.
            string sql =
                  
                              " select cs.employee_id,e.name as EmployeeName ,cs.status,cs.nature,\r\n" +
                                     "                                count( distinct \r\n" +
                                     "                                 case\r\n" +
                                     "                                      when cs.license_id>0 then cs.license_id\r\n" +
                                     "                                      when cs.license_id <=0 then  cs.customer_id\r\n" +
                                     "                                   end\r\n" +
                                     "                                   ) as total\r\n" +
                               "                               from call_service cs  left join  call_interaction ci on (cs.id=ci.call_service_id )\r\n" +
                               "                                                     left join  Employee e on (e.id=cs.employee_id )\r\n" +
                               "                                                     left join  Customer c on (c.id=cs.customer_id )\r\n" +
                               "                                                     left join  license l on (l.id=cs.license_id )\r\n" +

                                  "                               where ( " + SQLFormat.SuperLike(arrConditions, strFindExpression, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLValue.NotQuote) + " ) ";


            if (intStatus >= 0)
            {
                sql += "   AND cs.status=? ";
                parameters.Add(intStatus);
            }

            if (lngEmployeeID != -1)
            {
                sql += "   AND cs.employee_id = ?";
                parameters.Add(lngEmployeeID);
            }

            if (intType != -1)
            {
                sql += "   AND cs.type = ?";
                parameters.Add(intType);
            }
            if (intNature != -1)
            {
                sql += "   AND cs.nature = ?";
                parameters.Add(intNature);
            }
            if (lngCompanyID != -1)
            {
                sql += "   AND cs.company_id = ?";
                parameters.Add(lngCompanyID);
            }
            if (lngProductID != -1)
            {
                sql += "   AND l.product_id = ?";
                parameters.Add(lngProductID);
            }

            if (blnHideFinish)
            {
                sql += "   AND cs.status < 11 ";
            }
            // e.name is grouped because it is selected without aggregation; calls with no employee
            // form their own groups with a null employee id and name.
            sql += " group by cs.employee_id,cs.status,cs.nature,e.name";

            //Monta a string / DataSet para exibição.
            return SoftwareErpDataObjectRow.DataSource(sql, parameters.ToArray());
        }

        /// <summary>
        /// Seleciona pelo codigo passado como parametro
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<CallService> SelectByID(long lngID)
        {
            string strQuery = "select * from call_service where id=?";
            List<CallService> objRetorno = new CallService().SelectInternal(new List<CallService>(), strQuery, new Object[] { lngID }) as List<CallService>;
            return objRetorno;
        }

        /// <summary>
        /// Atualiza o objeto no banco de dados
        /// </summary>
        /// <param name="objCallService"></param>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static CallService Update(CallService objCallService)
        {
            // Returns whatever the instance Update returns, cast with as, so the result is null if
            // that value is not a CallService.
            return objCallService.Update() as CallService;
        }


        /// <summary>
        /// Insere o objeto no banco de dados
        /// </summary>
        /// <param name="objCallService"></param>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static CallService Insert(CallService objCallService)
        {
            objCallService.Insert();
            // Returns the same instance that was passed in, not a copy.
            return objCallService;
        }


        /// <summary>
        /// Deleta o objeto no banco de dados
        /// </summary>
        /// <param name="objCallService"></param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(CallService objCallService)
        {
            objCallService.Delete();
        }

        /// <summary>
        /// retona o total de chamados ao qual o funcionario é responsavel
        /// </summary>
        /// <param name="intEmployeeID"></param>
        /// <returns></returns>
        public static int GetIntEmployeeCallServices(int intEmployeeID)
        {
            StringBuilder objSql = new StringBuilder();

            // Counts the calls assigned to the employee whose status is 1 or 3; the parentheses
            // keep the OR from swallowing the employee condition.
            objSql.Append(" select count(cs.id)");
            objSql.Append(" from call_service cs ");
            objSql.Append(" where (cs.status = 1 or cs.status = 3) ");
            objSql.Append(" and cs.employee_id =?");
            

            // ExecuteScalar comes from DataObjectRow here rather than SoftwareErpDataObjectRow;
            // the employee id binds to the single placeholder, and Convert.ToInt32 turns the
            // scalar count into an int.
            return Convert.ToInt32(DataObjectRow.ExecuteScalar(objSql.ToString(), intEmployeeID));

        }

        public static int GetIntWaitingCallServices()
        {
            StringBuilder objSql = new StringBuilder();

            // Counts calls with status 0 across all employees, so no parameters are needed.
            objSql.Append(" select count(cs.id)");
            objSql.Append(" from call_service cs ");
            objSql.Append(" where cs.status = 0 ");


            return Convert.ToInt32(DataObjectRow.ExecuteScalar(objSql.ToString()));

        }


        /// <summary>
        /// retorna lista de chamados com o status especificado
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static List<CallService> SelectByStatus(int status, long emplooyeeId, long categoryId, System.DateTime objDate)
        {
            List<object> parameters = new List<object> { };
            // Two conditions always apply: the call was created strictly before objDate, and its
            // status is below 10. The other filters are added only when their argument is above
            // -1, so a status of 10 or more can match nothing. Example: status 3, employee -1 and
            // category 7 give create_date < ? AND status < ? AND status = ? AND category_id = ?,
            // with the values objDate, 10, 3 and 7.
            String strQuery = "select * from call_service\r\n" +
                              "                              WHERE create_date < ? ";
            parameters.Add(objDate);
            strQuery += " AND status < ? ";
            parameters.Add(10);
            if (status > -1)
            {
                strQuery += " AND status = ?";
                parameters.Add(status);
            }

            if (emplooyeeId > -1)
            {
                strQuery += " AND employee_id = ?";
                parameters.Add(emplooyeeId);
            }
            
            if (categoryId > -1)
            {
                strQuery += " AND category_id = ?";
                parameters.Add(categoryId);
            }

            var objRetorno = (List<CallService>)new CallService().SelectInternal(new List<CallService>(), strQuery, parameters.ToArray());
            return objRetorno;
        }

        public static CallService SelectByStatusAndCutommer(int status, long customerId, int nature)
        {
            // The three arguments bind in order to status, customer_id and nature.
            const string query = " SELECT * FROM CALL_SERVICE WHERE \r\n" + "\t\t\t\t\t\t\t\tstatus=? and customer_id=? and nature=? ";
           
            var objRetorno = new CallService();
            // Loads the matching row into the new instance, which is then returned.
            objRetorno.SelectInternal(query, status,customerId,nature);
            return objRetorno;
        }

        #endregion Metodos Estaticos ---------------------------------------
    }
}
