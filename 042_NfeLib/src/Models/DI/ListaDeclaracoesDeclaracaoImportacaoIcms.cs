namespace NfeLib.Models.DI {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ListaDeclaracoesDeclaracaoImportacaoIcms {
        
        private string agenciaIcmsField;
        
        private string bancoIcmsField;
        
        private string codigoTipoRecolhimentoIcmsField;
        
        private string cpfResponsavelRegistroField;
        
        private string dataPagamentoIcmsField;
        
        private string dataRegistroField;
        
        private string horaRegistroField;
        
        private string nomeTipoRecolhimentoIcmsField;
        
        private string numeroSequencialIcmsField;
        
        private string ufIcmsField;
        
        private string valorTotalIcmsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string agenciaIcms {
            get {
                return this.agenciaIcmsField;
            }
            set {
                this.agenciaIcmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bancoIcms {
            get {
                return this.bancoIcmsField;
            }
            set {
                this.bancoIcmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigoTipoRecolhimentoIcms {
            get {
                return this.codigoTipoRecolhimentoIcmsField;
            }
            set {
                this.codigoTipoRecolhimentoIcmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cpfResponsavelRegistro {
            get {
                return this.cpfResponsavelRegistroField;
            }
            set {
                this.cpfResponsavelRegistroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dataPagamentoIcms {
            get {
                return this.dataPagamentoIcmsField;
            }
            set {
                this.dataPagamentoIcmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dataRegistro {
            get {
                return this.dataRegistroField;
            }
            set {
                this.dataRegistroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string horaRegistro {
            get {
                return this.horaRegistroField;
            }
            set {
                this.horaRegistroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nomeTipoRecolhimentoIcms {
            get {
                return this.nomeTipoRecolhimentoIcmsField;
            }
            set {
                this.nomeTipoRecolhimentoIcmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numeroSequencialIcms {
            get {
                return this.numeroSequencialIcmsField;
            }
            set {
                this.numeroSequencialIcmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ufIcms {
            get {
                return this.ufIcmsField;
            }
            set {
                this.ufIcmsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorTotalIcms {
            get {
                return this.valorTotalIcmsField;
            }
            set {
                this.valorTotalIcmsField = value;
            }
        }
    }
}
