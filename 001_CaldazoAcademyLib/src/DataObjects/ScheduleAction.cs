/*
 * Maps rows of SCHEDULE_ACTION onto a DataObject; each row holds content text, an execute date, a
 * create date, a try count, and class and assembly names. Getters read columns through the base
 * indexer and turn missing values into 0, an empty string or DateTime.Now. Static methods build
 * SQL for the grid search, counts, paging and lookups by ID. SelectMatured returns the rows whose
 * EXECUTE_DATE falls before a given moment. Insert, Update and Delete forward to the base instance
 * methods.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Collections.Generic;
using static Caldazo.Academy.Lib.Util.Constants;




namespace Caldazo.Academy.Lib.DataObjects
{
   /// <summary>
   /// Summary description for ScheduleAction.
   /// </summary>
   [DataObject]
   public class ScheduleAction : DataObject
   {
      /// <summary>
      /// Constructor vazio
      /// </summary>
      public ScheduleAction()
         : base("SCHEDULE_ACTION", null)
      {
      }

      /// <summary>
      /// Constructor que preenche o BD
      /// </summary>
      /// <param name="lngID"></param>
      public ScheduleAction(Int64 lngID)
         : this()
      {
         // Loads the matching row into this instance. lngID is an Int64, so for 7 the text is
         // SELECT * FROM SCHEDULE_ACTION WHERE id=7.
         String strSql = String.Format("SELECT * FROM SCHEDULE_ACTION WHERE id={0}", lngID);
         this.SelectInternal(strSql);
      }

      [DataObjectField(true)]
      public Int64 Id
      {
         get
         {
            // Unlike the other getters there is no null check, so a DBNull ID makes
            // Convert.ToInt64 throw InvalidCastException.
            return Convert.ToInt64(base["ID"]);
         }
         set
         {
            base["ID"] = value;
         }
      }

      [DataObjectField(true)]
      public int Tries
      {
          get
          {
              // Both DBNull and a C# null read as 0, so a row with no stored value counts as zero
              // tries.
              if (this["tries"] == DBNull.Value || this ["tries"] == null)
                  return 0;
              return Convert.ToInt32(base["tries"]);
          }
          set 
          {
              base["tries"] = value; 
          }
      }

      [DataObjectField(false)]
      public string Content
      {
          get {
              // Only DBNull maps to an empty string here; any other value is returned through
              // ToString.
              if (this["CONTENT"] == DBNull.Value)
                  return "";
              return base["CONTENT"].ToString(); 
          }
          set { base["CONTENT"] = value; }
      }

      [DataObjectField(false)]
      public DateTime ExecuteDate
      {
          get {
              // A missing execute date reads as the current time, so code comparing this property
              // with now sees the action as due at once. The stored column stays null, though, and
              // SelectMatured compares that column in SQL, where NULL never satisfies <, so it
              // does not return such a row.
              if (this["EXECUTE_DATE"] == DBNull.Value || this["EXECUTE_DATE"] == null)
                  return DateTime.Now;
              return Convert.ToDateTime(base["EXECUTE_DATE"]); 
          }
          set { this["EXECUTE_DATE"] = value; }
      }

      [DataObjectField(false)]
      public DateTime CreateDate
      {
          get {
              // A missing create date also reads as DateTime.Now, so two reads of the same unset
              // row return different values.
              if (this["CREATE_DATE"] == DBNull.Value || this["CREATE_DATE"] == null)
                  return DateTime.Now;
              return Convert.ToDateTime(base["CREATE_DATE"]);
          }
          set { this["CREATE_DATE"] = value; }
      }

      [DataObjectField(false)]
      public string ClassName
      {
          get {
              // DBNull reads as an empty string. SelectToGridView searches this column.
              if (base["CLASS_NAME"] == DBNull.Value)
                  return "";
              return base["CLASS_NAME"].ToString(); 
          }
          set { base["CLASS_NAME"] = value; }
      }

      [DataObjectField(false)]
      public string AssemblyName
      {
          get {
              // DBNull reads as an empty string, as in ClassName.
              if (base["ASSEMBLY_NAME"] == DBNull.Value)
                  return "";
              return base["ASSEMBLY_NAME"].ToString(); 
          }
          set { base["ASSEMBLY_NAME"] = value; }
      }

     
      /// <summary>
      ///     Exposes an static member that may be used to create a new instance
      ///     Of this Class
      /// </summary>
      /// <returns></returns>
      public override DataObject CreateNew()
      {
         // Returns an empty ScheduleAction to code typed to the base DataObject.
         return new ScheduleAction();
      }

      protected override string[] ReadOnlyFields
      {
         get
         {
            string[] s = new string[1];
            s[0] = "ID";
            return s;
         }
      }

      /// <summary>
      /// ID alone is the key; every by-ID lookup in this class filters on it.
      /// </summary>
      protected override string[] PrimaryKeyFields
      {
         get
         {
            string[] s = new string[1];
            s[0] = "ID";
            return s;
         }
      }

      #region SELECTS
            /// <summary>
      ///    Return All databased records 
      /// </summary>
      [DataObjectMethod(DataObjectMethodType.Select)]
      public static DataSet SelectToGridView(string strFind)
      {
          StringBuilder strCommandText = new StringBuilder();
          // Searches only CLASS_NAME and returns every match with no paging, unlike the other grid
          // selects, which take offset and length.
          string[] tokensToSearch = new string[1] { "CLASS_NAME" };
          strCommandText.Append("SELECT sa.* ");
          strCommandText.Append("FROM ");
          strCommandText.Append("SCHEDULE_ACTION sa ");
          strCommandText.Append("WHERE "); strCommandText .Append( SQLFormat.SuperLike( tokensToSearch, strFind, SQLFormat.EnumSQLLogic .OR,  SQLFormat.EnumSQLLogic .AND ));
          return DataObjectRow.DataSource(strCommandText.ToString());
      }

      public static DataRow SelectRow(DataRow objOldDataRow)
      {
         // Reloads the row whose id matches the old grid row. An id with no row makes Rows[0]
         // throw IndexOutOfRangeException.
         string strSql = String.Format("SELECT * FROM SCHEDULE_ACTION WHERE id={0}",
              objOldDataRow["id"]);
         DataSet objDataSet = DataObjectRow.DataSource(strSql);
         return (objDataSet.Tables[0].Rows[0]);
      }

      /// <summary>
      /// Retorna a quantidade de registros na tabela
      /// </summary>
      /// <returns></returns>
      public static int GetCount()
      {
           // Counts every row, with no filter.
           object retObj = (new ScheduleAction()).InternalExecuteScalar("SELECT COUNT(ID) FROM SCHEDULE_ACTION");
           return Convert.ToInt32(retObj);
      }

      /// <summary>
      /// Retorna a quantidade de registros na tabela
      /// </summary>
      /// <param name="strField"></param>
      /// <param name="strFindExpression"></param>
      /// <returns></returns>
      public static int GetCount(string strField, string strFindExpression)
      {
         StringBuilder cmdText = new StringBuilder();
         cmdText.Append("SELECT COUNT(ID) FROM SCHEDULE_ACTION WHERE ");
         // Searches one field with the single-field SuperLike overload. SelectWhere uses the same
         // call, so this gives its total before paging.
         cmdText.Append(SQLFormat.SuperLike(strField, strFindExpression,  SQLFormat.EnumSQLLogic .AND));
         object retObj = (new ScheduleAction()).InternalExecuteScalar(cmdText.ToString());
         return Convert.ToInt32(retObj);
      }

     

      /// <summary>
      /// Retorna o valor com Limit 
      /// </summary>
      /// <returns>List do Objeto</returns>
      public static List<ScheduleAction> SelectLimited(int offset, int limit)
      {
         StringBuilder cmdText = new StringBuilder();
         cmdText.Append("SELECT ");
         cmdText.Append(SQLFormat.Limit(limit));
         cmdText.Append(SQLFormat.OffSet(offset));
         // No WHERE or ORDER BY clause, so pages follow whatever order the database returns.
         cmdText.Append("* FROM SCHEDULE_ACTION");
         return new ScheduleAction().SelectInternal(new List<ScheduleAction>(),
            cmdText.ToString()) as List<ScheduleAction>;
      }

      /// <summary>
      /// Seleciona com limite
      /// </summary>
      /// <returns>List do Objeto</returns>
      public static List<ScheduleAction> SelectWhere(string strField, string strFindExpression, int offset, int limit)
      {
         StringBuilder cmdText = new StringBuilder();
         cmdText.Append("SELECT ");
         cmdText.Append(" ").Append(SQLFormat.Limit(limit));
         cmdText.Append(SQLFormat.OffSet(offset));
         cmdText.Append("* FROM SCHEDULE_ACTION WHERE ");
         cmdText.Append(SQLFormat.SuperLike(strField, strFindExpression,  SQLFormat.EnumSQLLogic .AND));
         return new ScheduleAction().SelectInternal(new List<ScheduleAction>(),
            cmdText.ToString()) as List<ScheduleAction>;
      }

      #endregion
      #region CRUD com campos chaves e b.o
      /// <summary>
      /// Seleciona todos os valores
      /// </summary>
      /// <returns>List do Objeto</returns>
      [DataObjectMethod(DataObjectMethodType.Select)]
      public static List<ScheduleAction> SelectAll()
      {
          // Returns every row, unordered.
          return new ScheduleAction().SelectInternal(new List<ScheduleAction>(), "select * from SCHEDULE_ACTION") as List<ScheduleAction>;
      }

      /// <summary>
      /// Seleciona todos os valores
      /// </summary>
      /// <returns>List do Objeto</returns>
      [DataObjectMethod(DataObjectMethodType.Select)]
      public static List<ScheduleAction> SelectAll(long lngID)
      {
          // The long id is concatenated as digits, so the list holds the rows with that id and is
          // empty when none exists.
          return new ScheduleAction().SelectInternal(new List<ScheduleAction>(), "select * from SCHEDULE_ACTION where id=" + lngID) as List<ScheduleAction>;
      }






      /// <summary>
      /// Invoca os Comandos do BO.
      /// </summary>
      /// <param name="t"></param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Insert)]
      public static ScheduleAction Insert(ScheduleAction t)
      {
          // Delegates to the base Insert and casts its DataObject result back to ScheduleAction.
          return (ScheduleAction)t.Insert();
      }

      /// <summary>
      /// Invoca os Comandos do BO.
      /// </summary>
      /// <param name="t"></param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Update)]
      public static ScheduleAction Update(ScheduleAction t)
      {
         return (ScheduleAction)t.Update();
      }

      /// <summary>
      /// Invoca o Business Object de Delete
      /// </summary>
      /// <param name="t"></param>
      [DataObjectMethod(DataObjectMethodType.Delete)]
      public static void Delete(ScheduleAction t)
      {
         t.Delete();
      }

      #endregion

      /// <summary>
      /// Através dos campos chave retorna o objeto que usa como campo de chave PK
      /// </summary>
      /// <param name="lngAccountId">Id do registro</param>
      /// <returns></returns>
      public static DataObjectRow Select(long lngAccountId)
       {
        StringBuilder cmdText = new StringBuilder();
            // The id goes to a ? placeholder and is passed to SelectSingle as a separate argument
            // instead of being formatted into the text.
            cmdText.Append("SELECT * FROM SCHEDULE_ACTION sa WHERE sa.ID=?");
        DataObjectRow dtRow = null;
        try
        {
            // Any exception from SelectSingle is caught and thrown again, so it still reaches the
            // caller.
            dtRow = DataObjectRow.SelectSingle(cmdText.ToString(), lngAccountId);

        }
        catch (Exception ex)
        {
            throw ex;
        }
         return dtRow;
      }



      public static List<ScheduleAction> SelectMatured(DateTime now)
      {
          // The comparison is strictly before now, so an action dated exactly at now is not yet
          // matured. Rows with a null EXECUTE_DATE never match, even though the ExecuteDate
          // property reports them as DateTime.Now.
          return new ScheduleAction().SelectInternal(new List<ScheduleAction>(), "select * from SCHEDULE_ACTION WHERE EXECUTE_DATE < ?", now) as List<ScheduleAction>;
      }
   }
}
