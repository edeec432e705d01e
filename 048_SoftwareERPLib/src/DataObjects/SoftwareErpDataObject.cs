/*
 * Rewrites SQL so that queries read products through product_by_profile(ProfileID) and not the
 * product table directly. SoftwareErpDataObject applies the rewrite to typed selects, and
 * SoftwareErpDataObjectRow applies it to DataSet queries.
 */
using System;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using SoftwareERP.Lib.Util;
using ControlsLib.Text;

namespace SoftwareERP.Lib.DataObjects
{
    public abstract class SoftwareErpDataObject : DataObject
    {
        /// <summary>
        /// One static value shared by every query in the process; changing it affects every
        /// rewritten query that runs afterwards. While unset it is 0, which gives
        /// product_by_profile(0).
        /// </summary>
        public static long ProfileID;
        public SoftwareErpDataObject(string strTable)
            : base(strTable)
        {


        }


        protected override System.Collections.IList SelectInternal(System.Collections.IList objList, string strSQL, params Object[] objParams)
        {
            return base.SelectInternal(objList, MountSQL(strSQL), objParams);
        }

        protected override DataObject SelectInternal(string strSQL, params Object[] objParams)
        {

            return base.SelectInternal(MountSQL(strSQL), objParams);
        }

        public static string MountSQL(string strSql)
        {
            // The search text is " product " with a space on each side. With ProfileID 7, "select
            // * from product p" becomes "select * from product_by_profile(7) p".
            return StringUtil.Replace(" product ", string.Format(" product_by_profile({0}) ", ProfileID), strSql, true);
        }

    }


    public class SoftwareErpDataObjectRow : DataObjectRow
    {
        public SoftwareErpDataObjectRow(string strTable)
            : base(strTable)
        {


        }


        /// <summary>
        /// Declared with new, so only calls made through SoftwareErpDataObjectRow get the rewrite;
        /// a direct call to DataObjectRow.DataSource runs the SQL unchanged.
        /// </summary>
        public new static System.Data.DataSet DataSource(string strSQL, params Object[] objParams)
        {

            strSQL = SoftwareErpDataObject.MountSQL(strSQL);

            return DataObjectRow.DataSource(strSQL, objParams);
        }
    }


}
