/*
 * Plain holder with a single untyped contact property.
 */
namespace Caldazo.Academy.Lib.Util
{
    public class JsonLocawebContacts
    {
        public object contact { get; set; }
    }
}
