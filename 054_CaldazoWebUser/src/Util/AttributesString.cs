/*
 * Converts between text made of key=value pairs separated by semicolons and a NameValueCollection.
 * Setting AttrString replaces the whole collection with the parsed pairs. Reading it rebuilds the
 * text from the current contents, so edits made through Attributes appear in the next read.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace Caldazo.Web.User.Util
{
    public class AttributesString
    {
        /// <summary>
        /// A value can be in double quotes, in single quotes, or bare, ending at whitespace or
        /// '&gt;'. A pair ends at ';' or at the end of the text: "name='Ann'; domain=x" gives
        /// name=Ann and domain=x.
        /// </summary>
        private readonly static Regex _attributesRegex = new Regex(@"(?<key>[^\s=]*)[\s]*=[\s]*(?:""(?<value>[^""]*)""|'(?<value>[^']*)'|(?<value>[^\s\>]+))[\s]*($|\;)",
                                                                RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        #region Fields

        private readonly NameValueCollection _attributes = new NameValueCollection();

        public AttributesString(string userString)
        {
            AttrString = userString;
        }
        #endregion Methods

        #region Properties

        public string AttrString
        {
            set { DecodeUserString(value); }
            get { return EncodeUserString(); }
        }

        private string EncodeUserString()
        {
            StringBuilder sb = new StringBuilder();

            string key, value;
            string[] allKeys = _attributes.AllKeys;
            foreach (string t in allKeys)
            {
                key = t;
                value = _attributes[key];
                // Uses double quotes only when the value contains an apostrophe, so O'Neil is
                // written as name="O'Neil";. A null value is written as ''.
                char quote = value != null && value.Contains("'") ? '"' : '\'';
                sb.Append(key).Append('=').Append(quote).Append(value).Append(quote).Append(';');
            }
            return sb.ToString();
        }

        private void DecodeUserString(string userString)
        {
            _attributes.Clear();
            // A repeated key keeps its last value, because the indexer replaces the value instead
            // of adding to it.
            MatchCollection matches = _attributesRegex.Matches(userString);

            foreach (Match match in matches)
            {
                string key = match.Groups["key"].Value;
                string value = match.Groups["value"].Value;

                _attributes[key] = value;
            }
        }


        public bool HasAttribute(string attrKey)
        {
            // Compares keys exactly and case-sensitively through Array.IndexOf, whereas the
            // collection's own indexer is case-insensitive by default.
            return Array.IndexOf(_attributes.AllKeys, attrKey) != -1;
        }
        #endregion Properties

        #region Constructors and Destructor

        public AttributesString()
        {
        }

        /// <summary>
        /// Returns the live collection, so changes to it alter what AttrString produces.
        /// </summary>
        public NameValueCollection Attributes
        {
            get { return _attributes; }
        }
        #endregion Constructors and Destructor
    }
}
