/*
 * Maps profile rows to a typed object holding a name and a permissions text, and exposes static
 * select, insert, update and delete methods for data-bound callers. Single-row lookups and typed
 * lists load through the base SelectInternal. The DataSet queries go through
 * SoftwareErpDataObjectRow.DataSource, which applies the profile-based product rewrite before the
 * SQL runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace SoftwareERP.Lib.DataObjects
{
    [DataObject(true)]
    public class Profile : DataObject
    {
        public Profile()
            : base("profile", null)
        {
        }

        public Profile(long lngID)
            : this()
        {
            SelectInternal("SELECT * FROM profile WHERE id=?", lngID);
        }

        public long ID
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        public string Name
        {
            get { return Convert.ToString(this["name"]); }
            set { this["name"] = value; }
        }

        public string Permissions
        {
            // Stored and returned as raw text; this class does not parse it. A NULL column reads
            // as "" because of Convert.ToString.
            get { return Convert.ToString(this["permissions"]); }
            set { this["permissions"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new Profile();
        }

        protected override String[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        protected override String[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        #region DataSelect
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectAll()
        {

            // There is no ORDER BY, so the rows come back in whatever order the database returns
            // them.
            DataSet dts = SoftwareErpDataObjectRow.DataSource("select * from profile");

            return dts;
        }
        #endregion

        #region Select
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<Profile> SelectByID(long lngID)
        {


            string sqlexp = "select * from profile where id=?";

            // The one-element array and a bare lngID would fill the params argument in the same
            // way.
            return new Profile().SelectInternal(new List<Profile>(), sqlexp, new object[1] { lngID }) as List<Profile>;

        }



        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<Profile> SelectByObject(object objProfile)
        {

            string sqlexp = "select * from profile where id=?";

            // Convert.ToInt64 maps a null argument to 0, so null queries id=0, while a non-numeric
            // string throws FormatException.
            return new Profile().SelectInternal(new List<Profile>(), sqlexp, Convert.ToInt64(objProfile)) as List<Profile>;

        }


        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectByFind(string strFindExpression)
        {
            String[] strFields = new string[] { "ba.name" };

            // The alias ba qualifies the searched column ba.name; the results are sorted by name.
            string strSql = "select * from profile ba where " + SQLFormat.SuperLike(strFields, strFindExpression, SQLFormat.EnumSQLLogic.AND, SQLFormat.EnumSQLLogic.OR);
            strSql += " order by name ";
            return SoftwareErpDataObjectRow.DataSource(strSql);
        }
        #endregion

        #region BaseMethodResources
        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static void Update(Profile objProfile)
        {
            // Unlike ProductMessage.Update, this wrapper returns nothing, so callers keep their
            // own reference to the object.
            objProfile.Update();
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static void Insert(Profile objProfile)
        {

            objProfile.Insert();
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(Profile objProfile)
        {
            objProfile.Delete();
        }


        #endregion
    }
}
