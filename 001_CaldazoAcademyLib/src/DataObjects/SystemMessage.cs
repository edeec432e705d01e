/*
 * Maps rows of SYSTEM_MESSAGE, each holding a type, a date and text kept as UTF-8 bytes. The
 * static methods read the latest messages and remove old ones, and a shared lock object is exposed
 * through SyncRoot for callers to coordinate on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;


namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class SystemMessage : DataObject
    {
        /// <summary>
        /// Backing field for SyncRoot; nothing in this class locks on it.
        /// </summary>
        private static object mobjSyncRoot = new object();

        #region Enumerados
        public enum MessageTypes
        {
            Info = 0,
            Warning = 1,
            Error = 2
        }
        #endregion

        #region Construtores
        public SystemMessage()
            : base("SYSTEM_MESSAGE")
        {
            
        }

        public SystemMessage(long id): this()
        {
            string sql = string.Format("SELECT * FROM SYSTEM_MESSAGE WHERE ID = {0}", id);

            SelectInternal(sql);
        }
        #endregion

        #region Propriedades

        /// <summary>
        /// Objeto para lock em comandos sqls d definição do buffer de mensagens.
        /// </summary>
        public static object SyncRoot
        {
            get { return mobjSyncRoot; }
        }

        /// <summary>
        /// Quantidade máxima de mensagens em memória ao mesmo tempo.
        /// </summary>
        private const int MAX_RECORDS = 500;

        /// <summary>
        /// Tipo de mensagem.
        /// </summary>
        public MessageTypes MessageType
        {
            // MESSAGE_TYPE is stored as an integer and cast without a check, so a stored 5 becomes
            // MessageTypes value 5 with no name.
            get { return (MessageTypes)Convert.ToInt32(this["MESSAGE_TYPE"]); }
            set { this["MESSAGE_TYPE"] = (int)value; }
        }

        /// <summary>
        /// Data da mensagem.
        /// </summary>
        public DateTime MessageDate
        {
            get { return Convert.ToDateTime(this["MESSAGE_DATE"]); }
            set { this["MESSAGE_DATE"] = value; }
        }

        /// <summary>
        /// Texto da mensagem.
        /// </summary>
        public string Text
        {
            get
            {
                // MESSAGE_TEXT holds UTF-8 bytes: the setter encodes the string and the getter
                // decodes it back.
                byte[] content = this["MESSAGE_TEXT"] as byte[];
                return Encoding.UTF8.GetString(content);
            }
            set 
            { 
                byte[] content = Encoding.UTF8.GetBytes(value);
                this["MESSAGE_TEXT"] = content; 
            }
        }

        public int Count
        {
            get
            {
                // Although an instance property, Count counts the whole table with a new query on
                // every read.
                DataObjectRow dr = DataObjectRow.SelectSingle("SELECT COUNT(ID) AS MESSAGE_COUNT FROM SYSTEM_MESSAGE");

                int _count = Convert.ToInt32(dr["MESSAGE_COUNT"]);

                return _count;
            }
        }
        #endregion

        #region Métodos

        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject Insert()
        {
            return base.Insert();
        }

        public static List<SystemMessage> SelectAll() {
            StringBuilder strSql = new StringBuilder();

            // Returns at most the 100 most recent messages, newest first.
            strSql.Append("SELECT ").Append(SQLFormat.Limit(100)).Append(" * FROM SYSTEM_MESSAGE ORDER BY MESSAGE_DATE DESC");

            return new SystemMessage().SelectInternal(new List<SystemMessage>(), strSql.ToString()) as List<SystemMessage>;
            
        }

        public static void DeleteOldMessages() {
            // The cutoff is 40 days before now, and messages dated at or before it are deleted; a
            // message exactly 40 days old at the moment of the call is removed.
            DateTime limit = DateTime.Now - TimeSpan.FromDays(40);
            new SystemMessage().InternalExecuteNonQuery("DELETE FROM SYSTEM_MESSAGE WHERE MESSAGE_DATE <= ?", limit);
        }

        public override DataObject CreateNew()
        {
            return new SystemMessage();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] {"id"}; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }

        #endregion
    }
}
