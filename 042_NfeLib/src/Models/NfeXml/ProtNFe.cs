/*
 * Models a protNFe element. It has a versao XML attribute and a nested infProt. The constructor
 * always creates an infProt, so a freshly built or deserialized instance whose XML lacks that
 * element still has a non-null infProt.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("protNFe")]
    public class ProtNFe
    {
        private string versaoField;
        private InfProt infProtField;

        /// <summary>
        /// XmlSerializer calls this parameterless constructor first, then replaces infProt only if
        /// the element is present in the input.
        /// </summary>
        public ProtNFe()
        {
            this.infProt = new InfProt();
        }

        /// <summary>
        /// XmlAttribute makes versao an attribute of the protNFe element rather than a child
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string versao
        {
            get
            {
                return this.versaoField;
            }
            set
            {
                this.versaoField = value;
            }
        }
        
        public InfProt infProt
        {
            get
            {
                return this.infProtField;
            }
            set
            {
                this.infProtField = value;
            }
        }
    }

}
