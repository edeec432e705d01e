/*
 * Wire shape of a disk as deserialized from server JSON; DiskService.GetInfo returns it directly,
 * while List copies only DiskId and Name into Models.DiskInfo.
 */
namespace Caldazo.FileServer.Client.Net.Models
{
    public class DiskInfoModel
    {
        private string _name;
        private int _diskId;
        /// <summary>
        /// Both sizes are long, so values above int.MaxValue fit.
        /// </summary>
        private long _totalSize;
        private long _usedSize;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int DiskId
        {
            get { return _diskId; }
            set { _diskId = value; }
        }
        public long TotalSize
        {
            get { return _totalSize; }
            set { _totalSize = value; }
        }
        public long UsedSize
        {
            get { return _usedSize; }
            set { _usedSize = value; }
        }
    }
}
