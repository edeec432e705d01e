/*
 * Holds a CST code and three decimal amounts, qBCProd, vAliqProd and vPIS, as public read-write
 * properties for XML serialization. Each property only reads or writes its backing field, so
 * nothing checks ranges or computes vPIS from the other two values.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
    /// <summary>
    /// Only the public properties are written by XmlSerializer. The private backing fields are
    /// never emitted under their own names.
    /// </summary>
    [System.SerializableAttribute()]
    public class PisOutros
    {
        private int cstField;
        private decimal qBCProdField;
        private decimal vAliqProdField;
        private decimal vPISField;

        public int CST
        {
            get
            {
                return this.cstField;
            }
            set
            {
                this.cstField = value;
            }
        }
        
        public decimal qBCProd
        {
            get
            {
                return this.qBCProdField;
            }
            set
            {
                this.qBCProdField = value;
            }
        }
        
        public decimal vAliqProd
        {
            get
            {
                return this.vAliqProdField;
            }
            set
            {
                this.vAliqProdField = value;
            }
        }
        
        public decimal vPIS
        {
            get
            {
                return this.vPISField;
            }
            set
            {
                this.vPISField = value;
            }
        }
    }
}
