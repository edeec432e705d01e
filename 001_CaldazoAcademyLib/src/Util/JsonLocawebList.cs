/*
 * Plain holder with a single untyped list property.
 */
namespace Caldazo.Academy.Lib.Util
{
    public class JsonLocawebList
    {
        public object list { get; set; }
    }
}
