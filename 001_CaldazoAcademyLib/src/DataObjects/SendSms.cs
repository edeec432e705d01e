/*
 * Queues outgoing text messages in the Send_Sms table, each with a phone number, content, status,
 * try count, linked person, and creation and send times. Each instance maps to one row and starts
 * with CreateDate set to the current time. The static methods serve two uses. Grid and paging
 * queries join person so users can search by phone or name, with an optional sms_status filter.
 * List queries include SelectLimited, which fetches rows in status 0 with the fewest tries first.
 * Insert, Update and Delete wrap the instance calls for data-source binding, and GetLastDate
 * reports the latest send time.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;

using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject(true)]
	public sealed class SendSms : DataObject
	{
        /// <summary>
        /// CreateDate is stamped here, so every new object carries the current local time. That
        /// includes objects made by CreateNew and by the id constructor before its row is read.
        /// </summary>
        public SendSms() : base("Send_Sms") 
        {
            this.CreateDate = DateTime.Now;
        }

        /// <summary>
        /// Puts the id into the SQL as a literal; by this point the chained constructor has already
        /// set CreateDate.
        /// </summary>
        public SendSms(long lngId) : this()
        {
            string strSQL = string.Format(@"SELECT * FROM Send_Sms WHERE id={0}", lngId);
            this.SelectInternal(strSQL);
        }

        [DataObjectField(true)]
        public long Id
        {
            get { return System.Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }
        }        

        [DataObjectField(false)]
        public string Cellphone
        {
            // Falls back to an empty string, as Content below does, so neither property returns
            // null for a null column.
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(this["cellphone"], ""); }
            set { this["cellphone"] = value; }
        }

        [DataObjectField(false)]
        public string Content
        {
            get 
            {
                if (this["CONTENT"] != DBNull.Value)
                {
                    return this["CONTENT"].ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            set { this["CONTENT"] = value; }
        }


        public override DataObject CreateNew()
        {
            return new SendSms();
        }


        /// <summary>Defines which domain properties are to be considered as read-only.</summary>
        /// <returns>List of read-only fields.</returns>
        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        /// <summary>Defines which domain properties (in order) make up the object identity.</summary>
        /// <returns>List of fields which uniquely identifies a SendSms.</returns>
        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "ID" };
            }
        }

        #region "Select"

        /// <summary>
        /// Builds one page of the message grid. A status of -1 or lower skips the status filter,
        /// and any value from 0 up adds one positional parameter.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static DataSet SelectToGridView(int offset, int length, string strFind, int status)
        {
            StringBuilder sbSQL = new StringBuilder();
            var args = new List<object>();

            // The search text is matched against both the phone number and the joined person's
            // name, and either condition may hold.
            string[] strFields = { "s.cellphone", "p.name" };

            sbSQL.Append(" SELECT  ");
            // Limit and OffSet produce fragments placed between SELECT and the column list.
            // GetPagesCount repeats this query's FROM and WHERE without them in order to count
            // pages.
            sbSQL.Append(SQLFormat.Limit(length));
            sbSQL.Append(SQLFormat.OffSet(offset));
            sbSQL.Append(" s.create_date,s.send_date,s.id,sms_status,tries,s.cellphone,p.name ");
            sbSQL.Append(" FROM ");
            sbSQL.Append(" Send_Sms s left join person p on p.id=s.person_id ");
            sbSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            // args only grows when the status filter is added, so the parameter array always
            // matches the question marks in the text: none without the filter, one with it.
            if (status > -1)
            {
                sbSQL.Append(" and sms_status = ? ");
                args.Add(status);
            }
            // Sorting by id descending puts the highest ids at the top of each page.
            sbSQL.Append(" order by s.id desc ");

            return DataObjectRow.DataSource(sbSQL.ToString(), args.ToArray());
        }     

		/// <summary>Returns one object as a DataRow.</summary>
		/// <param name="objOldDataRow">Row of the object to retrieve.</param>
		/// <returns>The selected SendSms.</returns>
		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			// Reads a row again by the id of a row the caller already holds. If that id no longer
			// exists the table is empty, and Rows[0] throws IndexOutOfRangeException.
			string strSQL = @"SELECT * FROM Send_Sms WHERE id=?";
			
			DataSet dstConsulta = DataObjectRow.DataSource(strSQL, objOldDataRow["id"]);
			return dstConsulta.Tables[0].Rows[0];
		}
		

		/// <summary>Returns the number of SendSms instances in the database.</summary>
		/// <returns>The number of SendSms instances.</returns>
		public static int GetCount()
		{
			// An instance is created only because InternalExecuteScalar is an instance member.
			// COUNT(ID) counts rows whose ID is not null.
			SendSms objSendSms = new SendSms();
			object objScalar = objSendSms.
                InternalExecuteScalar("SELECT COUNT(ID) FROM Send_Sms");
			return Convert.ToInt32(objScalar);
		}

        

        /// <summary>Returns the number of SendSms instances in the database.</summary>
        /// <returns>The number of SendSms instances.</returns>
        public static int GetCount(string strField, string strFindExpression)
        {
            // Counts rows where one named field matches the search through SuperLike, without the
            // person join or the status filter that the grid uses.
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT COUNT(ID) FROM Send_Sms WHERE ");
            sbSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            SendSms objSendSms = new SendSms();
            object objScalar = objSendSms.InternalExecuteScalar(sbSQL.ToString());
            return Convert.ToInt32(objScalar);
        }

		/// <summary>Returns a limited list of SendSms objects.</summary>
		/// <param name="offset">The index of the first SendSms.</param>
		/// <param name="limit">The number of items in the returned List.</param>
		/// <returns>A limited list of SendSmss.</returns>
		public static List<SendSms> SelectLimited(int offset, int limit)
		{
			// Fetches a window of rows whose sms_status equals 0, the only positional argument.
			// Ordering by tries ascending puts messages with fewer attempts first.
			StringBuilder sbSQL = new StringBuilder();
			sbSQL.Append("SELECT ");
            sbSQL.Append(SQLFormat.Limit(limit));
            sbSQL.Append(SQLFormat.OffSet(offset));
            sbSQL.Append(" * FROM Send_Sms WHERE sms_status =? order by tries");
            return DataObject.SelectInternalList<SendSms>(null, sbSQL.ToString(), 0);
        }

        /// <summary>
        /// Uses the same paging fragments as SelectLimited but filters with SuperLike on one field
        /// instead of by status.
        /// </summary>
        public static List<SendSms> SelectWhere(string strField, string strFindExpression, int offset, int limit)
        {
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT ");
            sbSQL.Append(" ").Append(SQLFormat.Limit(limit));
            sbSQL.Append(SQLFormat.OffSet(offset));
            sbSQL.Append("* FROM Send_Sms WHERE ");
            sbSQL.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
            return (new SendSms().SelectInternal(new List<SendSms>(), sbSQL.ToString()) as List<SendSms>);
        }

		/// <summary>Returns a List of all SendSms objects.</summary>
		/// <returns>List of all SendSms objects</returns>
		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<SendSms> SelectAll()
		{
			return (new SendSms().SelectInternal(new List<SendSms>(), @"select * from Send_Sms") as List<SendSms>);
		}

        /// <summary>
        /// Filters on the id literal; because ID is the key, the list holds at most one object.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public static List<SendSms> SelectAll(long lngId)
        {
            return (new SendSms().SelectInternal(new List<SendSms>(), @"select * from Send_Sms where id=" + lngId) as List<SendSms>);
        }
		#endregion

		#region "Insert Update Delete"

		/// <summary>Saves a new SendSms object to the database.</summary>
		/// <param name="t">SendSms object to save.</param>
		/// <returns>The saved SendSms</returns>
		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static SendSms Insert(SendSms t)
		{
			// The base Insert result is cast with as, so an object of another type comes back as
			// null; Update below works the same way.
			return t.Insert() as SendSms;
		}

		/// <summary>Updates an existing SendSms object to the database.</summary>
		/// <param name="t">SendSms object to save.</param>
		/// <returns>The updated SendSms</returns>
		[DataObjectMethod(DataObjectMethodType.Update)]
		public static SendSms Update(SendSms t)
		{
            return t.Update() as SendSms;
		}

		/// <summary>Deletes an existing SendSms object from the database.</summary>
		/// <param name="t">SendSms object to delete.</param>
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(SendSms t)
		{
            t.Delete();
		}
		#endregion

        /// <summary>
        /// lngUserPassportId is compared with the id column as a numeric literal, and SelectSingle
        /// returns the matching row.
        /// </summary>
        public static DataObjectRow Select(long lngUserPassportId)
        {
            StringBuilder strSQL = new StringBuilder();

            strSQL.Append(" SELECT ");
            strSQL.Append(" *");
            strSQL.Append(" FROM");
            strSQL.Append(" Send_Sms");
            strSQL.Append(" WHERE id = ").Append(lngUserPassportId);

            DataObjectRow objRow = DataObjectRow.SelectSingle(strSQL.ToString());

            return objRow;
        }

		#region Métodos especiais

		public static SendSms GetValueByKey(string keyName)
		{
			StringBuilder strSQL = new StringBuilder();
			strSQL.Append(" SELECT ");
			strSQL.Append(" * ");
			strSQL.Append(" FROM ");
			strSQL.Append(" Send_Sms");
			strSQL.Append(" WHERE MAIL_TO = ?");

			SendSms objObject = new SendSms();
			objObject = (SendSms)objObject.SelectInternal(strSQL.ToString(), keyName);

			return objObject;
		}	
        
		#endregion

        #region Atributos diversos
        
        /// <summary>
        /// The column is read with ToInt16 and a default of 0, then widened to int; a write stores
        /// the int as given.
        /// </summary>
        public int Tries
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(this["tries"], 0); }
            set { this["tries"] = value; }
        }

        public long PersonId
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(this["person_id"], 0); }
            set { this["person_id"] = value; }
        }

        /// <summary>
        /// Maps to the sms_status column, the value that SelectToGridView, GetPagesCount and
        /// SelectLimited filter on.
        /// </summary>
        public short MailStatus
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(this["sms_status"], 0); }
            set { this["sms_status"] = value; }
        }

        public DateTime CreateDate
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(this["create_Date"]); }
            set { this["create_Date"] = value; }
        }

        /// <summary>
        /// Unlike create_Date, send_Date is given no value at construction.
        /// </summary>
        public DateTime SendDate
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(this["send_Date"]); }
            set { this["send_Date"] = value; }
        }

        public string ErrorMessage
        {
            get { return Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(this["error_message"], ""); }
            set { this["error_message"] = value; }
        }

        #endregion
        
        
        #region Métodos de listagem

        /// <summary>
        /// Counts rows using the same join, search and status filter as SelectToGridView, so for
        /// the same rowsPerPage the result matches that grid's pages. CalculatePagesCount turns the
        /// row total and page size into the number of pages.
        /// </summary>
        public static Int32 GetPagesCount(int rowsPerPage, string find, int status)
        {
            var args = new List<object>();
            string[] strFields = { "s.cellphone", "p.name" };

            var strSQL = new StringBuilder();
            strSQL.Append(" SELECT count(s.id) ");
            strSQL.Append(" FROM ");
            strSQL.Append(" Send_Sms s left join person p on p.id=s.person_id ");
            strSQL.Append(" WHERE ").Append(SQLFormat.SuperLike(strFields, find, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));
            if (status > -1)
            {
                strSQL.Append(" and sms_status = ? ");
                args.Add(status); 
            }

            string strSQLString = strSQL.ToString();
            // The count uses the same args list, which holds the status only when status is 0 or
            // above.
            Int32 totalRows = Convert.ToInt32(DataObjectRow.ExecuteScalar(strSQLString, args.ToArray()));
            Int32 lngPagesCount = (Int32)DataObjectUtils.CalculatePagesCount(totalRows, rowsPerPage);
            return lngPagesCount;
        }
        #endregion

        /// <summary>
        /// SQL MAX over send_date ignores rows without a send date. If no row has one, the single
        /// result row holds NULL, which is passed to ToDateTime.
        /// </summary>
        public static DateTime GetLastDate()
        {
            var strSQL = new StringBuilder();
            strSQL.Append("select max(send_date) as max_date from Send_Sms ");

            DataObjectRow objRow = DataObjectRow.SelectSingle(strSQL.ToString());
            return objRow["max_date"].ToDateTime();
        }

    }
}
