namespace NfeLib.Models.DI {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ListaDeclaracoesDeclaracaoImportacaoAdicaoDestaqueNcm {
        
        private string numeroDestaqueField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numeroDestaque {
            get {
                return this.numeroDestaqueField;
            }
            set {
                this.numeroDestaqueField = value;
            }
        }
    }
}
