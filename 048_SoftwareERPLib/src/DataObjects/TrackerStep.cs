/*
 * Maps tracker_step rows, each recording a URL and a step time under a tracker through tracker_id,
 * with static methods for data-bound callers. Steps load by their own id or as a list for one
 * tracker. The static Insert returns its argument, while Update returns the base result cast with
 * as. A NULL step_date reads as DateTime.MinValue, while a NULL tracker_id makes its getter throw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace SoftwareERP.Lib.DataObjects
{
    [DataObject(true)]
    public class TrackerStep : DataObject
    {

        public TrackerStep() : base("tracker_step") { }

        public TrackerStep(long lngTrackerStepID)
            : this()
        {
            // Loads the row with this id, bound as a parameter.
            SelectInternal("SELECT * FROM tracker_step WHERE id=?", lngTrackerStepID);
        }


        public long ID
        {
            get { return Convert.ToInt64(this["id"]); }
            set { this["id"] = value; }
        }

        public long TrackerID
        {
            // Convert.ToInt64 throws InvalidCastException on DBNull, so a step must have
            // tracker_id set before this is read.
            get { return Convert.ToInt64(this["tracker_id"]); }
            set { this["tracker_id"] = value; }
        }

        public string Url
        {
            get { return Convert.ToString(this["url"]); }
            set { this["url"] = value; }
        }

        public DateTime StepDate
        {
            get
            {
                // A NULL step_date reads as DateTime.MinValue.
                if (this["step_date"] == DBNull.Value)
                    return DateTime.MinValue;
                else
                    return Convert.ToDateTime(this["step_date"]);
            }
            set { this["step_date"] = value; }
        }

        public override DataObject CreateNew()
        {
            return new TrackerStep();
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
        public static List<TrackerStep> SelectAll()
        {

            // No filter and no ORDER BY, so every step comes back in database order.
            return new TrackerStep().SelectInternal(new List<TrackerStep>(), "select * from tracker_step") as List<TrackerStep>;

        }


        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<TrackerStep> SelectByTrackerID(long lngTrackerID)
        {

            string sqlexp = "select * from tracker_step where tracker_id=?";

            // Passing lngTrackerID bare fills the params array the same way the one-element arrays
            // in the other selects do. There is no ORDER BY, so steps are not guaranteed to come
            // back in step_date order.
            return new TrackerStep().SelectInternal(new List<TrackerStep>(), sqlexp, lngTrackerID) as List<TrackerStep>;

        }

        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static DataSet SelectAllWhere(string whereClause)
        {

            DataSet dts = null;
            return dts;

        }

        [DataObjectMethodAttribute(DataObjectMethodType.Select)]
        public static List<TrackerStep> SelectByID(long lngID)
        {


            string sqlexp = "select * from tracker_step where id=?";

            // The one-element array fills the params argument the same as a bare lngID.
            return new TrackerStep().SelectInternal(new List<TrackerStep>(), sqlexp, new object[1] { lngID }) as List<TrackerStep>;

        }
        #endregion

        #region BaseMethodResources
        [DataObjectMethodAttribute(DataObjectMethodType.Update)]
        public static TrackerStep Update(TrackerStep objTrackerStep)
        {
            // Returns the base Update result cast with as, so it is null if that result is not a
            // TrackerStep.
            return objTrackerStep.Update() as TrackerStep;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Insert)]
        public static TrackerStep Insert(TrackerStep objTrackerStep)
        {

            // Returns the same instance the caller passed in.
            objTrackerStep.Insert();
            return objTrackerStep;
        }

        [DataObjectMethodAttribute(DataObjectMethodType.Delete)]
        public static void Delete(TrackerStep objTrackerStep)
        {
            objTrackerStep.Delete();
        }
        #endregion
    }
}
