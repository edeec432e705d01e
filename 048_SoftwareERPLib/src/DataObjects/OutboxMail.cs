#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

#endregion 

namespace SoftwareERP.Lib.DataObjects
{
    /// <summary>
    /// Caixa de Saida de Emails
    /// </summary>
    [DataObjectAttribute()]
    public class OutboxMail : DataObject
    {
        /// <summary>
        /// Construtor do Email
        /// </summary>
        public OutboxMail() : base("outboxmail")
        { }//public OutboxMail() : base("outboxmail") { } 
        
        /// <summary>
        /// Construtor do Email
        /// </summary>
        /// <param name="lngMailID">lngMailID</param>
        public OutboxMail(long lngMailID):this()
        {
           // Loads the queued mail whose id matches the given value.
           SelectInternal("SELECT * FROM outboxmail WHERE id=?", new object[] { lngMailID });
        }//public OutboxMail(long lngMailID):this()

#region Propriedades

        public long ID
        {
            get { return Convert.ToInt64(this["id"]); }
            set { this["id"] = value; }
        }//public long ID

        public string MailTo
        {
            get { return Convert.ToString(this["mail_to"]); }
            set { this["mail_to"] = value; }
        }//public string MailTo

        public string MailFrom
        {
            get { return Convert.ToString(this["mail_from"]); }
            set { this["mail_from"] = value; }
        }//public string MailFrom

        public string Subject
        {
            get { return Convert.ToString(this["subject"]); }
            set { this["subject"] = value; }
        }//public string Subject

        public string Content
        {
            get { return Convert.ToString(this["content"]); }
            set { this["content"] = value; }
        }//public string Content

#endregion

#region Métodos Statics
        /// <summary>
        /// Busca todos os emails da caixa de saida.
        /// </summary>
        /// <returns>Lista de emails</returns>
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<OutboxMail> SelectAll()
        {
            // Reads the whole queue without an ORDER BY, so the order in which mails come back is
            // not fixed.
            string strSql;

            strSql = " select * from outboxmail ";
            // An empty parameter array because the query has no placeholders.
            return new OutboxMail().SelectInternal(new List<OutboxMail>(), strSql, new object[]{}) as List<OutboxMail>;

        }//public static List<OutboxMail> SelectAll()
#endregion
#region Métodos da classe pai

        public override DataObject CreateNew()
        {
            return new OutboxMail();
        }//public override DataObject CreateNew()
        
        /// <summary>
        /// Readonly fields
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // The key is named in lowercase here, matching the column names used by this class's
            // properties.
            get { return new string[] { "id" }; }
        }//protected override string[] ReadOnlyFields
        
        /// <summary>
        /// Busca as chaves primarias
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }//protected override string[] PrimaryKeyFields

#endregion

        public static void RemoveAll()
        {
            // Empties the whole queue without a filter. A mail queued after SelectAll was read and
            // before this runs is deleted without being in that list.
            DataObjectRow.ExecuteNonQuery("delete from outboxmail");

        }
    }//public class OutboxMail : DataObject
}//namespace SoftwareERP.Lib.DataObjects
