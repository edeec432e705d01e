using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ControlsLib.Serializable
{
    /// <summary>
    /// A Hashtable that XmlSerializer can write and read (a plain Hashtable it refuses). Each entry
    /// is one &lt;item key=".." type=".."&gt;value&lt;/item&gt; element; the type keeps a value
    /// that was stored as bool, decimal, int and so on the same type when it is read back.
    /// </summary>
    [XmlRoot("HashtableSerailizable")]
    public class HashtableSerailizable : Hashtable, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Clear();
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
                return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                string key = reader.GetAttribute("key");
                string typeName = reader.GetAttribute("type");
                string text = reader.ReadElementContentAsString();
                if (key == null)
                    continue;
                Type type = string.IsNullOrEmpty(typeName) ? typeof(string) : Type.GetType(typeName, false);
                this[key] = type == null || type == typeof(string)
                                ? text
                                : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (DictionaryEntry entry in this)
            {
                if (entry.Value == null)
                    continue;
                writer.WriteStartElement("item");
                writer.WriteAttributeString("key", entry.Key.ToString());
                writer.WriteAttributeString("type", entry.Value.GetType().FullName);
                writer.WriteString(Convert.ToString(entry.Value, CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
        }
    }
}
