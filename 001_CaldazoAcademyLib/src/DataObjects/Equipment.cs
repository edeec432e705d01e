/*
 * Maps rows of the EQUIPMENT table to Equipment objects built on the shared DataObject base. The
 * constructors and properties read and write columns through the base indexer. Static methods
 * build SQL text and hand it to DataObjectRow or SelectInternal to get grid lists, single rows,
 * counts and paged lists. Insert, Update and Delete forward to the base instance methods, and the
 * DataObjectMethod attributes expose them and SelectToGridView for data binding. ReadOnlyFields
 * and PrimaryKeyFields both name only the id column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The DataObject and DataObjectField attributes let component-model data binding list this
    /// type and recognise Id as its key field.
    /// </summary>
    [DataObject()]
    public class Equipment : Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        /// <summary>
        /// Only binds the instance to the EQUIPMENT table and loads no row, so a new instance
        /// starts empty, ready for Insert or for running the static queries.
        /// </summary>
        public Equipment() : base("EQUIPMENT")
        {   
        }
       
        /// <param name="lngID">Id do Aparelho</param>
        public Equipment(long lngID) : this()
        {
            // lngID is a long, so the formatted filter is always a plain integer, e.g. 42 gives
            // "WHERE id=42".
            string strQuery = String.Format("SELECT * FROM equipment WHERE id={0}", lngID);
            this.SelectInternal(strQuery);
        }

        [DataObjectField(true)]
        public long Id
        {
            // Convert.ToInt64 accepts whichever numeric type the provider returns for ID.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string EquipmentType
        {
            // A NULL column reads as an empty string instead of reaching the String cast.
            get { if (this["EQUIPMENT_TYPE"] == DBNull.Value) return ""; return (String)this["EQUIPMENT_TYPE"]; }
            set { this["EQUIPMENT_TYPE"] = value;  }
        }

        [DataObjectField(false)]
        public string CodeIdentifier
        {
            // This is a direct cast with no DBNull substitution, unlike EquipmentType, so the
            // column must hold a string when it is read.
            get { return (String)this["CODE_IDENTIFIER"]; }
            set { this["CODE_IDENTIFIER"] = value; }
        }

        /// <summary>
        /// Returns an empty Equipment bound to the same table, so base-class code receives the
        /// derived type.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new Equipment();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                // The id column is the only read-only field, and the same column serves as the
                // primary key below.
                return new string[] { "id"};
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            System.Text.StringBuilder strQuery = new System.Text.StringBuilder();

            // The search text is matched against both the code and the type columns.
            String[] fields = new String[] { "CODE_IDENTIFIER", "EQUIPMENT_TYPE"};

            strQuery.Append(" SELECT * ");
            strQuery.Append(" FROM ");
            strQuery.Append(" EQUIPMENT ");
            // SuperLike receives both columns and two logic values, AND and OR, and returns the
            // whole condition that follows WHERE.
            strQuery.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            strQuery.Append(" ORDER BY CODE_IDENTIFIER ASC");

            return DataObjectRow.DataSource(strQuery.ToString());
        }

       public static DataRow SelectRow(DataRow objOldDataRow)
       {
           // The id from the grid's existing row is bound as a parameter so the current database
           // values are read again.
           string sql = "SELECT * FROM equipment WHERE id=?";
           DataSet ds = DataObjectRow.DataSource(sql, objOldDataRow["id"]);
           // When no row matches, Rows[0] throws IndexOutOfRangeException rather than returning
           // null.
           return ds.Tables[0].Rows[0];
       }

       public static int GetCount()
       {
           Equipment colecaoApresentacaoCORE = new Equipment();
           // COUNT(ID) skips rows whose ID is NULL, and the scalar is converted from whatever
           // numeric type the provider returns.
           object obj = colecaoApresentacaoCORE.InternalExecuteScalar("SELECT COUNT(ID) FROM EQUIPMENT");
           return Convert.ToInt32(obj);
       }

       public static int GetCount(string strField, string strFindExpression)
       {
           System.Text.StringBuilder strQuery = new System.Text.StringBuilder();
           strQuery.Append("SELECT COUNT(ID) FROM EQUIPMENT WHERE ");
           // This uses the single-column overload of SuperLike, with AND as its logic value.
           strQuery.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

           Equipment r = new Equipment();
           object obj = r.InternalExecuteScalar(strQuery.ToString());
           return Convert.ToInt32(obj);
       }

       public static List<Equipment> SelectLimited(int offset, int limit)
       {
           System.Text.StringBuilder strQuery = new System.Text.StringBuilder();

           strQuery.Append("SELECT ");
           // The limit and offset fragments sit between SELECT and the column list. For example,
           // limit 10 and offset 20 give "SELECT " + Limit(10) + OffSet(20) + "* FROM EQUIPMENT".
           // No ORDER BY is added.
           strQuery.Append(SQLFormat.Limit(limit));
           strQuery.Append(SQLFormat.OffSet(offset));
           strQuery.Append("* FROM EQUIPMENT");

           // SelectInternal fills the list passed in, and the as-cast yields null if it hands back
           // any other type.
           return new Equipment().SelectInternal(new List<Equipment>(), strQuery.ToString()) as List<Equipment>;
       }

       public static List<Equipment> SelectWhere(string strField, string strFindExpression, int offset, int limit)
       {
           System.Text.StringBuilder strQuery = new System.Text.StringBuilder();

           strQuery.Append("SELECT ");
           // Unlike SelectLimited, a space goes before the limit fragment here.
           strQuery.Append(" ").Append(SQLFormat.Limit(limit));
           strQuery.Append(SQLFormat.OffSet(offset));
           strQuery.Append("* FROM EQUIPMENT WHERE ");
           strQuery.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            

           return new Equipment().SelectInternal(new List<Equipment>(), strQuery.ToString()) as List<Equipment>;
       }

       [DataObjectMethod(DataObjectMethodType.Insert)]
       public static Equipment Insert(Equipment e)
       {
           // Saves the object through the base Insert and casts the result back; the cast yields
           // null if the base returns another type.
           return e.Insert() as Equipment;
       }

       [DataObjectMethod(DataObjectMethodType.Update)]
       public static Equipment Update(Equipment e)
       {
           return e.Update() as Equipment;
       }

       [DataObjectMethod(DataObjectMethodType.Delete)]
       public static void Delete(Equipment e)
       {
           e.Delete();
       }

       public static DataObjectRow Select(long lngEquipmentId)
       {
           System.Text.StringBuilder strQuery = new System.Text.StringBuilder();

           strQuery.Append(" SELECT ");
           strQuery.Append(" * ");
           strQuery.Append(" FROM ");
           strQuery.Append(" equipment ");
           // Appending the long gives only digits, e.g. 7 yields "WHERE id = 7".
           strQuery.Append(" WHERE id = ").Append(lngEquipmentId);
           
           DataObjectRow dw = null;
           try
           {
               // SelectSingle returns the row wrapper for this one id, and any exception reaches
               // the caller.
               dw = DataObjectRow.SelectSingle(strQuery.ToString());
           }
           catch (Exception ex)
           {
               throw ex;
           }
           return dw;
       }

       public static int getCountEquipmentFromExercise(long lngExerciseID)
       {
           // The count is taken over joined rows, so equipment linked twice to the same exercise
           // counts twice, and equipment missing from vw_equipment is not counted.
           string strSQL = "select count(e.ID) from vw_equipment e inner join rel_exercise_equipment ree on (ree.equipment_id=e.id) where ree.exercise_id=?";
           
           Equipment equipment = new Equipment();
           // A throwaway instance gives access to InternalExecuteScalar, with the exercise id
           // bound to the ? placeholder.
           Int32 intCount = Convert.ToInt32(equipment.InternalExecuteScalar(strSQL, lngExerciseID));

           return intCount;
       }
    }

}
