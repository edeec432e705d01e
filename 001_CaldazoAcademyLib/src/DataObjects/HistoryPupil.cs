/*
 * Maps HISTORY_PUPIL rows, which hold an id, a history date and a mode, and gives internal helpers
 * that find or delete the history for a given period. CleanThisHistory and SelectThisHistory build
 * the same filter: the month and year of the given date, the day as well when the mode is Daily,
 * and always an exact match on history_pupil_mode. CleanThisHistory deletes the matching rows
 * inside the optional transaction, and SelectThisHistory loads the match into a new HistoryPupil.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Lib.DataObjects
{
    [System.ComponentModel.DataObject()]
    public class HistoryPupil : DataObject
    {        
        
        public HistoryPupil() : 
        base("HISTORY_PUPIL")
        {
            
        }
        
        public HistoryPupil(long lngID) : 
        this()
        {
            string strSQL = string.Format("SELECT * FROM HISTORY_PUPIL WHERE id={0}", lngID);
            this.SelectInternal(strSQL, new object[0]);

        }
        
        [System.ComponentModel.DataObjectFieldAttribute(true)]
        public long Id
        {
            get { return Convert.ToInt64(this["ID"]); }
            set { this["ID"] = value; }

        }
        [System.ComponentModel.DataObjectFieldAttribute(false)]
        public DateTime PupilHistoryDate
        {
            // DBNull is read as DateTime.MinValue, so callers test for that value rather than for
            // null.
            get { return this["HISTORY_PUPIL_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(this["HISTORY_PUPIL_DATE"]); }
            set { this["HISTORY_PUPIL_DATE"] = value; }
        }


        #region Methods

        // Returns a new object
        public override DataObject CreateNew()
        {
            return new HistoryPupil();
        }

        protected override string[] ReadOnlyFields
        {
            get
            {
                return new string[]
                {
                    "id",
                };
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return new string[] { "id" };
            }
        }

        public short HistoryPupilMode
        {
            get { return DataConvert.ToInt16(this["history_pupil_mode"]); }
            set { this["history_pupil_mode"] = value; }
        }

        #endregion

        /// <summary>
        /// In Daily mode the filter narrows to a single day; in any other mode every row of that
        /// mode in the date's month and year is deleted.
        /// </summary>
        internal static void CleanThisHistory(DateTime dateTime, int mode,  IDbTransaction transaction = null)
        {
            var parameters = new List<object>();
            string strSQL = @"delete from history_pupil
                              where extract(month from history_pupil_date) = ?
                              and extract(year from history_pupil_date) = ? ";
            // The ? marks are positional, so parameters go in the order month, year, optional day,
            // mode.
            parameters.Add(dateTime.Month);
            parameters.Add(dateTime.Year);
            if (mode == Constants.HistoryPupilMode.Daily)
            {
                strSQL += " and extract(day from history_pupil_date) = ? ";
                parameters.Add(dateTime.Day);
            }
                strSQL += " and history_pupil_mode = ? ";
                parameters.Add(mode);

            // transaction may be null and is passed through unchanged, so the delete can share a
            // transaction with later inserts.
            DataObjectRow.ExecuteNonQuery(strSQL, transaction, parameters.ToArray());
        }

        internal static HistoryPupil SelectThisHistory(DateTime dateTime,  int mode, IDbTransaction transaction = null)
        {
            var parameters = new List<object>();

            string strSQL = @"select * from history_pupil
                              where extract(month from history_pupil_date) = ?
                              and extract(year from history_pupil_date) = ? ";
            parameters.Add(dateTime.Month);
            parameters.Add(dateTime.Year);
            if (mode == Constants.HistoryPupilMode.Daily)
            {
                strSQL += " and extract(day from history_pupil_date) = ? ";
                parameters.Add(dateTime.Day);
            }
            strSQL += " and history_pupil_mode = ? ";
            parameters.Add(mode);
            // A new HistoryPupil is returned on every call and never null, so a non-null result
            // does not by itself mean a row matched.
            var historyPupil = new HistoryPupil();
            historyPupil.SelectInternal(strSQL, parameters.ToArray());

            return historyPupil;
        }
    }


}
