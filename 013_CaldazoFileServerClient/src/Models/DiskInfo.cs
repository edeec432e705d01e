/*
 * Client-side disk record holding a numeric id and a display name, each behind a plain get/set
 * property.
 */
namespace Caldazo.FileServer.Client.Models
{
    public class DiskInfo
    {
        private int _id;
        private string _name;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
