/*
 * Turns an object's string form into HTML by replacing each newline with a <br> tag.
 */
using System;
using System.Data.SqlTypes;

namespace ControlsLib.Html
{
    public class HtmlUtils
    {
        public static string InsertBreakLines(Object strInput)
        {
            return strInput.ToString().Replace("\n", "<br>");

        }
    }
}
