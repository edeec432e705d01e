using System;
using System.Data.SqlTypes;

namespace ControlsLib.Html
{
    public class HtmlUtils
    {
        /// <summary>
        /// Only "\n" is replaced, so the "\r" of "\r\n" stays before each "&lt;br&gt;".
        /// </summary>
        public static string InsertBreakLines(Object strInput)
        {
            string strTmp = strInput.ToString();

            return (strTmp).Replace("\n", "<br>");

        }
    }
}
