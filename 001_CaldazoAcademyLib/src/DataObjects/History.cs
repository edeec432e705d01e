/*
 * Maps rows of the HISTORY table, which link a pupil id and a training id with a date, onto typed
 * properties. These properties read and write through the base class indexer by column name. The
 * static methods marked with DataObjectMethod give data source controls select, insert, update and
 * delete entry points, and each hands the work to the base class.
 */
using System;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{

    /// <summary>
    /// Summary description for History
    /// </summary>
    [DataObject()]
    public class History : DataObject
    {
        /// <summary>
        /// Passes the table name HISTORY and null to the base class. CreateNew depends on this
        /// constructor to produce blank records.
        /// </summary>
        public History()
            : base("HISTORY",null)
        {
        }

        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // If the column holds DBNull, Convert.ToInt64 throws InvalidCastException rather
                // than returning 0. Convert.ToDateTime in History_Date behaves the same way on
                // DBNull.
                return Convert.ToInt64(this["ID"]);
            }
            set
            {
                this["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long Pupil_Id
        {
            get
            {
                return Convert.ToInt64(this["PUPIL_ID"]);
            }
            set
            {
                this["PUPIL_ID"] = value;
            }
        }


        [DataObjectField(false)]
        public long Training_Id
        {
            get
            {
                return Convert.ToInt64(this["TRAINING_ID"]);
            }
            set
            {
                this["TRAINING_ID"] = value;
            }
        }

        public DateTime History_Date
        {
            get
            {
                return Convert.ToDateTime(this["HISTORY_DATE"]);
            }
            set
            {
                this["HISTORY_DATE"] = value;
            }
        }

        public override DataObject CreateNew()
        {
            return new History();
        }


        protected override string[] ReadOnlyFields
        {
            get {  return new string[] { "id" }; }
        }
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }



        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder sql = new StringBuilder();

            
            // The search text is matched only against PUPIL_ID. SQLFormat.SuperLike builds the
            // condition, with AND passed for both logic arguments.
            string[] LikeFields={"PUPIL_ID"};

            sql.Append(" select * from HISTORY ");

            sql.Append(" where ").Append(
                SQLFormat.SuperLike(LikeFields, strFind,
                SQLFormat.EnumSQLLogic.AND,
                SQLFormat.EnumSQLLogic.AND));


            return Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.DataSource(sql.ToString());


        }


        [DataObjectMethod(DataObjectMethodType.Select)]
        public static System.Collections.Generic.List<History> SelectAll()
        {
            History rec =new History();
            // SelectInternal fills the list passed in. The as cast yields null if the returned
            // object is not a List<History>.
            return   rec.SelectInternal(new System.Collections.Generic.List<History>(), "select * from HISTORY") as System.Collections.Generic.List<History>;
        }


        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static History Insert(History h)
        {
        
            // The static wrapper lets data source controls reach the instance Insert. The as cast
            // returns null if the result is not a History.
            return h.Insert() as History;
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static History Update(History h)
        {
            return h.Update() as History;
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(History h)
        {
            
            h.Delete();
        }


    }
}
