/*
 * Bundles a DiskService and a FileService behind one entry object, creating each once in the
 * constructor and exposing them through read-only properties.
 */
using Caldazo.FileServer.Client.Services;

namespace Caldazo.FileServer.Client
{
    public class FilesAPI
    {
        private readonly DiskService _diskService;
        private readonly FileService _fileService;

        public FilesAPI()
        {
            _diskService = new DiskService();
            _fileService = new FileService();
        }

        /// <summary>
        /// Each read returns the instance built in the constructor, not a new one.
        /// </summary>
        public DiskService Disks
        {
            get
            {
                return _diskService;
            }
        }

        public FileService Files
        {
            get
            {
                return _fileService;
            }
        }
    }
}
