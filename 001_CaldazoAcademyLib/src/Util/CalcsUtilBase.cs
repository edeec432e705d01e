/*
 * Declares CalcsUtilBase, an empty class with no members.
 */
namespace Caldazo.Academy.Lib.Util {

    public class CalcsUtilBase {
    }
}
