/*
 * Maps rows of the HISTORY_PRODUCT table to typed properties and runs the queries that read them.
 * Nullable key columns read as -1 and nullable numeric columns as 0 when the database holds
 * DBNull, and setters write the given value back unchanged. The id constructor and SelectByProduct
 * load stored rows, while SelectGroupBy builds a monthly report. The report joins these rows to
 * their HISTORY_PUPIL parent, filters by month and year, can also filter by activity and room, and
 * returns pupil and value totals per group as a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [System.ComponentModel.DataObject()]
    public class HistoryProduct : DataObject
    {        
        
        public HistoryProduct() : 
        base("HISTORY_PRODUCT")
        {
            
        }
        
        public HistoryProduct(long lngID) : 
        this()
        {
            // lngID is a long, so formatting it straight into the text yields a plain number, e.g.
            // 42 gives "WHERE id=42".
            string strSQL = string.Format("SELECT * FROM HISTORY_PRODUCT WHERE id={0}", lngID);
            this.SelectInternal(strSQL, new object[0]);

        }
        
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public long Id
        {
            // Unlike the other properties, Id has no DBNull check, and Convert.ToInt64 throws
            // InvalidCastException when the column holds DBNull.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }

        }
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public long HistoryPupilId
        {
            // -1 stands for "no reference" on read, but the setter never writes DBNull, so
            // assigning -1 stores -1 in the column.
            get { return this["HISTORY_PUPIL_ID"] == DBNull.Value ? -1 : Convert.ToInt64(this["HISTORY_PUPIL_ID"]); }
            set { this["HISTORY_PUPIL_ID"] = value; }
        }
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public long ProductlId
        {
            get { return this["PRODUCT_ID"] == DBNull.Value ? -1 : Convert.ToInt64(this["PRODUCT_ID"]); }
            set { this["PRODUCT_ID"] = value; }
        }
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public long ClassLevelId
        {
            get { return this["CLASS_LEVEL_ID"] == DBNull.Value ? -1 : Convert.ToInt64(this["CLASS_LEVEL_ID"]); }
            set { this["CLASS_LEVEL_ID"] = value; }
        }
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public long RoomId
        {
            get { return this["room_id"] == DBNull.Value ? -1 : Convert.ToInt64(this["room_id"]); }
            set { this["room_id"] = value; }
        }
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public long EmployeeId
        {
            get { return this["EMPLOYEE_ID"] == DBNull.Value ? -1 : Convert.ToInt64(this["EMPLOYEE_ID"]); }
            set { this["EMPLOYEE_ID"] = value; }
        }
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public decimal MonthPeriod
        {
            // 0 is returned for DBNull, and this value is what SelectGroupBy matches against
            // SCHEME_FIDELITY.FIDELITY_TIME.
            get { return this["MONTH_PERIOD"] == DBNull.Value ? 0 : Convert.ToDecimal(this["MONTH_PERIOD"]); }
            set { this["MONTH_PERIOD"] = value; }
        }
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public decimal TotalPupils
        {
            get { return this["TOTAL_PUPILS"] == DBNull.Value ? 0 : Convert.ToDecimal(this["TOTAL_PUPILS"]); }
            set { this["TOTAL_PUPILS"] = value; }
        }
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public decimal TotalValue
        {
            get { return this["TOTAL_VALUE"] == DBNull.Value ? 0 : Convert.ToDecimal(this["TOTAL_VALUE"]); }
            set { this["TOTAL_VALUE"] = value; }
        }


        #region Methods

        // Returns a new object
        public override DataObject CreateNew()
        {
            return new HistoryProduct();
        }

        

        /// <summary>
        /// A new array is built on each read, so callers cannot change what later reads return.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[]
                {
                    "id",
                };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }
        #endregion

        [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Select)]
        public static List<HistoryProduct> SelectByProduct(long productId)
        {
            // An empty list is handed over to be filled, and productId binds to the single
            // positional ? placeholder; the "as" cast gives null if the returned object is not a
            // List<HistoryProduct>.
            return new HistoryProduct().SelectInternal(new List<HistoryProduct>(),
                "SELECT* FROM history_product where product_id = ?", new object[] { productId }) as List<HistoryProduct>;
                
        }
    
        

        /// <summary>
        /// The month and year filters sit in the INNER JOIN's ON clause, so only products whose
        /// pupil history falls in that month and year survive. The LEFT JOINs keep rows that have
        /// no matching fidelity scheme, level, employee or room, and those description columns then
        /// come back null. A value of 0 or less for lngActivityId or roomId means that filter is
        /// not applied.
        /// </summary>
        public static DataSet SelectGroupBy(int month, int year, long lngActivityId, long roomId)
        {
            List<object> lstParameters = new List<object>();
            string strSQL = @"SELECT A.NAME AS ACTIVITY_NAME,
                                     P.ACTIVITY_ID,
                                     H_PRODUCT.CLASS_LEVEL_ID,
                                     SF.DESCRIPTION AS FIDELITY_DESCRIPTION,
                                     SF.FIDELITY_TIME AS FIDELITY_TIME,
                                     CL.DESCRIPTION AS LEVEL_DESCRIPTION,
                                     PER.NAME AS EMPLOYEE_TEACHER_NAME,
                                     R.DESCRIPTION AS  ROOM_DESCRIPTION,
                                     P.DESCRIPTION AS PRODUCT_DESCRIPTION,
                                     SUM(TOTAL_PUPILS) AS TOTAL_PUPILS,
                                     SUM(TOTAL_VALUE) AS TOTAL_VALUE
                              FROM HISTORY_PUPIL H_PUPIL 
                                             INNER JOIN HISTORY_PRODUCT H_PRODUCT 
                                                ON (H_PUPIL.ID=H_PRODUCT.HISTORY_PUPIL_ID
                                                    AND EXTRACT(MONTH FROM  H_PUPIL.HISTORY_PUPIL_DATE)=?
                                                    AND EXTRACT(YEAR FROM  H_PUPIL.HISTORY_PUPIL_DATE)=?)
                                             INNER JOIN PRODUCT P ON ( P.ID= H_PRODUCT.PRODUCT_ID) 
                                             INNER JOIN ACTIVITY A ON (A.ID = P.ACTIVITY_ID)
                                             LEFT JOIN SCHEME_FIDELITY SF ON (H_PRODUCT.MONTH_PERIOD = SF.FIDELITY_TIME)
                                             LEFT JOIN CLASS_LEVEL CL ON  (CL.ID = H_PRODUCT.CLASS_LEVEL_ID)
                                             LEFT JOIN employee EMP ON  (EMP.ID = H_PRODUCT.EMPLOYEE_ID)
                                             LEFT JOIN PERSON PER ON  (PER.ID = EMP.PERSON_ID)
                                             LEFT JOIN ROOM R ON  (R.ID = H_PRODUCT.ROOM_ID)";
            // Parameters are positional, so their order must follow the ? marks in the text:
            // month, year, then activity, then room.
            lstParameters.Add(month);
            lstParameters.Add(year);

            if (lngActivityId > 0)
            {
                strSQL += "  WHERE  A.ID=? ";
                lstParameters.Add(lngActivityId);
            }

            if (roomId > 0)
            {
                // The keyword depends on whether the activity filter already opened a WHERE
                // clause. With activity 3 and room 5 the text ends "WHERE A.ID=? AND r.ID=?" and
                // the parameters are [month, year, 3, 5]. With activity 0 and room 5 it ends
                // "WHERE r.ID=?" and the parameters are [month, year, 5].
                strSQL += lngActivityId > 0 ? "  AND  r.ID=? " : "  WHERE  r.ID=? ";
                lstParameters.Add(roomId);
            }

            // Every non-aggregated column in the select list is grouped on, so each result row
            // sums TOTAL_PUPILS and TOTAL_VALUE over one combination of activity, level, fidelity
            // scheme, teacher, room and product.
            strSQL += @"             GROUP BY A.NAME,
                                     P.ACTIVITY_ID,
                                     H_PRODUCT.CLASS_LEVEL_ID,
                                     SF.DESCRIPTION,
                                     SF.FIDELITY_TIME,
                                     CL.DESCRIPTION,
                                     PER.NAME,
                                     R.DESCRIPTION,
                                     P.DESCRIPTION";
            return DataObjectRow.DataSource(strSQL, lstParameters.ToArray());
        }
    }


}
