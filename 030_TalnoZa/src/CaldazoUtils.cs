/*
 * Static helpers that turn whitespace-separated words into regular-expression search patterns,
 * fold accented Latin letters to plain ones, test strings for text, digits or dates, hash text or
 * bytes with MD5 into uppercase hex, convert and hit-test rectangles, and replace a container's
 * child controls. Words are found by one shared compiled regex that matches runs of
 * non-whitespace, used by BuildPatternOr, BuildPatternAnd and SplitWords alike. Both GenerateHash
 * overloads format their digest through ToHexString. ListSectionItem is a separate holder of an
 * icon, title, subtitle and tag. The static class keeps no mutable state, so its methods can be
 * called in any order.
 */
#region Using directives

using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

// Type aliases
using Byte = System.Byte;
using Char = System.Char;
using DateTime = System.DateTime;
using Font = System.Drawing.Font;
using Int16 = System.Int16;
using Int32 = System.Int32;
using Object = System.Object;
using String = System.String;
using Color = System.Drawing.Color;
using Rectangle = System.Drawing.Rectangle;
using Size = System.Drawing.Size;
using Image = System.Drawing.Image;
using Bitmap = System.Drawing.Bitmap;
using Graphics = System.Drawing.Graphics;
using SizeF = System.Drawing.SizeF;
using Point = System.Drawing.Point;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Cryptography;


#endregion

namespace TalnoZa {
    #region Class CaldazoUtils

    public static class CaldazoUtils {
        #region "Methods"

        /// <summary>
        /// Each row starts with a base letter followed by its accented forms. RemoveAccents
        /// replaces any character found in a row with that row's first character, so "Ção" becomes
        /// "Cao". Upper- and lowercase sit in separate rows, which keeps the case.
        /// </summary>
        private static readonly string[] ACCENTS = new string[]{
         "AÀÁÃÄÂ",
         "EÉÊË",
         "IÍÎÏ",
         "OÓÔÖÕ",
         "UÚÛÜ",
         "CÇ",
         "aàáãäâ",
         "eéêë",
         "iíîï",
         "oóôöõ",
         "uúûü",
         "cç",
        };

