namespace Caldazo.Academy.Lib.Util {
    using DatabaseLib.Database;
    using DatabaseLib.Database.API;

    /// <summary>
    /// Has no members, and CalcsUtil does not derive from it.
    /// </summary>
    public class CalcsUtilBase {
    }
}
