using System;
using System.Data;
using System.ComponentModel;
using System.Text;
using System.Globalization;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Collections.Generic;
using static Caldazo.Academy.Lib.Util.Constants;




namespace Caldazo.Academy.Lib.DataObjects
{
   /// <summary>
   /// Summary description for LogHistory.
   /// </summary>
   [DataObject]
   public class LogHistory : DataObject
   {
      /// <summary>
      /// Constructor vazio
      /// </summary>
      public LogHistory()
         : base("LOG_HISTORY", null)
      {
      }

      /// <summary>
      /// Constructor que preenche o BD
      /// </summary>
      /// <param name="id"></param>
      public LogHistory(Int64 id)
         : this()
      {
         String strSql = String.Format("SELECT * FROM LOG_HISTORY WHERE ID={0}", id);
         this.SelectInternal(strSql);
      }

      [DataObjectField(true)]
      public Int64 Id
      {
         get
         {
            // Unlike Notifications, a NULL ID is not mapped to 0; Convert.ToInt64 throws
            // InvalidCastException on DBNull.
            return Convert.ToInt64(this["ID"]);
         }
         set
         {
            this["ID"] = value;
         }
      }


      [DataObjectField(true)]
      public Int64 PersonId
      {
         get
         {
            // A NULL PERSON_ID throws here, since there is no DBNull check.
            return Convert.ToInt64(this["PERSON_ID"]);
         }
         set
         {
            this["PERSON_ID"] = value;
         }
      }

      [DataObjectField(false)]
      public string Description
      {
         get
         {
            if (this["DESCRIPTION"] != DBNull.Value)
               return this["DESCRIPTION"].ToString();
            return string.Empty;
         }
         set { this["DESCRIPTION"] = value; }
      }

      [DataObjectField(false)]
      public int Nature
      {
         get { if (this["NATURE"] != DBNull.Value)
              return Convert.ToInt32(this["NATURE"]);
           return -1;
          }
         set { this["NATURE"] = value; }
      }

