namespace NfeLib.Models.DI {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ListaDeclaracoesDeclaracaoImportacaoEmbalagem {
        
        private string codigoTipoEmbalagemField;
        
        private string nomeEmbalagemField;
        
        private string quantidadeVolumeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigoTipoEmbalagem {
            get {
                return this.codigoTipoEmbalagemField;
            }
            set {
                this.codigoTipoEmbalagemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nomeEmbalagem {
            get {
                return this.nomeEmbalagemField;
            }
            set {
                this.nomeEmbalagemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string quantidadeVolume {
            get {
                return this.quantidadeVolumeField;
            }
            set {
                this.quantidadeVolumeField = value;
            }
        }
    }
}
