// A stand-in for RazorEngine's template base classes, because that package is not served here.
// The code Razor generates for a template calls Execute, Write, WriteLiteral and WriteAttribute;
// @Model is the model given to RunCompile, and @Raw writes text without HTML encoding.
using System;
using System.IO;
using System.Net;

namespace RazorEngine.Templating
{
    public interface ITemplate
    {
        void SetModel(object model);

        string Run();
    }

    /// <summary>
    /// Text that is written as it is, without HTML encoding.
    /// </summary>
    public interface IEncodedString
    {
        string ToEncodedString();
    }

    public class RawString : IEncodedString
    {
        private readonly string _value;

        public RawString(string value)
        {
            _value = value;
        }

        public string ToEncodedString()
        {
            return _value ?? string.Empty;
        }

        public override string ToString()
        {
            return ToEncodedString();
        }
    }

    public abstract class TemplateBase : ITemplate
    {
        private TextWriter _writer;

        public virtual void Execute()
        {
        }

        public virtual void SetModel(object model)
        {
        }

        public string Run()
        {
            using (var writer = new StringWriter())
            {
                _writer = writer;
                Execute();
                _writer = null;
                return writer.ToString();
            }
        }

        public IEncodedString Raw(string rawString)
        {
            return new RawString(rawString);
        }

        public virtual void Write(object value)
        {
            WriteTo(_writer, value);
        }

        public virtual void WriteLiteral(string literal)
        {
            WriteLiteralTo(_writer, literal);
        }

        public static void WriteTo(TextWriter writer, object value)
        {
            if (value == null)
                return;
            var encoded = value as IEncodedString;
            writer.Write(encoded != null ? encoded.ToEncodedString() : WebUtility.HtmlEncode(value.ToString()));
        }

        public static void WriteLiteralTo(TextWriter writer, string literal)
        {
            if (literal != null)
                writer.Write(literal);
        }

        /// <summary>
        /// An attribute with code in its value. Each value is a Tuple of (prefix, position), (value,
        /// position) and "is literal". A single null or false value drops the attribute; true
        /// writes the attribute's own name as its value.
        /// </summary>
        public virtual void WriteAttribute(string name, Tuple<string, int> prefix, Tuple<string, int> suffix, params object[] values)
        {
            if (values.Length == 1)
            {
                var only = AttributeValue(values[0]);
                if (only.Item2 == null || false.Equals(only.Item2))
                    return;
            }

            WriteLiteral(prefix.Item1);
            foreach (var value in values)
            {
                var part = AttributeValue(value);
                if (part.Item2 == null || false.Equals(part.Item2))
                    continue;
                WriteLiteral(part.Item1);
                if (true.Equals(part.Item2))
                    WriteLiteral(name);
                else if (part.Item3)
                    WriteLiteral(Convert.ToString(part.Item2));
                else
                    Write(part.Item2);
            }
            WriteLiteral(suffix.Item1);
        }

        private static Tuple<string, object, bool> AttributeValue(object value)
        {
            dynamic tuple = value;
            return Tuple.Create((string)tuple.Item1.Item1, (object)tuple.Item2.Item1, (bool)tuple.Item3);
        }
    }

    public abstract class TemplateBase<T> : TemplateBase
    {
        public T Model { get; set; }

        public override void SetModel(object model)
        {
            Model = (T)model;
        }
    }
}
