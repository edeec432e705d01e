using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace ControlsLib.Text
{
    /// <summary>
    /// Text helpers shared by the parts: digits or letters only, cutting and padding to a width,
    /// accent removal, XML (de)serialisation and hexadecimal strings. Not static, so an
    /// application may derive its own StringUtil from it and keep these names.
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// Keeps only the digits 0-9, e.g. "(41) 3333-4444" gives "4133334444"; null gives "".
        /// </summary>
        public static string GetOnlyNumbers(string text)
        {
            if (text == null)
                return string.Empty;
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c >= '0' && c <= '9')
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Keeps only the letters (accented ones too), e.g. "São Paulo 2" gives "SãoPaulo"; null
        /// gives "".
        /// </summary>
        public static string GetOnlyCharacters(string text)
        {
            if (text == null)
                return string.Empty;
            var sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (char.IsLetter(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Cuts text to at most length characters. With trim the text is trimmed first; with
        /// addDots a cut text ends in "..." within the length. Null gives "".
        /// </summary>
        public static string BreakString(string text, int length, bool trim = false, bool addDots = false)
        {
            if (text == null)
                return string.Empty;
            if (trim)
                text = text.Trim();
            if (length < 0)
                length = 0;
            if (text.Length <= length)
                return text;
            if (addDots && length > 3)
                return text.Substring(0, length - 3) + "...";
            return text.Substring(0, length);
        }

        /// <summary>
        /// Like BreakString, then pads a shorter text with spaces on the right, so the result is
        /// always length characters wide (a receipt column).
        /// </summary>
        public static string BreakStringorComplete(string text, int length, bool trim, bool addDots)
        {
            return BreakString(text, length, trim, addDots).PadRight(Math.Max(length, 0));
        }

        /// <summary>
        /// Replaces accented letters by their plain letters ("Paraná" gives "Parana", "ç" gives
        /// "c"); null gives "".
        /// </summary>
        public static string RemoveAccents(string text)
        {
            if (text == null)
                return string.Empty;
            string decomposed = text.Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder(decomposed.Length);
            foreach (char c in decomposed)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Replaces every oldValue in text by newValue, ignoring case when ignoreCase is set.
        /// </summary>
        public static string Replace(string oldValue, string newValue, string text, bool ignoreCase)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(oldValue))
                return text;
            var options = ignoreCase ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.None;
            return Regex.Replace(text, Regex.Escape(oldValue), (newValue ?? string.Empty).Replace("$", "$$"), options);
        }

        /// <summary>
        /// The object's XML as written by XmlSerializer (UTF-8 declaration, no byte-order mark).
        /// </summary>
        public static string GetXmlFromObject(object model)
        {
            var serializer = new XmlSerializer(model.GetType());
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    serializer.Serialize(writer, model);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Reads back an object written by GetXmlFromObject.
        /// </summary>
        public static T FromXml<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Hexadecimal text to bytes, two characters a byte: "0A1B" gives { 0x0A, 0x1B }.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }
    }
}
