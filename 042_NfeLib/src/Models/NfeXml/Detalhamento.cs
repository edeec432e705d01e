/*
 * Represents one invoice item. The constructor creates an empty product and an empty tax object,
 * so callers and the deserializer can fill them in without null checks.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml {
    [Serializable()]
    public class Detalhamento {
        int numeroItem;
        Produto produto;
        Imposto impostoValue;
        string informacaoAdicional;
        public Detalhamento() {
            this.prod = new Produto();
            this.imposto = new Imposto();
        }
        /// <summary>
        /// nItem is written as an attribute of the item element, not as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int nItem { get => numeroItem; set => numeroItem = value; }
        public Produto prod { get => produto; set => produto = value; }
        public Imposto imposto { get => impostoValue; set => impostoValue = value; }
        public string infAdProd { get => informacaoAdicional; set => informacaoAdicional = value; }
    }
}
