namespace NfeLib.Models.DI {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ListaDeclaracoesDeclaracaoImportacaoAdicao {
        
        private string cideValorAliquotaEspecificaField;
        
        private string cideValorDevidoField;
        
        private string cideValorRecolherField;
        
        private string codigoRelacaoCompradorVendedorField;
        
        private string codigoVinculoCompradorVendedorField;
        
        private string cofinsAliquotaAdValoremField;
        
        private string cofinsAliquotaEspecificaQuantidadeUnidadeField;
        
        private string cofinsAliquotaEspecificaValorField;
        
        private string cofinsAliquotaReduzidaField;
        
        private string cofinsAliquotaValorDevidoField;
        
        private string cofinsAliquotaValorRecolherField;
        
        private string condicaoVendaIncotermField;
        
        private string condicaoVendaLocalField;
        
        private string condicaoVendaMetodoValoracaoCodigoField;
        
        private string condicaoVendaMetodoValoracaoNomeField;
        
        private string condicaoVendaMoedaCodigoField;
        
        private string condicaoVendaMoedaNomeField;
        
        private string condicaoVendaValorMoedaField;
        
        private string condicaoVendaValorReaisField;
        
        private string dadosCambiaisCoberturaCambialCodigoField;
        
        private string dadosCambiaisCoberturaCambialNomeField;
        
        private string dadosCambiaisInstituicaoFinanciadoraCodigoField;
        
        private string dadosCambiaisInstituicaoFinanciadoraNomeField;
        
        private string dadosCambiaisMotivoSemCoberturaCodigoField;
        
        private string dadosCambiaisMotivoSemCoberturaNomeField;
        
        private string dadosCambiaisValorRealCambioField;
        
        private string dadosCargaPaisProcedenciaCodigoField;
        
        private string dadosCargaUrfEntradaCodigoField;
        
        private string dadosCargaViaTransporteCodigoField;
        
        private string dadosMercadoriaAplicacaoField;
        
        private string dadosMercadoriaCodigoNaladiNCCAField;
        
        private string dadosMercadoriaCodigoNaladiSHField;
        
        private string dadosMercadoriaCodigoNcmField;
        
        private string dadosMercadoriaCondicaoField;
        
        private string dadosMercadoriaMedidaEstatisticaQuantidadeField;
        
        private string dadosMercadoriaMedidaEstatisticaUnidadeField;
        
        private string dadosMercadoriaNomeNcmField;
        
        private string dadosMercadoriaPesoLiquidoField;
        
        private string dcrCoeficienteReducaoField;
        
        private string dcrIdentificacaoField;
        
        private string dcrValorDevidoField;
        
        private string dcrValorDolarField;
        
        private string dcrValorRealField;
        
        private string dcrValorRecolherField;
        
        private string fornecedorCidadeField;
        
        private string fornecedorComplementoField;
        
        private string fornecedorEstadoField;
        
        private string fornecedorLogradouroField;
        
        private string fornecedorNomeField;
        
        private string fornecedorNumeroField;
        
        private string freteMoedaNegociadaCodigoField;
        
        private string freteValorMoedaNegociadaField;
        
        private string freteValorReaisField;
        
        private string iiAcordoTarifarioTipoCodigoField;
        
        private string iiAliquotaAcordoField;
        
        private string iiAliquotaAdValoremField;
        
        private string iiAliquotaPercentualReducaoField;
        
        private string iiAliquotaReduzidaField;
        
        private string iiAliquotaValorCalculadoField;
        
        private string iiAliquotaValorDevidoField;
        
        private string iiAliquotaValorRecolherField;
        
        private string iiAliquotaValorReduzidoField;
        
        private string iiBaseCalculoField;
        
        private string iiFundamentoLegalCodigoField;
        
        private string iiMotivoAdmissaoTemporariaCodigoField;
        
        private string iiRegimeTributacaoCodigoField;
        
        private string iiRegimeTributacaoNomeField;
        
        private string ipiAliquotaAdValoremField;
        
        private string ipiAliquotaEspecificaCapacidadeRecipcienteField;
        
        private string ipiAliquotaEspecificaQuantidadeUnidadeMedidaField;
        
        private string ipiAliquotaEspecificaTipoRecipienteCodigoField;
        
