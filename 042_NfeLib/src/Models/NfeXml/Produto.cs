/*
 * Carries one product line of the invoice as serializable properties. Most properties only store
 * what they are given. The exception is xProd, whose setter rewrites the value through
 * StringUtil.RemoveAccents. The nullable amounts vFrete, vSeg and vOutro are paired with
 * ShouldSerialize methods, so an element is emitted only when a value was set. The value-type
 * fields, such as qCom or indTot, are always written, even at zero. dcmvFrete is kept out of the
 * XML altogether.
 */
using System;
using System.Xml.Serialization;
using ControlsLib.Text;

namespace NfeLib.Models.NfeXml
{
    [System.SerializableAttribute()]
    public class Produto
    {
        private long cprodField;
        private string ceanField;
        private string ncmField;
        private string cfopField;
        private string ucomField;
        private decimal qcomField;
        private decimal vunComField;
        private decimal vprodField;
        private string ceanTribField;
        private string utribField;
        private decimal qtribField;
        private decimal vunTribField;
        /// <summary>
        /// These three are nullable so that "not given" can be told apart from zero. A null here
        /// suppresses the element, while 0 still writes it.
        /// </summary>
        private decimal? vFreteField;
        private decimal? vSegField;
        private string vDescField;
        private decimal? vOutroField;
        private int indTotField;
        private Di diField;
        /// <summary>
        /// This starts as an empty string rather than null, so reading xProd before any assignment
        /// yields "" instead of null.
        /// </summary>
        private string strXProd = string.Empty;

        public long cProd
        {
            get
            {
                return cprodField;
            }
            set
            {
                cprodField = value;
            }
        }
        
        public string cEAN
        {
            get
            {
                return ceanField;
            }
            set
            {
                ceanField = value;
            }
        }
        
        public string xProd
        {
            get
            {
                return this.strXProd;
            }
            set
            {
                // The stored text is whatever RemoveAccents returns, not the raw input. Reading
                // xProd back may therefore differ from the value assigned.
                this.strXProd = StringUtil.RemoveAccents(value);
            }
        }
        
        public string NCM
        {
            get
            {
                return this.ncmField;
            }
            set
            {
                this.ncmField = value;
            }
        }
        
        public string CFOP
        {
            get
            {
                return this.cfopField;
            }
            set
            {
                this.cfopField = value;
            }
        }
        
        public string uCom
        {
            get
            {
                return this.ucomField;
            }
            set
            {
                this.ucomField = value;
            }
        }
        
        public decimal qCom
        {
            get
            {
                return this.qcomField;
            }
            set
            {
                this.qcomField = value;
            }
        }
        
        public decimal vUnCom
        {
            get
            {
                return this.vunComField;
            }
            set
            {
                this.vunComField = value;
            }
        }
        
        public decimal vProd
        {
            get
            {
                return this.vprodField;
            }
            set
            {
                this.vprodField = value;
            }
        }
        
        public string cEANTrib
        {
            get
            {
                return this.ceanTribField;
            }
            set
            {
                this.ceanTribField = value;
            }
        }
        
        public string uTrib
        {
            get
            {
                return this.utribField;
            }
            set
            {
                this.utribField = value;
            }
        }
        
        public decimal qTrib
        {
            get
            {
                return this.qtribField;
            }
            set
            {
                this.qtribField = value;
            }
        }
        
        public decimal vUnTrib
        {
            get
            {
                return this.vunTribField;
            }
            set
            {
                this.vunTribField = value;
            }
        }

        public decimal? vFrete
        {
            get
            {
                return this.vFreteField;
            }
            set
            {
                this.vFreteField = value;
            }
        }

        /// <summary>
        /// XmlSerializer looks for a public bool method named ShouldSerialize followed by the
        /// property name and skips the property when it returns false. For example, vFrete = null
        /// omits the vFrete element, while vFrete = 0m writes it.
        /// </summary>
        public bool ShouldSerializevFrete()
        {
            return this.vFrete != null;
        }

        public decimal? vSeg
        {
          get { return this.vSegField; }
          set { this.vSegField = value; }
        }
    
        /// <summary>
        /// Same pattern as vFrete: the vSeg element appears only when vSeg has a value.
        /// </summary>
        public bool ShouldSerializevSeg()
        {
            return this.vSeg != null;
        }

        /// <summary>
        /// XmlIgnore keeps this property out of the serialized product. Its value exists only in
        /// memory and is lost on a serialize/deserialize round trip.
        /// </summary>
        [XmlIgnoreAttribute()]
        public decimal dcmvFrete { get; set; }
        
        /// <summary>
        /// Unlike the other amounts, vDesc is a string. It has no ShouldSerialize method, and
        /// XmlSerializer by default omits a null string element, so null leaves vDesc out.
        /// </summary>
        public string vDesc
        {
            get
            {
                return this.vDescField;
            }
            set
            {
                this.vDescField = value;
            }
        }

        public decimal? vOutro
        {
            get
            {
                return this.vOutroField;
            }
            set
            {
                this.vOutroField = value;
            }
        }

        /// <summary>
        /// vOutro follows the same rule: a null value omits the element.
        /// </summary>
        public bool ShouldSerializevOutro()
        {
            return this.vOutro != null;
        }

        /// <summary>
        /// As a plain int with no ShouldSerialize method, indTot is always written, defaulting to 0
        /// when never set.
        /// </summary>
        public int indTot
        {
            get
            {
                return this.indTotField;
            }
            set
            {
                this.indTotField = value;
            }
        }
        
        /// <summary>
        /// A null DI reference is left out of the XML by default, so products without this block
        /// produce no DI element.
        /// </summary>
        public Di DI
        {
            get
            {
                return this.diField;
            }
            set
            {
                this.diField = value;
            }
        }
    }
}
