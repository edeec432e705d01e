/*
 * Models a calendar day that has backup history marks. It requires a non-null mark array, keeps
 * only the day part of the date, and hands the marks out through Tag. Each instance draws with its
 * own style object, whose background is mint green. It never reports itself as today.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.DateStyles;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared;
using Caldazo.FileServer.Client.Net.Models;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models
{
    class HistoryDateModel : IDateModel
    {
        private readonly DateTime _date;
        private readonly FileHistoryMarkModel[] _marks;
        private readonly DefaultDateStyle _defaultStyle = new BackupStyle();

        public HistoryDateModel(FileHistoryMarkModel[] marks, DateTime date)
        {
            if (marks == null)
            {
                // In debug builds this stops at the fault first; release builds go straight to the
                // exception.
                Debug.Fail("marks == null");
                throw new ArgumentNullException("marks");
            }
            _marks = marks;
            // Dropping the time of day means two inputs on the same day give equal Date values.
            _date = date.Date;
        }

        #region Implementation of IDateModel

        public DateTime Date
        {
            get { return _date; }
        }

        public bool IsToday
        {
            get { return false; }
        }

        public DateStyle Style
        {
            get { return _defaultStyle; }
        }

        public object Tag
        {
            get { return _marks; }
        }

        #endregion

        private class BackupStyle : DefaultDateStyle
        {
            private static readonly Color _BACKGROUND_COLOR = StyleConstants.COLOR_MINT_GREEN;

            public override Color BackgroundColor
            {
                get { return _BACKGROUND_COLOR; }
            }
        }
    }
}
