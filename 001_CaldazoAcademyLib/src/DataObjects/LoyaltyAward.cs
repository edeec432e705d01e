/*
 * Maps rows of the LOYALTY_AWARD table onto an object whose properties read and write named
 * columns through the base indexer. Static query helpers build SQL text and pass it either to
 * DataObjectRow or to SelectInternal on a throwaway instance. Page counts from GetPagesCount are
 * stored in a static dictionary that all callers share under one lock. The instance Insert, Update
 * and Delete overrides, which the ObjectDataSource wrappers also reach, empty that dictionary
 * after each write so later counts are recomputed. Other helpers join awards to pupils, schemes,
 * products and classes, or repoint those tables from one award id to another.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;

using Bridevan.Biblioteca.DatabaseLib.Util;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

//tabela loyalty_award
namespace Caldazo.Academy.Lib.DataObjects
{
  [DataObject(true)]
  public class LoyaltyAward: DataObject
  {
        
      /// <summary>
      /// Passes the table name to the base; every other constructor and static helper starts from
      /// an instance made here.
      /// </summary>
      public LoyaltyAward() : base("LOYALTY_AWARD", null) {}
        
      /// <summary>
      /// Loads the row whose id equals lngID into this instance; the id is formatted straight into
      /// the SELECT text, and the long parameter keeps that text numeric.
      /// </summary>
      public LoyaltyAward(long lngID):this()
      {
          string strSql = string.Format("SELECT * FROM loyalty_award WHERE id={0}", lngID);
          SelectInternal(strSql);
      }
      [DataObjectField(true)]
      public long Id 
      {
          get { return Convert.ToInt64(this["ID"]); }
          set { this["ID"] = value ; }
      }
      [DataObjectField(false)]
      public string Description 
      {
          get { return DataConvert.ToString(this["description"], string.Empty); }
          set { this["description"] = DataObject.GetStringDefaultFormat(value) ; }
      }
      
      public string IntelliReserved 
      {
          get { return DataConvert.ToString(this["intelli_reserved"], ""); }
          set { this["intelli_reserved"] = value ; }
      }
      /// <summary>
      /// Gives the base class a fresh LoyaltyAward rather than a plain DataObject.
      /// </summary>
      public override DataObject CreateNew()
      {
          return new LoyaltyAward();
      }
      protected override string[] ReadOnlyFields
      {
          get { return new string[] { "id" }; }
      }
     
      protected override string[] PrimaryKeyFields
      {
          get { return new string[] { "id" }; }
      }
      public decimal Amount 
      {
          get { return DataConvert.ToDecimal(this["amount"], 0, int.MaxValue); }
          set { this["amount"] = value ; }
      }
      
      /// <summary>
     /// <para>Método para retornar um DataSet de LoyaltyAward para uso em DataGridView.</para>
    /// <para>Utilize uma string vazia para retornar todos.</para>
    /// </summary>
     /// <param name="strFind">String que será pesquisada em todos os campos da tabela</param>
      [DataObjectMethod(DataObjectMethodType.Select)]
      public static DataSet SelectToGridView(string strFind)
      {
          // Only DESCRIPTION is passed to SuperLike, so strFind is matched against that one
          // column, with AND and OR as the two logic arguments; rows come back sorted by
          // description.
          System.Text.StringBuilder objSQL = new System.Text.StringBuilder();
          string[] strField = new string[] { "DESCRIPTION"} ;
          
          objSQL.Append(" SELECT * ");
          objSQL.Append(" FROM ");
          objSQL.Append(" LOYALTY_AWARD ");
          objSQL.Append(" WHERE " ).Append (SQLFormat.SuperLike(strField, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
          objSQL.Append(" ORDER BY DESCRIPTION ASC " );
          
          return DataObjectRow.DataSource(objSQL.ToString());
      }

      /// <summary>
      /// Held only while reading or writing GetPagesCountCache, never while the count query runs.
      /// </summary>
      private static readonly object SyncObject = new object();
      /// <summary>
      /// Maps a cache key to a page count; entries stay until an Insert, Update or Delete on any
      /// LoyaltyAward clears the whole dictionary.
      /// </summary>
      private static readonly System.Collections.Generic.Dictionary<string, int> 
          GetPagesCountCache = new System.Collections.Generic.Dictionary<string, int>();

      public static int GetPagesCount(int rowsPerPage, string find, string strProductType)
      {
          // Example: rowsPerPage 20, find "gold" and strProductType "A" give the key "20_gold_A".
          string key = string.Format("{0}_{1}_{2}", rowsPerPage, find, strProductType);

          // The lookup and the store take the lock separately, so two callers that miss the same
          // key at the same time each run the count query, and the later store overwrites the
          // earlier one.
          lock (SyncObject)
          {
              if (GetPagesCountCache.ContainsKey(key))
                  return GetPagesCountCache[key];
          }

          // Used only to reach InternalExecuteScalar; it holds no row.
          LoyaltyAward dataObject = new LoyaltyAward();

          StringBuilder objSQL = new StringBuilder();
          string[] range = new string[] { "description" };

          objSQL.Append(" SELECT "); 
          objSQL.Append(" COUNT(ACT.ID)"); 
          objSQL.Append(" FROM ");
          objSQL.Append(" LOYALTY_AWARD ACT "); 

          // Builds the same description filter as SelectToGridView, with the same AND and OR
          // arguments.
          objSQL.Append(" WHERE ").Append(
              SQLFormat.SuperLike(range, find, SQLFormat.EnumSQLLogic.AND,
                                  SQLFormat.EnumSQLLogic.OR));

          String strSql = objSQL.ToString();
          // Convert.ToInt32 turns the scalar COUNT result into an int.
          int rowsCount = Convert.ToInt32(dataObject.InternalExecuteScalar(strSql));

          int intPagesCount = (int)DataObjectUtils.CalculatePagesCount(rowsCount, rowsPerPage);

          // Reached only after the query and the page calculation succeed, so an exception above
          // leaves the cache unchanged.
          lock (SyncObject)
          {
              // Indexer assignment adds or overwrites, so a concurrent store for the same key does
              // not throw as Add would.
              GetPagesCountCache[key] = intPagesCount;
          }

          return intPagesCount;
      }

      /// <summary>
      /// Re-reads the current database copy of a row, using the id column of a row the caller
      /// already holds; Rows[0] throws IndexOutOfRangeException if that id no longer exists.
      /// </summary>
      public static DataRow SelectRow(DataRow objOldDataRow)
      {
          string q = string.Format("SELECT * FROM loyalty_award WHERE id={0}", objOldDataRow["id"]);
          DataSet ds = DataObjectRow.DataSource(q);
          return ds.Tables[0].Rows[0];
      }

      /// <summary>
      /// Counts every row, with no filter.
      /// </summary>
      public static int GetCount()
      {
          object objCount = new LoyaltyAward().InternalExecuteScalar("SELECT COUNT(ID) FROM LOYALTY_AWARD");
          return Convert.ToInt32(objCount);
      }
      /// <summary>
      /// Uses the single-field SuperLike overload, unlike the array form in SelectToGridView and
      /// GetPagesCount.
      /// </summary>
      public static int GetCount(string strField, string strFindExpression)
      {
          StringBuilder strBld = new StringBuilder();
          strBld.Append("SELECT COUNT(ID) FROM LOYALTY_AWARD WHERE ");
          strBld.Append(SQLFormat.SuperLike(strField, strFindExpression));
          object objCount = new LoyaltyAward().InternalExecuteScalar(strBld.ToString());
          return Convert.ToInt32(objCount);
      }

      /// <summary>
      /// <para> Selects a range of rows from the LOYALTY_AWARD table in the database.</para>
      /// </summary>
      /// <param name="offset">The first row to select (0 based)</param>
      /// <param name="limit">The maximum number of rows to select</param>
      /// <returns>The LoyaltyAward objects</returns>
      /// <remarks>
      /// <para> Note 1: The offset parameter value is "0" based which means 
      /// offset=0 will start the select at the first row in LOYALTY_AWARD table. </para>
      /// </remarks>
      /// <seealso cref="SQLFormat.Limit(long)"/><seealso cref="SQLFormat.OffSet(long)"/>
      public static List <LoyaltyAward> SelectLimited(int offset, int limit)
      {
          // The Limit and OffSet output is placed between SELECT and the * column list, so those
          // helpers must return clauses the database accepts in that position. No ORDER BY is
          // added, so the database decides which rows fall on each page.
          StringBuilder loyaltyAwardQryStr = new StringBuilder();
          loyaltyAwardQryStr.Append("SELECT ");
          loyaltyAwardQryStr.Append(SQLFormat.Limit(limit));
          loyaltyAwardQryStr.Append(SQLFormat.OffSet(offset));
          
          loyaltyAwardQryStr.Append("* FROM LOYALTY_AWARD");
          return new LoyaltyAward().SelectInternal(new List<LoyaltyAward>(), loyaltyAwardQryStr.ToString(), new object[] { }) as List<LoyaltyAward>;
      }

      /// <summary>
      /// <para> Selects a range of rows from the LOYALTY_AWARD table in the database given a where expression.</para>
      /// </summary>
        ///<param name="strField">Campo da tabela a ser pesquisado.</param>
        ///<param name="strFindExpression">Expressão de pesquisa.</param>
      /// <param name="offset">The first row to select (0 based)</param>
      /// <param name="limit">The maximum number of rows to select</param>
      /// <returns>The LoyaltyAward objects</returns>
      /// <remarks>
      /// <para> Note 1: The offset parameter value is "0" based which means 
      /// offset=0 will start the select at the first row in LOYALTY_AWARD table. </para>
      /// </remarks>
      /// <seealso cref="SQLFormat.Limit(long)"/>
      /// <seealso cref="SQLFormat.OffSet(long)"/>
      public static List<LoyaltyAward> SelectWhere(string strField, string strFindExpression, int offset, int limit)
      {
          // Same layout as SelectLimited plus a WHERE clause from SuperLike on strField; here
          // Limit gets an extra leading space.
          StringBuilder loyaltyAwardQryStr = new StringBuilder();
          loyaltyAwardQryStr.Append("SELECT ");
          loyaltyAwardQryStr.Append(" " + SQLFormat.Limit(limit));
          loyaltyAwardQryStr.Append(SQLFormat.OffSet(offset));
          
          loyaltyAwardQryStr.Append("* FROM LOYALTY_AWARD WHERE ");
          loyaltyAwardQryStr.Append( SQLFormat.SuperLike(strField, strFindExpression));


          return new LoyaltyAward().SelectInternal(new List<LoyaltyAward>(), loyaltyAwardQryStr.ToString(), new object[] { }) as List<LoyaltyAward>;

      }

      /// <summary>
      /// <para> Método utilizado pelo ObjectDataSource</para>
      /// </summary>
      /// <param name="loyaltyAward">The LoyaltyAward Data Object.</param>
      /// <returns>The inserted LoyaltyAward.</returns>
      /// <remarks> Insert a LoyaltyAward in the database.</remarks>
      [DataObjectMethod(DataObjectMethodType.Insert, false)]
      public static LoyaltyAward Insert(LoyaltyAward loyaltyAward)
      {
          // The static wrappers call the instance overrides below, so writes made through an
          // ObjectDataSource also empty the page-count cache.
          return loyaltyAward.Insert() as LoyaltyAward;
      }

      /// <summary>
      /// <para> Método utilizado pelo ObjectDataSource</para>
      /// </summary>
      [DataObjectMethod(DataObjectMethodType.Update, false)]
      public static LoyaltyAward Update(LoyaltyAward loyaltyAward)
      {
          return loyaltyAward.Update() as LoyaltyAward;
      }


      /// <summary>
      /// <para> Método utilizado pelo ObjectDataSource</para>
      /// </summary>
      [DataObjectMethod(DataObjectMethodType.Delete, false)]
      public static void Delete(LoyaltyAward loyaltyAward)
      {
          loyaltyAward.Delete();
      }

      public override DataObject Insert()
      {
          // The cache is cleared only after base.Insert returns; if the base call throws, the old
          // counts stay.
          var result = base.Insert();
          lock (SyncObject) GetPagesCountCache.Clear();
          return result;
      }

      public override DataObject Update()
      {
          // Same order as Insert: write first, then clear the cache only on success.
          var result = base.Update();
          lock (SyncObject) GetPagesCountCache.Clear();
          return result;
      }

      public override void Delete()
      {
          // Same order as Insert: the cache is cleared only if base.Delete does not throw.
          base.Delete();
          lock (SyncObject) GetPagesCountCache.Clear();
      }

        /// <summary>
        /// Returns a generic DataObjectRow from SelectSingle, not a LoyaltyAward; the id is
        /// appended to the text as a number.
        /// </summary>
        public static DataObjectRow Select(long loyalty_awardId)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT ");
            strSQL.Append(" * ");
            strSQL.Append(" FROM ");
            strSQL.Append(" LOYALTY_AWARD ");
            strSQL.Append(" WHERE ID = ").Append(loyalty_awardId);
            DataObjectRow row= Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.SelectSingle(strSQL.ToString());
            return row;
        }

        public static List<LoyaltyAward> GetAvailableForPupil(long pupilId)
        {
            StringBuilder sql = new StringBuilder();
            
            // Builds the same query as SelectAll: every award, ordered by description.
            sql.Append("SELECT ACT.* FROM LOYALTY_AWARD ACT");

            sql.Append(" ORDER BY ACT.description ASC");
            return new LoyaltyAward().SelectInternal(new List<LoyaltyAward>(), sql.ToString(), new object[] { }) as List<LoyaltyAward>;
        }

        public static List<LoyaltyAward> SelectAll()
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT ACT.* FROM LOYALTY_AWARD ACT ORDER BY ACT.description ASC");
            return new LoyaltyAward().SelectInternal(new List<LoyaltyAward>(), strSQL.ToString(), new object[] { }) as List<LoyaltyAward>;
        }

        public static List<LoyaltyAward> SelectWhenHavePupilClass()
        {
            // Zero means no teacher filter, because the teacher clause below is added only for
            // positive ids.
            return SelectWhenHavePupilClass(0);
        }
        public static List<LoyaltyAward> SelectWhenHavePupilClass(long lngEmployeeId)
        {
            // The ? is bound to Constants.Status.Enable, so only pupil classes with that status
            // make an award qualify.
            string strSQL = @"SELECT ACT.* FROM LOYALTY_AWARD ACT
             WHERE ACT.ID IN 
                
            (SELECT PC.LOYALTY_AWARD_ID FROM PUPIL_CLASS PC 
             WHERE pc.status  =? and  PC.LOYALTY_AWARD_ID = ACT.ID";

            if (lngEmployeeId > 0)
            {
                strSQL += string.Format(" AND PC.TEACHER_ID={0} ", lngEmployeeId);
            }

            // The subquery's closing parenthesis is appended after the optional teacher clause so
            // that clause lands inside it; with lngEmployeeId 7 the subquery ends "AND
            // PC.TEACHER_ID=7 )".
            strSQL += @")
            ORDER BY ACT.description ASC";

            return new LoyaltyAward().SelectInternal(new List<LoyaltyAward>(), strSQL
                , new object[] { Caldazo.Academy.Lib.Util.Constants.Status.Enable}) as List<LoyaltyAward>;
        }
     
        public static LoyaltyAward GetByDescription(string description)
        {
            // Loads the match into this new instance and returns it whether or not a row was
            // found, so callers cannot tell from the return value alone that nothing matched.
            LoyaltyAward crt = new LoyaltyAward();
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append(string.Format("SELECT * FROM LOYALTY_AWARD AC WHERE {0}  ", SQLFormat.Like("AC.description", description, false, false)));
            crt.SelectInternal(strSql.ToString());
            return crt;
        }

        /// <summary>
        /// Retorna o count dos loyalty_Awards duplicados
        /// </summary>
        internal static System.Data.DataSet SelectDuplicates()
        {
            // Each result row holds a description and how many awards share it; HAVING drops
            // descriptions that occur only once.
            return DataObjectRow.DataSource(@"SELECT  COUNT(A.ID), A.description 
                               FROM LOYALTY_AWARD A 
                               GROUP BY A.description 
                               HAVING COUNT(A.ID)>1");
        }

        /// <summary>
        /// Retorna os registros da tabela baseada numa descrição.
        /// </summary>
        internal static List<LoyaltyAward> SelectByDescription(string strDescription)
        {
            // Unlike GetByDescription, which loads into one instance, this returns every matching
            // award as a list.
            string strSQL = @"SELECT * 
                          FROM loyalty_award a 
                          WHERE " + SQLFormat.Like("a.description", strDescription, false, false);
            return new LoyaltyAward().SelectInternal(new List<LoyaltyAward>(), strSQL)
                                         as List<LoyaltyAward>;

        }

        /// <summary>
        /// União de loyalty_awards, um principal e outro secundário.
        /// </summary>
        internal static void Union(long mainLoyaltyAwardId, long loyalty_awardId)
        {
            // Repoints references in PRODUCT, pupil_class, rel_pupil_loyalty_award and
            // rel_scheme_loyalty_award from loyalty_awardId to mainLoyaltyAwardId, each as a
            // separate statement; the secondary LOYALTY_AWARD row itself is not deleted here.
            DataObjectRow.ExecuteNonQuery(@"UPDATE PRODUCT SET LOYALTY_AWARD_ID=? WHERE LOYALTY_AWARD_ID=?", new object[] { mainLoyaltyAwardId, loyalty_awardId });
            DataObjectRow.ExecuteNonQuery(@"UPDATE pupil_class SET LOYALTY_AWARD_ID=? WHERE LOYALTY_AWARD_ID=?", new object[] { mainLoyaltyAwardId, loyalty_awardId });
            DataObjectRow.ExecuteNonQuery(@"UPDATE rel_pupil_loyalty_award SET LOYALTY_AWARD_ID=? WHERE LOYALTY_AWARD_ID=?", new object[] { mainLoyaltyAwardId, loyalty_awardId });
            DataObjectRow.ExecuteNonQuery(@"UPDATE rel_scheme_loyalty_award SET LOYALTY_AWARD_ID=? WHERE LOYALTY_AWARD_ID=?", new object[] { mainLoyaltyAwardId, loyalty_awardId });
        }

        /// <summary>
        /// Seleciona os produtos (cursos) que possuem pagamentos em atraso por parte de um aluno.
        /// </summary>
        /// <param name="pupilStatus">status do aluno</param>
        /// <param name="dealDate">data do contrato (funciona para 'for igual'</param>
        public static DataSet SelectWithPupilsLatePayment(int pupilStatus, DateTime dealDate)
        {
            List<object> paramz = new List<object>();

            // A pupilStatus above -1 adds "AND P.STATUS=n" to the rel_pupil_scheme join, and -1 or
            // lower leaves {0} empty so every pupil status passes. GROUP BY collapses the many
            // scheme, item and product rows into one row per award.
            string strAppendSql = string.Format(@"SELECT a.id,a.description
                                 FROM pupil p 
                                    INNER join rel_pupil_scheme rps ON (RPS.PUPIL_ID=P.ID {0})
                                    INNER JOIN SCHEME S ON (S.ID=RPS.SCHEME_ID)
                                    INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                    inner join product prod on (prod.id=si.product_id)
                                    inner join loyalty_award a on (a.id =  prod.loyalty_award_id)
                                 WHERE ( ( RPS.STATUS < ? ) OR (RPS.STATUS >= ? AND RPS.PAY < RPS.CANCEL_DATE  
                                     AND ( RPS.CANCEL_DATE  > ?)  ) )  and  RPS.PAY < ? 
                                 group by a.description,a.id",

                                          pupilStatus > -1 ? "AND P.STATUS=" + pupilStatus : string.Empty);


            // The four values fill the four ? markers in order: the two RPS.STATUS comparisons get
            // the same value, then CANCEL_DATE gets the current time, then PAY gets dealDate.
            paramz.Add(11);
            paramz.Add(11);
            paramz.Add(DateTime.Now); // A cancel dat while superior que hoje (os cancelados com dt cancel menor que hj, únicos que nos interessam)
            paramz.Add(dealDate); // data do contrato


            return DataObjectRow.DataSource(strAppendSql, paramz.ToArray());
        }

        public static DataSet SelectWithPupilSchemeMaturity(DateTime startDate, DateTime endDate)
        {
            List<object> paramz = new List<object>();

            // string.Format is called with no arguments, and the text contains no braces, so it
            // comes back unchanged.
            string strAppendSql = string.Format(@"SELECT a.id,a.description
                                 FROM pupil p 
                                    INNER join rel_pupil_scheme rps ON (RPS.PUPIL_ID=P.ID)
                                    INNER JOIN SCHEME S ON (S.ID=RPS.SCHEME_ID)
                                    INNER JOIN SCHEME_ITEM SI ON (SI.SCHEME_ID=S.ID)
                                    inner join product prod on (prod.id=si.product_id)
                                    inner join loyalty_award a on (a.id =  prod.loyalty_award_id)
                                 WHERE  RPS.PAY >= ?  and RPS.PAY <= ?
                                 group by a.description,a.id");


            // Both bounds are inclusive, so a PAY equal to startDate or endDate is counted.
            paramz.Add(startDate);  
            paramz.Add(endDate);
            

            return DataObjectRow.DataSource(strAppendSql, paramz.ToArray());
        }

        public static System.Collections.Generic.List<LoyaltyAward> SelectPupilClassByIntelliReserved(String intelliReserved)
        {
            StringBuilder strSQL = new StringBuilder();
            // intelliReserved reaches LIKE unchanged, so the caller supplies any wildcards; a null
            // value becomes an empty string rather than a null parameter.
            strSQL.Append(@"SELECT * FROM loyalty_award  WHERE INTELLI_RESERVED LIKE ?");
            System.Collections.Generic.List<LoyaltyAward> list = new LoyaltyAward().SelectInternal(
                new System.Collections.Generic.List<LoyaltyAward>(), strSQL.ToString(), new Object[] { intelliReserved ?? string.Empty }) as System.Collections.Generic.List<LoyaltyAward>;
            return list;
        }
  }
}
