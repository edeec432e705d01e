/*
 * Maps rows of the Automatic_Mail table to typed properties by reading and writing named columns
 * through the base indexer. An instance is loaded either by id or by email type; each constructor
 * first runs the parameterless one so the base is bound to the table before the query runs. Static
 * methods list every row or wrap the base insert, update and delete, and the ComponentModel
 * attributes expose them to data-source designers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Caldazo.Academy.Lib.EnumsUtil;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class AutomaticMail : DataObject
    {
        public AutomaticMail()
            : base("AUTOMATIC_MAIL", null)
        {
        }

        /// <summary>
        /// The id is formatted straight into the query text, so loading depends on SelectInternal
        /// filling this instance from the matching row.
        /// </summary>
        public AutomaticMail(long lngID): this()
        {
            string strSQL = string.Format("SELECT * FROM Automatic_Mail WHERE id={0}", lngID);
            SelectInternal(strSQL);
        }

        /// <summary>
        /// The enum is cast to its int value, so this finds the row whose TYPE_OF_EMAIL column
        /// equals that number.
        /// </summary>
        public AutomaticMail(EnumTypeOfEmail typeOfEmail)
            : this()
        {
            string strSQL = string.Format("SELECT * FROM Automatic_Mail WHERE TYPE_OF_EMAIL={0}", (int)typeOfEmail);
            SelectInternal(strSQL);
        }



        [DataObjectField(true)] //Identidade
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }


        [DataObjectField(false)]
        public int SendType
        {
            // A DBNull column reads as 0, so 0 stands for "not set" as well as any stored zero.
            get { return this["SEND_TYPE"] != DBNull.Value ? Convert.ToInt32(this["SEND_TYPE"]) : 0; }
            set { this["SEND_TYPE"] = value; }
        }

        [DataObjectField(false)]
        public int TypeOfEmail
        {
            get { return this["TYPE_OF_EMAIL"] != DBNull.Value ? Convert.ToInt32(this["TYPE_OF_EMAIL"]) : 0; }
            set { this["TYPE_OF_EMAIL"] = value; }
        }


        [DataObjectField(false)]
        public int Status
        {
            // There is no DBNull check here, so this getter assumes the column always holds a
            // value.
            get { return Convert.ToInt32(this["Status"]); }
            set { this["Status"] = value; }
        }

        [DataObjectField(false)]
        public string Content
        {
            // Both DBNull and null read as an empty string, so callers never get null from the
            // text properties below.
            get { return this["Content"] != DBNull.Value && this["Content"] != null ? this["Content"].ToString() : string.Empty; }
            set { this["Content"] = GetStringDefaultFormat(value); }
        }

        [DataObjectField(false)]
        public string Subject
        {
            get { return this["Subject"] != DBNull.Value && this["Subject"] != null ? this["Subject"].ToString() : string.Empty; }
            set { this["Subject"] = GetStringDefaultFormat(value); }
        }

        [DataObjectField(false)]
        public string StringConfig
        {
            get { return this["String_Config"] != DBNull.Value && this["String_Config"] != null ? this["String_Config"].ToString() : string.Empty; }
            set { this["String_Config"] = GetStringDefaultFormat(value); }
        }

        [DataObjectField(false)]
        public string SendTypeText
        {
            get { return this["Send_Type_Text"] != DBNull.Value && this["Send_Type_Text"] != null ? this["Send_Type_Text"].ToString() : string.Empty; }
            set { this["Send_Type_Text"] = GetStringDefaultFormat(value); }
        }

        /// <summary>
        /// Returns a blank AutomaticMail rather than the base type, so instances built through this
        /// factory keep the typed properties.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new AutomaticMail();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new[] { "id" }; }
        }

        public static List<AutomaticMail> SelectAll()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT A.* FROM AUTOMATIC_MAIL A ORDER BY A.TYPE_OF_EMAIL ASC");
            // The result is cast with as, so it is null if SelectInternal returns anything other
            // than a List of AutomaticMail.
            return new AutomaticMail().SelectInternal(new List<AutomaticMail>(), sb.ToString()) as List<AutomaticMail>;

        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static AutomaticMail Insert(AutomaticMail a)
        {
            return (AutomaticMail)a.Insert();
        }

        [DataObjectMethod(DataObjectMethodType.Update)]
        public static AutomaticMail Update(AutomaticMail a)
        {
            return (AutomaticMail)a.Update();
        }

        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(AutomaticMail a)
        {
            a.Delete();
        }
    }
}
