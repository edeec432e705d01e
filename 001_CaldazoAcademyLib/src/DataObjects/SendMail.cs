/*
 * Maps rows of the SEND_MAIL table onto a DataObject subclass. Its properties read and write
 * column values through the inherited string indexer, turning DBNull into empty strings or zero
 * defaults. Static methods build SQL text and hand it to the library's SelectInternal,
 * SelectInternalList and DataObjectRow helpers. These cover grid paging with a search term and
 * status and type filters, counts, a queue read ordered by priority and tries, the latest send
 * date per contact, and a report that counts sent mails grouped by parts of SEND_DATE.
 * GetPagesCount repeats the FROM and WHERE of SelectToGridView, so the page count matches the grid
 * only while the two stay in step. Insert, Update and Delete delegate to the inherited instance
 * methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    /// <summary>
    /// The DataObject attribute, together with DataObjectMethod on the static methods, lets
    /// design-time data tools in System.ComponentModel list this class and bind its Select, Insert,
    /// Update and Delete methods.
    /// </summary>
    [DataObject()]
    public sealed class SendMail : DataObject
    {
        #region Construtores
        /// <summary>
        /// Construtores - Insert
        /// </summary>
        public SendMail() : base("SEND_MAIL") { CreateDate = DateTime.Now; }

        /// <summary>
        /// Construtores - Update
        /// </summary>
        public SendMail(long lngId)
            : this()
        {
            // The id constructor chains to the parameterless one first, so the table name and
            // CreateDate are set before the row query runs. lngId is formatted into the SQL text
            // as a number.
            string strSqlCmd;
            strSqlCmd = string.Format("SELECT * FROM SEND_MAIL WHERE id={0}", lngId);
            SelectInternal(strSqlCmd);
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// ID
        /// </summary>
        /// 
        [DataObjectField(true)]
        public long Id
        {
            // There is no DBNull check here, unlike the string properties, and Convert.ToInt64
            // throws on DBNull.Value, so Id is readable only once the row holds a value.
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }

        /// <summary>
        /// MailTo
        /// </summary>
        [DataObjectField(false)]
        public string MailTo
        {
            // A database null comes back as an empty string, so callers can use the result without
            // a null test.
            get { return (this["MAIL_TO"] != DBNull.Value) ? this["MAIL_TO"].ToString() : string.Empty; }
            set { this["MAIL_TO"] = value; }
        }

        /// <summary>
        /// MailCc
        /// </summary>
        [DataObjectField(false)]
        public string MailCc
        {
            // This checks both DBNull and a C# null, so a column that is unset or set to null
            // reads as empty instead of failing on ToString.
            get { return (this["MAIL_CC"] != DBNull.Value && this["MAIL_CC"] != null) ? this["MAIL_CC"].ToString() : string.Empty; }
            set { this["MAIL_CC"] = value; }
        }

        /// <summary>
        /// MailFrom
        /// </summary>
        public string MailFrom
        {
            get { return (this["MAIL_FROM"] != DBNull.Value) ? this["MAIL_FROM"].ToString() : string.Empty; }
            set { this["MAIL_FROM"] = value; }
        }

        /// <summary>
        /// Subject
        /// </summary>
        [DataObjectField(false)]
        public string Subject
        {
            get { return (this["SUBJECT"] != DBNull.Value) ? this["SUBJECT"].ToString() : string.Empty; }
            set { this["SUBJECT"] = value; }
        }

        /// <summary>
        /// Content
        /// </summary>
        [DataObjectField(false)]
        public string Content
        {
            get { return (this["CONTENT"] != DBNull.Value) ? this["CONTENT"].ToString() : string.Empty; }
            set { this["CONTENT"] = value; }
        }

        [DataObjectField(false)]
        public string HostName
        {
            get { return (this["HOST_NAME"] != DBNull.Value) ? this["HOST_NAME"].ToString() : string.Empty; }
            set { this["HOST_NAME"] = value; }
        }
        #endregion

        #region Métodos/Funções
        /// <summary>
        /// Each call yields a new, empty SendMail whose constructor stamps CreateDate; the id is
        /// not copied.
        /// </summary>
        public override DataObject CreateNew()
        {
            return new SendMail();
        }
        /// <summary>
        /// Campos somente para leitura no banco
        /// </summary>
        protected override string[] ReadOnlyFields
        {
            // ID is the only read-only column and also the only primary key column listed below,
            // so both lists name the same single field.
            get { return new string[] { "ID" }; }
        }

        /// <summary>
        /// Chave primária
        /// </summary>
        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "ID" }; }
        }
        #endregion


        #region Select's de Leitura
        /// <summary>
        /// Leitura para Grid's
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind, int status, int type)
        {
            List<object> list = new List<object>();
            StringBuilder sb = new StringBuilder();


            // The search term is tried against these three columns joined by OR. p.name comes from
            // the left-joined person table, so mails without a person row are still listed when
            // another column matches.
            string[] fields = {"MAIL_TO","p.name","s.subject"};

            sb.Append(" SELECT  ");
            // The Limit and OffSet output is placed between SELECT and the column list, so paging
            // relies on SQLFormat producing clauses that are valid in that position.
            sb.Append(SQLFormat.Limit(length));
            sb.Append(SQLFormat.OffSet(offset));
            sb.Append(" s.create_date,s.send_date,s.id,mail_to,s.mail_type, mail_from,mail_status,tries,subject,p.name, p.code,s.priority ");
            sb.Append(" FROM ");
            sb.Append(" SEND_MAIL s left join person p on p.id=s.person_id ");
            sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, strFind, SQLFormat.EnumSQLLogic.OR));

            // A negative status or type turns that filter off. Values are added to list in the
            // same order as their ? markers, status before type, because the markers are matched
            // by position.
            if (status > -1)
            {
                sb.Append(" and mail_status = ? ");
                list.Add(status);
            }
            if (type > -1)
            {
                sb.Append(" and mail_type = ? ");
                list.Add(type);
            }
            // The newest ids come first, so page 0 shows the latest mails.
            sb.Append(" order by s.id desc ");
            return DataObjectRow.DataSource(sb.ToString(), list.ToArray());
        }

        /// <summary>
        ///  Seleciona uma linha.
        /// </summary>
        public static DataRow SelectRow(DataRow objOldDataRow)
        {
            string strSqlCmd;
            DataSet objDataSet;
            // This looks up the current database copy of the row by its id. If that row no longer
            // exists, Rows[0] throws instead of returning null.
            strSqlCmd = string.Format("SELECT * FROM SEND_MAIL WHERE id={0}", objOldDataRow["id"]);
            objDataSet = DataObjectRow.DataSource(strSqlCmd);
            return objDataSet.Tables[0].Rows[0];
        }

        /// <summary>
        /// Busca e retorna o total de linhas da tabela.
        /// </summary>
        public static int GetCount()
        {
            // The instance exists only to reach the instance method InternalExecuteScalar.
            // COUNT(ID) leaves out rows whose ID is null.
            SendMail obj = new SendMail();
            object obrResult;

            string strSqlCmd;
            strSqlCmd = "SELECT COUNT(ID) FROM SEND_MAIL";
            obrResult = obj.InternalExecuteScalar(strSqlCmd);
            return Convert.ToInt32(obrResult);
        }

        /// <summary>
        ///  Busca e retorna o total de linhas em uma tabela que se 
        ///  encaixem nas expressões.
        /// </summary>
        public static int GetCount(string strField, string strFindExpression)
        {
            SendMail obj = new SendMail();
            object obrResult;
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append("SELECT COUNT(ID) FROM SEND_MAIL WHERE ");
            // Unlike the grid search, this passes a single field and AND logic to SuperLike.
            objSqlCmd.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            obrResult = obj.InternalExecuteScalar(objSqlCmd.ToString());
            return Convert.ToInt32(obrResult);
        }

        /// <summary>
        /// Busca colunas e retorna os selecionados com limite e offset.
        /// </summary>
        public static List<SendMail> SelectLimited(int offset, int limit, long academy_contact_id)
        {
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append("SELECT ");
            objSqlCmd.Append(SQLFormat.Limit((long)limit));
            objSqlCmd.Append(SQLFormat.OffSet((long)offset));
            // The single ? is filled by the 0 passed after the query to SelectInternalList below,
            // so only mails with MAIL_STATUS 0 are read.
            objSqlCmd.Append("* FROM SEND_MAIL WHERE MAIL_STATUS =? ");
            // A non-positive academy_contact_id selects the mails tied to no contact, matching
            // null as well as 0 or negative ids. A positive id selects only that contact's mails.
            // For example, 0 adds the null-or-<=0 clause, and 7 adds academy_contact_id = 7.
            if (academy_contact_id <= 0)
            {
                objSqlCmd.Append("  and ( academy_contact_id is null  or academy_contact_id <=0 ) ");
            }
            else
            {
                objSqlCmd.Append(string.Format("  and  academy_contact_id = {0}  ", academy_contact_id));
            }
            // Highest priority comes first; among equal priorities, mails with fewer tries come
            // first.
            objSqlCmd.Append("order by priority desc,tries");

            return SelectInternalList<SendMail>(null, objSqlCmd.ToString(), 0);
        }

        /// <summary>
        /// Busca colunas e retorna os selecionados.
        /// </summary>
        public static List<SendMail> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append("SELECT ");
            objSqlCmd.Append(" ").Append(SQLFormat.Limit((long)limit));
            objSqlCmd.Append(SQLFormat.OffSet((long)offset));
            objSqlCmd.Append("* FROM SEND_MAIL WHERE ");
            objSqlCmd.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            // The as cast yields null if SelectInternal hands back anything other than a
            // List<SendMail>.
            return (new SendMail()).SelectInternal(new List<SendMail>(), objSqlCmd.ToString()) as List<SendMail>;
        }

        /// <summary>
        /// Busca linhas e retorna os selecionados.
        ///  Lista todos do tipo SendMail
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SendMail> SelectAll()
        {
            return (new SendMail()).SelectInternal(new List<SendMail>(), "select * from SEND_MAIL") as List<SendMail>;
        }

        /// <summary>
        ///  Seleciona o SendMail por ID.
        ///  Lista todos do tipo SendMail conforme o Id
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SendMail> SelectAll(long lngId)
        {
            return (new SendMail()).SelectInternal(new List<SendMail>(), "select * from SEND_MAIL where id=" + lngId) as List<SendMail>;
        }
        #endregion


        #region Insert's, Update's e Delete's
        /// <summary>
        /// Método Estático para Inserção
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Insert)]
        public static SendMail Insert(SendMail t)
        {
            // These are thin static wrappers so data-bound callers can reach the inherited
            // instance Insert, Update and Delete. The as casts give null if the returned object is
            // not a SendMail.
            return t.Insert() as SendMail;
        }

        /// <summary>
        /// Método Estático para Atualização
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Update)]
        public static SendMail Update(SendMail t)
        {
            return t.Update() as SendMail;
        }

        /// <summary>
        /// Método Estático para Deleção
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Delete)]
        public static void Delete(SendMail t)
        {
            t.Delete();
        }
        #endregion

        /// <summary>
        /// Select para retorna uma instância do objeto não atualizável.
        /// </summary>       
        public static DataObjectRow Select(long lngUserPassportId)
        {
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append(" SELECT ");
            objSqlCmd.Append(" *");
            objSqlCmd.Append(" FROM");
            objSqlCmd.Append(" SEND_MAIL");
            // lngUserPassportId is matched against SEND_MAIL.id and appended to the text as a
            // number.
            objSqlCmd.Append(" WHERE id = ").Append(lngUserPassportId);

            DataObjectRow objUpdatable = DataObjectRow.SelectSingle(objSqlCmd.ToString());

            return objUpdatable;
        }


        public static SendMail GetValueByKey(string keyName)
        {
            StringBuilder objSqlCmd = new StringBuilder();
            objSqlCmd.Append(" SELECT ");
            objSqlCmd.Append(" * ");
            objSqlCmd.Append(" FROM ");
            objSqlCmd.Append(" SEND_MAIL");
            // keyName is compared with MAIL_TO through a ? parameter, not embedded in the text the
            // way the numeric id lookups are.
            objSqlCmd.Append(" WHERE MAIL_TO = ").Append("?");
            SendMail sm = new SendMail();
            // Here SelectInternal returns a single object, which replaces the instance created
            // above. After the as cast, sm is null if that object is not a SendMail.
            sm = sm.SelectInternal(objSqlCmd.ToString(), keyName) as SendMail;
            return sm;
        }

        /// <summary>
        /// tries
        /// </summary>
        public int Tries
        {
            // The value is read with ToInt16 and widened to int, so stored values must fit in a
            // short. 0 is passed to DataConvert as the default argument.
            get { return DataConvert.ToInt16(this["tries"], 0); }
            set { this["tries"] = value; }
        }


        /// <summary>
        /// person_id
        /// </summary>
        public long PersonId
        {
            get { return DataConvert.ToInt64(this["person_id"], 0); }
            set { this["person_id"] = value; }
        }

        /// <summary>
        /// mail_status
        /// </summary>
        public short MailStatus
        {
            get { return DataConvert.ToInt16(this["mail_status"], 0); }
            set { this["mail_status"] = value; }
        }

        /// <summary>
        /// create_Date
        /// </summary>
        public DateTime CreateDate
        {
            // The parameterless constructor sets this to DateTime.Now, so new records carry the
            // local creation time unless a caller overwrites it.
            get { return DataConvert.ToDateTime(this["create_Date"]); }
            set { this["create_Date"] = value; }
        }

        /// <summary>
        /// send_Date
        /// </summary>
        public DateTime SendDate
        {
            get { return DataConvert.ToDateTime(this["send_Date"]); }
            set { this["send_Date"] = value; }
        }


        /// <summary>
        /// error_message
        /// </summary>
        public string ErrorMessage
        {
            get { return DataConvert.ToString(this["error_message"], ""); }
            set { this["error_message"] = value; }
        }

        /// <summary>
        /// academy_contact_id
        /// </summary>
        public long AcademyContactId
        {
            // A null column reads as 0. This lines up with SelectLimited and GetLastDate, which
            // treat null and non-positive ids alike as having no contact.
            get { return DataConvert.ToInt64(this["academy_contact_id"], 0); }
            set { this["academy_contact_id"] = value; }
        }

        /// <summary>
        /// priority
        /// </summary>
        public short Priority
        {
            get { return DataConvert.ToInt16(this["priority"], 0); }
            set { this["priority"] = value; }
        }

        /// <summary>
        /// mail_type
        /// </summary>
        public short MailType
        {
            get { return DataConvert.ToInt16(this["mail_type"], 0); }
            set { this["mail_type"] = value; }
        }



        /// <summary>
        /// This must keep the same FROM, WHERE and parameter order as SelectToGridView, so the
        /// number of pages matches the rows the grid can page through. Negative status or type
        /// again disables that filter.
        /// </summary>
        public static int GetPagesCount(int rowsPerPage, string find, int status, int type)
        {
            List<object> list = new List<object>();
            StringBuilder objSqlCmd = new StringBuilder();
            string[] fields = { "MAIL_TO", "p.name", "s.subject" };

            objSqlCmd.Append(" SELECT count(s.id) ");
            objSqlCmd.Append(" FROM ");
            objSqlCmd.Append(" SEND_MAIL s left join person p on p.id=s.person_id ");
            objSqlCmd.Append(" WHERE ").Append(SQLFormat.SuperLike(fields, find, SQLFormat.EnumSQLLogic.OR));
            if (status > -1)
            {
                objSqlCmd.Append(" and mail_status = ? ");
                list.Add(status);
            }
            if (type > -1)
            {
                objSqlCmd.Append(" and mail_type = ? ");
                list.Add(type);
            }

            string strSqlCmd = objSqlCmd.ToString();
            int TotalRows = Convert.ToInt32(DataObjectRow.ExecuteScalar(strSqlCmd, list.ToArray()));
            // The row count and rowsPerPage go to DataObjectUtils.CalculatePagesCount, and its
            // result is cast to int.
            int Pages = (int)DataObjectUtils.CalculatePagesCount(TotalRows, rowsPerPage);
            return Pages;
        }

        /// <summary>
        /// This returns the latest SEND_DATE for one contact's mails, or for mails with no contact
        /// when academy_contact_id is zero or negative, using the same split as SelectLimited. MAX
        /// ignores null send dates. If no dated row exists, max_date is a database null and the
        /// result is whatever DataConvert.ToDateTime makes of it.
        /// </summary>
        public static DateTime GetLastDate(long academy_contact_id)
        {
            string strSqlCmd = "select max(send_date) as max_date from send_mail ";

            if (academy_contact_id <= 0)
            {
                strSqlCmd += "  where ( academy_contact_id is null  or academy_contact_id <=0 ) ";
            }
            else
            {
                strSqlCmd += string.Format("  where   academy_contact_id = {0}  ", academy_contact_id);
            }


            DataObjectRow dataRow = DataObjectRow.SelectSingle(strSqlCmd);
            return DataConvert.ToDateTime(dataRow["max_date"]);

        }

        /// <summary>
        /// Leitura para Tela de Relatorio
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectMailReport(int intYear, int intMonth, int intDay, int intHour, int intStatus)
        {
            List<Object> list = new List<Object>();

            string strSqlCmd;
            strSqlCmd = "";

            strSqlCmd = "select count(SM.id) as mail_count ";
            // A date part is selected whenever its argument is not -1, and the GROUP BY below uses
            // the same test. Every selected part is therefore also grouped, so -1 means the part
            // is left out of the breakdown.
            strSqlCmd += (intYear != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "SM.send_date") + " as sm_Year " : "");
            strSqlCmd += (intMonth != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "SM.send_date") + " as sm_Month " : "");
            strSqlCmd += (intDay != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "SM.send_date") + " as sm_Day " : "");
            strSqlCmd += (intHour != -1 ? " , " + SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "SM.send_date") + " as sm_Hour " : "");

            strSqlCmd += " from SEND_MAIL SM ";

            //Where
            bool intWhereOn = false;
            // Date-part filters require > 0, so passing 0 groups by that part without restricting
            // it. For example, year 0, month 3, day -1, hour -1 and status -1 select year and
            // month columns, filter only month = 3, and group and order by year then month, giving
            // one count per year for month 3.
            if (intYear > 0)
            {
                strSqlCmd += (intWhereOn ? " AND " : " WHERE ");
                intWhereOn = true;
                strSqlCmd += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "SM.SEND_DATE"), intYear);
            }
            if (intMonth > 0)
            {
                strSqlCmd += (intWhereOn ? " AND " : " WHERE ");
                intWhereOn = true;
                strSqlCmd += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "SM.SEND_DATE"), intMonth);
            }
            if (intDay > 0)
            {
                strSqlCmd += (intWhereOn ? " AND " : " WHERE ");
                intWhereOn = true;
                strSqlCmd += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "SM.SEND_DATE"), intDay);
            }
            if (intHour > 0)
            {
                strSqlCmd += (intWhereOn ? " AND " : " WHERE ");
                intWhereOn = true;
                strSqlCmd += string.Format(" {0}={1} ", SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "SM.SEND_DATE"), intHour);
            }
            // Status filters at >= 0, so 0 is a real status here, unlike the date parts. Any
            // negative value skips this filter.
            if (intStatus >= 0)
            {
                strSqlCmd += (intWhereOn ? " AND " : " WHERE ");
                intWhereOn = true;
                strSqlCmd += string.Format(" SM.MAIL_STATUS={0} ", intStatus);
            }
            // The not-null send date condition is always added, joined with AND if a filter
            // already opened WHERE, so mails that were never sent are never counted.
            if (intWhereOn)
                strSqlCmd += " AND ";
            else
            {
                strSqlCmd += " WHERE ";
                intWhereOn = true;
            }
            strSqlCmd += " SM.SEND_DATE is not null ";

            //Group by
            bool intGroupOn = false;
            if (intYear != -1)
            {
                strSqlCmd += (intGroupOn ? " , " : " GROUP BY  ");
                intGroupOn = true;
                strSqlCmd += (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "SM.SEND_DATE"));
            }
            if (intMonth != -1)
            {
                strSqlCmd += (intGroupOn ? " , " : " GROUP BY  ");
                intGroupOn = true;
                strSqlCmd += (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "SM.SEND_DATE"));
            }
            if (intDay != -1)
            {
                strSqlCmd += (intGroupOn ? " , " : " GROUP BY  ");
                intGroupOn = true;
                strSqlCmd += (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "SM.SEND_DATE"));
            }
            if (intHour != -1)
            {
                strSqlCmd += (intGroupOn ? " , " : " GROUP BY  ");
                intGroupOn = true;
                strSqlCmd += (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "SM.SEND_DATE"));
            }

            //Order by
            bool intOrderOn = false;
            // ORDER BY uses the same parts in the same sequence as GROUP BY, so rows come out
            // sorted by year, month, day and hour ascending as far as they are selected.
            if (intYear != -1)
            {
                strSqlCmd += (intOrderOn ? " , " : " ORDER BY  ");
                intOrderOn = true;
                strSqlCmd += (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Year, "SM.SEND_DATE"));
            }
            if (intMonth != -1)
            {
                strSqlCmd += (intOrderOn ? " , " : " ORDER BY  ");
                intOrderOn = true;
                strSqlCmd += (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Month, "SM.SEND_DATE"));
            }
            if (intDay != -1)
            {
                strSqlCmd += (intOrderOn ? " , " : " ORDER BY  ");
                intOrderOn = true;
                strSqlCmd += (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Day, "SM.SEND_DATE"));
            }
            if (intHour != -1)
            {
                strSqlCmd += (intOrderOn ? " , " : " ORDER BY  ");
                intOrderOn = true;
                strSqlCmd += (SQLFormat.DatePart(SQLFormat.EnumDatePartType.Hour, "SM.SEND_DATE"));
            }
            DataSet objDataSet;
            objDataSet = DataObjectRow.DataSource(strSqlCmd);
            return objDataSet;
        }
    }
}