      [DataObjectField(false)]
      public DateTime LogDate
      {
         get
         {
            if (this["LOG_DATE"] != DBNull.Value)
               return Convert.ToDateTime(this["LOG_DATE"]);
            return DateTime.MinValue;
         }
         set { this["LOG_DATE"] = value; }
      }

     
      /// <summary>
      ///     Exposes an static member that may be used to create a new instance
      ///     Of this Class
      /// </summary>
      /// <returns></returns>
      public override DataObject CreateNew()
      {
         return new LogHistory();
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
      public static DataSet SelectToGridView(int offset, int length, string strFind)
      {
          StringBuilder strCommandText = new StringBuilder();
          string[] tokensToSearch = new string[1] { "DESCRIPTION" };
          strCommandText.Append(" SELECT ");
          strCommandText.Append(SQLFormat.Limit(length));
          strCommandText.Append(SQLFormat.OffSet(offset));
          strCommandText.Append(" * ");
          strCommandText.Append(" FROM ");
          strCommandText.Append(" LOG_HISTORY ");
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
          LogHistory fi = new LogHistory();
          StringBuilder strCommandText = new StringBuilder();
          // The count searches DESCRIPTION, as SelectToGridView does; productType is not used.
          string[] tokensToSearch = new string[1] { "DESCRIPTION" };
          strCommandText.Append(" SELECT ");
          strCommandText.Append(" COUNT(LOG_HISTORY.ID)");
          strCommandText.Append(" FROM ");
          strCommandText.Append(" LOG_HISTORY ");
          strCommandText.Append(" WHERE "); strCommandText .Append( SQLFormat.SuperLike( tokensToSearch, find, SQLFormat.EnumSQLLogic .OR,  SQLFormat.EnumSQLLogic .AND ));
          string strCommand = strCommandText.ToString();
          int count = Convert.ToInt32(fi.InternalExecuteScalar(strCommand));
          // For example 101 rows at 25 per page gives 5 pages, assuming CalculatePagesCount rounds
          // up.
          int pages = (int)DataObjectUtils.CalculatePagesCount(count, rowsPerPage);
          return pages;
      }

     

      public static DataRow SelectRow(DataRow oldDataRow)
      {
         string strSql = String.Format("SELECT * FROM LOG_HISTORY WHERE ID={0}",
              oldDataRow["ID"]);
         DataSet objDataSet = DataObjectRow.DataSource(strSql);
         // Throws IndexOutOfRangeException when the record is not found.
         return (objDataSet.Tables[0].Rows[0]);
      }

      /// <summary>
      /// Retorna a quantidade de registros na tabela
      /// </summary>
      /// <returns></returns>
      public static int GetCount()
      {
           object retObj = (new LogHistory()).InternalExecuteScalar("SELECT COUNT(ID) FROM LOG_HISTORY");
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
         cmdText.Append("SELECT COUNT(ID) FROM LOG_HISTORY WHERE ");
         cmdText.Append(SQLFormat.SuperLike(field, findExpression,  SQLFormat.EnumSQLLogic .AND));
         object retObj = (new LogHistory()).InternalExecuteScalar(cmdText.ToString());
         return Convert.ToInt32(retObj);
      }

     

      /// <summary>
      /// Retorna o valor com Limit 
      /// </summary>
      /// <returns>List do Objeto</returns>
      public static List<LogHistory> SelectLimited(int offset, int limit)
      {
         StringBuilder cmdText = new StringBuilder();
         cmdText.Append("SELECT ");
         cmdText.Append(SQLFormat.Limit(limit));
         cmdText.Append(SQLFormat.OffSet(offset));
         cmdText.Append("* FROM LOG_HISTORY");
         return new LogHistory().SelectInternal(new List<LogHistory>(),
            cmdText.ToString()) as List<LogHistory>;
      }

      /// <summary>
      /// Seleciona com limite
      /// </summary>
      /// <returns>List do Objeto</returns>
      public static List<LogHistory> SelectWhere(string field, string findExpression, int offset, int limit)
      {
         StringBuilder cmdText = new StringBuilder();
         cmdText.Append("SELECT ");
         cmdText.Append(" ").Append(SQLFormat.Limit(limit));
         cmdText.Append(SQLFormat.OffSet(offset));
         cmdText.Append("* FROM LOG_HISTORY WHERE ");
         cmdText.Append(SQLFormat.SuperLike(field, findExpression,  SQLFormat.EnumSQLLogic .AND));
         return new LogHistory().SelectInternal(new List<LogHistory>(),
            cmdText.ToString()) as List<LogHistory>;
      }

      #endregion
      #region CRUD com campos chaves e b.o
      /// <summary>
      /// Invoca os Comandos do BO.
      /// </summary>
      /// <param name="t"></param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Insert)]
      public static LogHistory Insert(LogHistory t)
      {
          return (LogHistory)t.Insert();
      }

      /// <summary>
      /// Invoca os Comandos do BO.
      /// </summary>
      /// <param name="t"></param>
      /// <returns></returns>
      [DataObjectMethod(DataObjectMethodType.Update)]
      public static LogHistory Update(LogHistory t)
      {
         return (LogHistory)t.Update();
      }

      /// <summary>
      /// Invoca o Business Object de Delete
      /// </summary>
      /// <param name="t"></param>
      [DataObjectMethod(DataObjectMethodType.Delete)]
      public static void Delete(LogHistory t)
      {
         t.Delete();
      }

      #endregion

      /// <summary>
      /// Através dos campos chave retorna o objeto que usa como campo de chave PK
      /// </summary>
      /// <param name="permissionHistoryId">Id do registro</param>
      /// <returns></returns>
      public static DataObjectRow Select(long permissionHistoryId)
       {
        StringBuilder sbCommand = new StringBuilder();
            sbCommand.Append(" SELECT ");
            sbCommand.Append(" * ");
        sbCommand.Append(" FROM ");
        sbCommand.Append(" LOG_HISTORY ");
        sbCommand.Append(" WHERE ID = " ).Append(permissionHistoryId);
         DataObjectRow dtRow = DataObjectRow.SelectSingle(sbCommand.ToString());
         return dtRow;
      }
      /// <summary>
      /// Seleciona todos os valores
      /// </summary>
      /// <returns>List do Objeto</returns>
      public static List<LogHistory> SelectAll()
      {
         return new LogHistory().SelectInternal(new List<LogHistory>(), "SELECT PC.* "+
            "FROM LOG_HISTORY PC;  ") as List<LogHistory>;
      }
      public static DataRow SelectRow(long permissionHistoryId)
      {
         string strSql = String.Format("SELECT * FROM LOG_HISTORY WHERE ID={0}",
              permissionHistoryId);
         DataSet objDataSet = DataObjectRow.DataSource(strSql);
         return (objDataSet.Tables[0].Rows[0]);
      }


      public static DataSet LogHistoryReport(DateTime startDate, DateTime endDate, long lngPersonId,  int nature)
      {
        // The dates are written as yyyy-MM-dd text literals, formatted with the invariant culture.
        string strCommandText =@" Select P.NAME ,  LH.DESCRIPTION, LH.LOG_DATE, LH.NATURE" +
                               " FROM Log_History LH  " +
                               " Inner join person P on (P.id = LH.person_id) " +
                               " WHERE" +
                               " LH.LOG_DATE >= '" + startDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "'" +
                               " AND LH.LOG_DATE <  '" + endDate.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "' ";
      // 0 means all people.
      if (lngPersonId != 0)
          strCommandText += " AND LH.person_id=" + lngPersonId;
      // -1 or below means all natures.
      if (nature > -1)
          strCommandText +=" and lh.nature = " + nature;

      // Oldest first, the reverse of the notification list.
      strCommandText +=" ORDER BY LH.LOG_DATE ";
        DataSet objDataSet = DataObjectRow.DataSource(strCommandText);
        return objDataSet;
      }
   }
}
