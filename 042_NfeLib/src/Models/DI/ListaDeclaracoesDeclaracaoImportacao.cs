using System.Xml.Serialization;

namespace NfeLib.Models.DI
{


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ListaDeclaracoesDeclaracaoImportacao
    {

        private string armazenamentoRecintoAduaneiroCodigoField;

        private string armazenamentoRecintoAduaneiroNomeField;

        private string armazenamentoSetorField;

        private string canalSelecaoParametrizadaField;

        private string caracterizacaoOperacaoCodigoTipoField;

        private string caracterizacaoOperacaoDescricaoTipoField;

        private string cargaDataChegadaField;

        private string cargaNumeroAgenteField;

        private string cargaPaisProcedenciaCodigoField;

        private string cargaPaisProcedenciaNomeField;

        private string cargaPesoBrutoField;

        private string cargaPesoLiquidoField;

        private string cargaUrfEntradaCodigoField;

        private string cargaUrfEntradaNomeField;

        private string conhecimentoCargaEmbarqueDataField;

        private string conhecimentoCargaEmbarqueLocalField;

        private string conhecimentoCargaIdField;

        private string conhecimentoCargaIdMasterField;

        private string conhecimentoCargaTipoCodigoField;

        private string conhecimentoCargaTipoNomeField;

        private string conhecimentoCargaUtilizacaoField;

        private string conhecimentoCargaUtilizacaoNomeField;

        private string dataDesembaracoField;

        private string dataRegistroField;

        private string documentoChegadaCargaCodigoTipoField;

        private string documentoChegadaCargaNomeField;

        private string documentoChegadaCargaNumeroField;

        private string freteCollectField;

        private string freteEmTerritorioNacionalField;

        private string freteMoedaNegociadaCodigoField;

        private string freteMoedaNegociadaNomeField;

        private string fretePrepaidField;

        private string freteTotalDolaresField;

        private string freteTotalMoedaField;

        private string freteTotalReaisField;

        private string importadorCodigoTipoField;

        private string importadorCpfRepresentanteLegalField;

        private string importadorEnderecoBairroField;

        private string importadorEnderecoCepField;

        private string importadorEnderecoLogradouroField;

        private string importadorEnderecoMunicipioField;

        private string importadorEnderecoNumeroField;

        private string importadorEnderecoUfField;

        private string importadorNomeField;

        private string importadorNomeRepresentanteLegalField;

        private string importadorNumeroField;

        private string importadorNumeroTelefoneField;

        private string informacaoComplementarField;

        private string localDescargaTotalDolaresField;

        private string localDescargaTotalReaisField;

        private string localEmbarqueTotalDolaresField;

        private string localEmbarqueTotalReaisField;

        private string modalidadeDespachoCodigoField;

        private string modalidadeDespachoNomeField;

        private string numeroDIField;

        private string operacaoFundapField;

        private string seguroMoedaNegociadaCodigoField;

        private string seguroTotalDolaresField;

        private string seguroTotalMoedaNegociadaField;

        private string seguroTotalReaisField;

        private string sequencialRetificacaoField;

        private string situacaoEntregaCargaField;

        private string tipoDeclaracaoCodigoField;

        private string tipoDeclaracaoNomeField;

        private string totalAdicoesField;

        private string urfDespachoCodigoField;

        private string urfDespachoNomeField;

        private string valorTotalMultaARecolherAjustadoField;

        private string viaTransporteCodigoField;

        private string viaTransporteMultimodalField;

        private string viaTransporteNomeField;

        private string viaTransporteNomeTransportadorField;

        private string viaTransportePaisTransportadorCodigoField;

        private string viaTransportePaisTransportadorNomeField;

        private ListaDeclaracoesDeclaracaoImportacaoAdicao[] adicaoField;

        private ListaDeclaracoesDeclaracaoImportacaoArmazem[] armazemField;

        private ListaDeclaracoesDeclaracaoImportacaoDocumentoInstrucaoDespacho[] documentoInstrucaoDespachoField;

        private ListaDeclaracoesDeclaracaoImportacaoEmbalagem[] embalagemField;

        private ListaDeclaracoesDeclaracaoImportacaoIcms[] icmsField;

        private ListaDeclaracoesDeclaracaoImportacaoPagamento[] pagamentoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string armazenamentoRecintoAduaneiroCodigo
        {
            get
            {
                return this.armazenamentoRecintoAduaneiroCodigoField;
            }
            set
            {
                this.armazenamentoRecintoAduaneiroCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string armazenamentoRecintoAduaneiroNome
        {
            get
            {
                return this.armazenamentoRecintoAduaneiroNomeField;
            }
            set
            {
                this.armazenamentoRecintoAduaneiroNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string armazenamentoSetor
        {
            get
            {
                return this.armazenamentoSetorField;
            }
            set
            {
                this.armazenamentoSetorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string canalSelecaoParametrizada
        {
            get
            {
                return this.canalSelecaoParametrizadaField;
            }
            set
            {
                this.canalSelecaoParametrizadaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string caracterizacaoOperacaoCodigoTipo
        {
            get
            {
                return this.caracterizacaoOperacaoCodigoTipoField;
            }
            set
            {
                this.caracterizacaoOperacaoCodigoTipoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string caracterizacaoOperacaoDescricaoTipo
        {
            get
            {
                return this.caracterizacaoOperacaoDescricaoTipoField;
            }
            set
            {
                this.caracterizacaoOperacaoDescricaoTipoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cargaDataChegada
        {
            get
            {
                return this.cargaDataChegadaField;
            }
            set
            {
                this.cargaDataChegadaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cargaNumeroAgente
        {
            get
            {
                return this.cargaNumeroAgenteField;
            }
            set
            {
                this.cargaNumeroAgenteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cargaPaisProcedenciaCodigo
        {
            get
            {
                return this.cargaPaisProcedenciaCodigoField;
            }
            set
            {
                this.cargaPaisProcedenciaCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cargaPaisProcedenciaNome
        {
            get
            {
                return this.cargaPaisProcedenciaNomeField;
            }
            set
            {
                this.cargaPaisProcedenciaNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cargaPesoBruto
        {
            get
            {
                return this.cargaPesoBrutoField;
            }
            set
            {
                this.cargaPesoBrutoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cargaPesoLiquido
        {
            get
            {
                return this.cargaPesoLiquidoField;
            }
            set
            {
                this.cargaPesoLiquidoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cargaUrfEntradaCodigo
        {
            get
            {
                return this.cargaUrfEntradaCodigoField;
            }
            set
            {
                this.cargaUrfEntradaCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cargaUrfEntradaNome
        {
            get
            {
                return this.cargaUrfEntradaNomeField;
            }
            set
            {
                this.cargaUrfEntradaNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conhecimentoCargaEmbarqueData
        {
            get
            {
                return this.conhecimentoCargaEmbarqueDataField;
            }
            set
            {
                this.conhecimentoCargaEmbarqueDataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conhecimentoCargaEmbarqueLocal
        {
            get
            {
                return this.conhecimentoCargaEmbarqueLocalField;
            }
            set
            {
                this.conhecimentoCargaEmbarqueLocalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conhecimentoCargaId
        {
            get
            {
                return this.conhecimentoCargaIdField;
            }
            set
            {
                this.conhecimentoCargaIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conhecimentoCargaIdMaster
        {
            get
            {
                return this.conhecimentoCargaIdMasterField;
            }
            set
            {
                this.conhecimentoCargaIdMasterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conhecimentoCargaTipoCodigo
        {
            get
            {
                return this.conhecimentoCargaTipoCodigoField;
            }
            set
            {
                this.conhecimentoCargaTipoCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conhecimentoCargaTipoNome
        {
            get
            {
                return this.conhecimentoCargaTipoNomeField;
            }
            set
            {
                this.conhecimentoCargaTipoNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conhecimentoCargaUtilizacao
        {
            get
            {
                return this.conhecimentoCargaUtilizacaoField;
            }
            set
            {
                this.conhecimentoCargaUtilizacaoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string conhecimentoCargaUtilizacaoNome
        {
            get
            {
                return this.conhecimentoCargaUtilizacaoNomeField;
            }
            set
            {
                this.conhecimentoCargaUtilizacaoNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dataDesembaraco
        {
            get
            {
                return this.dataDesembaracoField;
            }
            set
            {
                this.dataDesembaracoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dataRegistro
        {
            get
            {
                return this.dataRegistroField;
            }
            set
            {
                this.dataRegistroField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string documentoChegadaCargaCodigoTipo
        {
            get
            {
                return this.documentoChegadaCargaCodigoTipoField;
            }
            set
            {
                this.documentoChegadaCargaCodigoTipoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string documentoChegadaCargaNome
        {
            get
            {
                return this.documentoChegadaCargaNomeField;
            }
            set
            {
                this.documentoChegadaCargaNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string documentoChegadaCargaNumero
        {
            get
            {
                return this.documentoChegadaCargaNumeroField;
            }
            set
            {
                this.documentoChegadaCargaNumeroField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteCollect
        {
            get
            {
                return this.freteCollectField;
            }
            set
            {
                this.freteCollectField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteEmTerritorioNacional
        {
            get
            {
                return this.freteEmTerritorioNacionalField;
            }
            set
            {
                this.freteEmTerritorioNacionalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteMoedaNegociadaCodigo
        {
            get
            {
                return this.freteMoedaNegociadaCodigoField;
            }
            set
            {
                this.freteMoedaNegociadaCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteMoedaNegociadaNome
        {
            get
            {
                return this.freteMoedaNegociadaNomeField;
            }
            set
            {
                this.freteMoedaNegociadaNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fretePrepaid
        {
            get
            {
                return this.fretePrepaidField;
            }
            set
            {
                this.fretePrepaidField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteTotalDolares
        {
            get
            {
                return this.freteTotalDolaresField;
            }
            set
            {
                this.freteTotalDolaresField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteTotalMoeda
        {
            get
            {
                return this.freteTotalMoedaField;
            }
            set
            {
                this.freteTotalMoedaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string freteTotalReais
        {
            get
            {
                return this.freteTotalReaisField;
            }
            set
            {
                this.freteTotalReaisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorCodigoTipo
        {
            get
            {
                return this.importadorCodigoTipoField;
            }
            set
            {
                this.importadorCodigoTipoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorCpfRepresentanteLegal
        {
            get
            {
                return this.importadorCpfRepresentanteLegalField;
            }
            set
            {
                this.importadorCpfRepresentanteLegalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorEnderecoBairro
        {
            get
            {
                return this.importadorEnderecoBairroField;
            }
            set
            {
                this.importadorEnderecoBairroField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorEnderecoCep
        {
            get
            {
                return this.importadorEnderecoCepField;
            }
            set
            {
                this.importadorEnderecoCepField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorEnderecoLogradouro
        {
            get
            {
                return this.importadorEnderecoLogradouroField;
            }
            set
            {
                this.importadorEnderecoLogradouroField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorEnderecoMunicipio
        {
            get
            {
                return this.importadorEnderecoMunicipioField;
            }
            set
            {
                this.importadorEnderecoMunicipioField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorEnderecoNumero
        {
            get
            {
                return this.importadorEnderecoNumeroField;
            }
            set
            {
                this.importadorEnderecoNumeroField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorEnderecoUf
        {
            get
            {
                return this.importadorEnderecoUfField;
            }
            set
            {
                this.importadorEnderecoUfField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorNome
        {
            get
            {
                return this.importadorNomeField;
            }
            set
            {
                this.importadorNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorNomeRepresentanteLegal
        {
            get
            {
                return this.importadorNomeRepresentanteLegalField;
            }
            set
            {
                this.importadorNomeRepresentanteLegalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorNumero
        {
            get
            {
                return this.importadorNumeroField;
            }
            set
            {
                this.importadorNumeroField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string importadorNumeroTelefone
        {
            get
            {
                return this.importadorNumeroTelefoneField;
            }
            set
            {
                this.importadorNumeroTelefoneField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string informacaoComplementar
        {
            get
            {
                return this.informacaoComplementarField;
            }
            set
            {
                this.informacaoComplementarField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string localDescargaTotalDolares
        {
            get
            {
                return this.localDescargaTotalDolaresField;
            }
            set
            {
                this.localDescargaTotalDolaresField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string localDescargaTotalReais
        {
            get
            {
                return this.localDescargaTotalReaisField;
            }
            set
            {
                this.localDescargaTotalReaisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string localEmbarqueTotalDolares
        {
            get
            {
                return this.localEmbarqueTotalDolaresField;
            }
            set
            {
                this.localEmbarqueTotalDolaresField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string localEmbarqueTotalReais
        {
            get
            {
                return this.localEmbarqueTotalReaisField;
            }
            set
            {
                this.localEmbarqueTotalReaisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string modalidadeDespachoCodigo
        {
            get
            {
                return this.modalidadeDespachoCodigoField;
            }
            set
            {
                this.modalidadeDespachoCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string modalidadeDespachoNome
        {
            get
            {
                return this.modalidadeDespachoNomeField;
            }
            set
            {
                this.modalidadeDespachoNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string numeroDI
        {
            get
            {
                return this.numeroDIField;
            }
            set
            {
                this.numeroDIField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string operacaoFundap
        {
            get
            {
                return this.operacaoFundapField;
            }
            set
            {
                this.operacaoFundapField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string seguroMoedaNegociadaCodigo
        {
            get
            {
                return this.seguroMoedaNegociadaCodigoField;
            }
            set
            {
                this.seguroMoedaNegociadaCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string seguroTotalDolares
        {
            get
            {
                return this.seguroTotalDolaresField;
            }
            set
            {
                this.seguroTotalDolaresField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string seguroTotalMoedaNegociada
        {
            get
            {
                return this.seguroTotalMoedaNegociadaField;
            }
            set
            {
                this.seguroTotalMoedaNegociadaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string seguroTotalReais
        {
            get
            {
                return this.seguroTotalReaisField;
            }
            set
            {
                this.seguroTotalReaisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string sequencialRetificacao
        {
            get
            {
                return this.sequencialRetificacaoField;
            }
            set
            {
                this.sequencialRetificacaoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string situacaoEntregaCarga
        {
            get
            {
                return this.situacaoEntregaCargaField;
            }
            set
            {
                this.situacaoEntregaCargaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tipoDeclaracaoCodigo
        {
            get
            {
                return this.tipoDeclaracaoCodigoField;
            }
            set
            {
                this.tipoDeclaracaoCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string tipoDeclaracaoNome
        {
            get
            {
                return this.tipoDeclaracaoNomeField;
            }
            set
            {
                this.tipoDeclaracaoNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string totalAdicoes
        {
            get
            {
                return this.totalAdicoesField;
            }
            set
            {
                this.totalAdicoesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string urfDespachoCodigo
        {
            get
            {
                return this.urfDespachoCodigoField;
            }
            set
            {
                this.urfDespachoCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string urfDespachoNome
        {
            get
            {
                return this.urfDespachoNomeField;
            }
            set
            {
                this.urfDespachoNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string valorTotalMultaARecolherAjustado
        {
            get
            {
                return this.valorTotalMultaARecolherAjustadoField;
            }
            set
            {
                this.valorTotalMultaARecolherAjustadoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string viaTransporteCodigo
        {
            get
            {
                return this.viaTransporteCodigoField;
            }
            set
            {
                this.viaTransporteCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string viaTransporteMultimodal
        {
            get
            {
                return this.viaTransporteMultimodalField;
            }
            set
            {
                this.viaTransporteMultimodalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string viaTransporteNome
        {
            get
            {
                return this.viaTransporteNomeField;
            }
            set
            {
                this.viaTransporteNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string viaTransporteNomeTransportador
        {
            get
            {
                return this.viaTransporteNomeTransportadorField;
            }
            set
            {
                this.viaTransporteNomeTransportadorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string viaTransportePaisTransportadorCodigo
        {
            get
            {
                return this.viaTransportePaisTransportadorCodigoField;
            }
            set
            {
                this.viaTransportePaisTransportadorCodigoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string viaTransportePaisTransportadorNome
        {
            get
            {
                return this.viaTransportePaisTransportadorNomeField;
            }
            set
            {
                this.viaTransportePaisTransportadorNomeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("adicao", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ListaDeclaracoesDeclaracaoImportacaoAdicao[] adicao
        {
            get
            {
                return this.adicaoField;
            }
            set
            {
                this.adicaoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("armazem", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ListaDeclaracoesDeclaracaoImportacaoArmazem[] armazem
        {
            get
            {
                return this.armazemField;
            }
            set
            {
                this.armazemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("documentoInstrucaoDespacho", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ListaDeclaracoesDeclaracaoImportacaoDocumentoInstrucaoDespacho[] documentoInstrucaoDespacho
        {
            get
            {
                return this.documentoInstrucaoDespachoField;
            }
            set
            {
                this.documentoInstrucaoDespachoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("embalagem", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ListaDeclaracoesDeclaracaoImportacaoEmbalagem[] embalagem
        {
            get
            {
                return this.embalagemField;
            }
            set
            {
                this.embalagemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("icms", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ListaDeclaracoesDeclaracaoImportacaoIcms[] icms
        {
            get
            {
                return this.icmsField;
            }
            set
            {
                this.icmsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pagamento", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ListaDeclaracoesDeclaracaoImportacaoPagamento[] pagamento
        {
            get
            {
                return this.pagamentoField;
            }
            set
            {
                this.pagamentoField = value;
            }
        }
    }
}
