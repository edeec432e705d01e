/*
 * Maps the license_installed table, one row per machine on which a license is installed, onto a
 * DataObject with typed accessors for its LICENSE_ID, SECURITY_KEY and PC_NAME columns. An
 * instance loads itself through the inherited SelectInternal. The static Update, Insert and Delete
 * methods hand an instance to its own base-class operation. The other static methods build
 * positional "?" SQL and return either a typed list or a DataSet. Several queries join
 * license_installed to license, so a machine key can be checked against the license's product,
 * customer, activated flag, expiration date and license_params text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// Classe que representa a tabela License Installed (Licensas Instalados )
    /// </summary>
    [DataObject]
    public class LicenseInstalled : DataObject
    {
        #region " Construtores "

        /// <summary>
        /// Construtor Parametrizado
        /// </summary>   
        /// <param name="lngID">ID da Chave de Download</param>
        public LicenseInstalled(long lngID) : this()
        {
            // Loads the row whose id matches into this instance. The default constructor runs
            // first, so the table name is already set when the select runs, and lngID fills the
            // single "?" placeholder.
            SelectInternal("select * from license_installed where id=?", lngID);
        }

        /// <summary>
        /// Construtor Default
        /// </summary>
        public LicenseInstalled() : base("LICENSE_INSTALLED", null)
        {
        }
        #endregion

        #region " Properties "


        /// <summary>
        /// ID
        /// </summary>
        public long ID
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// ID da Licensa
        /// </summary>
        public long LicenseID
        {
            // LICENSE_ID links this row to license.id. Every join below (li.license_id=l.id) and
            // DeleteByLicense rely on this column.
            get { return Convert.ToInt64(this["LICENSE_ID"]); }
            set { this["LICENSE_ID"] = value; }
        }

        /// <summary>
        /// Chave do Computador
        /// </summary>
        public string SecurityKey
        {
            // SECURITY_KEY identifies the machine, and the key-based queries below compare it by
            // exact equality. Convert.ToString turns a DBNull value into an empty string, not
            // null.
            get { return Convert.ToString(this["SECURITY_KEY"]); }
            set { this["SECURITY_KEY"] = value; }
        }

        /// <summary>
        /// Nome da Máquina
        /// </summary>
        public string PcName
        {
            get { return Convert.ToString(this["PC_NAME"]); }
            set { this["PC_NAME"] = value; }
        }
        #endregion

        #region " Métodos "
        /// <summary>
        /// Returns a new, unloaded LicenseInstalled from the default constructor, so base-class
        /// code that calls CreateNew gets this concrete type.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new LicenseInstalled();
        }
        #endregion

        #region " Metodos Auxiliares "

        /// <summary>
        /// Retorna os campos que são readonly
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // Builds a new array on each read. ID is both the only read-only field and the only
            // primary-key field listed.
            get { return new string[] { "ID" }; }
        }


        /// <summary>
        /// Retorna os campos que formam a chave primária.
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }

        #endregion

        #region  " Metodos Selects & Update Delete & Insert "

        /// <summary>
        /// Atualiza as informações de um Computador
        /// </summary>
        /// <param name="objLicenseInstalled"></param>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static void Update(LicenseInstalled objLicenseInstalled)
        {
            // These static wrappers carry DataObjectMethod attributes so data-binding components
            // can find them; each one only forwards to the instance's own Update, Insert or
            // Delete.
            objLicenseInstalled.Update();
        }

        /// <summary>
        /// Insere um Computador
        /// </summary>
        /// <param name="objLicenseInstalled"></param>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static void Insert(LicenseInstalled objLicenseInstalled)
        {
            objLicenseInstalled.Insert();
        }


        /// <summary>
        /// Exclui um Computador
        /// </summary>
        /// <param name="objLicenseInstalled"></param>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(LicenseInstalled objLicenseInstalled)
        {
            objLicenseInstalled.Delete();
        }

        /// <summary>
        /// Seleciona um Computador
        /// </summary>
        /// <param name="lngLicenseID"></param>
        public static List<LicenseInstalled> SelectByLicense(long lngLicenseID)
        {
            // Returns every installation of one license, with one list entry per machine row, and
            // no ordering is applied.
            string sql = "select * from License_Installed where license_id=?";

            //Seleciona                
            return new LicenseInstalled().SelectInternal(new List<LicenseInstalled>(), sql, lngLicenseID) as List<LicenseInstalled>;
        }

        /// <summary>
        /// Same as the overload above, but narrowed to rows whose security_key equals
        /// strSecurityKey exactly. A license with the key installed once gives a one-element list.
        /// </summary>
        public static List<LicenseInstalled> SelectByLicense(long lngLicenseID, string strSecurityKey)
        {
            string sql = "select * from License_Installed where license_id=? and security_key = ? ";

            //Seleciona                
            return new LicenseInstalled().SelectInternal(new List<LicenseInstalled>(), sql, lngLicenseID, strSecurityKey) as List<LicenseInstalled>;
        }

        public static List<LicenseInstalled> SelectByCustomerProduct(long lngCustomerID, long lngProductID, string strSecurityKey)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The placeholders run in the order product_id, customer_id, activated, security_key,
            // and the argument list below passes lngProductID before lngCustomerID to match.
            // Reordering either side would compare each id against the wrong column. Only
            // activated licenses count, and the result holds only license_installed columns
            // (li.*).
            sb.Append("SELECT li.*  \r\n                              " +
                       "FROM license l inner join license_installed li on ( li.license_id=l.id )\r\n                              " +
                       "\r\n                              WHERE l.product_id=? and l.customer_id=? \r\n                                " +
                       "AND  l.activated=? AND li.security_key=?");

            //Seleciona                
            return new LicenseInstalled().SelectInternal(new List<LicenseInstalled>(), sb.ToString(),
                                                          lngProductID, lngCustomerID, true, strSecurityKey) as List<LicenseInstalled>;
        }




        public static DataSet SelectInstallationsByParams(long lngProductID, long lngCustomerID, DateTime dtExpirationDate, NameValueCollection objLicenseParams)
        {
            // Passes String.Empty as strFindParams, which makes the longer overload skip its
            // free-text filter.
            return SelectInstallationsByParams(lngProductID, lngCustomerID, dtExpirationDate, objLicenseParams, String.Empty);
        }


        public static DataSet SelectInstallationsByParams(long lngProductID, long lngCustomerID, DateTime dtExpirationDate, NameValueCollection objLicenseParams, string strFindParams)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Returns display columns under the aliases ExpirationDate, id, PcName and
            // LastAccessDate. The test l.expiration_date>=? keeps licenses that are still valid on
            // or after dtExpirationDate, and the four placeholders are filled by the four values
            // passed at the end.
            sb.Append("SELECT l.expiration_date as ExpirationDate, li.id, li.pc_name as PcName, last_access_date as LastAccessDate  \r\n                              FROM license l inner join license_installed li on ( li.license_id=l.id )\r\n                              WHERE l.product_id=? and l.customer_id=? \r\n                                AND "+
                  "l.expiration_date>=? AND l.activated=? ");

            // The free-text filter is added only when strFindParams differs from String.Empty.
            // SuperLike receives the raw search text and returns SQL text, so no extra parameter
            // is added to the call.
            if (strFindParams != string.Empty)
            {
                sb.Append("  AND ").Append(SQLFormat.SuperLike("l.license_params", strFindParams));
            }

            // The collection is flattened to one string and cut at each '&'. A string "x&y" gives
            // two pieces and so two extra LIKE conditions. An empty string gives one empty piece,
            // which the check below skips.
            string[] parametros = Util.Convert.CollectionToString(objLicenseParams, false).Split('&');

            foreach (string parametro in parametros)
            {
                if (parametro != string.Empty)
                {
                    sb.Append(" AND ");

                    // Every piece must match, since the conditions are joined with AND. These LIKE
                    // fragments go into the SQL text itself, and the parameter list stays at four
                    // values.
                    sb.Append(SQLFormat.Like("license_params", parametro));
                }
            }

            //Seleciona                
            return SoftwareErpDataObjectRow.DataSource(sb.ToString(), lngProductID, lngCustomerID, dtExpirationDate, true);


        }
        /// <summary>
        /// Exclui os Computadores da Licensa
        /// </summary>
        /// <param name="lngLicenseID"></param>
        public static void DeleteByLicense(long lngLicenseID)
        {
            // Removes all installation rows of the license in one statement. A license with no
            // installations simply affects no rows.
            ExecuteNonQuery("delete from license_installed where license_id=?", lngLicenseID);
        }



        /// <summary>
        /// Select By Licenses
        /// </summary>
        /// <param name="lngProductID">id do produto ( 0 = todos os produtos)</param>
        /// <param name="lngCustomerID">id do cliente ( 0 = todos os clientes)</param>
        /// <param name="dtExpirationDate">data de validade da Licensa</param>
        /// <param name="objLicenseParams">objeto com os parametros a serem comparados na Licensa</param>
        /// <param name="strSecurityKey">
        ///     parametro opcional 
        ///     clientes que usao licensa por computador devem passar este 
        ///     paramentro afim de pegar somente os computador deste</param>
        /// <returns></returns>
        public static List<LicenseInstalled> SelectByLicenseExpired(long lngProductID, long lngCustomerID, DateTime dtExpirationDate, NameValueCollection objLicenseParams, string strSecurityKey = null)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Collects the values in the same order as their "?" placeholders appear in sb. The
            // optional key is appended after the four fixed values because its placeholder is
            // appended after the fixed WHERE clause.
            List<object> parametros = new List<object>();

            // l.expiration_date<=? selects licenses that expire on or before dtExpirationDate,
            // which is the opposite bound from SelectInstallationsByParams.
            sb.Append("SELECT li.* \r\n                              FROM license l inner join license_installed li on (li.license_id=l.id)\r\n "+
                       "                             WHERE l.product_id=? and l.customer_id=? \r\n "+
                       "                                AND l.expiration_date<=? AND l.activated=? \r\n "+
                       "                                \r\n                             ");

            parametros.Add(lngProductID);
            parametros.Add(lngCustomerID);
            parametros.Add(dtExpirationDate);
            parametros.Add(true);

            // Only null skips the key filter. An empty string is still added as a condition and
            // matches rows whose security_key is the empty string.
            if (strSecurityKey != null)
            {
                sb.Append( "    AND li.security_key = ? " );
                parametros.Add(strSecurityKey);
            }

            string[] parametrosLic = Util.Convert.CollectionToString(objLicenseParams, false).Split('&');

            foreach (string parametro in parametrosLic)
            {
                if (parametro != string.Empty)
                {
                    sb.Append(" AND ");

                    // Unlike SelectInstallationsByParams, this loop qualifies the column as
                    // l.license_params. The fragments add no placeholders, so parametros stays
                    // aligned with the "?" marks.
                    sb.Append(SQLFormat.Like("l.license_params", parametro));
                }
            }

            //Seleciona                
            return new LicenseInstalled().SelectInternal(new List<LicenseInstalled>(), sb.ToString(), parametros.ToArray()) as List<LicenseInstalled>;
        }

        /// <summary>
        /// Seleciona os Licensa Instalado de um intervalo de datas
        /// </summary>
        /// <param name="lngProductID">ID do Produto</param>
        /// <param name="lngCustomerID">ID do cliente</param>
        /// <param name="dtExpirationDate">Data de expiração</param>
        /// <returns></returns>
        public static List<LicenseInstalled> SelectByLicenseExpired(long lngProductID, long lngCustomerID, DateTime dtExpirationDate)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Unlike the overload above, this one queries the license table alone, with no join to
            // license_installed and no key or license_params filters. The four arguments fill
            // product_id, customer_id, expiration_date and activated in that order.
            sb.Append("SELECT l.* \r\n" +
                       "                              FROM license l\r\n" +
                       "                              WHERE l.product_id=? and l.customer_id=? \r\n" +
                       "                                AND l.expiration_date<=? AND l.activated=? \r\n" +
                       "                                \r\n                             ");

            //Seleciona                
            return new LicenseInstalled().SelectInternal(new List<LicenseInstalled>(), sb.ToString(),
                                                         lngProductID, lngCustomerID, dtExpirationDate, true) as List<LicenseInstalled>;
        }
        #endregion
    }
}
