
/*
 * Declares an internal class that has no fields, properties or methods.
 */
namespace Caldazo.Academy.Lib.EnumsUtil
{
    internal class EnumConverter
    {
    }
}
