namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// The text helpers of ControlsLib under the name the program's code uses.
    /// </summary>
    public class StringUtil : ControlsLib.Text.StringUtil
    {
    }

    public static class StringUtilExtensions
    {
        /// <summary>StringUtil.BreakString written as a call on the text.</summary>
        public static string BreakString(this string text, int length, bool trim = false, bool addDots = false)
        {
            return StringUtil.BreakString(text, length, trim, addDots);
        }
    }
}
