/*
 * Models a calendar day that carries no data: it stores the given date unchanged, returns null for
 * both style and tag, and reports itself as today by the local clock.
 */
using System;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers.DateStyles;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models
{
    public class EmptyDateModel : IDateModel
    {
        public EmptyDateModel(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; private set; }

        #region IDateModel Members

        public bool IsToday
        {
            // Only the day parts are compared, so any time of day on either side is ignored.
            get { return Date.Date == DateTime.Now.Date; }
        }

        public DateStyle Style
        {
            get { return null; }
        }

        public object Tag
        {
            get { return null; }
        }

        #endregion
    }
}
