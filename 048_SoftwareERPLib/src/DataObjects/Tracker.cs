/*
 * Maps tracker rows, each holding a GUID key, a user-agent key, a reference URL, a
 * cookie-confirmed flag and a creation time, with static methods for data-bound callers. The two
 * lookup helpers load into a fresh instance and return null unless a positive id was loaded, so
 * callers test for null rather than reading ID. NULL flags and dates read as false and
 * DateTime.MinValue, which lets the getters be read on rows whose columns are unset. TrackerStep
 * rows point to a tracker through tracker_id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace SoftwareERP.Lib.DataObjects
{
    [DataObject(true)]
    public class Tracker : DataObject
    {

        /// <summary>
        /// Passes the lower-case table name to the base class; every other constructor and static
        /// method starts from this one.
        /// </summary>
        public Tracker() : base("tracker") { }

        public Tracker(long lngTrackerID)
            : this()
        {
            // Loads the row with this id, bound as a parameter.
            SelectInternal("SELECT * FROM tracker WHERE id=?", lngTrackerID);
        }


        public long ID
        {
            get { return Convert.ToInt64(this["id"]); }
            set { this["id"] = value; }
        }

        public string GuidKey
        {
            get { return Convert.ToString(this["guid_key"]); }
            set { this["guid_key"] = value; }
        }

        public string UserAgentKey
        {
            get { return Convert.ToString(this["user_agent_key"]); }
            set { this["user_agent_key"] = value; }
        }

        public string ReferenceUrl
        {
            get { return Convert.ToString(this["reference_url"]); }
            set { this["reference_url"] = value; }
        }

        public bool CookieConfirmed
        {
            get
            {
                // A NULL cookie_confirmed reads as false.
                if (this["cookie_confirmed"] == DBNull.Value)
                    return false;
                else
                    return Convert.ToBoolean(this["cookie_confirmed"]);
            }
            set { this["cookie_confirmed"] = value; }
        }

        public DateTime CreateDate
        {
            get
            {
                // A NULL create_date reads as DateTime.MinValue.
                if (this["create_date"] == DBNull.Value)
                    return DateTime.MinValue;
                else
                    return Convert.ToDateTime(this["create_date"]);
            }
            set { this["create_date"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new Tracker();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }


        #region select
        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<Tracker> SelectAll()
        {

            // No filter and no ORDER BY, so every tracker comes back in database order.
            return new Tracker().SelectInternal(new List<Tracker>(), "select * from tracker") as List<Tracker>;

        }

        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectAllWhere(string whereClause)
        {

            DataSet dts = null;
            return dts;

        }

        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<Tracker> SelectByID(long lngID)
        {


            string sqlexp = "select * from tracker where id=?";

            return new Tracker().SelectInternal(new List<Tracker>(), sqlexp, new object[1] { lngID }) as List<Tracker>;

        }
        #endregion

        #region BaseMethodResources
        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static Tracker Update(Tracker objTracker)
        {
            // Returns the base Update result cast with as, so the caller gets null if that result
            // is not a Tracker; ProductMessage.Update returns its argument instead.
            return objTracker.Update() as Tracker;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static Tracker Insert(Tracker objTracker)
        {

            // Returns the same instance the caller passed in.
            objTracker.Insert();
            return objTracker;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(Tracker objTracker)
        {
            objTracker.Delete();
        }
        #endregion

        public static Tracker GetByGuidKey(string strGuidKey)
        {
            Tracker objTracker = new Tracker();
            objTracker.SelectInternal("SELECT * FROM tracker WHERE guid_key = ?", strGuidKey);

            // A load that produced no positive id counts as not found and gives null.
            if (objTracker.ID > 0)
                return objTracker;
            else
                return null;
            
        }

        public static Tracker GetByUserAgentKey(string strUserAgentKey, DateTime dtCreateDate, bool blnCookieConfirmed)
        {
            Tracker objTracker = new Tracker();
            // create_date must be strictly later than dtCreateDate and cookie_confirmed must equal
            // the flag. For example, a cutoff one hour before now matches only trackers created
            // within the last hour.
            objTracker.SelectInternal("SELECT * FROM tracker WHERE user_agent_key = ? AND create_date>? AND cookie_confirmed=?", strUserAgentKey, dtCreateDate, blnCookieConfirmed);

            if (objTracker.ID > 0)
                return objTracker;
            else
                return null;

        }
    }
}
