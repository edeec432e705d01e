/*
 * Serializable description of printed output: each PrintPart places a text at a point with a
 * color, an index and a PrintFont. A PrintFont carries family, size and style flags plus
 * table-layout markers that refer to a PrintTable's column count and percentages. GetFont turns
 * the stored font values into a System.Drawing Font.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Caldazo.Academy.Lib.Print
{
    [Serializable]
    [DataContract]
    public class PrintPart
    {
        [DataMember]
        public string Text;

        [DataMember]
        public PointF Point = new PointF(0, 0);

        [DataMember]
        public PrintFont Font;

        /// <summary>
        /// Black is set only when the part is constructed; DataContractSerializer skips
        /// constructors and field initializers, so a deserialized part keeps whatever color the
        /// data holds.
        /// </summary>
        public PrintPart()
        {
            Color = Color.Black;
        }

        [DataMember]
        public Color Color { get; set; }

        [DataMember]
        public int Index { get; set; }
    }

    [Serializable]
    [DataContract]
    public class PrintTable
    {
        [DataMember]
        public int Cols;

        [DataMember]
        public decimal[] ColPercents;
    }

    [Serializable]
    [DataContract]
    public class PrintFont
    {
        public const string DEFAULT_FONT_FAMILY = "Arial";

        public const int DEFAULT_FONT_SIZE = 10;
        private const float DEFAULT_FONT_FACTOR = 1;

        [DataMember]
        public string Name;

        [DataMember]
        public float Size;

        [DataMember]
        public int FontStyle;

        [DataMember]
        public bool IsCenter;

        [DataMember]
        public PrintTable Table;

        [DataMember]
        public bool IsTable = false;

        [DataMember]
        public bool IsBeginCol = false;

        [DataMember]
        public bool IsEndCol = false;

        public PrintFont()
        {
            Name = DEFAULT_FONT_FAMILY;
            Size = DEFAULT_FONT_SIZE;
            FontFactor = DEFAULT_FONT_FACTOR;
        }

        /// <summary>
        /// The table flags keep their false initializers, and FontFactor still gets the default of
        /// 1.
        /// </summary>
        public PrintFont(string name, float size, int fontStyle = 0)
        {
            Size = size;
            Name = name;
            FontStyle = fontStyle;
            FontFactor = DEFAULT_FONT_FACTOR;
        }

        [DataMember]
        public float FontFactor { get; set; }

        /// <summary>
        /// The int is cast to the System.Drawing FontStyle flags, so 0 gives Regular and 3 gives
        /// Bold plus Italic; FontFactor is not applied to the size here.
        /// </summary>
        public Font GetFont()
        {
            return new Font(Name, Size, (FontStyle)FontStyle);
        }
    }
}
