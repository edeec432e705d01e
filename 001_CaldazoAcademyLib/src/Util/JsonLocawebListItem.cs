/*
 * Plain holder for a name and a description string.
 */
namespace Caldazo.Academy.Lib.Util
{
    public class JsonLocawebListItem
    {
        public string name { get; set; }
        public string description { get; set; }
    }
}
