/*
 * Holds the freight mode as an int and an optional vol block; both are auto-properties.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
    [System.SerializableAttribute()]
    public class Transporte
    {
        public int modFrete { get; set; }

        public Vol vol { get; set; }
    }
}