        private string ipiAliquotaEspecificaValorUnidadeMedidaField;
        
        private string ipiAliquotaNotaComplementarTIPIField;
        
        private string ipiAliquotaReduzidaField;
        
        private string ipiAliquotaValorDevidoField;
        
        private string ipiAliquotaValorRecolherField;
        
        private string ipiRegimeTributacaoCodigoField;
        
        private string ipiRegimeTributacaoNomeField;
        
        private string numeroAdicaoField;
        
        private string numeroDIField;
        
        private string numeroLIField;
        
        private string paisAquisicaoMercadoriaCodigoField;
        
        private string paisAquisicaoMercadoriaNomeField;
        
        private string paisOrigemMercadoriaCodigoField;
        
        private string paisOrigemMercadoriaNomeField;
        
        private string pisCofinsBaseCalculoAliquotaICMSField;
        
        private string pisCofinsBaseCalculoFundamentoLegalCodigoField;
        
        private string pisCofinsBaseCalculoPercentualReducaoField;
        
        private string pisCofinsBaseCalculoValorField;
        
        private string pisCofinsFundamentoLegalReducaoCodigoField;
        
        private string pisCofinsRegimeTributacaoCodigoField;
        
        private string pisCofinsRegimeTributacaoNomeField;
        
        private string pisPasepAliquotaAdValoremField;
        
        private string pisPasepAliquotaEspecificaQuantidadeUnidadeField;
        
        private string pisPasepAliquotaEspecificaValorField;
        
        private string pisPasepAliquotaReduzidaField;
        
        private string pisPasepAliquotaValorDevidoField;
        
        private string pisPasepAliquotaValorRecolherField;
        
        private string relacaoCompradorVendedorField;
        
        private string seguroMoedaNegociadaCodigoField;
        
        private string seguroValorMoedaNegociadaField;
        
        private string seguroValorReaisField;
        
        private string sequencialRetificacaoField;
        
        private string valorMultaARecolherField;
        
        private string valorMultaARecolherAjustadoField;
        
        private string valorReaisFreteInternacionalField;
        
        private string valorReaisSeguroInternacionalField;
        
        private string valorTotalCondicaoVendaField;
        
        private string vinculoCompradorVendedorField;
        
        private ListaDeclaracoesDeclaracaoImportacaoAdicaoDestaqueNcm[] destaqueNcmField;
        
