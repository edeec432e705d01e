namespace BIO_IP_RealTime
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Managed event view of the __BIO_IP_RT source interface: one event per callback, each typed
    /// with the matching __BIO_IP_RT_*EventHandler delegate.
    /// </summary>
    [ComVisible(false)]
    public interface __BIO_IP_RT_Event
    {
        /// <summary>
        /// The interface is hidden from COM and serves managed subscribers only. Its events keep
        /// the names, delegate types and order of the extern events on BIO_IP_RTClass, so a change
        /// made here must be made there as well.
        /// </summary>
        event __BIO_IP_RT_ErrorEventHandler Error;
        event __BIO_IP_RT_ConectadoEventHandler Conectado;
        event __BIO_IP_RT_ConcluidaConfiguracaoEventHandler ConcluidaConfiguracao;
        event __BIO_IP_RT_ConcluidoDataHoraEventHandler ConcluidoDataHora;
        event __BIO_IP_RT_ConcluidoProgramacaoBDCCEventHandler ConcluidoProgramacaoBDCC;
        event __BIO_IP_RT_ConcluidoStatusEventHandler ConcluidoStatus;
        event __BIO_IP_RT_EstadoComunicacaoEventHandler EstadoComunicacao;
        event __BIO_IP_RT_ConcluidoStatusComunicacaoEventHandler ConcluidoStatusComunicacao;
        event __BIO_IP_RT_ConsultaCrachaEventHandler ConsultaCracha;
        event __BIO_IP_RT_ConsultaDigitalEventHandler ConsultaDigital;
        event __BIO_IP_RT_ConsultaBDCCEventHandler ConsultaBDCC;
        event __BIO_IP_RT_ConcluidoAcessoEventHandler ConcluidoAcesso;
        event __BIO_IP_RT_RegistroRecolhidoEventHandler RegistroRecolhido;
        event __BIO_IP_RT_ConcluidaAtivacaoEventHandler ConcluidaAtivacao;
        event __BIO_IP_RT_ConcluidoLiberaUmAcessoEventHandler ConcluidoLiberaUmAcesso;
        event __BIO_IP_RT_ConcluidoConfiguraMensagemEventHandler ConcluidoConfiguraMensagem;
        event __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEventHandler ConcluidoConfiguraMensagemBatch;
        event __BIO_IP_RT_ConcluidoAnulaListaEventHandler ConcluidoAnulaLista;
        event __BIO_IP_RT_ConcluidaCargaListaEventHandler ConcluidaCargaLista;
        event __BIO_IP_RT_ConcluidoExcluiCrachaListaEventHandler ConcluidoExcluiCrachaLista;
        event __BIO_IP_RT_CarregandoListaEventHandler CarregandoLista;
        event __BIO_IP_RT_CarregandoTemplateEventHandler CarregandoTemplate;
        event __BIO_IP_RT_ConcluidaCargaTemplateEventHandler ConcluidaCargaTemplate;
        event __BIO_IP_RT_ConcluidoAnulaTemplateEventHandler ConcluidoAnulaTemplate;
        event __BIO_IP_RT_ConcluidoAnulaListaTemplateEventHandler ConcluidoAnulaListaTemplate;
        event __BIO_IP_RT_ConcluidoAnulaSupervisorEventHandler ConcluidoAnulaSupervisor;
        event __BIO_IP_RT_ConcluidaCargaSupervisorEventHandler ConcluidaCargaSupervisor;
        /// <summary>
        /// Each TemplateSolicitado call carries packet numbers and counts besides the template
        /// strings. A handler gets those values as arguments and has no other source for them.
        /// </summary>
        event __BIO_IP_RT_TemplateSolicitadoEventHandler TemplateSolicitado;
        event __BIO_IP_RT_ConcluidoSolicitarTemplatesEventHandler ConcluidoSolicitarTemplates;
        event __BIO_IP_RT_ConsultaTemplateEventHandler ConsultaTemplate;
        /// <summary>
        /// TemplateDuplicado names two credentials, Numero_Cracha_Existente and
        /// Numero_Cracha_Duplicado, in that order.
        /// </summary>
        event __BIO_IP_RT_TemplateDuplicadoEventHandler TemplateDuplicado;
        event __BIO_IP_RT_EnvioListaCanceladoEventHandler EnvioListaCancelado;
        event __BIO_IP_RT_EnvioTemplateCanceladoEventHandler EnvioTemplateCancelado;
        event __BIO_IP_RT_TemplateInvalidoEventHandler TemplateInvalido;
        event __BIO_IP_RT_ConcluidoConfiguraMensagemParkEventHandler ConcluidoConfiguraMensagemPark;
        event __BIO_IP_RT_ConcluidaCargaFuncaoEventHandler ConcluidaCargaFuncao;
        event __BIO_IP_RT_CarregandoFuncaoEventHandler CarregandoFuncao;
        event __BIO_IP_RT_ConcluidaAnulaFuncaoEventHandler ConcluidaAnulaFuncao;
        event __BIO_IP_RT_AnulandoFuncaoEventHandler AnulandoFuncao;
        /// <summary>
        /// The four individual events share one argument shape: Numero_Relogio, Numero_Cracha and
        /// Lbo_HouveErro. Their delegates are still distinct types. One handler method can serve
        /// all four, but each subscription needs its own delegate type.
        /// </summary>
        event __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEventHandler ConcluidoEnvioCrachaIndividual;
        event __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEventHandler ConcluidoEnvioTemplateIndividual;
        event __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEventHandler ConcluidoExcluidoCrachaIndividual;
        event __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEventHandler ConcluidoExcluidoTemplateIndividual;
        event __BIO_IP_RT_ConcluidoEnvioConfiguracoesEventHandler ConcluidoEnvioConfiguracoes;
        event __BIO_IP_RT_EnvioTemplateIndividualCanceladoEventHandler EnvioTemplateIndividualCancelado;
        event __BIO_IP_RT_ConcluidoAtivarEventHandler ConcluidoAtivar;
        event __BIO_IP_RT_ConcluidoDesativarEventHandler ConcluidoDesativar;
        event __BIO_IP_RT_ConcluidoColetaBackupEventHandler ConcluidoColetaBackup;
        event __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEventHandler ConcluidoCriptografiaCartoesBarras;
        event __BIO_IP_RT_ConcluidoProgramacaoSmartCardEventHandler ConcluidoProgramacaoSmartCard;
    }
}
