/*
 * Maps rows of the NOTIFICATIONS table onto a DataObject. Typed properties read and write columns
 * through the base indexer, and turn database nulls into 0, -1, an empty string or
 * DateTime.MinValue. Static methods build SQL text for grid paging, counts, the highest ID and
 * filtered lists, and hand it to DataObjectRow or to the DataObject select helpers.
 * SelectNotifications skips the nature filter when nature is negative, the same -1 that Nature
 * returns for a null column. It skips the status filter when status is negative, unless status
 * equals AllExceptResolved. Insert, Update and Delete forward to the base instance methods and
 * cast the result back to Notifications.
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
   /// Summary description for Notifications.
   /// </summary>
   [DataObject]
   public class Notifications : DataObject
   {
      /// <summary>
      /// Constructor vazio
      /// </summary>
      public Notifications()
         : base("NOTIFICATIONS", null)
      {
      }

      /// <summary>
      /// Constructor que preenche o BD
      /// </summary>
      /// <param name="id"></param>
      public Notifications(Int64 id)
         : this()
      {
         // Loads the row with this ID into this same instance. The ID is an Int64, so for 42 the
         // text is SELECT * FROM NOTIFICATIONS WHERE ID=42.
         String strSql = String.Format("SELECT * FROM NOTIFICATIONS WHERE ID={0}", id);
         this.SelectInternal(strSql);
      }

      [DataObjectField(true)]
      public Int64 Id
      {
         get
         {
            // An ID column holding DBNull reads as 0 and never reaches Convert.ToInt64, which
            // throws InvalidCastException for DBNull.
            if (this["ID"] != DBNull.Value)
               return Convert.ToInt64(base["ID"]);
            return 0;
         }
         set
         {
            this["ID"] = value;
         }
      }


      [DataObjectField(true)]
      public Int64 EmployeeId
      {
         get
         {
            // Same rule as Id: a DBNull EMPLOYEE_ID reads as 0, so callers cannot tell a null
            // column from a stored zero.
            if (base["EMPLOYEE_ID"] != DBNull.Value)
               return Convert.ToInt64(base["EMPLOYEE_ID"]);
            return 0;
         }
         set
         {
            this["EMPLOYEE_ID"] = value;
         }
      }

      [DataObjectField(false)]
      public string Description
      {
         get
         {
            // A null DESCRIPTION reads as an empty string, so callers can concatenate or compare
            // it without a null check.
            if (this["DESCRIPTION"] != DBNull.Value)
               return this["DESCRIPTION"].ToString();
            return string.Empty;
         }
         set { this["DESCRIPTION"] = value; }
      }

      /// <summary>
      /// Natureza do evento
      /// </summary>
      [DataObjectField(false)]
      public int Nature
      {
         // DBNull reads as -1, which SelectNotifications takes as no nature filter. A value read
         // from an unset row and passed there therefore selects all natures.
         get { if (base["NATURE"] != DBNull.Value)
              return Convert.ToInt32(base["NATURE"]);
           return -1;
          }
         set { this["NATURE"] = value; }
      }

      [DataObjectField(false)]
      public int Status
      {
         // DBNull reads as -1. Passed to SelectNotifications, a negative status adds no status
         // filter unless it equals AllExceptResolved.
         get { if (base["STATUS"] != DBNull.Value)
              return Convert.ToInt32(base["STATUS"]);
           return -1;
          }
         set { this["STATUS"] = value; }
      }

      [DataObjectField(false)]
      public DateTime NotificationsDate
      {
         get
         {
            // A null date reads as DateTime.MinValue. SelectByUntilDate compares the stored column
            // in SQL, where NULL never satisfies <=, so such rows are not returned by a date
            // cutoff.
            if (base["NOTIFICATIONS_DATE"] != DBNull.Value)
               return Convert.ToDateTime(base["NOTIFICATIONS_DATE"]);
            return DateTime.MinValue;
         }
         set { base["NOTIFICATIONS_DATE"] = value; }
      }

     
      /// <summary>
      ///     Exposes an static member that may be used to create a new instance
      ///     Of this Class
      /// </summary>
      /// <returns></returns>
      public override DataObject CreateNew()
      {
         // Returns an empty Notifications, so code typed to the base DataObject gets this subclass
         // and not the base type.
         return new Notifications();
      }

      /// <summary>
      /// ID is the only column named to the base class as read-only.
      /// </summary>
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
      /// ID alone forms the primary key. The id constructor, Select(long) and both SelectRow
      /// overloads all look rows up by it.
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

      public string NotificationKey { 
         // The column name is lower case, unlike the other columns, and DataConvert.ToString is
         // given an empty string as its second argument. Select(int, string) matches on this
         // column together with nature.
         get { return DataConvert.ToString(this ["notification_key"], ""); }
         set { this ["notification_key"] = value; }
      }

      #region SELECTS
            /// <summary>
      ///    Return All databased records 
      /// </summary>
      [DataObjectMethod(DataObjectMethodType.Select)]
      public static DataSet SelectToGridView(int offset, int length, string strFind)
      {
          // Builds one SELECT in which the Limit and OffSet fragments sit between SELECT and the
          // column list, followed by the SuperLike condition on DESCRIPTION. Offset and length go
          // straight to SQLFormat, so page arithmetic stays with the caller.
          StringBuilder strCommandText = new StringBuilder();
          string[] tokensToSearch = new string[1] { "DESCRIPTION" };
          strCommandText.Append(" SELECT ");
          strCommandText.Append(SQLFormat.Limit(length));
          strCommandText.Append(SQLFormat.OffSet(offset));
          strCommandText.Append(" * ");
          strCommandText.Append(" FROM ");
          strCommandText.Append(" NOTIFICATIONS ");
          strCommandText.Append(" WHERE "); strCommandText .Append( SQLFormat.SuperLike( tokensToSearch, strFind, SQLFormat.EnumSQLLogic .OR,  SQLFormat.EnumSQLLogic .AND ));
          return DataObjectRow.DataSource(strCommandText.ToString());
      }

      /// <summary>
      /// Retorna o número de páginas necessárias para exibir o filtro desejado sem a paginação do grid
      /// </summary>
      /// <param name="rowsPerPage">numero de registros que serao mostrados por pagina</param>
      /// <param name="find">expressão digitada</param>
      /// <returns></returns>
      public static int GetPagesCount(int rowsPerPage, string find, string productType)
      {
          // An instance is created only to reach the instance method InternalExecuteScalar from
          // this static method.
          Notifications fi = new Notifications();
          StringBuilder strCommandText = new StringBuilder();
          // The page count searches on DESCRIPTION, as SelectToGridView does; productType is not
          // used.
          string[] tokensToSearch = new string[1] { "DESCRIPTION" };
          strCommandText.Append(" SELECT ");
          strCommandText.Append(" COUNT(NOTIFICATIONS.ID)");
          strCommandText.Append(" FROM ");
          strCommandText.Append(" NOTIFICATIONS ");
          // The WHERE text uses the same arguments as SelectToGridView, so the count covers
          // exactly the rows the grid pages through.
          strCommandText.Append(" WHERE "); strCommandText .Append( SQLFormat.SuperLike( tokensToSearch, find, SQLFormat.EnumSQLLogic .OR,  SQLFormat.EnumSQLLogic .AND ));
          string strCommand = strCommandText.ToString();
          int count = Convert.ToInt32(fi.InternalExecuteScalar(strCommand));
          // The matching row count and rowsPerPage go to CalculatePagesCount, and its result is
          // cast to int.
          int pages = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);
          return pages;
      }

     

      public static DataRow SelectRow(DataRow oldDataRow)
      {
         // Reloads the current database row for the ID held in an old grid row. If no row has that
         // ID, Rows[0] throws IndexOutOfRangeException.
         string strSql = String.Format("SELECT * FROM NOTIFICATIONS WHERE ID={0}",
              oldDataRow["ID"]);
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
           object retObj = (new Notifications()).InternalExecuteScalar("SELECT COUNT(ID) FROM NOTIFICATIONS");
           return Convert.ToInt32(retObj);
      }

      /// <summary>
      /// Retorna a quantidade de registros na tabela
      /// </summary>
      /// <param name="field"></param>
      /// <param name="findExpression"></param>
      /// <returns></returns>
      public static int GetCount(string field, string findExpression)
      {
         StringBuilder cmdText = new StringBuilder();
         cmdText.Append("SELECT COUNT(ID) FROM NOTIFICATIONS WHERE ");
         // Uses the single-field SuperLike overload, whereas the grid methods pass an array of
         // columns.
         cmdText.Append(SQLFormat.SuperLike(field, findExpression,  SQLFormat.EnumSQLLogic .AND));
         object retObj = (new Notifications()).InternalExecuteScalar(cmdText.ToString());
         return Convert.ToInt32(retObj);
      }

      /// <summary>
      /// maximo Id
      /// </summary>
      /// <returns>maximo Id</returns>
      public static int GetMaxId()
      {
         StringBuilder cmdText = new StringBuilder();
         // coalesce turns the NULL that MAX gives on an empty table into 0, so Convert.ToInt32
         // receives a number. A maximum above Int32.MaxValue makes that conversion throw
         // OverflowException.
         cmdText.Append("SELECT coalesce(MAX(ID),0) FROM NOTIFICATIONS ");
         object retObj = (new Notifications()).InternalExecuteScalar(cmdText.ToString());
         return Convert.ToInt32(retObj);
      }



     

      /// <summary>
      /// Retorna o valor com Limit 
      /// </summary>
      /// <returns>List do Objeto</returns>
      public static List<Notifications> SelectLimited(int offset, int limit)
      {
         StringBuilder cmdText = new StringBuilder();
         cmdText.Append("SELECT ");
         cmdText.Append(SQLFormat.Limit(limit));
         cmdText.Append(SQLFormat.OffSet(offset));
         // Pages through the whole table with no WHERE or ORDER BY clause, so row order is
         // whatever the database returns.
         cmdText.Append("* FROM NOTIFICATIONS");
         return new Notifications().SelectInternal(new List<Notifications>(),
            cmdText.ToString()) as List<Notifications>;
      }

      /// <summary>
      /// Seleciona com limite
      /// </summary>
      /// <returns>List do Objeto</returns>
      public static List<Notifications> SelectWhere(string field, string findExpression, int offset, int limit)
      {
         StringBuilder cmdText = new StringBuilder();
         cmdText.Append("SELECT ");
         cmdText.Append(" ").Append(SQLFormat.Limit(limit));
         cmdText.Append(SQLFormat.OffSet(offset));
         cmdText.Append("* FROM NOTIFICATIONS WHERE ");
         // Same SuperLike call as GetCount(field, findExpression), so that method gives the total
         // for this filtered, paged list.
         cmdText.Append(SQLFormat.SuperLike(field, findExpression,  SQLFormat.EnumSQLLogic .AND));
         return new Notifications().SelectInternal(new List<Notifications>(),
            cmdText.ToString()) as List<Notifications>;
      }

      #endregion
      #region CRUD com campos chaves e b.o
      /// <summary>
      /// Invoca os Comandos do BO.
      /// </summary>
      /// <param name="t"></param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Insert)]
      public static Notifications Insert(Notifications t)
      {
          // Delegates to the base Insert and casts its DataObject result back. The cast throws
          // InvalidCastException if the base returns another type.
          return (Notifications)t.Insert();
      }

      /// <summary>
      /// Invoca os Comandos do BO.
      /// </summary>
      /// <param name="t"></param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Update)]
      public static Notifications Update(Notifications t)
      {
         return (Notifications)t.Update();
      }

      /// <summary>
      /// Invoca o Business Object de Delete
      /// </summary>
      /// <param name="t"></param>
      [DataObjectMethod(DataObjectMethodType.Delete)]
      public static void Delete(Notifications t)
      {
         t.Delete();
      }

      #endregion



      /// <summary>
      /// Através dos campos chave retorna o objeto que usa como campo de chave PK
      /// </summary>
      /// <param name="id">Id do registro</param>
      /// <returns></returns>
      public static DataObjectRow Select(long id)
       {
        StringBuilder sbCommand = new StringBuilder();
            sbCommand.Append(" SELECT ");
            sbCommand.Append(" * ");
        sbCommand.Append(" FROM ");
        sbCommand.Append(" NOTIFICATIONS ");
        // The long id is appended as digits. SelectSingle returns a DataObjectRow, not a
        // Notifications instance.
        sbCommand.Append(" WHERE ID = " ).Append(id);
         DataObjectRow dtRow = DataObjectRow.SelectSingle(sbCommand.ToString());
         return dtRow;
      }
      /// <summary>
      /// Seleciona todos os valores
      /// </summary>
      /// <returns>List do Objeto</returns>
      public static List<Notifications> SelectAll()
      {
         // Lists every row through the alias PC, with no ordering.
         return new Notifications().SelectInternal(new List<Notifications>(), "SELECT PC.* "+
            "FROM NOTIFICATIONS PC;  ") as List<Notifications>;
      }
      public static DataRow SelectRow(long permissionHistoryId)
      {
         // Same lookup as the DataRow overload but takes the ID directly. A missing ID makes
         // Rows[0] throw.
         string strSql = String.Format("SELECT * FROM NOTIFICATIONS WHERE ID={0}",
              permissionHistoryId);
         DataSet objDataSet = DataObjectRow.DataSource(strSql);
         return (objDataSet.Tables[0].Rows[0]);
      }

      public static DataSet SelectNotifications(int nature, int status)
      {
          // Starting from N.ID > 0 lets each optional filter be appended with a leading AND. Rows
          // with an ID of zero or less never appear.
          string strSql = String.Format("SELECT * FROM NOTIFICATIONS N WHERE N.ID > 0 ");
          // A negative nature, such as the -1 that Nature returns for null, adds no nature filter.
          if (nature >= 0)
              strSql += String.Format(" AND N.NATURE = {0} ", nature);
          // A status of zero or more filters on that exact value. The else branch runs only for a
          // negative status, and adds an exclusion of Resolved rows only when that status equals
          // AllExceptResolved.
          if (status >= 0)
              strSql += String.Format(" AND N.STATUS = {0} ", status);
          else if (status == (int)NotificationsStatus.AllExceptResolved)
              strSql += String.Format(" AND N.STATUS <> {0} ", NotificationsStatus.Resolved);
          // Newest notifications come first.
          strSql += " ORDER BY N.NOTIFICATIONS_DATE DESC";
          DataSet objDataSet = DataObjectRow.DataSource(strSql);
          return objDataSet;

      }



      internal static void DeleteAll(int nature, int status)
      {
          // The values go to ? placeholders instead of being formatted into the text. Both nature
          // and status must match, so passing -1 deletes only rows stored with -1, not all rows.
          DataObjectRow.ExecuteNonQuery("DELETE from notifications where nature=? and status=? ", nature, status);

      }




      internal static List<Notifications> Select(int nature, string key)
      {
          // Matches nature and notification_key together through placeholders. The null first
          // argument is passed to SelectInternalList as given.
          return DataObject.SelectInternalList<Notifications>(null, "select * from notifications where nature =? and notification_key=?", nature, key);
      }




     
      internal static List<Notifications> SelectByUntilDate(DateTime dtLimit)
      {
          // The cutoff is inclusive: a row dated exactly dtLimit is returned.
          return DataObject.SelectInternalList<Notifications>(null, "select * from notifications where notifications_date <= ?", dtLimit);
      }
   }
}