        private ListaDeclaracoesDeclaracaoImportacaoAdicaoMercadoria[] mercadoriaField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cideValorAliquotaEspecifica {
            get {
                return this.cideValorAliquotaEspecificaField;
            }
            set {
                this.cideValorAliquotaEspecificaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cideValorDevido {
            get {
                return this.cideValorDevidoField;
            }
            set {
                this.cideValorDevidoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cideValorRecolher {
            get {
                return this.cideValorRecolherField;
            }
            set {
                this.cideValorRecolherField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigoRelacaoCompradorVendedor {
            get {
                return this.codigoRelacaoCompradorVendedorField;
            }
            set {
                this.codigoRelacaoCompradorVendedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string codigoVinculoCompradorVendedor {
            get {
                return this.codigoVinculoCompradorVendedorField;
            }
            set {
                this.codigoVinculoCompradorVendedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cofinsAliquotaAdValorem {
            get {
                return this.cofinsAliquotaAdValoremField;
            }
            set {
                this.cofinsAliquotaAdValoremField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cofinsAliquotaEspecificaQuantidadeUnidade {
            get {
                return this.cofinsAliquotaEspecificaQuantidadeUnidadeField;
            }
            set {
                this.cofinsAliquotaEspecificaQuantidadeUnidadeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cofinsAliquotaEspecificaValor {
            get {
                return this.cofinsAliquotaEspecificaValorField;
            }
            set {
                this.cofinsAliquotaEspecificaValorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cofinsAliquotaReduzida {
            get {
                return this.cofinsAliquotaReduzidaField;
            }
            set {
                this.cofinsAliquotaReduzidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cofinsAliquotaValorDevido {
            get {
                return this.cofinsAliquotaValorDevidoField;
            }
            set {
                this.cofinsAliquotaValorDevidoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cofinsAliquotaValorRecolher {
            get {
                return this.cofinsAliquotaValorRecolherField;
            }
            set {
                this.cofinsAliquotaValorRecolherField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string condicaoVendaIncoterm {
            get {
                return this.condicaoVendaIncotermField;
            }
            set {
                this.condicaoVendaIncotermField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string condicaoVendaLocal {
            get {
                return this.condicaoVendaLocalField;
            }
            set {
                this.condicaoVendaLocalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string condicaoVendaMetodoValoracaoCodigo {
            get {
                return this.condicaoVendaMetodoValoracaoCodigoField;
            }
            set {
                this.condicaoVendaMetodoValoracaoCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string condicaoVendaMetodoValoracaoNome {
            get {
                return this.condicaoVendaMetodoValoracaoNomeField;
            }
            set {
                this.condicaoVendaMetodoValoracaoNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string condicaoVendaMoedaCodigo {
            get {
                return this.condicaoVendaMoedaCodigoField;
            }
            set {
                this.condicaoVendaMoedaCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string condicaoVendaMoedaNome {
            get {
                return this.condicaoVendaMoedaNomeField;
            }
            set {
                this.condicaoVendaMoedaNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string condicaoVendaValorMoeda {
            get {
                return this.condicaoVendaValorMoedaField;
            }
            set {
                this.condicaoVendaValorMoedaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string condicaoVendaValorReais {
            get {
                return this.condicaoVendaValorReaisField;
            }
            set {
                this.condicaoVendaValorReaisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCambiaisCoberturaCambialCodigo {
            get {
                return this.dadosCambiaisCoberturaCambialCodigoField;
            }
            set {
                this.dadosCambiaisCoberturaCambialCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCambiaisCoberturaCambialNome {
            get {
                return this.dadosCambiaisCoberturaCambialNomeField;
            }
            set {
                this.dadosCambiaisCoberturaCambialNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCambiaisInstituicaoFinanciadoraCodigo {
            get {
                return this.dadosCambiaisInstituicaoFinanciadoraCodigoField;
            }
            set {
                this.dadosCambiaisInstituicaoFinanciadoraCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCambiaisInstituicaoFinanciadoraNome {
            get {
                return this.dadosCambiaisInstituicaoFinanciadoraNomeField;
            }
            set {
                this.dadosCambiaisInstituicaoFinanciadoraNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCambiaisMotivoSemCoberturaCodigo {
            get {
                return this.dadosCambiaisMotivoSemCoberturaCodigoField;
            }
            set {
                this.dadosCambiaisMotivoSemCoberturaCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCambiaisMotivoSemCoberturaNome {
            get {
                return this.dadosCambiaisMotivoSemCoberturaNomeField;
            }
            set {
                this.dadosCambiaisMotivoSemCoberturaNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCambiaisValorRealCambio {
            get {
                return this.dadosCambiaisValorRealCambioField;
            }
            set {
                this.dadosCambiaisValorRealCambioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCargaPaisProcedenciaCodigo {
            get {
                return this.dadosCargaPaisProcedenciaCodigoField;
            }
            set {
                this.dadosCargaPaisProcedenciaCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCargaUrfEntradaCodigo {
            get {
                return this.dadosCargaUrfEntradaCodigoField;
            }
            set {
                this.dadosCargaUrfEntradaCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosCargaViaTransporteCodigo {
            get {
                return this.dadosCargaViaTransporteCodigoField;
            }
            set {
                this.dadosCargaViaTransporteCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosMercadoriaAplicacao {
            get {
                return this.dadosMercadoriaAplicacaoField;
            }
            set {
                this.dadosMercadoriaAplicacaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosMercadoriaCodigoNaladiNCCA {
            get {
                return this.dadosMercadoriaCodigoNaladiNCCAField;
            }
            set {
                this.dadosMercadoriaCodigoNaladiNCCAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosMercadoriaCodigoNaladiSH {
            get {
                return this.dadosMercadoriaCodigoNaladiSHField;
            }
            set {
                this.dadosMercadoriaCodigoNaladiSHField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosMercadoriaCodigoNcm {
            get {
                return this.dadosMercadoriaCodigoNcmField;
            }
            set {
                this.dadosMercadoriaCodigoNcmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosMercadoriaCondicao {
            get {
                return this.dadosMercadoriaCondicaoField;
            }
            set {
                this.dadosMercadoriaCondicaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosMercadoriaMedidaEstatisticaQuantidade {
            get {
                return this.dadosMercadoriaMedidaEstatisticaQuantidadeField;
            }
            set {
                this.dadosMercadoriaMedidaEstatisticaQuantidadeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosMercadoriaMedidaEstatisticaUnidade {
            get {
                return this.dadosMercadoriaMedidaEstatisticaUnidadeField;
            }
            set {
                this.dadosMercadoriaMedidaEstatisticaUnidadeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosMercadoriaNomeNcm {
            get {
                return this.dadosMercadoriaNomeNcmField;
            }
            set {
                this.dadosMercadoriaNomeNcmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dadosMercadoriaPesoLiquido {
            get {
                return this.dadosMercadoriaPesoLiquidoField;
            }
            set {
                this.dadosMercadoriaPesoLiquidoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dcrCoeficienteReducao {
            get {
                return this.dcrCoeficienteReducaoField;
            }
            set {
                this.dcrCoeficienteReducaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dcrIdentificacao {
            get {
                return this.dcrIdentificacaoField;
            }
            set {
                this.dcrIdentificacaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dcrValorDevido {
            get {
                return this.dcrValorDevidoField;
            }
            set {
                this.dcrValorDevidoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dcrValorDolar {
            get {
                return this.dcrValorDolarField;
            }
            set {
                this.dcrValorDolarField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dcrValorReal {
            get {
                return this.dcrValorRealField;
            }
            set {
                this.dcrValorRealField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dcrValorRecolher {
            get {
                return this.dcrValorRecolherField;
            }
            set {
                this.dcrValorRecolherField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fornecedorCidade {
            get {
                return this.fornecedorCidadeField;
            }
            set {
                this.fornecedorCidadeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fornecedorComplemento {
            get {
                return this.fornecedorComplementoField;
            }
            set {
                this.fornecedorComplementoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fornecedorEstado {
            get {
                return this.fornecedorEstadoField;
            }
            set {
                this.fornecedorEstadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fornecedorLogradouro {
            get {
                return this.fornecedorLogradouroField;
            }
            set {
                this.fornecedorLogradouroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fornecedorNome {
            get {
                return this.fornecedorNomeField;
            }
            set {
                this.fornecedorNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fornecedorNumero {
            get {
                return this.fornecedorNumeroField;
            }
            set {
                this.fornecedorNumeroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteMoedaNegociadaCodigo {
            get {
                return this.freteMoedaNegociadaCodigoField;
            }
            set {
                this.freteMoedaNegociadaCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteValorMoedaNegociada {
            get {
                return this.freteValorMoedaNegociadaField;
            }
            set {
                this.freteValorMoedaNegociadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteValorReais {
            get {
                return this.freteValorReaisField;
            }
            set {
                this.freteValorReaisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiAcordoTarifarioTipoCodigo {
            get {
                return this.iiAcordoTarifarioTipoCodigoField;
            }
            set {
                this.iiAcordoTarifarioTipoCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiAliquotaAcordo {
            get {
                return this.iiAliquotaAcordoField;
            }
            set {
                this.iiAliquotaAcordoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiAliquotaAdValorem {
            get {
                return this.iiAliquotaAdValoremField;
            }
            set {
                this.iiAliquotaAdValoremField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiAliquotaPercentualReducao {
            get {
                return this.iiAliquotaPercentualReducaoField;
            }
            set {
                this.iiAliquotaPercentualReducaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiAliquotaReduzida {
            get {
                return this.iiAliquotaReduzidaField;
            }
            set {
                this.iiAliquotaReduzidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiAliquotaValorCalculado {
            get {
                return this.iiAliquotaValorCalculadoField;
            }
            set {
                this.iiAliquotaValorCalculadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiAliquotaValorDevido {
            get {
                return this.iiAliquotaValorDevidoField;
            }
            set {
                this.iiAliquotaValorDevidoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiAliquotaValorRecolher {
            get {
                return this.iiAliquotaValorRecolherField;
            }
            set {
                this.iiAliquotaValorRecolherField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiAliquotaValorReduzido {
            get {
                return this.iiAliquotaValorReduzidoField;
            }
            set {
                this.iiAliquotaValorReduzidoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiBaseCalculo {
            get {
                return this.iiBaseCalculoField;
            }
            set {
                this.iiBaseCalculoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiFundamentoLegalCodigo {
            get {
                return this.iiFundamentoLegalCodigoField;
            }
            set {
                this.iiFundamentoLegalCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiMotivoAdmissaoTemporariaCodigo {
            get {
                return this.iiMotivoAdmissaoTemporariaCodigoField;
            }
            set {
                this.iiMotivoAdmissaoTemporariaCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiRegimeTributacaoCodigo {
            get {
                return this.iiRegimeTributacaoCodigoField;
            }
            set {
                this.iiRegimeTributacaoCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string iiRegimeTributacaoNome {
            get {
                return this.iiRegimeTributacaoNomeField;
            }
            set {
                this.iiRegimeTributacaoNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiAliquotaAdValorem {
            get {
                return this.ipiAliquotaAdValoremField;
            }
            set {
                this.ipiAliquotaAdValoremField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiAliquotaEspecificaCapacidadeRecipciente {
            get {
                return this.ipiAliquotaEspecificaCapacidadeRecipcienteField;
            }
            set {
                this.ipiAliquotaEspecificaCapacidadeRecipcienteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiAliquotaEspecificaQuantidadeUnidadeMedida {
            get {
                return this.ipiAliquotaEspecificaQuantidadeUnidadeMedidaField;
            }
            set {
                this.ipiAliquotaEspecificaQuantidadeUnidadeMedidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiAliquotaEspecificaTipoRecipienteCodigo {
            get {
                return this.ipiAliquotaEspecificaTipoRecipienteCodigoField;
            }
            set {
                this.ipiAliquotaEspecificaTipoRecipienteCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiAliquotaEspecificaValorUnidadeMedida {
            get {
                return this.ipiAliquotaEspecificaValorUnidadeMedidaField;
            }
            set {
                this.ipiAliquotaEspecificaValorUnidadeMedidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiAliquotaNotaComplementarTIPI {
            get {
                return this.ipiAliquotaNotaComplementarTIPIField;
            }
            set {
                this.ipiAliquotaNotaComplementarTIPIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiAliquotaReduzida {
            get {
                return this.ipiAliquotaReduzidaField;
            }
            set {
                this.ipiAliquotaReduzidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiAliquotaValorDevido {
            get {
                return this.ipiAliquotaValorDevidoField;
            }
            set {
                this.ipiAliquotaValorDevidoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiAliquotaValorRecolher {
            get {
                return this.ipiAliquotaValorRecolherField;
            }
            set {
                this.ipiAliquotaValorRecolherField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiRegimeTributacaoCodigo {
            get {
                return this.ipiRegimeTributacaoCodigoField;
            }
            set {
                this.ipiRegimeTributacaoCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipiRegimeTributacaoNome {
            get {
                return this.ipiRegimeTributacaoNomeField;
            }
            set {
                this.ipiRegimeTributacaoNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numeroAdicao {
            get {
                return this.numeroAdicaoField;
            }
            set {
                this.numeroAdicaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numeroDI {
            get {
                return this.numeroDIField;
            }
            set {
                this.numeroDIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numeroLI {
            get {
                return this.numeroLIField;
            }
            set {
                this.numeroLIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string paisAquisicaoMercadoriaCodigo {
            get {
                return this.paisAquisicaoMercadoriaCodigoField;
            }
            set {
                this.paisAquisicaoMercadoriaCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string paisAquisicaoMercadoriaNome {
            get {
                return this.paisAquisicaoMercadoriaNomeField;
            }
            set {
                this.paisAquisicaoMercadoriaNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string paisOrigemMercadoriaCodigo {
            get {
                return this.paisOrigemMercadoriaCodigoField;
            }
            set {
                this.paisOrigemMercadoriaCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string paisOrigemMercadoriaNome {
            get {
                return this.paisOrigemMercadoriaNomeField;
            }
            set {
                this.paisOrigemMercadoriaNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisCofinsBaseCalculoAliquotaICMS {
            get {
                return this.pisCofinsBaseCalculoAliquotaICMSField;
            }
            set {
                this.pisCofinsBaseCalculoAliquotaICMSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisCofinsBaseCalculoFundamentoLegalCodigo {
            get {
                return this.pisCofinsBaseCalculoFundamentoLegalCodigoField;
            }
            set {
                this.pisCofinsBaseCalculoFundamentoLegalCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisCofinsBaseCalculoPercentualReducao {
            get {
                return this.pisCofinsBaseCalculoPercentualReducaoField;
            }
            set {
                this.pisCofinsBaseCalculoPercentualReducaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisCofinsBaseCalculoValor {
            get {
                return this.pisCofinsBaseCalculoValorField;
            }
            set {
                this.pisCofinsBaseCalculoValorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisCofinsFundamentoLegalReducaoCodigo {
            get {
                return this.pisCofinsFundamentoLegalReducaoCodigoField;
            }
            set {
                this.pisCofinsFundamentoLegalReducaoCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisCofinsRegimeTributacaoCodigo {
            get {
                return this.pisCofinsRegimeTributacaoCodigoField;
            }
            set {
                this.pisCofinsRegimeTributacaoCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisCofinsRegimeTributacaoNome {
            get {
                return this.pisCofinsRegimeTributacaoNomeField;
            }
            set {
                this.pisCofinsRegimeTributacaoNomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisPasepAliquotaAdValorem {
            get {
                return this.pisPasepAliquotaAdValoremField;
            }
            set {
                this.pisPasepAliquotaAdValoremField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisPasepAliquotaEspecificaQuantidadeUnidade {
            get {
                return this.pisPasepAliquotaEspecificaQuantidadeUnidadeField;
            }
            set {
                this.pisPasepAliquotaEspecificaQuantidadeUnidadeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisPasepAliquotaEspecificaValor {
            get {
                return this.pisPasepAliquotaEspecificaValorField;
            }
            set {
                this.pisPasepAliquotaEspecificaValorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisPasepAliquotaReduzida {
            get {
                return this.pisPasepAliquotaReduzidaField;
            }
            set {
                this.pisPasepAliquotaReduzidaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisPasepAliquotaValorDevido {
            get {
                return this.pisPasepAliquotaValorDevidoField;
            }
            set {
                this.pisPasepAliquotaValorDevidoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pisPasepAliquotaValorRecolher {
            get {
                return this.pisPasepAliquotaValorRecolherField;
            }
            set {
                this.pisPasepAliquotaValorRecolherField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string relacaoCompradorVendedor {
            get {
                return this.relacaoCompradorVendedorField;
            }
            set {
                this.relacaoCompradorVendedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string seguroMoedaNegociadaCodigo {
            get {
                return this.seguroMoedaNegociadaCodigoField;
            }
            set {
                this.seguroMoedaNegociadaCodigoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string seguroValorMoedaNegociada {
            get {
                return this.seguroValorMoedaNegociadaField;
            }
            set {
                this.seguroValorMoedaNegociadaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string seguroValorReais {
            get {
                return this.seguroValorReaisField;
            }
            set {
                this.seguroValorReaisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sequencialRetificacao {
            get {
                return this.sequencialRetificacaoField;
            }
            set {
                this.sequencialRetificacaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorMultaARecolher {
            get {
                return this.valorMultaARecolherField;
            }
            set {
                this.valorMultaARecolherField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorMultaARecolherAjustado {
            get {
                return this.valorMultaARecolherAjustadoField;
            }
            set {
                this.valorMultaARecolherAjustadoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorReaisFreteInternacional {
            get {
                return this.valorReaisFreteInternacionalField;
            }
            set {
                this.valorReaisFreteInternacionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorReaisSeguroInternacional {
            get {
                return this.valorReaisSeguroInternacionalField;
            }
            set {
                this.valorReaisSeguroInternacionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorTotalCondicaoVenda {
            get {
                return this.valorTotalCondicaoVendaField;
            }
            set {
                this.valorTotalCondicaoVendaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vinculoCompradorVendedor {
            get {
                return this.vinculoCompradorVendedorField;
            }
            set {
                this.vinculoCompradorVendedorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destaqueNcm", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ListaDeclaracoesDeclaracaoImportacaoAdicaoDestaqueNcm[] destaqueNcm {
            get {
                return this.destaqueNcmField;
            }
            set {
                this.destaqueNcmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mercadoria", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ListaDeclaracoesDeclaracaoImportacaoAdicaoMercadoria[] mercadoria {
            get {
                return this.mercadoriaField;
            }
            set {
                this.mercadoriaField = value;
            }
        }
    }
}