        /// <summary>
        /// Matches each maximal run of non-whitespace characters. IgnoreCase changes nothing for
        /// \S. The instance is shared by every word-splitting method.
        /// </summary>
        static Regex mobjSpaceRegex = new Regex(@"([\S]+)",
         RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Joins the escaped words inside one group with "|", e.g. "a.b c" gives "(a\.b|c)".
        /// blnFirst stays false until the first word is written, so "|" only ever falls between
        /// words. Input with no words gives "()", which matches the empty string everywhere.
        /// </summary>
        public static String BuildPatternOr(String input) {
            StringBuilder objSearchPattern = new StringBuilder();

            objSearchPattern.Append("(");

            bool blnFirst = false;

            foreach (Match m in mobjSpaceRegex.Matches(input)) {
                if (blnFirst) {
                    objSearchPattern.Append("|");
                }
                blnFirst = true;
                objSearchPattern.Append(Regex.Escape(m.Groups[0].Value));
            }

            objSearchPattern.Append(")");
            return objSearchPattern.ToString();
        }

        /// <summary>
        ///  Builds the regular expression that matches all words of the input string
        ///  in the order they appear, each separated from the next by at least one character.
        /// </summary>
        /// <param name="input">Input string</param>
        public static String BuildPatternAnd(String input) {
            StringBuilder objSearchPattern = new StringBuilder();

            bool blnFirst = false;

            // Each gap becomes ".+", so "foo bar" gives "foo.+bar": the words must occur in order
            // with at least one character between them. Without Singleline, "." does not cross a
            // newline. Input with no words gives "", which matches anything.
            foreach (string s in SplitWords(input)) {
                if (blnFirst) {
                    objSearchPattern.Append(".+");
                }
                blnFirst = true;
                objSearchPattern.Append(Regex.Escape(s));
            }

            return objSearchPattern.ToString();
        }


        /// <summary>
        /// Tabs and newlines separate words just as spaces do, and runs of them collapse: "  a \t b
        /// " gives ["a","b"]. Empty input gives an empty array.
        /// </summary>
        public static String[] SplitWords(String input) {
            MatchCollection matches = mobjSpaceRegex.Matches(input);

            String[] output = new string[matches.Count];

            int i = 0;
            foreach (Match m in matches) {
                output[i++] = m.Groups[0].Value;
            }

            return output;
        }

        /// <summary>
        /// Returns null when the assembly has no resource with that name. The stream is not closed,
        /// since GDI+ images need their source stream open for their whole lifetime.
        /// </summary>
        public static Image LoadImageFromResource(Assembly assembly, string imageNamespace) {
            Stream stream = assembly.GetManifestResourceStream(imageNamespace);
            if (stream == null) {
                return null;
            }

            return Image.FromStream(stream);
        }

        public static RectangleF ToRectangleF(this Rectangle rectangle) {
            return new RectangleF(rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height);
        }

        /// <summary>
        /// The casts truncate toward zero, so X 1.7 becomes 1, X -1.7 becomes -1, and Width 2.9
        /// becomes 2.
        /// </summary>
        public static Rectangle ToRectangle(RectangleF rectangleF) {
            return new Rectangle( (int) rectangleF.Left, (int) rectangleF.Top, (int) rectangleF.Width, (int) rectangleF.Height);
        }

        /// <summary>
        /// Both edges count as inside. Rectangle.Right is Left + Width, so a point at X == Right
        /// passes here, unlike Rectangle.Contains.
        /// </summary>
        public static bool HitTest(Point point, Rectangle rectangle) {
            if (point.X >= rectangle.Left && point.X <= rectangle.Right && 
                point.Y >= rectangle.Top && point.Y <= rectangle.Bottom) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when inRectangle lies wholly within outRectangle. Shared edges are allowed, so
        /// equal rectangles return true.
        /// </summary>
        public static bool HitTest(Rectangle inRectangle, Rectangle outRectangle) {
            if (inRectangle.Left >= outRectangle.Left && inRectangle.Right <= outRectangle.Right &&
                inRectangle.Top >= outRectangle.Top && inRectangle.Bottom <= outRectangle.Bottom) {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Removes every child of container, then docks innerControl to fill it. A null
        /// innerControl just leaves the container empty. Removed controls are not disposed.
        /// </summary>
        public static void SetInnerControl(Control container, Control innerControl) {
            container.Select();
            container.SuspendLayout();

            // The children are copied to an array first, because removing them while enumerating
            // container.Controls would change the collection mid-loop.
            Control[] oldControls = new Control[ container.Controls.Count ];
            container.Controls.CopyTo(oldControls, 0 );

            foreach (Control oldControl in oldControls) {
                container.Controls.Remove(oldControl);
            }

            if (innerControl != null) {
                container.Controls.Add(innerControl);

                innerControl.Select();
                innerControl.Dock = DockStyle.Fill;
                innerControl.Select();
            }

            container.ResumeLayout();
        }

        /// <summary>
        /// Returns true if the input string can be parsed as a DateTime
        /// </summary>
        public static bool IsDate(String input) {
            // Parsing follows the current culture. Any exception, including the one for null
            // input, yields false.
            try {
                DateTime.Parse(input);
                return true;
            }
            catch {}
            return false;
        }

        /// <summary>
        /// Returns true if the string is composed exclusively of digits
        /// </summary>
        /// <example>
        /// IsNumber( "1" ) -> true
        /// IsNumber( "1.0" ) -> false
        /// IsNumber( "0" ) -> true
        /// IsNumber( "" ) -> false
        /// IsNumber( "ten" ) -> false
        /// IsNumber( "1018384" ) -> true
        /// IsNumber( "ten " ) -> false
        /// </example>
        /// <param name="input">String to be tested</param>
        public static bool IsNumber(String input) {
            // Null input throws here rather than returning false. char.IsNumber also accepts
            // Unicode numerics outside 0-9, such as '²' or '½'.
            if (input.Length == 0) {
                return false;
            }

            foreach( Char c in input ) {
                if (!char.IsNumber( c )) {
                    return false;
                }
            }

            return true;
        }

        
        public static bool HasTextTrimmed( String input ) {
            // False for null, empty, or whitespace-only input such as " \t".
            if ((input != null) && (input.Trim() != String.Empty)) {
                return true;
            } else {
                return false;
            }
        }

        public static bool HasText( String input ) {
            if ((input != null) && (input != String.Empty)) {
                return true;
            } else {
                return false;
            }
        }

        public static String RemoveAccents( String searchText ) {
            StringBuilder sb = new StringBuilder();

            foreach( Char ch in searchText ) {
                bool blnFound = false;
                foreach( String letterWithAccent in ACCENTS) {
                    if (letterWithAccent.IndexOf(ch) != -1) {
                        sb.Append( letterWithAccent[0] );
                        blnFound = true;
                        break;
                    }
                }

                if (!blnFound) {
                    sb.Append( ch );
                }                
            }

            return sb.ToString();
        }

        /// <summary>
        /// CR, LF and tab are stripped first, so line endings and tab indentation do not change the
        /// hash, but spaces still do. ASCIIEncoding turns non-ASCII characters into '?', so "é" and
        /// "?" hash the same. The result is 32 uppercase hex characters.
        /// </summary>
        public static String GenerateHash( String xml ) {
            ASCIIEncoding enc = new ASCIIEncoding();
            MD5CryptoServiceProvider md5provider = new MD5CryptoServiceProvider();
            xml = xml.Replace("\r", "").Replace("\n","").Replace("\t","");
            byte[] bufferXml = enc.GetBytes( xml );
            bufferXml = md5provider.ComputeHash(bufferXml);
            return CaldazoUtils.ToHexString(bufferXml);
        }

        public static String GenerateHash( byte[] buffer  ) {
            MD5CryptoServiceProvider md5provider = new MD5CryptoServiceProvider();
            byte[] bufferHash = md5provider.ComputeHash(buffer);
            return CaldazoUtils.ToHexString(bufferHash);
        }

        /// <summary>
        /// Two uppercase hex digits per byte, so {0x0A, 0xFF} gives "0AFF". An empty array gives
        /// "".
        /// </summary>
        public static String ToHexString( byte[] objBuffer ) {
            StringBuilder sb = new StringBuilder();
            foreach( byte b in objBuffer ) {
                sb.AppendFormat("{0:X2}", b );
            }

            return sb.ToString();
        }

        public static void DrawBorder(Control control, Graphics graphics, Border3DSide borders) {
            // The etched border uses the control's outer Width and Height from origin (0,0) of the
            // given Graphics. Only the sides in borders are drawn.
            ControlPaint.DrawBorder3D(graphics,new Rectangle(0,0,control.Width,control.Height),
                Border3DStyle.Etched,borders);
        }

        /// <summary>
        /// Same result as ToRectangleF. Integers above 2^24 can lose precision in float.
        /// </summary>
        public static RectangleF Rectangle2RectangleF(Rectangle rect) {
            return new RectangleF { X = rect.X, Y = rect.Y, Width = rect.Width, Height = rect.Height };
        }

        /// <summary>
        /// Keeps only characters that char.IsNumber accepts, so "(11) 2345-6789" gives
        /// "1123456789". Null input throws.
        /// </summary>
        public static string ExtractNumbersOnly(string input) {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in input) {
                if (Char.IsNumber( ch )) {
                    sb.Append( ch );
                }
            }

            return sb.ToString();
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Title and subTitle are checked for null only in the constructor; the setters accept null
    /// later. The image may be null.
    /// </summary>
    public class ListSectionItem {
        #region "Fields"

        /// <summary>
        /// Readonly with no setter, so the icon is fixed when the item is constructed.
        /// </summary>
        readonly private Image _image;
        private String _title;
        private String _subTitle;
        private Object _tag;

        #endregion

        #region "Properties"

        public Image ImageIcon {
            get { return _image; }
        }

        public String Title {
            get { return _title; }
            set { _title = value; }
        }

        public String SubTitle {
            get { return _subTitle; }
            set { _subTitle = value; }
        }

        public Object Tag {
            get { return _tag; }
            set { _tag = value; }
        }

        #endregion

        #region "Constructors"

        public ListSectionItem(Image image, String title, String subTitle) {
            if (title == null) {
                throw new ArgumentNullException("title");
            }

            if (subTitle == null) {
                throw new ArgumentNullException("subTitle");
            }

            _image = image;
            _title = title;
            _subTitle = subTitle;
        }

        #endregion
    }
}
