/*
 * Maps the TIMELINE_ACADEMY_SYNC table, which holds an academy id, a login and two sync flags,
 * plus a gym image stored as PNG bytes. The static helpers treat the table as a single settings
 * row: SelectOnly and GetGymImage read the first row, and UpdateGymImage and ResyncAll change
 * every row. The flags are set by id through ChangeFlag, which writes 1 or 0. NotifyAcademyChanged
 * looks up that row and raises HAS_ACADEMY_CHANGED on it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;



namespace Caldazo.Academy.Lib.DataObjects
{
    public class TimelineAcademySync : DataObject
    {
		private const string _TABLE_NAME = "TIMELINE_ACADEMY_SYNC";
		private const string _EXISTS_IN_SERVER = "EXISTS_IN_SERVER";
		private const string _HAS_ACADEMY_CHANGED = "HAS_ACADEMY_CHANGED";
		private const string _PASSWORD = "PASSWORD";
		private const string _EMAIL = "EMAIL";
		private const string _ACADEMY_INFO_ID = "ACADEMY_INFO_ID";
		private const string _ID = "ID";
        
		/// <summary>
		/// The same one-element array serves as both the read-only list and the primary key list.
		/// </summary>
		private static readonly string[] _READONLY_FIELDS = new[] {_ID};

        public TimelineAcademySync(): base(_TABLE_NAME)
        {
            
        }
        protected override string[] ReadOnlyFields 
        {
            get { return _READONLY_FIELDS; }
        }
        
        protected override string[] PrimaryKeyFields 
        {
            get { return _READONLY_FIELDS; }
        }
        
		#region Propriedades
		/// <summary>
		/// Id has no setter; its value comes only from a loaded row.
		/// </summary>
		public long Id
		{
			get {
				return DataObjectUtils.GetOrDefault<long>(this, _ID);
			}
		}
		public long AcademyInfoId
		{
			get {
				return DataObjectUtils.GetOrDefault<long>(this, _ACADEMY_INFO_ID);
			}
			set {
				this[_ACADEMY_INFO_ID] = value;
			}
		}
		public bool ExistsInServer
		{
			get {
				return DataObjectUtils.GetOrDefault<bool>(this, _EXISTS_IN_SERVER);
			}
			set {
				this[_EXISTS_IN_SERVER] = value;
			}
		}
		public bool HasAcademyChanged
		{
			get {
				return DataObjectUtils.GetOrDefault<bool>(this, _HAS_ACADEMY_CHANGED);
			}
			set {
				this[_HAS_ACADEMY_CHANGED] = value;
			}
		}
		public string Email
		{
			get {
				return DataObjectUtils.GetOrDefault<string>(this, _EMAIL);
			}
			set {
				this[_EMAIL] = value;
			}
		}
		public string Password
		{
			get {
				return DataObjectUtils.GetOrDefault<string>(this, _PASSWORD);
			}
			set {
				this[_PASSWORD] = value;
			}
		}
		#endregion
        public override Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject CreateNew()
        {
            return new TimelineAcademySync();
        }
        
		public AcademyInfo GetAcademyInfo()
		{
			// Builds a new AcademyInfo from AcademyInfoId on each call, with no caching.
			var academy = new AcademyInfo(AcademyInfoId);
			return academy;
		}
		
		private static void ChangeFlag(string fieldName, long id, bool value)
		{
			// fieldName is placed in the SQL text as a column name, so only the column constants
			// passed by SetAcademyChanged and SetExistInServer go here; the flag value and the id
			// are parameters.
			var sql = string.Format("UPDATE TIMELINE_ACADEMY_SYNC SET {0} = ? WHERE ID = ?", fieldName);
			DataObjectRow.ExecuteNonQuery(
				sql, value ? 1 : 0, id);
		}
		
		public static void SetAcademyChanged(long id, bool value)
		{
			ChangeFlag(_HAS_ACADEMY_CHANGED, id, value);
		}
		
		public static void SetExistInServer(long id, bool value)
		{
			ChangeFlag(_EXISTS_IN_SERVER, id, value);
		}
		
		public static TimelineAcademySync SelectOnly()
		{
			// Only the first row is read; PASSWORD is written as a quoted identifier in the column
			// list.
			const string SQL = "SELECT FIRST 1 " +
				"ID, ACADEMY_INFO_ID, EXISTS_IN_SERVER, " +
				"HAS_ACADEMY_CHANGED, EMAIL, \"PASSWORD\" FROM TIMELINE_ACADEMY_SYNC";

			var list = DataObjectUtils.Select<TimelineAcademySync>(SQL);
			var timelineAcademySync = list.FirstOrDefault();
			return timelineAcademySync;
		}
		
		public static void NotifyAcademyChanged()
		{
			var sync = SelectOnly();
			// With no row in the table nothing is flagged.
			if (sync != null) {
				SetAcademyChanged(sync.Id, true);
			}
		}
		
		public static Image GetGymImage()
		{
			const string SQL = "SELECT FIRST 1 " +
				"GYM_IMAGE " +
				"FROM TIMELINE_ACADEMY_SYNC";
			
			var row = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObjectRow.Select(SQL).FirstOrDefault();
			// No row, a DBNull column or a null array each return null instead of an image.
			if (row == null || Convert.IsDBNull(row["GYM_IMAGE"])) {
				return null;
				
			}
			var data = (byte[])row["GYM_IMAGE"];
			if (data == null) {
				return null;
			}
			// Image.FromStream needs its stream to stay open for the life of the image, so it is
			// not disposed here.
			var stream = new MemoryStream(data);
			var image = Image.FromStream(stream);
			return image;
			
		}
		
		public static void UpdateGymImage(Image image)
		{
			var stream = new MemoryStream();
			image.Save(stream, ImageFormat.Png);
			var data = new byte[stream.Length];
			// Save leaves the position at the end of the stream, so it is moved back to 0 before
			// the bytes are read.
			stream.Position = 0;
			stream.Read(data, 0, data.Length);
			// There is no WHERE clause, so the image is written to every row.
			DataObjectRow.ExecuteNonQuery("UPDATE TIMELINE_ACADEMY_SYNC SET GYM_IMAGE = ?",
			                              data);
		}
		
		public static void ResyncAll()
		{
			// Sets HAS_ACADEMY_CHANGED to 1 on every row.
			DataObjectRow.ExecuteNonQuery("UPDATE TIMELINE_ACADEMY_SYNC SET HAS_ACADEMY_CHANGED = 1");
		}
    }
}
