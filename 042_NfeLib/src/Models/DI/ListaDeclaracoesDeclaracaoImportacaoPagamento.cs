namespace NfeLib.Models.DI {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ListaDeclaracoesDeclaracaoImportacaoPagamento {
        
        private string agenciaPagamentoField;
        
        private string bancoPagamentoField;
        
        private string codigoReceitaField;
        
        private string codigoTipoPagamentoField;
        
        private string contaPagamentoField;
        
        private string dataPagamentoField;
        
        private string nomeTipoPagamentoField;
        
        private string numeroRetificacaoField;
        
        private string valorJurosEncargosField;
        
        private string valorMultaField;
        
        private string valorReceitaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string agenciaPagamento {
            get {
                return this.agenciaPagamentoField;
            }
            set {
                this.agenciaPagamentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string bancoPagamento {
            get {
                return this.bancoPagamentoField;
            }
            set {
                this.bancoPagamentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigoReceita {
            get {
                return this.codigoReceitaField;
            }
            set {
                this.codigoReceitaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigoTipoPagamento {
            get {
                return this.codigoTipoPagamentoField;
            }
            set {
                this.codigoTipoPagamentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string contaPagamento {
            get {
                return this.contaPagamentoField;
            }
            set {
                this.contaPagamentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dataPagamento {
            get {
                return this.dataPagamentoField;
            }
            set {
                this.dataPagamentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nomeTipoPagamento {
            get {
                return this.nomeTipoPagamentoField;
            }
            set {
                this.nomeTipoPagamentoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numeroRetificacao {
            get {
                return this.numeroRetificacaoField;
            }
            set {
                this.numeroRetificacaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorJurosEncargos {
            get {
                return this.valorJurosEncargosField;
            }
            set {
                this.valorJurosEncargosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorMulta {
            get {
                return this.valorMultaField;
            }
            set {
                this.valorMultaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorReceita {
            get {
                return this.valorReceitaField;
            }
            set {
                this.valorReceitaField = value;
            }
        }
    }
}
