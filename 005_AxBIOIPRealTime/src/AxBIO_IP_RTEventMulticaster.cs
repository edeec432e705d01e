/*
 * Receives callbacks through the __BIO_IP_RT interface and forwards each one to the AxBIO_IP_RT
 * instance it was built with. Every interface method follows one pattern. It passes its arguments,
 * in the same order, to a new __BIO_IP_RT_...Event object named after the method. It then calls
 * the matching RaiseOn... method on the parent, with the parent itself as the first argument. The
 * only state is the parent reference set in the constructor, and no data is kept between calls.
 * Nothing here filters, reorders or validates values, so whatever the caller supplies reaches the
 * parent unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BIO_IP_RealTime;

namespace AxBIO_IP_RealTime
{
  /// <summary>
  /// ClassInterfaceType.None keeps COM from generating a class interface, so COM clients reach this
  /// object only through the interfaces it implements, here __BIO_IP_RT. Each method is virtual, so
  /// a subclass can override a single callback to change how it is forwarded without touching the
  /// others.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  public class AxBIO_IP_RTEventMulticaster: __BIO_IP_RT
  {
    /// <summary>
    /// Target of every forwarded callback, and also the first argument of each RaiseOn call, so
    /// handlers receive the parent control rather than this object as the source. It is assigned
    /// once in the constructor and never changed in this class.
    /// </summary>
    private AxBIO_IP_RT parent;

    /// <summary>
    /// Stores the parent without checking it. If null is passed, construction still succeeds, but
    /// the first callback throws NullReferenceException when it calls RaiseOn on the missing
    /// parent.
    /// </summary>
    public AxBIO_IP_RTEventMulticaster(AxBIO_IP_RT parent) 
    {
      this.parent = parent;
    }

    /// <summary>
    /// Two arguments share the TipoComando type. comando_Processando comes before comando_Enviado
    /// in both the signature and the event constructor, and the compiler would not catch the two
    /// being swapped.
    /// </summary>
    public virtual void Error(Int16 numero_Relogio, string descricao, int numero_Erro, BIO_IP_RealTime.TipoComando comando_Processando, BIO_IP_RealTime.TipoComando comando_Enviado)
    {
      __BIO_IP_RT_ErrorEvent e = new __BIO_IP_RT_ErrorEvent(numero_Relogio, descricao, numero_Erro, comando_Processando, comando_Enviado);
      parent.RaiseOnError(parent, e);
    }

    /// <summary>
    /// Callbacks like this one carry only numero_Relogio. A new event object is built on every
    /// call, so handlers never receive an instance reused from an earlier call.
    /// </summary>
    public virtual void Conectado(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConectadoEvent e = new __BIO_IP_RT_ConectadoEvent(numero_Relogio);
      parent.RaiseOnConectado(parent, e);
    }

    public virtual void ConcluidaConfiguracao(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidaConfiguracaoEvent e = new __BIO_IP_RT_ConcluidaConfiguracaoEvent(numero_Relogio);
      parent.RaiseOnConcluidaConfiguracao(parent, e);
    }

    public virtual void ConcluidoDataHora(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoDataHoraEvent e = new __BIO_IP_RT_ConcluidoDataHoraEvent(numero_Relogio);
      parent.RaiseOnConcluidoDataHora(parent, e);
    }

    public virtual void ConcluidoProgramacaoBDCC(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoProgramacaoBDCCEvent e = new __BIO_IP_RT_ConcluidoProgramacaoBDCCEvent(numero_Relogio);
      parent.RaiseOnConcluidoProgramacaoBDCC(parent, e);
    }

    /// <summary>
    /// Passes nineteen values positionally, and several neighbours share a type. The four counts
    /// are all int, data and hora are both DateTime, and each Int16 numero_ value is followed by
    /// its string. Any change to the order here or in the event constructor must be mirrored
    /// exactly, because mismatches among same-typed values still compile. numero_Acesso_Controlado
    /// is typed object, unlike its Int16 siblings, and is forwarded with no conversion.
    /// </summary>
    public virtual void ConcluidoStatus(Int16 numero_Relogio, int quantidade_Registros, int tamanho_Buffer_Registros, int quantidade_Cartoes_Lista, int tamanho_Lista_Cartoes, Byte quantidade_Digitos, DateTime data, DateTime hora, Int16 numero_Tipo_Acionamento, string tipo_Acionamento, Int16 numero_Checagem, string checagem, Int16 numero_Sentido_Giro, string sentido_Giro, Int16 numero_Ativacao, string ativacao, object numero_Acesso_Controlado, string acesso_Controlado, string versao_Firmware)
    {
      __BIO_IP_RT_ConcluidoStatusEvent e = new __BIO_IP_RT_ConcluidoStatusEvent(numero_Relogio, quantidade_Registros, tamanho_Buffer_Registros, quantidade_Cartoes_Lista, tamanho_Lista_Cartoes, quantidade_Digitos, data, hora, numero_Tipo_Acionamento, tipo_Acionamento, numero_Checagem, checagem, numero_Sentido_Giro, sentido_Giro, numero_Ativacao, ativacao, numero_Acesso_Controlado, acesso_Controlado, versao_Firmware);
      parent.RaiseOnConcluidoStatus(parent, e);
    }

    /// <summary>
    /// The bool is forwarded unchanged, and no record of the last value is kept. Repeated calls
    /// with the same comunicando value therefore each raise a separate event.
    /// </summary>
    public virtual void EstadoComunicacao(Int16 numero_Relogio, bool comunicando)
    {
      __BIO_IP_RT_EstadoComunicacaoEvent e = new __BIO_IP_RT_EstadoComunicacaoEvent(numero_Relogio, comunicando);
      parent.RaiseOnEstadoComunicacao(parent, e);
    }

    /// <summary>
    /// Most arguments here are distinct enum types, so the compiler rejects most order mistakes.
    /// However, numero_Relogio and qtd_Usu_Template are both Int16, and swapping those two would
    /// still compile.
    /// </summary>
    public virtual void ConcluidoStatusComunicacao(Int16 numero_Relogio, BIO_IP_RealTime.EstadoTerminal modo_Terminal, BIO_IP_RealTime.EstadoBuffer estado_Buffer, BIO_IP_RealTime.EstadoTemplate estado_Template, Int16 qtd_Usu_Template, BIO_IP_RealTime.SensorPapel sensor_Papel, BIO_IP_RealTime.EstadoPorta estado_Porta, BIO_IP_RealTime.EstadoIntrusao estado_Intrusao, DateTime dataHora_Evento)
    {
      __BIO_IP_RT_ConcluidoStatusComunicacaoEvent e = new __BIO_IP_RT_ConcluidoStatusComunicacaoEvent(numero_Relogio, modo_Terminal, estado_Buffer, estado_Template, qtd_Usu_Template, sensor_Papel, estado_Porta, estado_Intrusao, dataHora_Evento);
      parent.RaiseOnConcluidoStatusComunicacao(parent, e);
    }

    /// <summary>
    /// funcao and numero_Digital are both byte and sit next to each other, so swapping them would
    /// compile silently. Keep them in the order shown in both calls.
    /// </summary>
    public virtual void ConsultaCracha(Int16 numero_Relogio, string numero_Cracha, BIO_IP_RealTime.TipoConsulta tipo_Consulta, BIO_IP_RealTime.TipoRegistro tipo_Registro, byte funcao, byte numero_Digital, DateTime data_Hora)
    {
      __BIO_IP_RT_ConsultaCrachaEvent e = new __BIO_IP_RT_ConsultaCrachaEvent(numero_Relogio, numero_Cracha, tipo_Consulta, tipo_Registro, funcao, numero_Digital, data_Hora);
      parent.RaiseOnConsultaCracha(parent, e);
    }

    /// <summary>
    /// Unlike ConsultaCracha, this callback has no numero_Cracha argument, and the string digital
    /// comes last, after data_Hora. The event constructor takes the same order.
    /// </summary>
    public virtual void ConsultaDigital(Int16 numero_Relogio, BIO_IP_RealTime.TipoConsulta tipo_Consulta, BIO_IP_RealTime.TipoRegistro tipo_Registro, byte funcao, DateTime data_Hora, string digital)
    {
      __BIO_IP_RT_ConsultaDigitalEvent e = new __BIO_IP_RT_ConsultaDigitalEvent(numero_Relogio, tipo_Consulta, tipo_Registro, funcao, data_Hora, digital);
      parent.RaiseOnConsultaDigital(parent, e);
    }

    /// <summary>
    /// Has two strings, numero_Cracha first and dados last. Both are passed through with no null or
    /// empty check, so handlers must cope with whatever the caller sent.
    /// </summary>
    public virtual void ConsultaBDCC(Int16 numero_Relogio, string numero_Cracha, BIO_IP_RealTime.TipoConsulta tipo_Consulta, BIO_IP_RealTime.TipoRegistro tipo_Registro, byte funcao, DateTime data_Hora, string dados)
    {
      __BIO_IP_RT_ConsultaBDCCEvent e = new __BIO_IP_RT_ConsultaBDCCEvent(numero_Relogio, numero_Cracha, tipo_Consulta, tipo_Registro, funcao, data_Hora, dados);
      parent.RaiseOnConsultaBDCC(parent, e);
    }

    public virtual void ConcluidoAcesso(Int16 numero_Relogio, string numero_Cracha, BIO_IP_RealTime.TipoRegistro tipo_Registro, BIO_IP_RealTime.TipoAcesso tipo_Acesso, byte funcao, DateTime data_Hora)
    {
      __BIO_IP_RT_ConcluidoAcessoEvent e = new __BIO_IP_RT_ConcluidoAcessoEvent(numero_Relogio, numero_Cracha, tipo_Registro, tipo_Acesso, funcao, data_Hora);
      parent.RaiseOnConcluidoAcesso(parent, e);
    }

    /// <summary>
    /// data and hora arrive here as strings rather than DateTime and are forwarded untouched. No
    /// parsing happens in this class, so any format problem only surfaces in handlers. The
    /// TipoRegistro argument is named status here.
    /// </summary>
    public virtual void RegistroRecolhido(Int16 numero_Relogio, string matricula, string data, string hora, BIO_IP_RealTime.TipoRegistro status, string funcao, bool registro_OK)
    {
      __BIO_IP_RT_RegistroRecolhidoEvent e = new __BIO_IP_RT_RegistroRecolhidoEvent(numero_Relogio, matricula, data, hora, status, funcao, registro_OK);
      parent.RaiseOnRegistroRecolhido(parent, e);
    }

    public virtual void ConcluidaAtivacao(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidaAtivacaoEvent e = new __BIO_IP_RT_ConcluidaAtivacaoEvent(numero_Relogio);
      parent.RaiseOnConcluidaAtivacao(parent, e);
    }

    public virtual void ConcluidoLiberaUmAcesso(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoLiberaUmAcessoEvent e = new __BIO_IP_RT_ConcluidoLiberaUmAcessoEvent(numero_Relogio);
      parent.RaiseOnConcluidoLiberaUmAcesso(parent, e);
    }

    public virtual void ConcluidoConfiguraMensagem(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoConfiguraMensagemEvent e = new __BIO_IP_RT_ConcluidoConfiguraMensagemEvent(numero_Relogio);
      parent.RaiseOnConcluidoConfiguraMensagem(parent, e);
    }

    public virtual void ConcluidoConfiguraMensagemBatch(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEvent e = new __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEvent(numero_Relogio);
      parent.RaiseOnConcluidoConfiguraMensagemBatch(parent, e);
    }

    public virtual void ConcluidoAnulaLista(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoAnulaListaEvent e = new __BIO_IP_RT_ConcluidoAnulaListaEvent(numero_Relogio);
      parent.RaiseOnConcluidoAnulaLista(parent, e);
    }

    public virtual void ConcluidaCargaLista(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidaCargaListaEvent e = new __BIO_IP_RT_ConcluidaCargaListaEvent(numero_Relogio);
      parent.RaiseOnConcluidaCargaLista(parent, e);
    }

    public virtual void ConcluidoExcluiCrachaLista(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoExcluiCrachaListaEvent e = new __BIO_IP_RT_ConcluidoExcluiCrachaListaEvent(numero_Relogio);
      parent.RaiseOnConcluidoExcluiCrachaLista(parent, e);
    }

    /// <summary>
    /// Progress callbacks pass total_Enviado before total_Geral. For example, CarregandoLista(3,
    /// 40, 200) builds an event holding numero_Relogio 3, then 40, then 200. Both totals are int,
    /// so swapping them would compile but invert the pair handlers receive.
    /// </summary>
    public virtual void CarregandoLista(Int16 numero_Relogio, int total_Enviado, int total_Geral)
    {
      __BIO_IP_RT_CarregandoListaEvent e = new __BIO_IP_RT_CarregandoListaEvent(numero_Relogio, total_Enviado, total_Geral);
      parent.RaiseOnCarregandoLista(parent, e);
    }

    /// <summary>
    /// Uses the same total_Enviado then total_Geral order as CarregandoLista, with the same
    /// silent-swap risk.
    /// </summary>
    public virtual void CarregandoTemplate(Int16 numero_Relogio, int total_Enviado, int total_Geral)
    {
      __BIO_IP_RT_CarregandoTemplateEvent e = new __BIO_IP_RT_CarregandoTemplateEvent(numero_Relogio, total_Enviado, total_Geral);
      parent.RaiseOnCarregandoTemplate(parent, e);
    }

    public virtual void ConcluidaCargaTemplate(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidaCargaTemplateEvent e = new __BIO_IP_RT_ConcluidaCargaTemplateEvent(numero_Relogio);
      parent.RaiseOnConcluidaCargaTemplate(parent, e);
    }

    public virtual void ConcluidoAnulaTemplate(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoAnulaTemplateEvent e = new __BIO_IP_RT_ConcluidoAnulaTemplateEvent(numero_Relogio);
      parent.RaiseOnConcluidoAnulaTemplate(parent, e);
    }

    public virtual void ConcluidoAnulaListaTemplate(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoAnulaListaTemplateEvent e = new __BIO_IP_RT_ConcluidoAnulaListaTemplateEvent(numero_Relogio);
      parent.RaiseOnConcluidoAnulaListaTemplate(parent, e);
    }

    public virtual void ConcluidoAnulaSupervisor(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoAnulaSupervisorEvent e = new __BIO_IP_RT_ConcluidoAnulaSupervisorEvent(numero_Relogio);
      parent.RaiseOnConcluidoAnulaSupervisor(parent, e);
    }

    public virtual void ConcluidaCargaSupervisor(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidaCargaSupervisorEvent e = new __BIO_IP_RT_ConcluidaCargaSupervisorEvent(numero_Relogio);
      parent.RaiseOnConcluidaCargaSupervisor(parent, e);
    }

    /// <summary>
    /// Six Int16 values and three strings are interleaved, so the compiler cannot detect a
    /// reordering among same-typed arguments. template and template_Sensor4 are adjacent strings at
    /// the end and must keep this order. Each call raises its own event, because this class does
    /// not buffer or combine successive calls.
    /// </summary>
    public virtual void TemplateSolicitado(Int16 numero_Relogio, Int16 quantidade_Pacotes, Int16 numero_Pacote, Int16 contador_Pacotes, string credencial, Int16 numero_Digital, Int16 total_Pacotes, string template, string template_Sensor4)
    {
      __BIO_IP_RT_TemplateSolicitadoEvent e = new __BIO_IP_RT_TemplateSolicitadoEvent(numero_Relogio, quantidade_Pacotes, numero_Pacote, contador_Pacotes, credencial, numero_Digital, total_Pacotes, template, template_Sensor4);
      parent.RaiseOnTemplateSolicitado(parent, e);
    }

    public virtual void ConcluidoSolicitarTemplates(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoSolicitarTemplatesEvent e = new __BIO_IP_RT_ConcluidoSolicitarTemplatesEvent(numero_Relogio);
      parent.RaiseOnConcluidoSolicitarTemplates(parent, e);
    }

    public virtual void ConsultaTemplate(Int16 numero_Relogio, string numero_Cracha)
    {
      __BIO_IP_RT_ConsultaTemplateEvent e = new __BIO_IP_RT_ConsultaTemplateEvent(numero_Relogio, numero_Cracha);
      parent.RaiseOnConsultaTemplate(parent, e);
    }

    /// <summary>
    /// numero_Cracha_Existente comes before numero_Cracha_Duplicado. Both are strings, so a swap
    /// would compile and reverse which value handlers see in each field.
    /// </summary>
    public virtual void TemplateDuplicado(Int16 numero_Relogio, string numero_Cracha_Existente, string numero_Cracha_Duplicado)
    {
      __BIO_IP_RT_TemplateDuplicadoEvent e = new __BIO_IP_RT_TemplateDuplicadoEvent(numero_Relogio, numero_Cracha_Existente, numero_Cracha_Duplicado);
      parent.RaiseOnTemplateDuplicado(parent, e);
    }

    public virtual void EnvioListaCancelado(Int16 numero_Relogio)
    {
      __BIO_IP_RT_EnvioListaCanceladoEvent e = new __BIO_IP_RT_EnvioListaCanceladoEvent(numero_Relogio);
      parent.RaiseOnEnvioListaCancelado(parent, e);
    }

    public virtual void EnvioTemplateCancelado(Int16 numero_Relogio)
    {
      __BIO_IP_RT_EnvioTemplateCanceladoEvent e = new __BIO_IP_RT_EnvioTemplateCanceladoEvent(numero_Relogio);
      parent.RaiseOnEnvioTemplateCancelado(parent, e);
    }

    public virtual void TemplateInvalido(Int16 numero_Relogio, string numero_Cracha)
    {
      __BIO_IP_RT_TemplateInvalidoEvent e = new __BIO_IP_RT_TemplateInvalidoEvent(numero_Relogio, numero_Cracha);
      parent.RaiseOnTemplateInvalido(parent, e);
    }

    public virtual void ConcluidoConfiguraMensagemPark(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoConfiguraMensagemParkEvent e = new __BIO_IP_RT_ConcluidoConfiguraMensagemParkEvent(numero_Relogio);
      parent.RaiseOnConcluidoConfiguraMensagemPark(parent, e);
    }

    public virtual void ConcluidaCargaFuncao(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidaCargaFuncaoEvent e = new __BIO_IP_RT_ConcluidaCargaFuncaoEvent(numero_Relogio);
      parent.RaiseOnConcluidaCargaFuncao(parent, e);
    }

    /// <summary>
    /// Keeps the total_Enviado then total_Geral order used by the other progress callbacks.
    /// </summary>
    public virtual void CarregandoFuncao(Int16 numero_Relogio, int total_Enviado, int total_Geral)
    {
      __BIO_IP_RT_CarregandoFuncaoEvent e = new __BIO_IP_RT_CarregandoFuncaoEvent(numero_Relogio, total_Enviado, total_Geral);
      parent.RaiseOnCarregandoFuncao(parent, e);
    }

    public virtual void ConcluidaAnulaFuncao(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidaAnulaFuncaoEvent e = new __BIO_IP_RT_ConcluidaAnulaFuncaoEvent(numero_Relogio);
      parent.RaiseOnConcluidaAnulaFuncao(parent, e);
    }

    /// <summary>
    /// Same two-int order as CarregandoFuncao, even though the operation reported is different.
    /// </summary>
    public virtual void AnulandoFuncao(Int16 numero_Relogio, int total_Enviado, int total_Geral)
    {
      __BIO_IP_RT_AnulandoFuncaoEvent e = new __BIO_IP_RT_AnulandoFuncaoEvent(numero_Relogio, total_Enviado, total_Geral);
      parent.RaiseOnAnulandoFuncao(parent, e);
    }

    /// <summary>
    /// lbo_HouveErro is forwarded as received. When it is true, this class does not also call the
    /// Error path, so the flag inside this event is the only error signal handlers get from this
    /// call.
    /// </summary>
    public virtual void ConcluidoEnvioCrachaIndividual(Int16 numero_Relogio, string numero_Cracha, bool lbo_HouveErro)
    {
      __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEvent e = new __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEvent(numero_Relogio, numero_Cracha, lbo_HouveErro);
      parent.RaiseOnConcluidoEnvioCrachaIndividual(parent, e);
    }

    public virtual void ConcluidoEnvioTemplateIndividual(Int16 numero_Relogio, string numero_Cracha, bool lbo_HouveErro)
    {
      __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEvent e = new __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEvent(numero_Relogio, numero_Cracha, lbo_HouveErro);
      parent.RaiseOnConcluidoEnvioTemplateIndividual(parent, e);
    }

    public virtual void ConcluidoExcluidoCrachaIndividual(Int16 numero_Relogio, string numero_Cracha, bool lbo_HouveErro)
    {
      __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEvent e = new __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEvent(numero_Relogio, numero_Cracha, lbo_HouveErro);
      parent.RaiseOnConcluidoExcluidoCrachaIndividual(parent, e);
    }

    public virtual void ConcluidoExcluidoTemplateIndividual(Int16 numero_Relogio, string numero_Cracha, bool lbo_HouveErro)
    {
      __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEvent e = new __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEvent(numero_Relogio, numero_Cracha, lbo_HouveErro);
      parent.RaiseOnConcluidoExcluidoTemplateIndividual(parent, e);
    }

    /// <summary>
    /// Carries only numero_Relogio and the error flag, with no numero_Cracha string, unlike the
    /// individual send and delete callbacks above it.
    /// </summary>
    public virtual void ConcluidoEnvioConfiguracoes(Int16 numero_Relogio, bool lbo_HouveErro)
    {
      __BIO_IP_RT_ConcluidoEnvioConfiguracoesEvent e = new __BIO_IP_RT_ConcluidoEnvioConfiguracoesEvent(numero_Relogio, lbo_HouveErro);
      parent.RaiseOnConcluidoEnvioConfiguracoes(parent, e);
    }

    public virtual void EnvioTemplateIndividualCancelado(Int16 numero_Relogio)
    {
      __BIO_IP_RT_EnvioTemplateIndividualCanceladoEvent e = new __BIO_IP_RT_EnvioTemplateIndividualCanceladoEvent(numero_Relogio);
      parent.RaiseOnEnvioTemplateIndividualCancelado(parent, e);
    }

    /// <summary>
    /// ConcluidoAtivar and ConcluidoDesativar have identical signatures and differ only in the
    /// event type and RaiseOn target. When copying one to write another, change both names.
    /// </summary>
    public virtual void ConcluidoAtivar(Int16 numero_Relogio, bool lbo_HouveErro)
    {
      __BIO_IP_RT_ConcluidoAtivarEvent e = new __BIO_IP_RT_ConcluidoAtivarEvent(numero_Relogio, lbo_HouveErro);
      parent.RaiseOnConcluidoAtivar(parent, e);
    }

    public virtual void ConcluidoDesativar(Int16 numero_Relogio, bool lbo_HouveErro)
    {
      __BIO_IP_RT_ConcluidoDesativarEvent e = new __BIO_IP_RT_ConcluidoDesativarEvent(numero_Relogio, lbo_HouveErro);
      parent.RaiseOnConcluidoDesativar(parent, e);
    }

    public virtual void ConcluidoColetaBackup(Int16 numero_Relogio, bool lbo_HouveErro)
    {
      __BIO_IP_RT_ConcluidoColetaBackupEvent e = new __BIO_IP_RT_ConcluidoColetaBackupEvent(numero_Relogio, lbo_HouveErro);
      parent.RaiseOnConcluidoColetaBackup(parent, e);
    }

    public virtual void ConcluidoCriptografiaCartoesBarras(Int16 numero_Relogio, bool lbo_HouveErro)
    {
      __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEvent e = new __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEvent(numero_Relogio, lbo_HouveErro);
      parent.RaiseOnConcluidoCriptografiaCartoesBarras(parent, e);
    }

    /// <summary>
    /// Every member of __BIO_IP_RT needs a matching method in this class for it to compile. A new
    /// callback should follow the same build-event-then-RaiseOn pattern with the parent as the
    /// first argument.
    /// </summary>
    public virtual void ConcluidoProgramacaoSmartCard(Int16 numero_Relogio)
    {
      __BIO_IP_RT_ConcluidoProgramacaoSmartCardEvent e = new __BIO_IP_RT_ConcluidoProgramacaoSmartCardEvent(numero_Relogio);
      parent.RaiseOnConcluidoProgramacaoSmartCard(parent, e);
    }

  }

}
