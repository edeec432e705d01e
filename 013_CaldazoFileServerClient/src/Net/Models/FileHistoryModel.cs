/*
 * History of one file: its long id plus an array of marks, which stays null unless a value is
 * assigned.
 */
namespace Caldazo.FileServer.Client.Net.Models
{
    public class FileHistoryModel
    {
        private long _fileId;
        private FileHistoryMarkModel[] _marks;

        public long FileId
        {
            get { return _fileId; }
            set { _fileId = value; }
        }
        public FileHistoryMarkModel[] Marks
        {
            get { return _marks; }
            set { _marks = value; }
        }
    }
}
