/*
 * Holds the backup storage's total and used sizes, which ShowConfig copies into the config model.
 */
namespace Caldazo.FileServer.Client.Backup.Lib
{
	public class DiskUsageModel
	{
		long _totalSize;
		long _usedSize;

		public long UsedSize
		{
			get { return _usedSize; }
			set { _usedSize = value; }
		}

		public long TotalSize
		{
			get { return _totalSize; }
			set { _totalSize = value; }
		}
	}
}
