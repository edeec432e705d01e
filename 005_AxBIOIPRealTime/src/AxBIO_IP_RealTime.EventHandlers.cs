namespace AxBIO_IP_RealTime {

    // Event delegates of the ActiveX wrapper: each hands the control as sender and the matching
    // __BIO_IP_RT_*Event object with the callback values.
    public delegate void __BIO_IP_RT_ErrorEventHandler(object sender, __BIO_IP_RT_ErrorEvent e);

    /// <summary>
    /// Each delegate name must stay paired with the event class of the same stem. Subscribers bind
    /// by this exact signature, so renaming either side breaks every attached handler.
    /// </summary>
    public delegate void __BIO_IP_RT_ConectadoEventHandler(object sender, __BIO_IP_RT_ConectadoEvent e);

    public delegate void __BIO_IP_RT_ConcluidaConfiguracaoEventHandler(object sender, __BIO_IP_RT_ConcluidaConfiguracaoEvent e);

    public delegate void __BIO_IP_RT_ConcluidoDataHoraEventHandler(object sender, __BIO_IP_RT_ConcluidoDataHoraEvent e);

    public delegate void __BIO_IP_RT_ConcluidoProgramacaoBDCCEventHandler(object sender, __BIO_IP_RT_ConcluidoProgramacaoBDCCEvent e);

    public delegate void __BIO_IP_RT_ConcluidoStatusEventHandler(object sender, __BIO_IP_RT_ConcluidoStatusEvent e);

    public delegate void __BIO_IP_RT_EstadoComunicacaoEventHandler(object sender, __BIO_IP_RT_EstadoComunicacaoEvent e);

    public delegate void __BIO_IP_RT_ConcluidoStatusComunicacaoEventHandler(object sender, __BIO_IP_RT_ConcluidoStatusComunicacaoEvent e);

    public delegate void __BIO_IP_RT_ConsultaCrachaEventHandler(object sender, __BIO_IP_RT_ConsultaCrachaEvent e);

    public delegate void __BIO_IP_RT_ConsultaDigitalEventHandler(object sender, __BIO_IP_RT_ConsultaDigitalEvent e);

    public delegate void __BIO_IP_RT_ConsultaBDCCEventHandler(object sender, __BIO_IP_RT_ConsultaBDCCEvent e);

    public delegate void __BIO_IP_RT_ConcluidoAcessoEventHandler(object sender, __BIO_IP_RT_ConcluidoAcessoEvent e);

    public delegate void __BIO_IP_RT_RegistroRecolhidoEventHandler(object sender, __BIO_IP_RT_RegistroRecolhidoEvent e);

    public delegate void __BIO_IP_RT_ConcluidaAtivacaoEventHandler(object sender, __BIO_IP_RT_ConcluidaAtivacaoEvent e);

    public delegate void __BIO_IP_RT_ConcluidoLiberaUmAcessoEventHandler(object sender, __BIO_IP_RT_ConcluidoLiberaUmAcessoEvent e);

    public delegate void __BIO_IP_RT_ConcluidoConfiguraMensagemEventHandler(object sender, __BIO_IP_RT_ConcluidoConfiguraMensagemEvent e);

    public delegate void __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEventHandler(object sender, __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEvent e);

    public delegate void __BIO_IP_RT_ConcluidoAnulaListaEventHandler(object sender, __BIO_IP_RT_ConcluidoAnulaListaEvent e);

    public delegate void __BIO_IP_RT_ConcluidaCargaListaEventHandler(object sender, __BIO_IP_RT_ConcluidaCargaListaEvent e);

    public delegate void __BIO_IP_RT_ConcluidoExcluiCrachaListaEventHandler(object sender, __BIO_IP_RT_ConcluidoExcluiCrachaListaEvent e);

    public delegate void __BIO_IP_RT_CarregandoListaEventHandler(object sender, __BIO_IP_RT_CarregandoListaEvent e);

    public delegate void __BIO_IP_RT_CarregandoTemplateEventHandler(object sender, __BIO_IP_RT_CarregandoTemplateEvent e);

    public delegate void __BIO_IP_RT_ConcluidaCargaTemplateEventHandler(object sender, __BIO_IP_RT_ConcluidaCargaTemplateEvent e);

    public delegate void __BIO_IP_RT_ConcluidoAnulaTemplateEventHandler(object sender, __BIO_IP_RT_ConcluidoAnulaTemplateEvent e);

    public delegate void __BIO_IP_RT_ConcluidoAnulaListaTemplateEventHandler(object sender, __BIO_IP_RT_ConcluidoAnulaListaTemplateEvent e);

    public delegate void __BIO_IP_RT_ConcluidoAnulaSupervisorEventHandler(object sender, __BIO_IP_RT_ConcluidoAnulaSupervisorEvent e);

    public delegate void __BIO_IP_RT_ConcluidaCargaSupervisorEventHandler(object sender, __BIO_IP_RT_ConcluidaCargaSupervisorEvent e);

    public delegate void __BIO_IP_RT_TemplateSolicitadoEventHandler(object sender, __BIO_IP_RT_TemplateSolicitadoEvent e);

    public delegate void __BIO_IP_RT_ConcluidoSolicitarTemplatesEventHandler(object sender, __BIO_IP_RT_ConcluidoSolicitarTemplatesEvent e);

    public delegate void __BIO_IP_RT_ConsultaTemplateEventHandler(object sender, __BIO_IP_RT_ConsultaTemplateEvent e);

    /// <summary>
    /// TemplateDuplicado and TemplateInvalido have their own delegates, distinct from the
    /// Concluido* ones, so they are not seen by a handler attached only to those.
    /// </summary>
    public delegate void __BIO_IP_RT_TemplateDuplicadoEventHandler(object sender, __BIO_IP_RT_TemplateDuplicadoEvent e);

    public delegate void __BIO_IP_RT_EnvioListaCanceladoEventHandler(object sender, __BIO_IP_RT_EnvioListaCanceladoEvent e);

    public delegate void __BIO_IP_RT_EnvioTemplateCanceladoEventHandler(object sender, __BIO_IP_RT_EnvioTemplateCanceladoEvent e);

    public delegate void __BIO_IP_RT_TemplateInvalidoEventHandler(object sender, __BIO_IP_RT_TemplateInvalidoEvent e);

    public delegate void __BIO_IP_RT_ConcluidoConfiguraMensagemParkEventHandler(object sender, __BIO_IP_RT_ConcluidoConfiguraMensagemParkEvent e);

    public delegate void __BIO_IP_RT_ConcluidaCargaFuncaoEventHandler(object sender, __BIO_IP_RT_ConcluidaCargaFuncaoEvent e);

    public delegate void __BIO_IP_RT_CarregandoFuncaoEventHandler(object sender, __BIO_IP_RT_CarregandoFuncaoEvent e);

    public delegate void __BIO_IP_RT_ConcluidaAnulaFuncaoEventHandler(object sender, __BIO_IP_RT_ConcluidaAnulaFuncaoEvent e);

    public delegate void __BIO_IP_RT_AnulandoFuncaoEventHandler(object sender, __BIO_IP_RT_AnulandoFuncaoEvent e);

    public delegate void __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEventHandler(object sender, __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEvent e);

    public delegate void __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEventHandler(object sender, __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEvent e);

    public delegate void __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEventHandler(object sender, __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEvent e);

    public delegate void __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEventHandler(object sender, __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEvent e);

    public delegate void __BIO_IP_RT_ConcluidoEnvioConfiguracoesEventHandler(object sender, __BIO_IP_RT_ConcluidoEnvioConfiguracoesEvent e);

    /// <summary>
    /// The individual template cancellation has its own delegate, separate from
    /// EnvioTemplateCancelado; each event needs its own handler.
    /// </summary>
    public delegate void __BIO_IP_RT_EnvioTemplateIndividualCanceladoEventHandler(object sender, __BIO_IP_RT_EnvioTemplateIndividualCanceladoEvent e);

    public delegate void __BIO_IP_RT_ConcluidoAtivarEventHandler(object sender, __BIO_IP_RT_ConcluidoAtivarEvent e);

    public delegate void __BIO_IP_RT_ConcluidoDesativarEventHandler(object sender, __BIO_IP_RT_ConcluidoDesativarEvent e);

    public delegate void __BIO_IP_RT_ConcluidoColetaBackupEventHandler(object sender, __BIO_IP_RT_ConcluidoColetaBackupEvent e);

    public delegate void __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEventHandler(object sender, __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEvent e);

    public delegate void __BIO_IP_RT_ConcluidoProgramacaoSmartCardEventHandler(object sender, __BIO_IP_RT_ConcluidoProgramacaoSmartCardEvent e);
}
