/*
 * Wire shape of a file entry as read from server JSON, nested in ListResultsModel.Files. It
 * carries the file's path, name and integer id, its latest version number and timestamp, and its
 * size as a long. All members are plain settable properties, so JavaScriptSerializer can fill them
 * by name.
 */
using System;

namespace Caldazo.FileServer.Client.Net.Models
{
    public class FileInfoModel
    {
        private string _path;
        private string _name;
        private int _fileId;
        private int _lastVersion;
        /// <summary>
        /// Stays at DateTime.MinValue when nothing assigns it.
        /// </summary>
        private DateTime _lastFileDateTime;
        private long _fileSize;

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int FileId
        {
            get { return _fileId; }
            set { _fileId = value; }
        }
        public int LastVersion
        {
            get { return _lastVersion; }
            set { _lastVersion = value; }
        }
        public DateTime LastFileDateTime
        {
            get { return _lastFileDateTime; }
            set { _lastFileDateTime = value; }
        }
        public long FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }
    }
}
