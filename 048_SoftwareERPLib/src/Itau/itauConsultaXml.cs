using System.Xml.Serialization;

namespace SoftwareERP.Lib.Itau
{
    public class ItauConsultaXml
    {
        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
        public class consulta
        {

            private consultaPARAM[] pARAMETERField;

            [System.Xml.Serialization.XmlArrayItemAttribute("PARAM", IsNullable = false)]
            public consultaPARAM[] PARAMETER
            {
                get
                {
                    return this.pARAMETERField;
                }
                set
                {
                    this.pARAMETERField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public class consultaPARAM
        {

            private string idField;

            private string vALUEField;

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string ID
            {
                get
                {
                    return this.idField;
                }
                set
                {
                    this.idField = value;
                }
            }

            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string VALUE
            {
                get
                {
                    return this.vALUEField;
                }
                set
                {
                    this.vALUEField = value;
                }
            }
        }
    }
}
