/*
 * Attribute that holds one text value, set once by its constructor and read through Text.
 */
using System;

namespace TalnoZa.Attributes
{
    public class AbbreviationAttribute : Attribute
    {
        private readonly string _text;

        public string Text
        {
            get { return _text; }
        }

        public AbbreviationAttribute(string text)
        {
            _text = text;
        }
    }
}
