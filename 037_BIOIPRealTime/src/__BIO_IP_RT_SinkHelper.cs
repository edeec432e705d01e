/*
 * Relays 50 callbacks, one for each method this class implements from the __BIO_IP_RT interface,
 * to 50 public delegate fields that other code fills in. Each method reads only its own field into
 * a local and, if it is non-null, invokes it synchronously with the arguments unchanged; a null
 * field turns the call into a no-op. No two methods share a field, so subscribing to one callback
 * never affects another, and the class needs no order of calls. The constructor is internal, so
 * only code in the same assembly can create an instance.
 */
namespace BIO_IP_RealTime
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// FHidden marks the type as hidden in the type library. ClassInterfaceType.None means no class
    /// interface is generated, so COM clients can reach the object only through the interfaces it
    /// implements, here __BIO_IP_RT.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __BIO_IP_RT_SinkHelper : __BIO_IP_RT
    {
        
        /// <summary>
        /// Every handler field is public and writable by any code holding the instance. Whatever
        /// delegate a field holds when its method runs is the one called, and storing null silences
        /// that callback. The same holds for each field down to
        /// m_ConcluidoProgramacaoSmartCardDelegate, and each field is read by exactly one method of
        /// the same name without the m_ prefix and Delegate suffix.
        /// </summary>
        public __BIO_IP_RT_ErrorEventHandler m_ErrorDelegate;
        
        public __BIO_IP_RT_ConectadoEventHandler m_ConectadoDelegate;
        
        public __BIO_IP_RT_ConcluidaConfiguracaoEventHandler m_ConcluidaConfiguracaoDelegate;
        
        public __BIO_IP_RT_ConcluidoDataHoraEventHandler m_ConcluidoDataHoraDelegate;
        
        public __BIO_IP_RT_ConcluidoProgramacaoBDCCEventHandler m_ConcluidoProgramacaoBDCCDelegate;
        
        /// <summary>
        /// Read only by ConcluidoStatus, which passes the largest payload in the class, 19
        /// arguments, to this handler.
        /// </summary>
        public __BIO_IP_RT_ConcluidoStatusEventHandler m_ConcluidoStatusDelegate;
        
        public __BIO_IP_RT_EstadoComunicacaoEventHandler m_EstadoComunicacaoDelegate;
        
        public __BIO_IP_RT_ConcluidoStatusComunicacaoEventHandler m_ConcluidoStatusComunicacaoDelegate;
        
        public __BIO_IP_RT_ConsultaCrachaEventHandler m_ConsultaCrachaDelegate;
        
        public __BIO_IP_RT_ConsultaDigitalEventHandler m_ConsultaDigitalDelegate;
        
        public __BIO_IP_RT_ConsultaBDCCEventHandler m_ConsultaBDCCDelegate;
        
        public __BIO_IP_RT_ConcluidoAcessoEventHandler m_ConcluidoAcessoDelegate;
        
        public __BIO_IP_RT_RegistroRecolhidoEventHandler m_RegistroRecolhidoDelegate;
        
        public __BIO_IP_RT_ConcluidaAtivacaoEventHandler m_ConcluidaAtivacaoDelegate;
        
        public __BIO_IP_RT_ConcluidoLiberaUmAcessoEventHandler m_ConcluidoLiberaUmAcessoDelegate;
        
        public __BIO_IP_RT_ConcluidoConfiguraMensagemEventHandler m_ConcluidoConfiguraMensagemDelegate;
        
        public __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEventHandler m_ConcluidoConfiguraMensagemBatchDelegate;
        
        public __BIO_IP_RT_ConcluidoAnulaListaEventHandler m_ConcluidoAnulaListaDelegate;
        
        public __BIO_IP_RT_ConcluidaCargaListaEventHandler m_ConcluidaCargaListaDelegate;
        
        public __BIO_IP_RT_ConcluidoExcluiCrachaListaEventHandler m_ConcluidoExcluiCrachaListaDelegate;
        
        /// <summary>
        /// CarregandoList, CarregandoTemplate, CarregandoFuncao and AnulandoFuncao all deliver the
        /// same trio of a terminal number, a total count and a loaded count, so one method can
        /// serve as the handler for several of these fields if its signature fits each delegate
        /// type.
        /// </summary>
        public __BIO_IP_RT_CarregandoListaEventHandler m_CarregandoListaDelegate;
        
        public __BIO_IP_RT_CarregandoTemplateEventHandler m_CarregandoTemplateDelegate;
        
        public __BIO_IP_RT_ConcluidaCargaTemplateEventHandler m_ConcluidaCargaTemplateDelegate;
        
        public __BIO_IP_RT_ConcluidoAnulaTemplateEventHandler m_ConcluidoAnulaTemplateDelegate;
        
        public __BIO_IP_RT_ConcluidoAnulaListaTemplateEventHandler m_ConcluidoAnulaListaTemplateDelegate;
        
        public __BIO_IP_RT_ConcluidoAnulaSupervisorEventHandler m_ConcluidoAnulaSupervisorDelegate;
        
        public __BIO_IP_RT_ConcluidaCargaSupervisorEventHandler m_ConcluidaCargaSupervisorDelegate;
        
        public __BIO_IP_RT_TemplateSolicitadoEventHandler m_TemplateSolicitadoDelegate;
        
        public __BIO_IP_RT_ConcluidoSolicitarTemplatesEventHandler m_ConcluidoSolicitarTemplatesDelegate;
        
        public __BIO_IP_RT_ConsultaTemplateEventHandler m_ConsultaTemplateDelegate;
        
        public __BIO_IP_RT_TemplateDuplicadoEventHandler m_TemplateDuplicadoDelegate;
        
        public __BIO_IP_RT_EnvioListaCanceladoEventHandler m_EnvioListaCanceladoDelegate;
        
        public __BIO_IP_RT_EnvioTemplateCanceladoEventHandler m_EnvioTemplateCanceladoDelegate;
        
        public __BIO_IP_RT_TemplateInvalidoEventHandler m_TemplateInvalidoDelegate;
        
        public __BIO_IP_RT_ConcluidoConfiguraMensagemParkEventHandler m_ConcluidoConfiguraMensagemParkDelegate;
        
        public __BIO_IP_RT_ConcluidaCargaFuncaoEventHandler m_ConcluidaCargaFuncaoDelegate;
        
        public __BIO_IP_RT_CarregandoFuncaoEventHandler m_CarregandoFuncaoDelegate;
        
        public __BIO_IP_RT_ConcluidaAnulaFuncaoEventHandler m_ConcluidaAnulaFuncaoDelegate;
        
        public __BIO_IP_RT_AnulandoFuncaoEventHandler m_AnulandoFuncaoDelegate;
        
        public __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEventHandler m_ConcluidoEnvioCrachaIndividualDelegate;
        
        public __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEventHandler m_ConcluidoEnvioTemplateIndividualDelegate;
        
        public __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEventHandler m_ConcluidoExcluidoCrachaIndividualDelegate;
        
        public __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEventHandler m_ConcluidoExcluidoTemplateIndividualDelegate;
        
        public __BIO_IP_RT_ConcluidoEnvioConfiguracoesEventHandler m_ConcluidoEnvioConfiguracoesDelegate;
        
        public __BIO_IP_RT_EnvioTemplateIndividualCanceladoEventHandler m_EnvioTemplateIndividualCanceladoDelegate;
        
        public __BIO_IP_RT_ConcluidoAtivarEventHandler m_ConcluidoAtivarDelegate;
        
        public __BIO_IP_RT_ConcluidoDesativarEventHandler m_ConcluidoDesativarDelegate;
        
        public __BIO_IP_RT_ConcluidoColetaBackupEventHandler m_ConcluidoColetaBackupDelegate;
        
        public __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEventHandler m_ConcluidoCriptografiaCartoesBarrasDelegate;
        
        public __BIO_IP_RT_ConcluidoProgramacaoSmartCardEventHandler m_ConcluidoProgramacaoSmartCardDelegate;
        
        /// <summary>
        /// Set to zero by the constructor. No method in this class assigns it again, so any other
        /// value comes from code outside the class.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Starts the object with all 50 handler fields null and the cookie at zero. Until code
        /// outside the class assigns a field, the matching callback does nothing when it is called.
        /// </summary>
        internal __BIO_IP_RT_SinkHelper()
        {
            // Reference fields and ints already default to null and zero. These assignments
            // therefore give the same starting state a bare object would have, and they keep it
            // explicit for every field.
            m_dwCookie = 0;
            m_ErrorDelegate = null;
            m_ConectadoDelegate = null;
            m_ConcluidaConfiguracaoDelegate = null;
            m_ConcluidoDataHoraDelegate = null;
            m_ConcluidoProgramacaoBDCCDelegate = null;
            m_ConcluidoStatusDelegate = null;
            m_EstadoComunicacaoDelegate = null;
            m_ConcluidoStatusComunicacaoDelegate = null;
            m_ConsultaCrachaDelegate = null;
            m_ConsultaDigitalDelegate = null;
            m_ConsultaBDCCDelegate = null;
            m_ConcluidoAcessoDelegate = null;
            m_RegistroRecolhidoDelegate = null;
            m_ConcluidaAtivacaoDelegate = null;
            m_ConcluidoLiberaUmAcessoDelegate = null;
            m_ConcluidoConfiguraMensagemDelegate = null;
            m_ConcluidoConfiguraMensagemBatchDelegate = null;
            m_ConcluidoAnulaListaDelegate = null;
            m_ConcluidaCargaListaDelegate = null;
            m_ConcluidoExcluiCrachaListaDelegate = null;
            m_CarregandoListaDelegate = null;
            m_CarregandoTemplateDelegate = null;
            m_ConcluidaCargaTemplateDelegate = null;
            m_ConcluidoAnulaTemplateDelegate = null;
            m_ConcluidoAnulaListaTemplateDelegate = null;
            m_ConcluidoAnulaSupervisorDelegate = null;
            m_ConcluidaCargaSupervisorDelegate = null;
            m_TemplateSolicitadoDelegate = null;
            m_ConcluidoSolicitarTemplatesDelegate = null;
            m_ConsultaTemplateDelegate = null;
            m_TemplateDuplicadoDelegate = null;
            m_EnvioListaCanceladoDelegate = null;
            m_EnvioTemplateCanceladoDelegate = null;
            m_TemplateInvalidoDelegate = null;
            m_ConcluidoConfiguraMensagemParkDelegate = null;
            m_ConcluidaCargaFuncaoDelegate = null;
            m_CarregandoFuncaoDelegate = null;
            m_ConcluidaAnulaFuncaoDelegate = null;
            m_AnulandoFuncaoDelegate = null;
            m_ConcluidoEnvioCrachaIndividualDelegate = null;
            m_ConcluidoEnvioTemplateIndividualDelegate = null;
            m_ConcluidoExcluidoCrachaIndividualDelegate = null;
            m_ConcluidoExcluidoTemplateIndividualDelegate = null;
            m_ConcluidoEnvioConfiguracoesDelegate = null;
            m_EnvioTemplateIndividualCanceladoDelegate = null;
            m_ConcluidoAtivarDelegate = null;
            m_ConcluidoDesativarDelegate = null;
            m_ConcluidoColetaBackupDelegate = null;
            m_ConcluidoCriptografiaCartoesBarrasDelegate = null;
            m_ConcluidoProgramacaoSmartCardDelegate = null;
        }
        
        /// <summary>
        /// Forwards an error report. The terminal number, the text, the numeric code and the two
        /// TipoComando values reach the handler exactly as received. Nothing here interprets
        /// CodigoErro or compares the two command values.
        /// </summary>
        public void Error(short TerminalNSR, string Erro, int CodigoErro, TipoComando ComandoSolicitado, TipoComando ReenviandoDe)
        {
            // The field is read once into a local. Another thread could set the field to null
            // between the check and the call, but the local still holds the delegate that was
            // checked, so the call cannot hit a null reference. It also means a handler swapped in
            // mid-call is used only on the next callback.
            __BIO_IP_RT_ErrorEventHandler handler = m_ErrorDelegate;
            // A null handler means no subscriber, and the method returns without doing anything.
            // The same guard appears in every method below.
            if ((handler != null))
            {
                // The handler runs on the caller's thread before this method returns. If the
                // delegate is multicast, each target runs in its invocation-list order. An
                // exception from any target is not caught here, so it propagates out to whoever
                // called Error.
                handler(TerminalNSR, Erro, CodigoErro, ComandoSolicitado, ReenviandoDe);
            }
        }
        
        /// <summary>
        /// The only argument is the terminal number. Most callbacks in this class, from
        /// ConcluidaConfiguracao to ConcluidoProgramacaoSmartCard, share this one-argument shape
        /// and differ only in which field they read.
        /// </summary>
        public void Conectado(short TerminalNSR)
        {
            __BIO_IP_RT_ConectadoEventHandler handler = m_ConectadoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidaConfiguracao(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidaConfiguracaoEventHandler handler = m_ConcluidaConfiguracaoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidoDataHora(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoDataHoraEventHandler handler = m_ConcluidoDataHoraDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidoProgramacaoBDCC(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoProgramacaoBDCCEventHandler handler = m_ConcluidoProgramacaoBDCCDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        /// <summary>
        /// Forwards a status snapshot of 19 values. These are the model and version, the total and
        /// free memory, a byte MemoriaCarga, two DateTime values, the last NSR, counts with their
        /// DID strings, and an Eventos argument typed as object.
        /// </summary>
        public void ConcluidoStatus(short TerminalNSR, int TerminalModelo, int TerminalVersao, int MemoriaTotal, int MemoriaLivre, byte MemoriaCarga, System.DateTime DataHoraTerminal, System.DateTime DataHoraObtida, short UltimoNSR, string SoftwareSRDID, short Acessos, string RegistroDID, short Biometrias, string BiometriasDID, short Funcoes, string FuncoesDID, object Eventos, string EventosDID, string EventosOperador)
        {
            __BIO_IP_RT_ConcluidoStatusEventHandler handler = m_ConcluidoStatusDelegate;
            if ((handler != null))
            {
                // The arguments are handed over positionally, so if the delegate type's parameter
                // order ever changes, this call must change with it. Eventos goes through as the
                // same object reference with no cast or copy, and the handler has to find out its
                // runtime type itself.
                handler(TerminalNSR, TerminalModelo, TerminalVersao, MemoriaTotal, MemoriaLivre, MemoriaCarga, DataHoraTerminal, DataHoraObtida, UltimoNSR, SoftwareSRDID, Acessos, RegistroDID, Biometrias, BiometriasDID, Funcoes, FuncoesDID, Eventos, EventosDID, EventosOperador);
            }
        }
        
        /// <summary>
        /// Passes the terminal number together with a bool. No state is kept here, so repeated
        /// calls with the same value reach the handler every time.
        /// </summary>
        public void EstadoComunicacao(short TerminalNSR, bool Conectado)
        {
            __BIO_IP_RT_EstadoComunicacaoEventHandler handler = m_EstadoComunicacaoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Conectado);
            }
        }
        
        /// <summary>
        /// Forwards seven state values (terminal, buffer, template, paper sensor, door, intrusion
        /// and a template count) plus a timestamp. The enum values pass through unchecked, so a
        /// handler can receive any underlying value the caller supplies.
        /// </summary>
        public void ConcluidoStatusComunicacao(short TerminalNSR, EstadoTerminal Terminal, EstadoBuffer Buffer, EstadoTemplate Template, short TemplatesQuantidade, SensorPapel Papel, EstadoPorta Porta, EstadoIntrusao Intrusao, System.DateTime Time)
        {
            __BIO_IP_RT_ConcluidoStatusComunicacaoEventHandler handler = m_ConcluidoStatusComunicacaoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Terminal, Buffer, Template, TemplatesQuantidade, Papel, Porta, Intrusao, Time);
            }
        }
        
        /// <summary>
        /// Unlike ConsultaDigital and ConsultaBDCC, this callback carries a DedoMatch byte and no
        /// Nome string. TimeZoneBitMap is a byte here, whereas TemplateSolicitado carries it as a
        /// short.
        /// </summary>
        public void ConsultaCracha(short TerminalNSR, string Cracha, TipoConsulta Consulta, TipoRegistro RegistroTipo, byte TimeZoneBitMap, byte DedoMatch, System.DateTime Time)
        {
            __BIO_IP_RT_ConsultaCrachaEventHandler handler = m_ConsultaCrachaDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha, Consulta, RegistroTipo, TimeZoneBitMap, DedoMatch, Time);
            }
        }
        
        /// <summary>
        /// Carries no Cracha argument. The handler receives the consultation kind, the record type,
        /// the time-zone byte, the time and a Nome string, in that order.
        /// </summary>
        public void ConsultaDigital(short TerminalNSR, TipoConsulta Consulta, TipoRegistro RegistroTipo, byte TimeZoneBitMap, System.DateTime Time, string Nome)
        {
            __BIO_IP_RT_ConsultaDigitalEventHandler handler = m_ConsultaDigitalDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Consulta, RegistroTipo, TimeZoneBitMap, Time, Nome);
            }
        }
        
        /// <summary>
        /// Has the same arguments as ConsultaCracha except that DedoMatch is replaced by a trailing
        /// Nome string. Handlers written for one delegate type cannot be stored in the other field.
        /// </summary>
        public void ConsultaBDCC(short TerminalNSR, string Cracha, TipoConsulta Consulta, TipoRegistro RegistroTipo, byte TimeZoneBitMap, System.DateTime Time, string Nome)
        {
            __BIO_IP_RT_ConsultaBDCCEventHandler handler = m_ConsultaBDCCDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha, Consulta, RegistroTipo, TimeZoneBitMap, Time, Nome);
            }
        }
        
        /// <summary>
        /// Passes the record type and the access type as two separate enums, along with the badge
        /// string, the time-zone byte and the time.
        /// </summary>
        public void ConcluidoAcesso(short TerminalNSR, string Cracha, TipoRegistro RegistroTipo, TipoAcesso TipoAcesso, byte TimeZoneBitMap, System.DateTime Time)
        {
            __BIO_IP_RT_ConcluidoAcessoEventHandler handler = m_ConcluidoAcessoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha, RegistroTipo, TipoAcesso, TimeZoneBitMap, Time);
            }
        }
        
        /// <summary>
        /// Forwards one collected record made of four strings, a TipoRegistro and a bool
        /// SelecionadoParaRecolher. Any of the strings may be null or empty as received, because
        /// nothing is checked here.
        /// </summary>
        public void RegistroRecolhido(short TerminalNSR, string Cracha, string Placa, string ArquivoTemplate, TipoRegistro TipoRegistro, string Operador, bool SelecionadoParaRecolher)
        {
            __BIO_IP_RT_RegistroRecolhidoEventHandler handler = m_RegistroRecolhidoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha, Placa, ArquivoTemplate, TipoRegistro, Operador, SelecionadoParaRecolher);
            }
        }
        
        public void ConcluidaAtivacao(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidaAtivacaoEventHandler handler = m_ConcluidaAtivacaoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidoLiberaUmAcesso(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoLiberaUmAcessoEventHandler handler = m_ConcluidoLiberaUmAcessoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidoConfiguraMensagem(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoConfiguraMensagemEventHandler handler = m_ConcluidoConfiguraMensagemDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidoConfiguraMensagemBatch(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEventHandler handler = m_ConcluidoConfiguraMensagemBatchDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidoAnulaLista(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoAnulaListaEventHandler handler = m_ConcluidoAnulaListaDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }

        public void ConcluidaCargaLista(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidaCargaListaEventHandler handler = m_ConcluidaCargaListaDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }

        public void ConcluidoExcluiCrachaLista(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoExcluiCrachaListaEventHandler handler = m_ConcluidoExcluiCrachaListaDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }

        /// <summary>
        /// Progress callback. Neither count is validated, so a handler that derives a fraction has
        /// to allow for a total of zero. For example, 25 loaded of 200 gives 12.5 percent, but 0 of
        /// 0 would divide by zero.
        /// </summary>
        public void CarregandoLista(short TerminalNSR, int ListaRegistrosTotal, int ListaRegistrosCarregados)
        {
            __BIO_IP_RT_CarregandoListaEventHandler handler = m_CarregandoListaDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, ListaRegistrosTotal, ListaRegistrosCarregados);
            }
        }

        /// <summary>
        /// Has the same shape as CarregandoList and reads its own field, so template progress and
        /// list progress can be observed separately.
        /// </summary>
        public void CarregandoTemplate(short TerminalNSR, int ListaRegistrosTotal, int ListaRegistrosCarregados)
        {
            __BIO_IP_RT_CarregandoTemplateEventHandler handler = m_CarregandoTemplateDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, ListaRegistrosTotal, ListaRegistrosCarregados);
            }
        }
        
        public void ConcluidaCargaTemplate(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidaCargaTemplateEventHandler handler = m_ConcluidaCargaTemplateDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidoAnulaTemplate(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoAnulaTemplateEventHandler handler = m_ConcluidoAnulaTemplateDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidoAnulaListaTemplate(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoAnulaListaTemplateEventHandler handler = m_ConcluidoAnulaListaTemplateDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidoAnulaSupervisor(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoAnulaSupervisorEventHandler handler = m_ConcluidoAnulaSupervisorDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidaCargaSupervisor(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidaCargaSupervisorEventHandler handler = m_ConcluidaCargaSupervisorDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        /// <summary>
        /// The signature mixes shorts and strings: TemplateStatus, Dedo, Status, TimeZoneBitMap and
        /// PapelAvisos are all short. DummyFieldUseOnly is forwarded like any other argument.
        /// </summary>
        public void TemplateSolicitado(short TerminalNSR, short TemplateStatus, short Dedo, short Status, string Cracha, short TimeZoneBitMap, short PapelAvisos, string NomeResultado, string DummyFieldUseOnly)
        {
            __BIO_IP_RT_TemplateSolicitadoEventHandler handler = m_TemplateSolicitadoDelegate;
            if ((handler != null))
            {
                // All nine values reach the handler in declaration order. Because four of them are
                // short, swapping any two in the delegate type would still compile, so their order
                // has to be checked by reading.
                handler(TerminalNSR, TemplateStatus, Dedo, Status, Cracha, TimeZoneBitMap, PapelAvisos, NomeResultado, DummyFieldUseOnly);
            }
        }
        
        public void ConcluidoSolicitarTemplates(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoSolicitarTemplatesEventHandler handler = m_ConcluidoSolicitarTemplatesDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        /// <summary>
        /// Passes only the terminal number and a badge string. TemplateInvalido below has the same
        /// shape but reads a different field.
        /// </summary>
        public void ConsultaTemplate(short TerminalNSR, string Cracha)
        {
            __BIO_IP_RT_ConsultaTemplateEventHandler handler = m_ConsultaTemplateDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha);
            }
        }
        
        /// <summary>
        /// Forwards two strings, CampoCracha and CampoCPF, untouched. Either may arrive null or
        /// empty.
        /// </summary>
        public void TemplateDuplicado(short TerminalNSR, string CampoCracha, string CampoCPF)
        {
            __BIO_IP_RT_TemplateDuplicadoEventHandler handler = m_TemplateDuplicadoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, CampoCracha, CampoCPF);
            }
        }
        
        public void EnvioListaCancelado(short TerminalNSR)
        {
            __BIO_IP_RT_EnvioListaCanceladoEventHandler handler = m_EnvioListaCanceladoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void EnvioTemplateCancelado(short TerminalNSR)
        {
            __BIO_IP_RT_EnvioTemplateCanceladoEventHandler handler = m_EnvioTemplateCanceladoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }

        public void TemplateInvalido(short TerminalNSR, string Cracha)
        {
            __BIO_IP_RT_TemplateInvalidoEventHandler handler = m_TemplateInvalidoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha);
            }
        }
        
        public void ConcluidoConfiguraMensagemPark(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoConfiguraMensagemParkEventHandler handler = m_ConcluidoConfiguraMensagemParkDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        public void ConcluidaCargaFuncao(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidaCargaFuncaoEventHandler handler = m_ConcluidaCargaFuncaoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }

        /// <summary>
        /// Progress for CargaFuncao. The same zero-total care as in CarregandoList applies, since
        /// the counts pass through unchecked.
        /// </summary>
        public void CarregandoFuncao(short TerminalNSR, int ListaRegistrosTotal, int ListaRegistrosCarregados)
        {
            __BIO_IP_RT_CarregandoFuncaoEventHandler handler = m_CarregandoFuncaoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, ListaRegistrosTotal, ListaRegistrosCarregados);
            }
        }

        public void ConcluidaAnulaFuncao(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidaAnulaFuncaoEventHandler handler = m_ConcluidaAnulaFuncaoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }

        /// <summary>
        /// Has the same three-argument progress shape as CarregandoFuncao but reads
        /// m_AnulandoFuncaoDelegate. A handler meant for both has to be stored in both fields.
        /// </summary>
        public void AnulandoFuncao(short TerminalNSR, int ListaRegistrosTotal, int ListaRegistrosCarregados)
        {
            __BIO_IP_RT_AnulandoFuncaoEventHandler handler = m_AnulandoFuncaoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, ListaRegistrosTotal, ListaRegistrosCarregados);
            }
        }
        
        /// <summary>
        /// First of four callbacks that each pass a terminal number, a badge string and a bool
        /// Status. A false Status still reaches the handler, because this class forwards it and
        /// does not treat it as an error.
        /// </summary>
        public void ConcluidoEnvioCrachaIndividual(short TerminalNSR, string Cracha, bool Status)
        {
            __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEventHandler handler = m_ConcluidoEnvioCrachaIndividualDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha, Status);
            }
        }
        
        public void ConcluidoEnvioTemplateIndividual(short TerminalNSR, string Cracha, bool Status)
        {
            __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEventHandler handler = m_ConcluidoEnvioTemplateIndividualDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha, Status);
            }
        }
        
        public void ConcluidoExcluidoCrachaIndividual(short TerminalNSR, string Cracha, bool Status)
        {
            __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEventHandler handler = m_ConcluidoExcluidoCrachaIndividualDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha, Status);
            }
        }
        
        public void ConcluidoExcluidoTemplateIndividual(short TerminalNSR, string Cracha, bool Status)
        {
            __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEventHandler handler = m_ConcluidoExcluidoTemplateIndividualDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Cracha, Status);
            }
        }
        
        /// <summary>
        /// Passes a bool Status without a badge. Unlike the individual-badge callbacks, it is
        /// reported per terminal only.
        /// </summary>
        public void ConcluidoEnvioConfiguracoes(short TerminalNSR, bool Status)
        {
            __BIO_IP_RT_ConcluidoEnvioConfiguracoesEventHandler handler = m_ConcluidoEnvioConfiguracoesDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Status);
            }
        }
        
        public void EnvioTemplateIndividualCancelado(short TerminalNSR)
        {
            __BIO_IP_RT_EnvioTemplateIndividualCanceladoEventHandler handler = m_EnvioTemplateIndividualCanceladoDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
        
        /// <summary>
        /// Carries an Inclusive flag, as ConcluidoDesativar does. The two methods read different
        /// fields, so one of them can be handled while the other is ignored.
        /// </summary>
        public void ConcluidoAtivar(short TerminalNSR, bool Inclusive)
        {
            __BIO_IP_RT_ConcluidoAtivarEventHandler handler = m_ConcluidoAtivarDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Inclusive);
            }
        }
        
        public void ConcluidoDesativar(short TerminalNSR, bool Inclusive)
        {
            __BIO_IP_RT_ConcluidoDesativarEventHandler handler = m_ConcluidoDesativarDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Inclusive);
            }
        }
        
        /// <summary>
        /// The Finalizado flag is forwarded as-is. This class keeps no count of calls, so if a
        /// handler waits for the true value it must track the earlier calls itself.
        /// </summary>
        public void ConcluidoColetaBackup(short TerminalNSR, bool Finalizado)
        {
            __BIO_IP_RT_ConcluidoColetaBackupEventHandler handler = m_ConcluidoColetaBackupDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Finalizado);
            }
        }

        /// <summary>
        /// Passes a bool Status after the terminal number. The handler alone decides what a false
        /// value means.
        /// </summary>
        public void ConcluidoCriptografiaCartoesBarras(short TerminalNSR, bool Status)
        {
            __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEventHandler handler = m_ConcluidoCriptografiaCartoesBarrasDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR, Status);
            }
        }

        /// <summary>
        /// The last of the 50 callbacks and another one-argument relay. With no handler stored, a
        /// call here returns immediately and has no side effects.
        /// </summary>
        public void ConcluidoProgramacaoSmartCard(short TerminalNSR)
        {
            __BIO_IP_RT_ConcluidoProgramacaoSmartCardEventHandler handler = m_ConcluidoProgramacaoSmartCardDelegate;
            if ((handler != null))
            {
                handler(TerminalNSR);
            }
        }
    }
}
