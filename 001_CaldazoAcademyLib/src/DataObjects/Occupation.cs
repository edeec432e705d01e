/*
 * Maps the OCCUPATION table onto a DataObject whose properties read and write columns through the
 * base indexer by column name, with ID as the single key and read-only column. A single occupation
 * is loaded through the ID constructor or through SelectInternal. The static methods build SQL
 * text and pass it to DataObjectRow.DataSource, DataObjectRow.SelectSingle, SelectInternal or
 * InternalExecuteScalar, returning DataSets, rows, lists or filled instances. The DataObject and
 * DataObjectMethod attributes expose the Select, Insert, Update and Delete wrappers to
 * data-binding designers that look for them.
 */
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject(true)]
    public class Occupation : DataObject
    {
        public Occupation()
            : base("OCCUPATION")
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the table name is set before
        /// SelectInternal fills this instance from the row whose ID matches lngId.
        /// </summary>
        public Occupation(long lngId)
            : this()
        {
            string sSql = string.Format("SELECT * FROM OCCUPATION WHERE ID={0}", lngId);
            SelectInternal(sSql);
        }
        #region Atributos

        [DataObjectField(true)]
        public long Id
        {
            // Unlike Description, no fallback is supplied here, so the result depends entirely on
            // what the indexer holds for ID.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Description
        {
            get { return DataConvert.ToString(this["DESCRIPTION"], ""); }
            // The assigned text passes through GetStringDefaultFormat before it is stored, so
            // reading Description back may give the formatted form rather than the exact string
            // that was set.
            set { this["DESCRIPTION"] = GetStringDefaultFormat(value); }
        }
        #endregion

        /// <summary>
        /// Returns a blank Occupation bound to OCCUPATION, so the base class can create instances
        /// of this concrete type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new Occupation();
        }

        /// <summary>
        /// Campos que não podem ser alterados
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID", }; }
        }

        /// <summary>
        /// Campos que compoem a chave
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }


        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder sSql = new StringBuilder();
            // Despite its name, this array is the set of columns that SuperLike searches, and the
            // query appends no ORDER BY.
            string[] saOrderBy = { "OCC.DESCRIPTION" };
            sSql.Append(" SELECT * ");
            sSql.Append(" FROM ");
            sSql.Append(" OCCUPATION OCC ");
            // SuperLike builds the whole WHERE condition from strFind over the listed columns,
            // with the two logic values passed as AND and then OR.
            sSql.Append(" WHERE ").Append(SQLFormat.SuperLike(saOrderBy, strFind, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR));
            return DataObjectRow.DataSource(sSql.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the stored copy of a row using the ID taken from the caller's row. Rows[0]
            // throws IndexOutOfRangeException when no row has that ID.
            string sSql = string.Format("SELECT * FROM OCCUPATION WHERE ID={0}", objOldDataRow["ID"]);
            DataSet objDs = DataObjectRow.DataSource(sSql);
            return objDs.Tables[0].Rows[0];

        }

        public static int GetCount()
        {
            // A throwaway instance is created only because InternalExecuteScalar is an instance
            // member. COUNT(ID) skips rows whose ID is null.
            Occupation objOccupation = new Occupation();
            object objReturn = objOccupation.InternalExecuteScalar("SELECT COUNT(ID) FROM OCCUPATION");
            return Convert.ToInt32(objReturn);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sSql = new StringBuilder();
            sSql.Append("SELECT COUNT(ID) FROM OCCUPATION WHERE ");

            sSql.Append(SQLFormat.SuperLike(strField, strFindExpression));

            Occupation objOccupation = new Occupation();
            object objReturn = objOccupation.InternalExecuteScalar(sSql.ToString());
            return Convert.ToInt32(objReturn);
        }

        /// <summary>
        /// Retorna uma lista de profissões no banco de dados limitado por paginas, ex.: LIMIT 0,30
        /// O inicio é determinado pela propriedade Offset e a (quantidade de 30) pela propriedade Limit
        /// </summary>
        /// <returns></returns>
        public static List<Occupation> SelectLimited(int offset, int limit)
        {
            StringBuilder sSql = new StringBuilder();
            sSql.Append("SELECT ");
            // The Limit and OffSet fragments sit between SELECT and the column list, in that
            // order. For example, offset 0 with limit 30 asks for the first page of 30
            // occupations.
            sSql.Append(SQLFormat.Limit(limit));
            sSql.Append(SQLFormat.OffSet(offset));
            sSql.Append("* FROM OCCUPATION");
            // SelectInternal fills the supplied list and returns it as a base type. The as cast
            // yields null rather than throwing if that object is not a List<Occupation>.
            return new Occupation().SelectInternal(new List<Occupation>(), sSql.ToString()) as List<Occupation>;
        }


        public static List<Occupation> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sSql = new StringBuilder();
            sSql.Append("SELECT ");
            sSql.Append(" ").Append(SQLFormat.Limit(limit));
            sSql.Append(SQLFormat.OffSet(offset));
            sSql.Append("* FROM OCCUPATION WHERE ");
            // The search condition follows the paging fragments and uses the same SuperLike form
            // as the filtered GetCount, so counts and pages use one condition.
            sSql.Append(SQLFormat.SuperLike(strField, strFindExpression));
            return new Occupation().SelectInternal(new List<Occupation>(), sSql.ToString()) as List<Occupation>;
        }

        public static Occupation GetFromPupilId(long lngPupilId)
        {
            Occupation objOccupation = new Occupation();
            StringBuilder sSql = new StringBuilder();
            sSql.Append("SELECT OCC.* FROM OCCUPATION OCC ");
            sSql.Append("INNER JOIN PUPIL pup ");
            // The pupil filter sits in the inner join's ON clause, so only the occupation
            // referenced by that pupil's OCCUPATION_ID can match. lngPupilId is bound to the ?
            // placeholder.
            sSql.Append("ON (pup.OCCUPATION_ID = OCC.ID and pup.ID = ?);  ");
            objOccupation.SelectInternal(sSql.ToString(), lngPupilId);
            // The instance is returned whether or not a row matched, so callers must do their own
            // check for a pupil or occupation that is absent.
            return objOccupation;
        }





        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static Occupation Insert(Occupation a)
        {
            // Static wrappers let data-binding designers reach the instance Insert, Update and
            // Delete. The cast expects the base to return an Occupation.
            return (Occupation)a.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static Occupation Update(Occupation a)
        {
            return (Occupation)a.Update();

        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(Occupation a)
        {
            a.Delete();
        }

        /// <summary>
        /// Whatever its name, the argument is matched against OCCUPATION.ID, and the row comes back
        /// as a DataObjectRow rather than an Occupation.
        /// </summary>
        public static DataObjectRow Select(long classLevelId)
        {
            StringBuilder sSQL = new StringBuilder();
            sSQL.Append(" SELECT ");
            sSQL.Append(" * ");
            sSQL.Append(" FROM ");
            sSQL.Append(" OCCUPATION ");
            sSQL.Append(" WHERE ID = ").Append(classLevelId);
            DataObjectRow doDependent = DataObjectRow.SelectSingle(sSQL.ToString());
            return doDependent;
        }

        public static List<Occupation> SelectAll()
        {

            // Loads every occupation, one Occupation per row, in no set order, through the same
            // list-filling path as SelectLimited.
            return new Occupation().SelectInternal(new List<Occupation>(), "SELECT PC.* FROM OCCUPATION PC;  ") as List<Occupation>;
        }

        public static Occupation GetOccupationFromDescription(string description)
        {
            Occupation objOccupation = new Occupation();
            StringBuilder sSql = new StringBuilder();
            // The description is bound unchanged as the LIKE pattern, so it behaves like equality
            // unless the caller includes wildcards such as %.
            sSql.Append("SELECT * FROM OCCUPATION OCC WHERE OCC.DESCRIPTION LIKE ?;  ");
            objOccupation.SelectInternal(sSql.ToString(), description);
            return objOccupation;
        }

        public static DataRow SelectRow(long occupationId)
        {
            // Same lookup as the DataRow overload, but keyed directly by an ID value. It throws
            // IndexOutOfRangeException when nothing matches.
            string sSql = string.Format("SELECT * FROM OCCUPATION WHERE ID={0}", occupationId);
            DataSet objDs = DataObjectRow.DataSource(sSql);
            return objDs.Tables[0].Rows[0];

        }
    }
}
