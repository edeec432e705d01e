/*
 * Client-side file record with an integer id, a path string and a name string, each exposed
 * through a plain get/set property with no checks.
 */
namespace Caldazo.FileServer.Client.Models
{
    public class FileInfo
    {
        private int _id;
        private string _path;
        private string _name;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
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
    }
}
