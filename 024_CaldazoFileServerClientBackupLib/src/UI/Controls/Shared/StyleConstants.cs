/*
 * Shared colors and the default font for the custom controls, created once when the class is first
 * used; the colors are parsed from HTML hex strings with ColorTranslator.FromHtml.
 */
using System.Drawing;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Shared
{
    public class StyleConstants
    {
        public static readonly Color COLOR_SILVER_1 = ColorTranslator.FromHtml("#ececec");
        public static readonly Color COLOR_SILVER_2 = ColorTranslator.FromHtml("#dfdfdf");
        public static readonly Color COLOR_SILVER_TEXT = ColorTranslator.FromHtml("#9b9b9b");
        public static readonly Color COLOR_GRAY = ColorTranslator.FromHtml("#4b4b4b");
        public static readonly Color COLOR_BLUE_1 = ColorTranslator.FromHtml("#00aeff");
        public static readonly Color COLOR_BLUE_2 = ColorTranslator.FromHtml("#0097dd");
        public static readonly Color COLOR_MINT_GREEN = ColorTranslator.FromHtml("#00ffa2");
        /// <summary>
        /// An 8-point font used by HeaderRenderer; DateStyle keeps its own 10-point font of the
        /// same family.
        /// </summary>
        public static readonly Font FONT_DEFAULT = new Font("Franklin Gothic Medium", (8.0f), FontStyle.Regular, GraphicsUnit.Point);
    }
}
