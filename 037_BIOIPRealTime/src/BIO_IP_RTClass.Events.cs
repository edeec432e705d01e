namespace BIO_IP_RealTime
{
    /// <summary>
    /// The events of __BIO_IP_RT_Event on the coclass; like its methods, they are supplied by the
    /// runtime for the COM object.
    /// </summary>
    public partial class BIO_IP_RTClass
    {
        /// <summary>
        /// Extern events have no managed add or remove body. The runtime supplies subscribing and
        /// unsubscribing for the COM object, so no managed handler list is kept here. Each event
        /// matches the member of __BIO_IP_RT_Event with the same name and delegate type, and keeps
        /// that member's order. A rename or a delegate change here breaks that match unless the
        /// interface changes too.
        /// </summary>
        public virtual extern event __BIO_IP_RT_ErrorEventHandler Error;
        public virtual extern event __BIO_IP_RT_ConectadoEventHandler Conectado;
        public virtual extern event __BIO_IP_RT_ConcluidaConfiguracaoEventHandler ConcluidaConfiguracao;
        public virtual extern event __BIO_IP_RT_ConcluidoDataHoraEventHandler ConcluidoDataHora;
        public virtual extern event __BIO_IP_RT_ConcluidoProgramacaoBDCCEventHandler ConcluidoProgramacaoBDCC;
        /// <summary>
        /// The handler receives the full status argument list of
        /// __BIO_IP_RT_ConcluidoStatusEventHandler. Date and time come as two separate DateTime
        /// values.
        /// </summary>
        public virtual extern event __BIO_IP_RT_ConcluidoStatusEventHandler ConcluidoStatus;
        public virtual extern event __BIO_IP_RT_EstadoComunicacaoEventHandler EstadoComunicacao;
        public virtual extern event __BIO_IP_RT_ConcluidoStatusComunicacaoEventHandler ConcluidoStatusComunicacao;
        public virtual extern event __BIO_IP_RT_ConsultaCrachaEventHandler ConsultaCracha;
        public virtual extern event __BIO_IP_RT_ConsultaDigitalEventHandler ConsultaDigital;
        /// <summary>
        /// ConsultaBDCC delivers Data_Hora as one DateTime, unlike RegistroRecolhido.
        /// </summary>
        public virtual extern event __BIO_IP_RT_ConsultaBDCCEventHandler ConsultaBDCC;
        public virtual extern event __BIO_IP_RT_ConcluidoAcessoEventHandler ConcluidoAcesso;
        /// <summary>
        /// RegistroRecolhido delivers data and Hora as strings and adds a Registro_OK flag to each
        /// record.
        /// </summary>
        public virtual extern event __BIO_IP_RT_RegistroRecolhidoEventHandler RegistroRecolhido;
        public virtual extern event __BIO_IP_RT_ConcluidaAtivacaoEventHandler ConcluidaAtivacao;
        public virtual extern event __BIO_IP_RT_ConcluidoLiberaUmAcessoEventHandler ConcluidoLiberaUmAcesso;
        public virtual extern event __BIO_IP_RT_ConcluidoConfiguraMensagemEventHandler ConcluidoConfiguraMensagem;
        public virtual extern event __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEventHandler ConcluidoConfiguraMensagemBatch;
        public virtual extern event __BIO_IP_RT_ConcluidoAnulaListaEventHandler ConcluidoAnulaLista;
        public virtual extern event __BIO_IP_RT_ConcluidaCargaListaEventHandler ConcluidaCargaLista;
        public virtual extern event __BIO_IP_RT_ConcluidoExcluiCrachaListaEventHandler ConcluidoExcluiCrachaLista;
        public virtual extern event __BIO_IP_RT_CarregandoListaEventHandler CarregandoLista;
        public virtual extern event __BIO_IP_RT_CarregandoTemplateEventHandler CarregandoTemplate;
        public virtual extern event __BIO_IP_RT_ConcluidaCargaTemplateEventHandler ConcluidaCargaTemplate;
        public virtual extern event __BIO_IP_RT_ConcluidoAnulaTemplateEventHandler ConcluidoAnulaTemplate;
        public virtual extern event __BIO_IP_RT_ConcluidoAnulaListaTemplateEventHandler ConcluidoAnulaListaTemplate;
        public virtual extern event __BIO_IP_RT_ConcluidoAnulaSupervisorEventHandler ConcluidoAnulaSupervisor;
        public virtual extern event __BIO_IP_RT_ConcluidaCargaSupervisorEventHandler ConcluidaCargaSupervisor;
        /// <summary>
        /// TemplateSolicitado delivers Quantidade_Pacotes, Numero_Pacote, Contador_Pacotes and
        /// Total_Pacotes with each Template and Template_Sensor4.
        /// </summary>
        public virtual extern event __BIO_IP_RT_TemplateSolicitadoEventHandler TemplateSolicitado;
        public virtual extern event __BIO_IP_RT_ConcluidoSolicitarTemplatesEventHandler ConcluidoSolicitarTemplates;
        public virtual extern event __BIO_IP_RT_ConsultaTemplateEventHandler ConsultaTemplate;
        public virtual extern event __BIO_IP_RT_TemplateDuplicadoEventHandler TemplateDuplicado;
        public virtual extern event __BIO_IP_RT_EnvioListaCanceladoEventHandler EnvioListaCancelado;
        public virtual extern event __BIO_IP_RT_EnvioTemplateCanceladoEventHandler EnvioTemplateCancelado;
        public virtual extern event __BIO_IP_RT_TemplateInvalidoEventHandler TemplateInvalido;
        public virtual extern event __BIO_IP_RT_ConcluidoConfiguraMensagemParkEventHandler ConcluidoConfiguraMensagemPark;
        public virtual extern event __BIO_IP_RT_ConcluidaCargaFuncaoEventHandler ConcluidaCargaFuncao;
        public virtual extern event __BIO_IP_RT_CarregandoFuncaoEventHandler CarregandoFuncao;
        public virtual extern event __BIO_IP_RT_ConcluidaAnulaFuncaoEventHandler ConcluidaAnulaFuncao;
        public virtual extern event __BIO_IP_RT_AnulandoFuncaoEventHandler AnulandoFuncao;
        /// <summary>
        /// These four events each report one Numero_Cracha together with its Lbo_HouveErro flag.
        /// </summary>
        public virtual extern event __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEventHandler ConcluidoEnvioCrachaIndividual;
        public virtual extern event __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEventHandler ConcluidoEnvioTemplateIndividual;
        public virtual extern event __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEventHandler ConcluidoExcluidoCrachaIndividual;
        public virtual extern event __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEventHandler ConcluidoExcluidoTemplateIndividual;
        public virtual extern event __BIO_IP_RT_ConcluidoEnvioConfiguracoesEventHandler ConcluidoEnvioConfiguracoes;
        public virtual extern event __BIO_IP_RT_EnvioTemplateIndividualCanceladoEventHandler EnvioTemplateIndividualCancelado;
        public virtual extern event __BIO_IP_RT_ConcluidoAtivarEventHandler ConcluidoAtivar;
        public virtual extern event __BIO_IP_RT_ConcluidoDesativarEventHandler ConcluidoDesativar;
        public virtual extern event __BIO_IP_RT_ConcluidoColetaBackupEventHandler ConcluidoColetaBackup;
        public virtual extern event __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEventHandler ConcluidoCriptografiaCartoesBarras;
        public virtual extern event __BIO_IP_RT_ConcluidoProgramacaoSmartCardEventHandler ConcluidoProgramacaoSmartCard;
    }
}
