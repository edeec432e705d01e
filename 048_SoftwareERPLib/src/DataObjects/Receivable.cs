/*
 * Maps one row of the receivable table onto typed properties and offers static query and save
 * methods for data-bound pages and reports. Each property reads or writes a column through the
 * base DataObject indexer. Most getters turn DBNull into a default (zero, DateTime.MinValue, or
 * one for PortionLength), and the two date setters turn DateTime.MinValue back into DBNull. Record
 * lookups run SelectInternal on a fresh instance to fill a typed list, while searches and reports
 * return DataSets from SoftwareErpDataObjectRow.DataSource. Both report queries append a "Total"
 * row summing the fetched rows, so anything iterating those results meets one extra row at the
 * end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
    [System.ComponentModel.DataObject]
    public class Receivable : DataObject
    {
        /// <summary>
        /// Binds the instance to the RECEIVABLE table; CreateNew, the loading constructor and the
        /// static lookups all start from this constructor.
        /// </summary>
        public Receivable() : base("RECEIVABLE", null) { }

        public Receivable(long lngID)
            : this()
        {
            // The ? placeholder is filled positionally with lngID, loading the matching row into
            // this instance.
            SelectInternal("SELECT * FROM receivable WHERE id = ?", lngID);
        }

        public long ID
        {
            // No DBNull guard here: if the column holds DBNull, Convert.ToInt64 throws
            // InvalidCastException.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        public DateTime ReceivableDate
        {
            get
            {
                // DateTime.MinValue is the "no date" sentinel in both directions: a DBNull column
                // reads as MinValue, and the setter below stores MinValue as DBNull.
                if (this["receivable_date"] == DBNull.Value)
                    return DateTime.MinValue;

                return Convert.ToDateTime(this["receivable_date"]);
            }
            set { if (value == DateTime.MinValue)
                    this["receivable_date"] = DBNull.Value;
                else
                    this["receivable_date"] = value; 
            }
        }

        public long CustomerID
        {
            get {
                // A null customer reads as 0, but setting 0 stores 0, not DBNull.
                if (this["customer_id"] == DBNull.Value)
                    return 0;
                return Convert.ToInt64(this["customer_id"]); 
            }
            set { this["customer_id"] = value; }
        }

        public DateTime PaymentDate
        {
            get
            {
                // Same MinValue-to-DBNull convention as ReceivableDate; this column is the one the
                // monthly report methods filter on.
                if (this["paymant_date"] == DBNull.Value)
                    return DateTime.MinValue;

                return Convert.ToDateTime(this["paymant_date"]);
            }
            set { if (value == DateTime.MinValue)
                    this["paymant_date"] = DBNull.Value;
                else
                    this["paymant_date"] = value; 
            }
        }

        public decimal TotalValue
        {
            get {
                if (this["total_value"] == DBNull.Value)
                    return 0;
                return Convert.ToDecimal(this["total_value"]); }
            set { this["total_value"] = value; }
        }

        public decimal Discount
        {
            // Unlike TotalValue, no DBNull guard: a null discount makes Convert.ToDecimal throw
            // InvalidCastException.
            get { return Convert.ToDecimal(this["discount"]); }
            set { this["discount"] = value; }
        }

        public long PaymentTypeID
        {
            get
            {
                if (this["paymant_type_id"] == DBNull.Value)
                    return 0;
                
                return Convert.ToInt64(this["paymant_type_id"]); 
            }
            set { this["paymant_type_id"] = value; }
        }

        public long CompanyID
        {
            get {
                if (this["COMPANY_ID"] == DBNull.Value)
                    return 0;
                return Convert.ToInt64(this["COMPANY_ID"]); 
            }
            set { this["COMPANY_ID"] = value; }
        }

        public int Status
        {
            get {
                if (this["status"] == DBNull.Value)
                    return 0;
                // Read through Convert.ToInt16 and widened to int, so a stored value outside
                // -32768..32767 throws OverflowException. The queries below compare this column
                // with Constants.EnumReceivableStatus values.
                return Convert.ToInt16(this["status"]); }
            set { this["status"] = value; }
        }

        public int ReceiveType
        {
            get
            {
                if (this["receive_type"] == DBNull.Value)
                    return 0;
                return Convert.ToInt16(this["receive_type"]);
            }
            set { this["receive_type"] = value; }
        }

        public int PortionLength
        {
            get
            {
                // A null portion length reads as 1, not 0.
                if (this["portion_length"] == DBNull.Value)
                    return 1;
                return Convert.ToInt16(this["portion_length"]);
            }
            set { this["portion_length"] = value; }
        }

        public long GroupID
        {
            get
            {
                if (this["group_id"] == DBNull.Value)
                    return 0;
                return Convert.ToInt64(this["group_id"]);
            }
            set { this["group_id"] = value; }
        }

        public String Description
        {
            // A DBNull column reads as an empty string, because DBNull.ToString returns
            // String.Empty.
            get { return this["description"].ToString(); }
            set { this["description"] = value; }
        }

        /// <summary>
        /// Hands the base class a new empty Receivable bound to the same table.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new Receivable();
        }

        /// <summary>
        /// Only ID is listed, both as read-only and as the primary key.
        /// </summary>
        protected override string[] ReadOnlyFields { get { return new String[] { "ID" }; } }
        protected override string[] PrimaryKeyFields { get { return new String[] { "ID" }; } }

        #region CRUD
        /// <summary>
        /// Consulta tudo da tabela
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectAll()
        {
            DataSet ds = SoftwareErpDataObjectRow.DataSource("select * from receivable");
            return ds;

        }

        /// <summary>
        /// Retorna pelo id passado
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static List<Receivable> SelectByID(long lngID)
        {
            String strSQL = "select * from receivable where id=?";
            // SelectInternal fills the supplied list and returns it; the as cast yields null
            // instead of throwing if the returned object is not a List<Receivable>.
            return new Receivable().SelectInternal(new List<Receivable>(), strSQL, lngID) as List<Receivable>;
        }

        /// <summary>
        /// Retorna pelo cliente passado
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static List<Receivable> SelectByCustomerID(long lngCustomerID)
        {
            // Status -1 and false switch off both status filters, so every receivable of the
            // customer is returned, canceled ones included.
            return SelectByCustomerID(lngCustomerID, -1, false);
        }

        /// <summary>
        /// Retorna pelo cliente passado
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static List<Receivable> SelectByCustomerID(long lngCustomerID, int intStatus, bool blnHideCanceled)
        {
            String strSQL = @" SELECT * 
                               FROM receivable r
                               WHERE r.customer_id=? ";

            // The status value is formatted into the SQL text, so only the customer id is bound to
            // a placeholder. For example, (7, 2, false) produces "WHERE r.customer_id=? AND
            // r.status=2 ORDER BY r.id DESC" with 7 bound.
            if(intStatus >= 0)
                strSQL += String.Format("   AND r.status={0}", intStatus);

            // Can be combined with the status filter; if intStatus equals the CANCELADO value and
            // blnHideCanceled is true, the two conditions contradict and no rows come back.
            if(blnHideCanceled)
                strSQL += String.Format("   AND r.status <> {0}", (int)Constants.EnumReceivableStatus.CANCELADO);

            // Newest receivables first, by descending id.
            strSQL += "  ORDER BY r.id DESC";

            return new Receivable().SelectInternal(new List<Receivable>(), strSQL, lngCustomerID) as List<Receivable>;
        }

        /// <summary>
        /// Retorna uma conta a receber por id
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static List<Receivable> SelectByObject(Object objReceivable)
        {
            String strSQL = "select * from receivable where id=?";
            // The key goes through Convert.ToInt64, so a boxed number or numeric string such as
            // "42" both work, and null becomes 0.
            return new Receivable().SelectInternal(new List<Receivable>(), strSQL, Convert.ToInt64(objReceivable)) as List<Receivable>;
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectByGroupID(long lngGroupID)
        {
            String str = String.Empty;
            str = "select total_value, receivable_date, id from receivable ";
            // A positive lngGroupID returns that group's rows, with lngGroupID also bound to the
            // id<>? placeholder, so a row whose own id equals the group id is left out. Zero or
            // negative returns every receivable.
            if (lngGroupID > 0)
            {
                str += " where group_id=? and id<>? ";
                str += " order by id asc ";
                return SoftwareErpDataObjectRow.DataSource(str, lngGroupID, lngGroupID);
            }
            else
            {
                str += " order by id asc ";
                return SoftwareErpDataObjectRow.DataSource(str);
            }
        }

        /// <summary>
        /// procura por id ou dados do cliente
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectByFind(string strFindExpression, int intStatus, bool blnHideCanceled)
        {
            // The WHERE clause is whatever SQLFormat.SuperLike builds from these customer and
            // receivable columns and the search expression.
            String[] Columns = new String[] { "c.id", "r.id", "c.name", "c.document", "c.email", "c.state", "c.city", "c.telephone" };
            // The inner join drops receivables whose customer_id matches no customer; the left
            // join keeps receivables without a payment type, with a null deadline.
            string hSqlCommand = @" select r.*, c.name as CustomerName,c.city as CustomerCity,c.state as CustomerState, pt.deadline
                               from receivable r inner join customer c on(c.id = r.customer_id) 
                                               left join paymant_type pt on (pt.id=r.paymant_type_id)
                               where " + SQLFormat.SuperLike(Columns, strFindExpression);

            if (intStatus >= 0)
                hSqlCommand += String.Format("   AND r.status={0}", intStatus);

            if (blnHideCanceled)
                hSqlCommand += String.Format("   AND r.status<>{0}", (int)Constants.EnumReceivableStatus.CANCELADO);

            hSqlCommand += " order by r.id desc ";

            return SoftwareErpDataObjectRow.DataSource(hSqlCommand);
        }

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectByFind(string strFindExpression)
        {
            // Searches with no status filter and canceled rows included.
            return SelectByFind(strFindExpression, -1, false);
        }

        /// <summary>
        /// Consulta usada pra pegar resultado no relatorio atraves da empresa
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectByCompany(long lngCompanyID, int intMonth, int intYear)
        {
            // The inner join on company requires a matching company, while the left join keeps
            // rows with no customer. The computed total column is total_value minus discount per
            // row.
            String strSQL = "select cust.name as customer_name, cust.city as customer_city, cust.state as customer_state, r.*,r.total_value-r.discount as total, c.name as company_name from receivable r inner join company c on(c.id = r.company_id) left join customer cust on(r.customer_id = cust.id)";
            strSQL += " where ";

            // -1 means all companies; any other id is inlined into the SQL text.
            if (lngCompanyID != -1)
                strSQL += " r.company_id = " + lngCompanyID.ToString() + " and ";

            // Only paid receivables (status PAGO) whose payment date falls in intMonth of intYear
            // qualify; parameters bind in order: month, year, status.
            strSQL += " EXTRACT(MONTH FROM (r.paymant_date)) = ? and EXTRACT(YEAR from (r.paymant_date)) = ? and status=? order by r.paymant_date";

            DataSet ds = SoftwareErpDataObjectRow.DataSource(strSQL, intMonth, intYear, (int)Constants.EnumReceivableStatus.PAGO);
            decimal totVl = 0;
            decimal totDisc = 0;
            decimal tot = 0;

            // Sums are taken over the fetched rows before the total row is added, so the total row
            // never counts itself.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                totVl += Convert.ToDecimal(dr["total_value"]);
                totDisc += Convert.ToDecimal(dr["discount"]);
                tot += Convert.ToDecimal(dr["total"]);
            }

            // Example: two rows with total_value 100 and 50 and discount 10 and 0 give a Total row
            // of 150, 10 and 140. With no matches, the table holds only this row, all zeros.
            DataRow dt = ds.Tables[0].NewRow();
            dt["customer_name"] = "Total";
            dt["total_value"] = totVl;
            dt["discount"] = totDisc;
            dt["total"] = tot;
            ds.Tables[0].Rows.Add(dt);

            return ds;
        }

        /// <summary>
        /// Consulta usada pra pegar resultado no relatorio atraves da empresa e tipo de pagamento
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select, false)]
        public static DataSet SelectTotalPaymentType(long lngCompanyID, int intMonth, int intYear)
        {
            // Grouping by both description and id keeps two payment types with the same
            // description as separate rows. Receivables with no payment type form one group with a
            // null description.
            String strSQL = "select pt.description, (SUM(r.total_value)-SUM(discount)) as total";
            strSQL += " from receivable r left join company c on c.id = r.company_id";
            strSQL += "                 left join paymant_type pt on pt.id = r.paymant_type_id";
            strSQL += " where";

            if (lngCompanyID != -1)
                strSQL += " r.company_id = " + lngCompanyID.ToString() + " and ";

            strSQL += " EXTRACT(MONTH from (r.paymant_date)) = ? and EXTRACT(YEAR from (r.paymant_date)) = ? and status=?";
            strSQL += " group by pt.description, pt.id";
            strSQL += " order by pt.description";

            DataSet ds = SoftwareErpDataObjectRow.DataSource(strSQL, intMonth, intYear, (int)Constants.EnumReceivableStatus.PAGO);

            decimal total = 0;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                total += Convert.ToDecimal(dr["total"]);
            }

            // The grand total is stored as a string formatted with the n2 pattern, which follows
            // the current culture; for example, 1234.5 becomes "1,234.50" under en-US.
            DataRow dw = ds.Tables[0].NewRow();
            dw["description"] = "Total";
            dw["total"] = total.ToString("n2");

            ds.Tables[0].Rows.Add(dw);

            return ds;
        }

        /// <summary>
        /// Atualiza uma conta a receber
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Update, false)]
        public static Receivable Update(Receivable objReceivable)
        {
            // Static wrappers let data-source controls call the instance save methods; Update and
            // Insert return the same object they were given.
            objReceivable.Update();
            return objReceivable;
        }

        /// <summary>
        /// Cadastra uma conta a receber
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Insert, false)]
        public static Receivable Insert(Receivable objReceivable)
        {
            objReceivable.Insert();
            return objReceivable;
        }

        /// <summary>
        /// Deleta uma conta a receber
        /// </summary>
        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Delete, false)]
        public static void Delete(Receivable objReceivable)
        {
            objReceivable.Delete();
        }
        #endregion
    }
}
