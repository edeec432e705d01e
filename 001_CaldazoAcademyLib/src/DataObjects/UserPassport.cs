/*
 * Maps USER_PASSPORT rows, which link a person to a user name, a password, an access mode and an
 * Encrypted flag. It offers lookups by id, by person, by user name and by password. The Password
 * property keeps the PWD column and the Encrypted flag in step: writing stores the Encrypt output
 * and sets the flag, and reading decrypts only when the flag is set. Rows with the flag unset
 * therefore read as stored. SelectByPassword and PasswordExists use the same split and match
 * either the plain form or the encrypted form. Static helpers reach inherited queries through a
 * new UserPassport instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Data;
using System.Security.Cryptography;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Security.Principal;

namespace Caldazo.Academy.Lib.DataObjects
{
	[DataObject]
	public class UserPassport : DataObject
	{
		public UserPassport() : base("USER_PASSPORT") { }
		public UserPassport(long lngID) : this() {
			String strSQL = String.Format("SELECT * FROM USER_PASSPORT WHERE id={0}", lngID);
			this.SelectInternal(strSQL, new object[] { });
		}

		[DataObjectField(true)]
		public long Id
		{
			get { return Convert.ToInt64(this["ID"]); }
			set { this["ID"] = value; }
		}

		[DataObjectField(false)]
		public long PersonId
		{
			get { return Convert.ToInt64(this["PERSON_ID"]); }
			set { this["PERSON_ID"] = value; }
		}

		[DataObjectField(false)]
		public string UserName
		{
			get
			{
				if (this["USER_NAME"] != DBNull.Value)
				{
					return this["USER_NAME"].ToString();
				}
				else
				{
					return string.Empty;
				}
			}
			set { this["USER_NAME"] = value; }
		}

		public int AccessMode
		{
			get { return this["access_mode"].ToInt32(0); }
			set { this["access_mode"] = value; }
		}

		[DataObjectField(false)]
		public string Password
		{
			get
			{
				// When the flag is set, PWD is passed through Decrypt with the same key that
				// Encrypt uses. When it is unset, PWD is returned as stored.
				if (Encrypted)
					return SoftwareERP.Lib.Security.RijnDaelEncryption.Decrypt(this["PWD"].ToString(""), AllThingsManager.CriptoKey);
				else
					return this["PWD"].ToString(""); 
			}
			set 
			 { 
				 // The flag is set together with PWD, so any password assigned through this
				 // property is stored in encrypted form and is decrypted on the next read.
				 Encrypted = true;
				 this["PWD"] = SoftwareERP.Lib.Security.RijnDaelEncryption.Encrypt(value, AllThingsManager.CriptoKey); 
			 }
		}

		public bool Encrypted
		{
			get { return this["Encrypted"].ToBoolean(false);  }
			set { this["Encrypted"] = value; }
		}
		public override DataObject CreateNew()
		{
			return new UserPassport();
		}
		protected override string[] ReadOnlyFields
		{
			get { return new string[1] { "ID" }; }
		}
		protected override string[] PrimaryKeyFields
		{
			// Two columns, ID and PERSON_ID, are listed as the key, while only ID is read-only.
			get { return new string[2] { "ID", "PERSON_ID" }; }
		}

		#region Métodos estáticos

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static DataSet SelectToGridView(String strFind)
		{
			StringBuilder sb = new StringBuilder();
			String[] fieldList = { "NAME" };

			sb.Append(" SELECT * ");
			sb.Append(" FROM ");
			sb.Append(" USER_PASSPORT ");

			sb.Append(" WHERE ").Append(SQLFormat.SuperLike(fieldList, strFind, SQLFormat.EnumSQLLogic.OR, SQLFormat.EnumSQLLogic.AND));

			return DataObjectRow.DataSource( sb.ToString()); 
		}

		public static DataRow SelectRow(DataRow objOldDataRow)
		{
			// Re-reads the row for objOldDataRow's id. Rows[0] throws when that id no longer
			// exists.
			String strSQL = String.Format("SELECT * FROM USER_PASSPORT WHERE id={0}", objOldDataRow["id"]);
			DataSet ds = DataObjectRow.DataSource( strSQL);
			return ds.Tables[0].Rows[0];
		}

		public static int GetCount()
		{
			return Convert.ToInt32(new UserPassport().InternalExecuteScalar("SELECT COUNT(ID) FROM USER_PASSPORT"));
		}

		public static int GetCount(String strField, String strFindExpression)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("SELECT COUNT(ID) FROM USER_PASSPORT WHERE ");
			sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
			return Convert.ToInt32(new UserPassport().InternalExecuteScalar(sb.ToString()));
		}

		public static List<UserPassport> SelectLimited(int offset, int limit)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("SELECT ");
			// For example, offset 20 and limit 10 put the limit text and then the offset text
			// between SELECT and "* FROM USER_PASSPORT".
			sb.Append(SQLFormat.Limit(limit));
			sb.Append(SQLFormat.OffSet(offset));
			sb.Append("* FROM USER_PASSPORT");

			return new UserPassport().SelectInternal(new List<UserPassport>(), sb.ToString()) as List<UserPassport>;
		}

		public static List<UserPassport> SelectWhere(String strField, String strFindExpression, int offset, int limit)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("SELECT ");
			sb.Append(" ").Append(SQLFormat.Limit(limit));
			sb.Append(SQLFormat.OffSet(offset));
			sb.Append("* FROM USER_PASSPORT WHERE ");
			sb.Append(SQLFormat.SuperLike(strField, strFindExpression, SQLFormat.EnumSQLLogic.AND));
			
			return new UserPassport().SelectInternal(new List<UserPassport>(), sb.ToString()) as List<UserPassport>;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<UserPassport> SelectAll()
		{
			return new UserPassport().SelectInternal(new List<UserPassport>(), "select * from USER_PASSPORT") as List<UserPassport>;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static UserPassport SelectByPersonId(long lngPersonId)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(" SELECT ");
			sb.Append(" *");
			sb.Append(" FROM");
			sb.Append(" USER_PASSPORT");
			// The person id is appended to the SQL text directly, not bound as a parameter.
			sb.Append(" WHERE person_id = ").Append(lngPersonId);

			DataObjectRow drCon = null;
			try
			{
				drCon = DataObjectRow.SelectSingle(sb.ToString());	
			}
			catch (Exception ex)
			{
				throw ex;
			}
			
			// The row found here supplies only its id, and the id constructor then reloads the
			// full passport, so the table is read twice.
			UserPassport utCon = new UserPassport(Convert.ToInt64(drCon["id"]));
			return utCon;
		}

		[DataObjectMethod(DataObjectMethodType.Select)]
		public static List<UserPassport> SelectAll(long lngID)
		{
			return new UserPassport().SelectInternal(new List<UserPassport>(), "select * from USER_PASSPORT where id=" + lngID) as List<UserPassport>;
		}

		[DataObjectMethod(DataObjectMethodType.Insert)]
		public static UserPassport Insert(UserPassport t) {
			return (UserPassport)t.Insert();
		}

		[DataObjectMethod(DataObjectMethodType.Update)]
		public static UserPassport Update(UserPassport t) {
			return (UserPassport)t.Update();
		}
	
		[DataObjectMethod(DataObjectMethodType.Delete)]
		public static void Delete(UserPassport t) {
			t.Delete();
		}


		public static DataObjectRow Select(long lngUserPassportId)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(" SELECT ");
			sb.Append(" *");
			sb.Append(" FROM");
			sb.Append(" USER_PASSPORT");
			sb.Append(" WHERE id = ").Append(lngUserPassportId);

			try
			{
				// The catch only rethrows, so failures from SelectSingle reach the caller
				// unchanged in type.
				return DataObjectRow.SelectSingle(sb.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		public static UserPassport SelectByUserName(string strUserName)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("SELECT * FROM USER_PASSPORT UP ");
			sb.Append("WHERE ").Append(SQLFormat.Like("UP.USER_NAME", strUserName));

			UserPassport objComUtente = new UserPassport();
			// strUserName is also passed as a positional parameter alongside the Like condition
			// text.
			objComUtente.SelectInternal(sb.ToString(), new object[] {strUserName });
			// An instance is returned whether or not a row matched, and AlreadyHave tells the two
			// cases apart by its ID.
			return objComUtente;
		}

		public static DataObjectRow SelectByPassword(string password)
		{
			StringBuilder sb = new StringBuilder();

			sb.Append(" SELECT * FROM USER_PASSPORT UP ");
			// The UNION covers both storage forms. The first half compares PWD with the plain
			// password on rows flagged unencrypted or NULL, and the second half compares it with
			// the Encrypt output.
			sb.Append(" WHERE UP.PWD=? AND (ENCRYPTED = 0 OR  ENCRYPTED IS NULL) ");
			sb.Append(" UNION ");
			sb.Append(" SELECT * FROM USER_PASSPORT UP ");
			sb.Append(" WHERE UP.PWD=? AND (ENCRYPTED <> 0 OR NOT ENCRYPTED IS NULL) ");
			// The plain password binds to the first ? and the encrypted value to the second, so
			// the argument order must match the two halves of the UNION.
			return DataObjectRow.SelectSingle(sb.ToString(),
				password, 
				SoftwareERP.Lib.Security.RijnDaelEncryption.Encrypt(password, AllThingsManager.CriptoKey));
		}

		public static bool AlreadyHave(string strUserName)
		{
			// A non-zero ID means some row's USER_NAME satisfied the Like condition built from
			// strUserName.
			long lngID = Convert.ToInt64(UserPassport.SelectByUserName(strUserName)["ID"]);
			return (lngID != 0);
		}

		public static bool PasswordExists(string password)
		{
			// A non-zero ID from the returned row counts as a match, whether the password was
			// stored plain or encrypted.
			long lngID = Convert.ToInt64(SelectByPassword(password)["ID"]);
			return (lngID != 0);
		}
	}
}
