/*
 * One point in a file's history, pairing a long id with a DateTime, as carried inside
 * FileHistoryModel.Marks.
 */
using System;

namespace Caldazo.FileServer.Client.Net.Models
{
    public class FileHistoryMarkModel
    {
        private long _id;
        private DateTime _dateTime;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public DateTime DateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; }
        }
    }
}
