/*
 * Plain property holder; email and custom_fields are typed object, accepting any value.
 */
namespace Caldazo.Academy.Lib.Util
{
    public class JsonLocawebContactItem
    {
        public object email { get; set; }
        public string[] list_ids { get; set; }
        public object custom_fields { get; set; }
    }
}
