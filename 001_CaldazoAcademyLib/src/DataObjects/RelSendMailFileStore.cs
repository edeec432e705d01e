/*
 * Maps REL_SEND_MAIL_FILESTORE rows onto an object backed by the base class column indexer; each
 * row links a filestore entry to a send-mail entry by their ids. SelectBySendMail lists the links
 * of one send-mail entry through a bound parameter, and Select and SelectAll read the id columns
 * directly. The other static helpers follow the same pattern as the other link classes, running
 * formatted SQL text through SelectInternal or DataObjectRow.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.ComponentModel;
using System.Text;
using Caldazo.Academy.Lib.Util;
using System.Data;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class RelSendMailFileStore : DataObject
    {
        public RelSendMailFileStore() : base("REL_SEND_MAIL_FILESTORE") { }

        /// <summary>
        /// Loads the link with this id into the new instance; lngID is a long formatted into the
        /// query text.
        /// </summary>
        public RelSendMailFileStore(long lngID) : this()
        {
            string strSql = string.Format("select * from rel_send_mail_filestore where id={0}", lngID);
            SelectInternal(strSql);
        }

        #region Mapeamento tabela -- Nome dos campos
        [DataObjectField(true)]
        public long Id
        {
            get
            {
                // Convert.ToInt64 gives 0 for a null column and throws InvalidCastException on
                // DBNull; this holds for all three id getters here.
                return Convert.ToInt64(this["ID"]);
            }

            set
            {
                base["ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long FilestoreId
        {
            get
            {
                return Convert.ToInt64(this["FILESTORE_ID"]);
            }
            
            set
            {
                 base["FILESTORE_ID"] = value;
            }
        }

        [DataObjectField(false)]
        public long SendMailId
        {
            get
            {
                return Convert.ToInt64(this["SEND_MAIL_ID"]);
            }

            set
            {
                base["SEND_MAIL_ID"] = value;
            }
        }
        #endregion

        public override DataObject CreateNew()
        {
            return new RelSendMailFileStore();
        }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }//fim PrimaryKey

        #region Metodos
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<RelSendMailFileStore> SelectAll()
        {
            // Only id, filestore_id and send_mail_id are selected, matching the three mapped
            // properties.
            return new RelSendMailFileStore().SelectInternal(new List<RelSendMailFileStore>(),
                    "select id, filestore_id, send_mail_id from REL_SEND_MAIL_FILESTORE") as List<RelSendMailFileStore>;
        }

        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static RelSendMailFileStore Insert(RelSendMailFileStore r)
        {
            // The as cast yields null if the base Insert returns something other than a
            // RelSendMailFileStore.
            return r.Insert() as RelSendMailFileStore;
        }

        public static bool HaveRelation(long lngPupilID, long lngEmployeeID)
        {
            string strSQL = string.Format("SELECT * FROM rel_send_mail_filestore where pupil_id={0} and employee_id={1}", lngPupilID, lngEmployeeID);
            RelSendMailFileStore rp = new RelSendMailFileStore();
            rp.SelectInternal(strSQL);

            if (rp.Id > 0)
            {
                return true;
            }

            return false;
        }

        public static DataSet SelectToGridView(string strFilter, long lngPupilID)
        {
            StringBuilder SQL = new StringBuilder();


            SQL.Append(" SELECT rpa.id,rpa.employee_id,p.code as employee_code,p.name as employee_name");
            SQL.Append(" FROM rel_send_mail_filestore rpa INNER JOIN  employee e ON (rpa.employee_id=e.id) ");
            SQL.Append("                             INNER JOIN  person p ON (e.person_id=p.id) ");
            SQL.Append(" WHERE rpa.pupil_id=").Append(lngPupilID);
            SQL.Append(" AND  ").Append(SQLFormat.SuperLike("p.name", strFilter));


            return DataObjectRow.DataSource(SQL.ToString());
        }//fim metodo SelectToGridView  

        /// <summary>
        /// Returns a single row by id, with its file and e-mail ids.
        /// </summary>
        public static DataObjectRow Select(long lngID)
        {
            StringBuilder SQL = new StringBuilder();

            SQL.Append(" SELECT rpa.id,rpa.filestore_id,rpa.send_mail_id");
            SQL.Append(" FROM rel_send_mail_filestore rpa ");
            SQL.Append(" WHERE  rpa.ID=").Append(lngID);

            DataObjectRow obj = null;
            try
            {
                obj = DataObjectRow.SelectSingle(SQL.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }

            return obj;
        }
        #endregion
        #region Regras de negócio.
        /// <summary>
        /// SelectInternalList receives null as its first argument and binds sendMailId to the ?
        /// placeholder. Each item returned is one link row, and its FilestoreId names a file linked
        /// to that send-mail entry.
        /// </summary>
        public static List<RelSendMailFileStore> SelectBySendMail(long sendMailId)
        {
            return SelectInternalList<RelSendMailFileStore>(null, "SELECT * FROM rel_send_mail_filestore RPG WHERE RPG.SEND_MAIL_ID=?", sendMailId);
        }
        #endregion
    }
}
