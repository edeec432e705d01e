/*
 * Reads the VW_PUPIL_HASH view through the DataObject base, exposing each pupil's id, PERSON_CODE
 * and TEMPLATE text. Loading goes through the base class's SelectInternal and
 * InternalExecuteScalar, using throwaway instances for counts and lookups. ExistsCode uses this
 * lookup path to test whether a person code is present. The CRUD wrappers carry DataObjectMethod
 * attributes for data-source binding.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class ViewPupilHash : DataObject
    {
        public ViewPupilHash() : base("VW_PUPIL_HASH") { }
        /// <summary>
        /// Loads the view row whose ID matches, so the properties read from that row.
        /// </summary>
        public ViewPupilHash(long id)
            : this()
        {
            string sql = string.Format("SELECT * FROM VW_PUPIL_HASH WHERE ID={0}", id);
            SelectInternal(sql);
        }

        #region Propriedades

        [DataObjectField(false)]
        public long PupilId
        {
            get { return Convert.ToInt64(this["PUPIL_ID"]); }
            set { this["PUPIL_ID"] = value; }
        }

        [DataObjectField(false)]
        public long PupilCode
        {
            // PupilCode maps to the PERSON_CODE column. Convert.ToInt64 is applied with no DBNull
            // check.
            get { return Convert.ToInt64(this["PERSON_CODE"]); }
            set { this["PERSON_CODE"] = value; }
        }
        [DataObjectField(false)]
        public string Template
        {
            // A NULL TEMPLATE reads as an empty string, so callers do not need to test for DBNull.
            get { if (this["TEMPLATE"] != DBNull.Value) return this["TEMPLATE"].ToString(); else return String.Empty; }
            set { this["TEMPLATE"] = value; }
        }
        #endregion

        #region Métodos Instancia
        public override DataObject CreateNew()
        {
            return new ViewPupilHash();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "ID" }; }
        }

        /// <summary>
        /// ID serves as the key even though no Id property is exposed.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }
        #endregion

        #region Metodos Estaticos

        /// <summary>
        /// Re-reads the view row by the "ID" of the row passed in. Rows[0] throws if that row no
        /// longer exists.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string sql = "SELECT * FROM VW_PUPIL_HASH WHERE ID = ?";
            DataSet orsObject = DataObjectRow.DataSource(sql, objOldDataRow["ID"]);
            return orsObject.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            var viewPupilHash = new ViewPupilHash();
            object count = viewPupilHash.InternalExecuteScalar("SELECT COUNT(ID) FROM VW_PUPIL_HASH");
            return Convert.ToInt32(count);
        }

        /// <summary>
        /// Counts the view rows that the SuperLike condition matches for one field.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append("SELECT COUNT(ID) FROM VW_PUPIL_HASH WHERE ");
            strSQL.Append(SQLFormat.SuperLike(strField, strFindExpression));

            var viewPupilHash = new ViewPupilHash();
            object count = viewPupilHash.InternalExecuteScalar(strSQL.ToString());

            return Convert.ToInt32(count);
        }

        [DataObjectMethod(DataObjectMethodType.Select, false)]
        public static List<ViewPupilHash> SelectAll()
        {
            return (new ViewPupilHash()).SelectInternal(new List<ViewPupilHash>(), "SELECT * FROM VW_PUPIL_HASH") as List<ViewPupilHash>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert, false)]
        public static ViewPupilHash Insert(ViewPupilHash t)
        {
            return (ViewPupilHash)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update, false)]
        public static ViewPupilHash Update(ViewPupilHash t)
        {
            return (ViewPupilHash)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete, false)]
        public static void Delete(ViewPupilHash t)
        {
            t.Delete();
        }

        /// <summary>
        /// Loads a row by PERSON_CODE into a throwaway instance and compares what was read back.
        /// The non-zero check means ExistsCode(0) always returns false.
        /// </summary>
        public static bool ExistsCode(long code)
        {
            var sql = string.Format("SELECT * FROM VW_PUPIL_HASH VPH WHERE VPH.PERSON_CODE={0}", code);
            var viewPupilHash = new ViewPupilHash();
            viewPupilHash.SelectInternal(sql);

            return (viewPupilHash.PupilCode != 0 && viewPupilHash.PupilCode == code);
        }
        #endregion
    }
}
