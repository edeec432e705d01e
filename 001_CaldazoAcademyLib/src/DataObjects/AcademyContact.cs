/*
 * Maps rows of the ACADEMY_CONTACT table onto a data object that holds mail-sending settings:
 * address, password text, SMTP host, port, credential and SSL flags, and a per-hour rate. Instance
 * properties read and write columns through the base class indexer by upper-case column name,
 * turning database nulls into empty strings or false where they are guarded. Static helpers build
 * SQL text, run it through the base class or DataObjectRow, and return datasets, rows, counts or
 * typed lists. The Insert, Update and Delete wrappers hand an instance back to the base class for
 * writing, and the component-model attributes expose these methods to data-bound controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Data;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class AcademyContact : global::Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject
    {
        /// <summary>
        /// Binds the object to the ACADEMY_CONTACT table without running any query; the static
        /// helpers use such instances only to reach instance methods.
        /// </summary>
        public AcademyContact()
            : base("ACADEMY_CONTACT", null)
        {
        }

        /// <summary>
        /// Runs the parameterless constructor first so the table binding exists, then loads by id;
        /// for example lngID 42 gives SELECT * FROM ACADEMY_CONTACT WHERE id=42.
        /// </summary>
        public AcademyContact(long lngID)
            : this()
        {
            string strSelect = string.Format("SELECT * FROM ACADEMY_CONTACT WHERE id={0}", lngID);
            SelectInternal(strSelect);
        }

        #region Propriedades

        [DataObjectField(true)]
        public Int64 Id
        {
            // Unlike the string properties, there is no DBNull guard here, and Convert.ToInt64
            // throws InvalidCastException on DBNull.
            get { return Convert.ToInt64(base["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string EmailAddress
        {
            get
            {
                // A database null comes back as an empty string; any other value is cast directly
                // to string.
                if (this["EMAIL_ADDRESS"] == DBNull.Value)
                    return "";
                else
                    return (string)this["EMAIL_ADDRESS"];
            }
            set
            {
                this["EMAIL_ADDRESS"] = @value;
            }
        }

        [DataObjectField(false)]
        public string EcryptedPassword
        {
            get
            {
                if (this["ENCRYPTED_PASSWORD"] == DBNull.Value)
                    return "";
                else
                    return (string)this["ENCRYPTED_PASSWORD"];
            }
            set
            {
                this["ENCRYPTED_PASSWORD"] = @value;
            }
        }

        [DataObjectField(false)]
        public string SMTP
        {
            get
            {
                if (this["SMTP"] == DBNull.Value)
                    return "";
                else
                    return (string)this["SMTP"];
            }
            set
            {
                this["SMTP"] = @value;
            }
        }

        [DataObjectField(true)]
        public int Port
        {
            // Same conversion rule as Id: a DBNull column makes this getter throw.
            get { return Convert.ToInt32(base["PORT"]); }
            set { this["PORT"] = value; }
        }

        [DataObjectField(true)]
        public bool UseDefaultCredentials
        {
            // The null check runs first so Convert.ToBoolean never sees DBNull; a null column
            // reads false and a numeric value reads true when nonzero. The setter stores true as 1
            // and false as 0, as a 16-bit integer.
            get { return base["USE_DEFAULT_CREDENTIALS"] != DBNull.Value && Convert.ToBoolean(base["USE_DEFAULT_CREDENTIALS"]); }
            set { this["USE_DEFAULT_CREDENTIALS"] = Convert.ToInt16(value); }
        }

        [DataObjectField(false)]
        public bool EnableSSL
        {
            get { return base["ENABLE_SSL"] != DBNull.Value && Convert.ToBoolean(base["ENABLE_SSL"]); }
            set { this["ENABLE_SSL"] = Convert.ToInt16(value); }
        }

        [DataObjectField(true)]
        public int SpeedMailsHour
        {
            get { return Convert.ToInt32(base["SPEED_MAILS_HOUR"]); }
            set { this["SPEED_MAILS_HOUR"] = value; }
        }
        #endregion

        #region override methods
        /// <summary>
        /// Returns a new, unloaded instance of this subclass so code working with the base type can
        /// obtain rows of the right type.
        /// </summary>
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new AcademyContact();
        }

        /// <summary>
        /// The lower-case id here names the same column that the indexer reads as ID; the same name
        /// is also the only primary key field listed below.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new[] { "id" }; }
        }
        #endregion

        #region static auxiliary methods
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder sql = new StringBuilder();
            // The one column name in this array goes to SuperLike with the search text and two
            // logic values, and the condition it returns is appended after WHERE.
            string[] jaIgnorar = new string[] { "EMAIL_ADDRESS" };

            sql.Append(" SELECT * ");
            sql.Append(" FROM ");
            sql.Append(" ACADEMY_CONTACT ");
            sql.Append(" WHERE ").Append(SQLFormat.SuperLike(jaIgnorar, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

            return DataObjectRow.DataSource(sql.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the stored copy of a row by its id; Rows[0] throws if no row with that id
            // remains.
            string sql = string.Format("SELECT * FROM ACADEMY_CONTACT WHERE id={0}", objOldDataRow["id"]);
            DataSet ds = DataObjectRow.DataSource(sql);
            return ds.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            // COUNT(ID) counts rows with a non-null ID; the throwaway instance exists only to call
            // InternalExecuteScalar.
            return
                Convert.ToInt32(new AcademyContact().InternalExecuteScalar("SELECT COUNT(ID) FROM ACADEMY_CONTACT"));
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT COUNT(ID) FROM ACADEMY_CONTACT WHERE ");
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return
                Convert.ToInt32(new AcademyContact().InternalExecuteScalar(sql.ToString()));
        }

        public static List<AcademyContact> SelectLimited(int offset, int limit)
        {
            StringBuilder sql = new StringBuilder();
            // The Limit and OffSet text goes between SELECT and the column list, so the paging
            // syntax sits directly after SELECT, not at the end of the query.
            sql.Append("SELECT ");
            sql.Append(SQLFormat.Limit(limit));
            sql.Append(SQLFormat.OffSet(offset));
            sql.Append("* FROM ACADEMY_CONTACT");

            // The cast uses as, so the result is null if SelectInternal returns anything other
            // than a List<AcademyContact>.
            return new AcademyContact().SelectInternal(new List<AcademyContact>(), sql.ToString()) as List<AcademyContact>;
        }

        public static List<AcademyContact> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT ");
            sql.Append(" ").Append(SQLFormat.Limit(limit));
            sql.Append(SQLFormat.OffSet(offset));
            // Same paging layout as SelectLimited, with a single-field SuperLike condition
            // appended after WHERE.
            sql.Append("* FROM ACADEMY_CONTACT WHERE ");
            sql.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return new AcademyContact().SelectInternal(new List<AcademyContact>(), sql.ToString()) as List<AcademyContact>;
        }

        #endregion

        #region DataObjectMethods
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<AcademyContact> SelectAll(IDbTransaction transaction = null)
        {
            // The transaction, null by default, is passed with the query to the base list helper.
            return SelectInternalList<AcademyContact>(transaction, "select * from ACADEMY_CONTACT");
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<AcademyContact> SelectAll(long lngID)
        {
            return
                new AcademyContact().SelectInternal(new List<AcademyContact>(), "select * from ACADEMY_CONTACT where id=" + lngID) as
                List<AcademyContact>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static AcademyContact Insert(AcademyContact t)
        {
            // The base Insert returns the base type, so the result is cast back and throws if it
            // is a different subclass.
            return (AcademyContact)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static AcademyContact Update(AcademyContact t)
        {
            return (AcademyContact)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(AcademyContact t)
        {
            t.Delete();
        }
        #endregion
    }
}
