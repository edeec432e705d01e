/*
 * Maps the ACADEMY_INFO table onto a DataObject subclass: each property reads or writes one column
 * through the base indexer, and the constructors load one row, by id or by name, into the
 * instance. Most string getters turn DBNull into an empty string, and Picture converts between the
 * stored bytes and an Image. The static helpers build SQL text and pass it to DataObjectRow,
 * SelectInternal or InternalExecuteScalar, returning DataSets, single rows, counts or lists for
 * grid binding and paging. Insert, Update and Delete forward to the base instance methods, and
 * SelectOnly treats the table as holding a single record.
 */
using System;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Drawing;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Linq;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// Informações da academia
    /// </summary>
    [DataObject]
    public class AcademyInfo : DataObject
    {
        /// <summary>
        /// Only binds the instance to ACADEMY_INFO without loading anything; the static helpers
        /// create one of these just to reach the instance query methods.
        /// </summary>
        public AcademyInfo()
            : base("ACADEMY_INFO", null)
        {
        }

        public AcademyInfo(long lngID)
            : this()
        {
            // The id is formatted into the SQL text, so 5 gives "SELECT * FROM ACADEMY_INFO WHERE
            // id=5", and the matching row is loaded into this instance.
            string strSQL = string.Format("SELECT * FROM ACADEMY_INFO WHERE id={0}", lngID);
            this.SelectInternal(strSQL);
        }

        public AcademyInfo(string strName)
            : this()
        {
            // The name is handed to SelectInternal next to the ? placeholder instead of being
            // written into the SQL text.
            string strSQL = "SELECT * FROM ACADEMY_INFO WHERE Name=?";
            this.SelectInternal(strSQL, strName);
        }

        // Properties
        [DataObjectField(true)]
        public long Id
        {
            // There is no DBNull check here: Convert.ToInt64 throws on DBNull but returns 0 for
            // null, so reading Id before a row is loaded depends on what the base holds.
            get { return System.Convert.ToInt64(base["ID"]); }
            set { this["ID"] = value; }
        }

        [DataObjectField(false)]
        public string Name
        {
            // A DBNull column reads as an empty string. The same pattern is used for each string
            // column down to GeneralContract, and the direct cast requires the column to hold a
            // string.
            get { return ((this["NAME"] == DBNull.Value) ? "" : (string)this["NAME"]); }
            set { this["NAME"] = value; }
        }

        [DataObjectField(false)]
        public string Address
        {
            get { return ((this["ADDRESS"] == DBNull.Value) ? "" : (string)this["ADDRESS"]); }
            set { this["ADDRESS"] = value; }
        }

        [DataObjectField(false)]
        public string Cnpj
        {
            get { return ((this["CNPJ"] == DBNull.Value) ? "" : (string)this["CNPJ"]); }
            set { this["CNPJ"] = value; }
        }

        [DataObjectField(false)]
        public string Site
        {
            get { return ((this["SITE"] == DBNull.Value) ? "" : (string)this["SITE"]); }
            set { this["SITE"] = value; }
        }

        [DataObjectField(false)]
        public string Phone
        {
            get { return ((this["PHONE"] == DBNull.Value) ? "" : (string)this["PHONE"]); }
            set { this["PHONE"] = value; }
        }

        [DataObjectField(false)]
        public string City
        {
            get { return ((this["CITY"] == DBNull.Value) ? "" : (string)this["CITY"]); }
            set { this["CITY"] = value; }
        }

        [DataObjectField(false)]
        public string State
        {
            get { return ((this["STATE"] == DBNull.Value) ? "" : (string)this["STATE"]); }
            set { this["STATE"] = value; }
        }

        [DataObjectField(false)]
        public Image Picture
        {
            // Returns null for a missing or zero-length value. Otherwise it wraps the bytes in a
            // MemoryStream and decodes a new Image on every read. The stream is not disposed here,
            // and Image.FromStream requires it to stay open for the lifetime of the returned
            // Image.
            get
            {
                // Obtem os dados da imagem do Banco de Dados
                byte[] data = base["PICTURE"] as byte[];

                // Verifica se contém valor
                if (data == null || data.Length == 0)
                    return null;

                // Cria um MemoryStream
                MemoryStream memStream = new MemoryStream(data);

                // Retorna a imagem apontada pelo Stream
                return Image.FromStream(memStream);
            }

            // ImageConverter serializes the whole image to a byte array, and that array is what
            // the getter later decodes.
            set
            {
                // Converte a imagem para o Array[];
                ImageConverter objImageConverter = new ImageConverter();

                // Armazena a imagem no Banco de Dados
                base["PICTURE"] = (byte[])objImageConverter.ConvertTo(value, typeof(byte[]));
            }
        }

        [DataObjectField(false)]
        public string GeneralContract
        {
            get { return ((this["GENERAL_CONTRACT"] == DBNull.Value) ? "" : (string)this["GENERAL_CONTRACT"]); }
            set { this["GENERAL_CONTRACT"] = value; }
        }

        /// <summary>
        /// Returns a fresh, unloaded AcademyInfo bound to ACADEMY_INFO.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new AcademyInfo();
        }

        /// <summary>
        /// Both ReadOnlyFields and PrimaryKeyFields name only the id column, and a new array is
        /// built on each access.
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(string strFind)
        {
            StringBuilder objSQL = new StringBuilder();

            string[] strFields = new string[] { "NAME" };

            objSQL.Append(" SELECT * ");
            objSQL.Append(" FROM ");
            objSQL.Append(" ACADEMY_INFO ");
            // The condition is whatever SQLFormat.SuperLike builds for the field list, the search
            // text and OR logic. With only NAME in the list, the OR has just one field to join.
            objSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.OR));

            return DataObjectRow.DataSource(objSQL.ToString());
        }

        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            // Re-reads the row whose id is taken from objOldDataRow. If nothing matches, Rows[0]
            // throws IndexOutOfRangeException.
            string strSQL = "SELECT * FROM ACADEMY_INFO WHERE id=?";
            DataSet objDS = DataObjectRow.DataSource(strSQL, objOldDataRow["id"]);
            return objDS.Tables[0].Rows[0];
        }

        public static int GetCount()
        {
            AcademyInfo objAcademyInfo = new AcademyInfo();

            // The COUNT result comes back as an object and is converted to int.
            object objResult = objAcademyInfo.InternalExecuteScalar("SELECT COUNT(ID) FROM ACADEMY_INFO");
            return System.Convert.ToInt32(objResult);
        }

        public static int GetCount(string strField, string strFindExpression)
        {
            AcademyInfo objAcademyInfo = new AcademyInfo();

            StringBuilder objSQL = new StringBuilder();

            objSQL.Append("SELECT COUNT(ID) FROM ACADEMY_INFO WHERE ");
            // Counts the rows matching the condition that SuperLike builds for a single field and
            // expression, joined with AND logic.
            objSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            object objResult = objAcademyInfo.InternalExecuteScalar(objSQL.ToString());
            return System.Convert.ToInt32(objResult);
        }

        public static List<AcademyInfo> SelectLimited(int offset, int limit)
        {
            AcademyInfo objAcademyInfo = new AcademyInfo();

            StringBuilder objSQL = new StringBuilder();
            objSQL.Append("SELECT ");
            // The Limit and OffSet fragments sit between SELECT and the column list, so they must
            // render as SQL the database accepts in that position.
            objSQL.Append(SQLFormat.Limit(limit));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append("* FROM ACADEMY_INFO");

            // Because of the as cast, any result that is not a List<AcademyInfo> comes back as
            // null.
            return objAcademyInfo.SelectInternal(new List<AcademyInfo>(), objSQL.ToString()) as List<AcademyInfo>;
        }

        public static List<AcademyInfo> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            AcademyInfo objAcademyInfo = new AcademyInfo();

            StringBuilder objSQL = new StringBuilder();

            objSQL.Append("SELECT ");
            // Unlike SelectLimited, a space is written before the Limit fragment, and the WHERE
            // condition comes from SuperLike with AND logic.
            objSQL.Append(" ").Append(SQLFormat.Limit(limit));
            objSQL.Append(SQLFormat.OffSet(offset));
            objSQL.Append("* FROM ACADEMY_INFO WHERE ");
            objSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));

            return objAcademyInfo.SelectInternal(new List<AcademyInfo>(), objSQL.ToString()) as List<AcademyInfo>;
        }

        /// <summary>
        /// Seleciona todos os AcademyInfos
        /// </summary>
        /// <returns></returns>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<AcademyInfo> SelectAll(IDbTransaction transaction = null)
        {
            // The generic static SelectInternalList takes the optional transaction; the other
            // helpers in this class run without one.
            return DataObject.SelectInternalList<AcademyInfo>(transaction, "select * from ACADEMY_INFO");
        }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<AcademyInfo> SelectAll(long lngID)
        {
            AcademyInfo objAcademyInfo = new AcademyInfo();
            // The id is concatenated into the SQL, so the list holds every row carrying that id.
            return objAcademyInfo.SelectInternal(new List<AcademyInfo>(), "select * from ACADEMY_INFO where id=" + lngID) as List<AcademyInfo>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static AcademyInfo Insert(AcademyInfo t)
        {
            // Forwards to the base Insert and casts its DataObject result back to AcademyInfo;
            // Update and Delete below follow the same pattern.
            return (AcademyInfo)t.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static AcademyInfo Update(AcademyInfo t)
        {
            return (AcademyInfo)t.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(AcademyInfo t)
        {
            t.Delete();
        }

        public static DataObjectRow Select(long lngAcademyInfoId)
        {
            StringBuilder objSQL = new StringBuilder();

            objSQL.Append(" SELECT ");
            objSQL.Append(" *");
            objSQL.Append(" FROM");
            objSQL.Append(" ACADEMY_INFO");
            // The long is appended directly, so 7 yields " SELECT * FROM ACADEMY_INFO WHERE id =
            // 7".
            objSQL.Append(" WHERE id = ").Append(lngAcademyInfoId);

            DataObjectRow objResultRow = null;
            // Exceptions from SelectSingle reach the caller through the catch block, and
            // objResultRow is returned only after a successful call.
            try
            {
                objResultRow = DataObjectRow.SelectSingle(objSQL.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }

            return objResultRow;
        }

        public string StateRegister
        {
            // These three properties have no DataObjectField attribute. They read through
            // DataConvert.ToString with an empty-string fallback instead of an explicit DBNull
            // check, and they use lower-case column names.
            get { return DataConvert.ToString(this["state_register"], ""); }
            set { this["state_register"] = value; }
        }

        public string CityRegister
        {
            get { return DataConvert.ToString(this["city_register"], ""); }
            set { this["city_register"] = value; }
        }

        public string ZipCode
        {
            get { return DataConvert.ToString(this["zipcode"], ""); }
            set { this["zipcode"] = value; }
        }

        /// <summary>
        /// retorna o unico registro dessa tabela
        /// </summary>
        /// <returns></returns>
        public static AcademyInfo SelectOnly()
        {
            // FIRST 1 limits the query to one row, and FirstOrDefault gives null when the table is
            // empty, so callers must handle a null result.
            var objAcademyInfo = DataObjectUtils.Select<AcademyInfo>("SELECT FIRST 1 * FROM ACADEMY_INFO").FirstOrDefault();
            return objAcademyInfo;
        }
    }
}
