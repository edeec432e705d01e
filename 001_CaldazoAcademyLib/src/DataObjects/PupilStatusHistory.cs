/*
 * Maps rows of Pupil_Status_History to objects through the DataObject base class. Each row records
 * a pupil's status and sub-status on a date, together with the values before it. Status and the
 * previous-status fields use System.Convert and have no fallback, while PupilId falls back to 0.
 * GetFirstPossibleDate loads the oldest row that has a previous status into a temporary instance
 * and returns its date.
 */
using System;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.ComponentModel;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.Lib.DataObjects
{
    [DataObject]
    public class PupilStatusHistory : DataObject
    {

        public PupilStatusHistory()
            : base("Pupil_Status_History", null)
        {

        }

        public PupilStatusHistory(long lngID)
            : this()
        {
            // Loads the row with this id into the current instance.
            string sSQL = string.Format("SELECT * FROM Pupil_Status_History WHERE id={0}", lngID);
            SelectInternal(sSQL);
        }

        [DataObjectField(true)]
        public long Id { get { return System.Convert.ToInt64(this["ID"]); } set { this["ID"] = value; } }

        /// <summary>
        /// GetFirstPossibleDate compares this value with DateTime.MinValue to tell whether a row
        /// was loaded.
        /// </summary>
        [DataObjectField(false)]
        public DateTime StatusDate { get { return DataConvert.ToDateTime(this["STATUS_DATE"]); } set { this["STATUS_DATE"] = value; } }
        
        public int Status { get { return System.Convert.ToInt32(this["STATUS"]); } set { this["STATUS"] = value; } }

        public int SubStatus { get { return System.Convert.ToInt32(this["SUB_STATUS"]); } set { this["SUB_STATUS"] = value; } }
        
        public int PreviousStatus { get { return System.Convert.ToInt32(this["PREVIOUS_STATUS"]); } set { this["PREVIOUS_STATUS"] = value; } }

        public int PreviousSubStatus { get { return System.Convert.ToInt32(this["PREVIOUS_SUB_STATUS"]); } set { this["PREVIOUS_SUB_STATUS"] = value; } }
        
        public long PupilId { get { return DataConvert.ToInt64(this["PUPIL_ID"], 0); } set { this["PUPIL_ID"] = value; } }


        public override DataObject CreateNew() { return new PupilStatusHistory(); }

        protected override string[] ReadOnlyFields
        {
            get { return new string[] { "id" }; }
        }

        protected override string[] PrimaryKeyFields
        {
            get { return new string[] { "id" }; }
        }

        /// <summary>
        /// Returns the earliest status date of the rows that have a previous status.
        /// </summary>
        public static DateTime GetFirstPossibleDate()
        {
            PupilStatusHistory pupilStatusHistory = new PupilStatusHistory();
            StringBuilder sSQL = new StringBuilder();

            // FIRST 1 together with ORDER BY STATUS_DATE keeps only the earliest row. Rows whose
            // PREVIOUS_STATUS is null are skipped.
            sSQL.Append("SELECT FIRST 1 * FROM PUPIL_STATUS_HISTORY WHERE NOT PREVIOUS_STATUS IS NULL ORDER BY STATUS_DATE");
            pupilStatusHistory.SelectInternal(sSQL.ToString());

            // If StatusDate reads as DateTime.MinValue, the method treats this as no row found and
            // returns DateTime.MaxValue, a value that no other date comes after.
            if (pupilStatusHistory.StatusDate != DateTime.MinValue)
                return pupilStatusHistory.StatusDate;

            return DateTime.MaxValue;
        }
    }
}
