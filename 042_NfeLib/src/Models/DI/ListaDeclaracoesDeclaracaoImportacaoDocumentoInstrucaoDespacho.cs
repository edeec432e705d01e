namespace NfeLib.Models.DI {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ListaDeclaracoesDeclaracaoImportacaoDocumentoInstrucaoDespacho {
        
        private string codigoTipoDocumentoDespachoField;
        
        private string nomeDocumentoDespachoField;
        
        private string numeroDocumentoDespachoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigoTipoDocumentoDespacho {
            get {
                return this.codigoTipoDocumentoDespachoField;
            }
            set {
                this.codigoTipoDocumentoDespachoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nomeDocumentoDespacho {
            get {
                return this.nomeDocumentoDespachoField;
            }
            set {
                this.nomeDocumentoDespachoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numeroDocumentoDespacho {
            get {
                return this.numeroDocumentoDespachoField;
            }
            set {
                this.numeroDocumentoDespachoField = value;
            }
        }
    }
}
