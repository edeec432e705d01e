/*
 * Reply of a list call holding file and disk arrays; DiskService.List reads Disks and asserts it
 * is not null.
 */
namespace Caldazo.FileServer.Client.Net.Models
{
    public class ListResultsModel
    {
        private FileInfoModel[] _files;
        private DiskInfoModel[] _disks;

        public FileInfoModel[] Files
        {
            get { return _files; }
            set { _files = value; }
        }
        public DiskInfoModel[] Disks
        {
            get { return _disks; }
            set { _disks = value; }
        }
    }
}
