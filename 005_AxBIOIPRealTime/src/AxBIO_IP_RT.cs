/*
 * Hosts a COM ActiveX control inside Windows Forms through AxHost, exposing the control's methods
 * as virtual .NET methods and its events as ordinary .NET events. AxHost creates the COM object
 * from the class id. AttachInterfaces then casts it to the _BIO_IP_RT interface and stores it in
 * ocx, and CreateSink connects an event sink to the control's __BIO_IP_RT connection point;
 * DetachSink later disconnects that sink. Every outbound method checks ocx and forwards its
 * arguments. Some overloads fill trailing arguments with fixed values, three of them through
 * reflection. Inbound, the internal RaiseOn methods hand sender and event arguments unchanged to
 * whoever subscribed to the matching public event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BIO_IP_RealTime;

namespace AxBIO_IP_RealTime
{
    /// <summary>
    /// DefaultEvent makes Error the event the Windows Forms designer wires on a double-click.
    /// DesignTimeVisible lets the control appear at design time. The Clsid attribute and the string
    /// passed to the base constructor carry the same class id and must stay identical, because
    /// AxHost creates the COM object from that id.
    /// </summary>
    [DefaultEvent("Error")]
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute("{6738311c-f1d8-4257-bb34-4f06f3d33af2}")]
    public class AxBIO_IP_RT : AxHost
    {
        /// <summary>
        /// Typed interop view of the hosted control. It stays null until AttachInterfaces succeeds.
        /// Every public method tests it first and throws InvalidActiveXStateException with its own
        /// name and MethodInvoke, so a call made before the ActiveX control exists fails with that
        /// exception rather than a NullReferenceException.
        /// </summary>
        private _BIO_IP_RT ocx;
        /// <summary>
        /// Sink object built in CreateSink with a back-reference to this wrapper and registered
        /// with the control through cookie.
        /// </summary>
        private AxBIO_IP_RTEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle for the connection between the control's __BIO_IP_RT connection point and
        /// eventMulticaster. DetachSink disconnects it, and it stays null if CreateSink failed
        /// before assigning it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The class id is passed without braces here. The COM object is created later by AxHost,
        /// not in this constructor, so ocx is still null when the constructor returns.
        /// </summary>
        public AxBIO_IP_RT() : base("6738311c-f1d8-4257-bb34-4f06f3d33af2") { }

        /// <summary>
        /// Each event below is invoked in this file only by its matching RaiseOn method. With no
        /// subscriber attached, the notification is dropped silently. The delegate and argument
        /// types all come from the BIO_IP_RealTime interop namespace.
        /// </summary>
        public event __BIO_IP_RT_ErrorEventHandler Error;
        public event __BIO_IP_RT_ConectadoEventHandler Conectado;
        public event __BIO_IP_RT_ConcluidaConfiguracaoEventHandler ConcluidaConfiguracao;
        public event __BIO_IP_RT_ConcluidoDataHoraEventHandler ConcluidoDataHora;
        public event __BIO_IP_RT_ConcluidoProgramacaoBDCCEventHandler ConcluidoProgramacaoBDCC;
        public event __BIO_IP_RT_ConcluidoStatusEventHandler ConcluidoStatus;
        public event __BIO_IP_RT_EstadoComunicacaoEventHandler EstadoComunicacao;
        public event __BIO_IP_RT_ConcluidoStatusComunicacaoEventHandler ConcluidoStatusComunicacao;
        public event __BIO_IP_RT_ConsultaCrachaEventHandler ConsultaCracha;
        public event __BIO_IP_RT_ConsultaDigitalEventHandler ConsultaDigital;
        public event __BIO_IP_RT_ConsultaBDCCEventHandler ConsultaBDCC;
        public event __BIO_IP_RT_ConcluidoAcessoEventHandler ConcluidoAcesso;
        public event __BIO_IP_RT_RegistroRecolhidoEventHandler RegistroRecolhido;
        public event __BIO_IP_RT_ConcluidaAtivacaoEventHandler ConcluidaAtivacao;
        public event __BIO_IP_RT_ConcluidoLiberaUmAcessoEventHandler ConcluidoLiberaUmAcesso;
        public event __BIO_IP_RT_ConcluidoConfiguraMensagemEventHandler ConcluidoConfiguraMensagem;
        public event __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEventHandler ConcluidoConfiguraMensagemBatch;
        public event __BIO_IP_RT_ConcluidoAnulaListaEventHandler ConcluidoAnulaLista;
        public event __BIO_IP_RT_ConcluidaCargaListaEventHandler ConcluidaCargaLista;
        public event __BIO_IP_RT_ConcluidoExcluiCrachaListaEventHandler ConcluidoExcluiCrachaLista;
        public event __BIO_IP_RT_CarregandoListaEventHandler CarregandoLista;
        public event __BIO_IP_RT_CarregandoTemplateEventHandler CarregandoTemplate;
        public event __BIO_IP_RT_ConcluidaCargaTemplateEventHandler ConcluidaCargaTemplate;
        public event __BIO_IP_RT_ConcluidoAnulaTemplateEventHandler ConcluidoAnulaTemplate;
        public event __BIO_IP_RT_ConcluidoAnulaListaTemplateEventHandler ConcluidoAnulaListaTemplate;
        public event __BIO_IP_RT_ConcluidoAnulaSupervisorEventHandler ConcluidoAnulaSupervisor;
        public event __BIO_IP_RT_ConcluidaCargaSupervisorEventHandler ConcluidaCargaSupervisor;
        public event __BIO_IP_RT_TemplateSolicitadoEventHandler TemplateSolicitado;
        public event __BIO_IP_RT_ConcluidoSolicitarTemplatesEventHandler ConcluidoSolicitarTemplates;
        public event __BIO_IP_RT_ConsultaTemplateEventHandler ConsultaTemplate;
        public event __BIO_IP_RT_TemplateDuplicadoEventHandler TemplateDuplicado;
        public event __BIO_IP_RT_EnvioListaCanceladoEventHandler EnvioListaCancelado;
        public event __BIO_IP_RT_EnvioTemplateCanceladoEventHandler EnvioTemplateCancelado;
        public event __BIO_IP_RT_TemplateInvalidoEventHandler TemplateInvalido;
        public event __BIO_IP_RT_ConcluidoConfiguraMensagemParkEventHandler ConcluidoConfiguraMensagemPark;
        public event __BIO_IP_RT_ConcluidaCargaFuncaoEventHandler ConcluidaCargaFuncao;
        public event __BIO_IP_RT_CarregandoFuncaoEventHandler CarregandoFuncao;
        public event __BIO_IP_RT_ConcluidaAnulaFuncaoEventHandler ConcluidaAnulaFuncao;
        public event __BIO_IP_RT_AnulandoFuncaoEventHandler AnulandoFuncao;
        public event __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEventHandler ConcluidoEnvioCrachaIndividual;
        public event __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEventHandler ConcluidoEnvioTemplateIndividual;
        public event __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEventHandler ConcluidoExcluidoCrachaIndividual;
        public event __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEventHandler ConcluidoExcluidoTemplateIndividual;
        public event __BIO_IP_RT_ConcluidoEnvioConfiguracoesEventHandler ConcluidoEnvioConfiguracoes;
        public event __BIO_IP_RT_EnvioTemplateIndividualCanceladoEventHandler EnvioTemplateIndividualCancelado;
        public event __BIO_IP_RT_ConcluidoAtivarEventHandler ConcluidoAtivar;
        public event __BIO_IP_RT_ConcluidoDesativarEventHandler ConcluidoDesativar;
        public event __BIO_IP_RT_ConcluidoColetaBackupEventHandler ConcluidoColetaBackup;
        public event __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEventHandler ConcluidoCriptografiaCartoesBarras;
        public event __BIO_IP_RT_ConcluidoProgramacaoSmartCardEventHandler ConcluidoProgramacaoSmartCard;

        /// <summary>
        /// Forwards the three values unchanged and in the same order. Like every wrapper in this
        /// class, it first throws InvalidActiveXStateException when ocx is null; the interop call
        /// itself is what reaches the COM control.
        /// </summary>
        public virtual void InicializarComponente(byte numero_Digitos_Cracha, TipoVerificador tipo_Verificador, TipoCriptografia tipo_Criptografia) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("InicializarComponente", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.InicializarComponente(numero_Digitos_Cracha, tipo_Verificador, tipo_Criptografia);
        }

        /// <summary>
        /// Takes no arguments and only forwards to the control after the usual null guard on ocx.
        /// </summary>
        public virtual void FinalizarComponente() {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("FinalizarComponente", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.FinalizarComponente();
        }

        /// <summary>
        /// Short form that leaves the three trailing options at the interop's defaults (TipoAck.Ack2,
        /// ModeloRelogio.Sensor_2, TipoAcessoDigital.Desabilitado). Use the full overload for others.
        /// </summary>
        public virtual void AdicionaRelogio(short numero_Relogio, string endereco_IP, int tempo_TimeOut, TipoAcionamento acionamento, short tempo_Acionamento, Liberacao liberacao_Entrada, Liberacao liberacao_Saida, SentidoGiro sentido_Giro)
        {
            // The direct call passes eight arguments, so the interop signature itself supplies the
            // three trailing values. Nothing here builds them, unlike the reflection-based
            // overloads further down.
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AdicionaRelogio", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AdicionaRelogio(numero_Relogio, endereco_IP, tempo_TimeOut, acionamento, tempo_Acionamento, liberacao_Entrada, liberacao_Saida, sentido_Giro);
        }

        /// <summary>
        /// Forwards all eleven values positionally. Several neighbouring parameters share a type
        /// (two Liberacao values, two shorts), so swapping them still compiles and must be avoided.
        /// </summary>
        public virtual void AdicionaRelogio(short numero_Relogio, string endereco_IP, int tempo_TimeOut, TipoAcionamento acionamento, short tempo_Acionamento, Liberacao liberacao_Entrada, Liberacao liberacao_Saida, SentidoGiro sentido_Giro, TipoAck tipo_Ack, ModeloRelogio modelo_Relogio, TipoAcessoDigital tipo_Acesso_Digital) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AdicionaRelogio", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AdicionaRelogio(numero_Relogio, endereco_IP, tempo_TimeOut, acionamento, tempo_Acionamento, liberacao_Entrada, liberacao_Saida, sentido_Giro, tipo_Ack, modelo_Relogio, tipo_Acesso_Digital);
        }

        /// <summary>
        /// Parameterless: the call is not scoped to a numero_Relogio, unlike DesconectarRelogio or
        /// ConectarRelogio.
        /// </summary>
        public virtual void ApagaRelogios() {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ApagaRelogios", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ApagaRelogios();
        }

        /// <summary>
        /// Single-target counterpart of ConectarRelogios, selected by numero_Relogio.
        /// </summary>
        public virtual void ConectarRelogio(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ConectarRelogio", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ConectarRelogio(numero_Relogio);
        }

        /// <summary>
        /// Acts without a numero_Relogio, in contrast to ConectarRelogio.
        /// </summary>
        public virtual void ConectarRelogios() {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ConectarRelogios", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ConectarRelogios();
        }

        /// <summary>
        /// Single-target counterpart of DesconectarRelogios.
        /// </summary>
        public virtual void DesconectarRelogio(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("DesconectarRelogio", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.DesconectarRelogio(numero_Relogio);
        }

        /// <summary>
        /// Acts without a numero_Relogio, in contrast to DesconectarRelogio.
        /// </summary>
        public virtual void DesconectarRelogios() {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("DesconectarRelogios", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.DesconectarRelogios();
        }

        /// <summary>
        /// The key string is forwarded as given; this wrapper does no length or format check on
        /// lsr_Chave.
        /// </summary>
        public virtual void EnviarProgramacaoSmartCard(short numero_Relogio, string lsr_Chave) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarProgramacaoSmartCard", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarProgramacaoSmartCard(numero_Relogio, lsr_Chave);
        }

        /// <summary>
        /// Same shape as EnviarProgramacaoSmartCard: numero_Relogio plus one string forwarded
        /// unchanged.
        /// </summary>
        public virtual void EnviarProgramacaoBDCC(short numero_Relogio, string lsr_ChaveCryptSmart) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarProgramacaoBDCC", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarProgramacaoBDCC(numero_Relogio, lsr_ChaveCryptSmart);
        }

        /// <summary>
        /// Takes the same configuration values that AdicionaRelogio accepts, except the address and
        /// timeout, and adds a TipoAcessoDigital. The order of the two Liberacao arguments must
        /// match the interop signature.
        /// </summary>
        public virtual void EnviarConfiguracoes(short numero_Relogio, TipoAcionamento acionamento, short tempo_Acionamento, Liberacao liberacao_Entrada, Liberacao liberacao_Saida, SentidoGiro sentido_Giro, TipoAcessoDigital acesso_Digital) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarConfiguracoes", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarConfiguracoes(numero_Relogio, acionamento, tempo_Acionamento, liberacao_Entrada, liberacao_Saida, sentido_Giro, acesso_Digital);
        }

        /// <summary>
        /// Sends only numero_Relogio; no result is returned by this method.
        /// </summary>
        public virtual void Configuracao(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("Configuracao", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.Configuracao(numero_Relogio);
        }

        /// <summary>
        /// Four-argument reflection path: the array holds numero_Relogio, data_Hora and the same
        /// fixed DateTime constant for both remaining parameters, so callers of this overload
        /// cannot choose those two values.
        /// </summary>
        public virtual void DataHora(short numero_Relogio, DateTime data_Hora) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("DataHora", AxHost.ActiveXInvokeKind.MethodInvoke);
            // Não pode usar, pois é parâmetro opcional, se usar quebra na chamada
            object[] Params = new object[4] { numero_Relogio, data_Hora, new DateTime(599264352000000000L), new DateTime(599264352000000000L) };
            // Looks up the method on the interop interface type, not on the runtime type of ocx,
            // so the MethodInfo describes the interface member that the COM object implements.
            Type type = typeof(_BIO_IP_RT);
            // A lookup by name alone works only while the interface declares a single DataHora. An
            // overload there would make GetMethod throw AmbiguousMatchException.
            System.Reflection.MethodInfo method = type.GetMethod("DataHora");
            // Invoke binds the array by position. A length other than the parameter count throws
            // TargetParameterCountException, and errors raised by the control arrive wrapped in
            // TargetInvocationException instead of directly, as they would from the four-argument
            // overload.
            method.Invoke(this.ocx, Params);
        }

        /// <summary>
        /// Direct interop call: all four values, including both DateTime bounds, are supplied by
        /// the caller.
        /// </summary>
        public virtual void DataHora(short numero_Relogio, DateTime data_Hora, DateTime data_Inicio_Horario_Verao, DateTime data_Fim_Horario_Verao) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("DataHora", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.DataHora(numero_Relogio, data_Hora, data_Inicio_Horario_Verao, data_Fim_Horario_Verao);
        }

        /// <summary>
        /// Forwards numero_Relogio only; the method itself returns nothing.
        /// </summary>
        public virtual void Status(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("Status", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.Status(numero_Relogio);
        }

        /// <summary>
        /// Uses the same TipoAck type as the eleven-argument AdicionaRelogio, here applied to one
        /// numero_Relogio.
        /// </summary>
        public virtual void ConfigurarTipoACK(short numero_Relogio, TipoAck tipo_Ack) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ConfigurarTipoACK", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ConfigurarTipoACK(numero_Relogio, tipo_Ack);
        }

        /// <summary>
        /// Reflection path with nine boxed values. The six trailing arguments are fixed as empty
        /// string, false, int 0, empty string, short 0 and empty string. The (short) cast matters:
        /// reflection does not narrow a boxed int to a short parameter and would throw
        /// ArgumentException, while senha receives an int 0 as it is.
        /// </summary>
        public virtual void RespostaConsultaCracha(short numero_Relogio, bool permite_Acesso, TipoRegistro direcao) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("RespostaConsultaCracha", AxHost.ActiveXInvokeKind.MethodInvoke);
            // Não pode usar, pois é parâmetro opcional, se usar quebra na chamada
            object[] Params = new object[9] { numero_Relogio, permite_Acesso, direcao, "", false, 0, "", (short) 0, "" };
            // Same interface-type lookup as the short DataHora overload.
            Type type = typeof(_BIO_IP_RT);
            // Name-only lookup again assumes that RespostaConsultaCracha is not overloaded on the
            // interop interface.
            System.Reflection.MethodInfo method = type.GetMethod("RespostaConsultaCracha");
            // Any exception from the control surfaces as TargetInvocationException here, unlike
            // the nine-argument overload.
            method.Invoke(this.ocx, Params);
        }

        /// <summary>
        /// Direct call: mensagem, retem_Cofre, senha, digital, numero_Digital and credencial are
        /// all supplied by the caller.
        /// </summary>
        public virtual void RespostaConsultaCracha(short numero_Relogio, bool permite_Acesso, TipoRegistro direcao, string mensagem, bool retem_Cofre, int senha, string digital, short numero_Digital, string credencial) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("RespostaConsultaCracha", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.RespostaConsultaCracha(numero_Relogio, permite_Acesso, direcao, mensagem, retem_Cofre, senha, digital, numero_Digital, credencial);
        }

        /// <summary>
        /// Forwards numero_Relogio to the control's StatusComunicacao.
        /// </summary>
        public virtual void StatusComunicacao(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("StatusComunicacao", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.StatusComunicacao(numero_Relogio);
        }

        /// <summary>
        /// Forwards numero_Relogio to the control's PrimeiroACK.
        /// </summary>
        public virtual void PrimeiroACK(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("PrimeiroACK", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.PrimeiroACK(numero_Relogio);
        }

        /// <summary>
        /// Forwards numero_Relogio to the control's RegistroGravado.
        /// </summary>
        public virtual void RegistroGravado(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("RegistroGravado", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.RegistroGravado(numero_Relogio);
        }

        /// <summary>
        /// Two adjacent bools, ativado then acesso_Controlado; the order is not checked by the
        /// compiler.
        /// </summary>
        public virtual void Ativacao(short numero_Relogio, bool ativado, bool acesso_Controlado) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("Ativacao", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.Ativacao(numero_Relogio, ativado, acesso_Controlado);
        }

        /// <summary>
        /// Ativar and Desativar share one signature shape: numero_Relogio plus libera_Acesso.
        /// </summary>
        public virtual void Ativar(short numero_Relogio, bool libera_Acesso) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("Ativar", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.Ativar(numero_Relogio, libera_Acesso);
        }

        /// <summary>
        /// Mirror of Ativar with the same argument order.
        /// </summary>
        public virtual void Desativar(short numero_Relogio, bool libera_Acesso) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("Desativar", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.Desativar(numero_Relogio, libera_Acesso);
        }

        /// <summary>
        /// numero_Cracha is a string, so this wrapper does no numeric conversion or padding before
        /// forwarding.
        /// </summary>
        public virtual void LiberaUmAcesso(short numero_Relogio, string numero_Cracha, TipoRegistro sentido) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("LiberaUmAcesso", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.LiberaUmAcesso(numero_Relogio, numero_Cracha, sentido);
        }

        /// <summary>
        /// The mensagem text is passed unchanged; there is no length limit enforced here.
        /// </summary>
        public virtual void ConfiguraMensagem(short numero_Relogio, string mensagem) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ConfiguraMensagem", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ConfiguraMensagem(numero_Relogio, mensagem);
        }

        /// <summary>
        /// Same arguments as ConfiguraMensagem but routed to the control's batch method.
        /// </summary>
        public virtual void ConfiguraMensagemBatch(short numero_Relogio, string mensagem) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ConfiguraMensagemBatch", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ConfiguraMensagemBatch(numero_Relogio, mensagem);
        }

        /// <summary>
        /// Forwards numero_Relogio to AnulaLista.
        /// </summary>
        public virtual void AnulaLista(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AnulaLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AnulaLista(numero_Relogio);
        }

        /// <summary>
        /// Forwards numero_Relogio and numero_Cracha unchanged.
        /// </summary>
        public virtual void ExcluiCrachaLista(short numero_Relogio, string numero_Cracha) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ExcluiCrachaLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ExcluiCrachaLista(numero_Relogio, numero_Cracha);
        }

        /// <summary>
        /// Forwards numero_Relogio to AnulaTemplate.
        /// </summary>
        public virtual void AnulaTemplate(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AnulaTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AnulaTemplate(numero_Relogio);
        }

        /// <summary>
        /// Short form: numero_Relogio is sent as 0. ApagaSupervisorLista() sends that same value.
        /// </summary>
        public virtual void AdicionaSupervisorLista(string numero_Cracha, int numero_Senha) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AdicionaSupervisorLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AdicionaSupervisorLista(numero_Cracha, numero_Senha, (short) 0);
        }

        /// <summary>
        /// Full form: numero_Relogio comes last here, unlike most methods in this class, where it
        /// is first.
        /// </summary>
        public virtual void AdicionaSupervisorLista(string numero_Cracha, int numero_Senha, short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AdicionaSupervisorLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AdicionaSupervisorLista(numero_Cracha, numero_Senha, numero_Relogio);
        }

        /// <summary>
        /// Sends 0 as numero_Relogio, matching the two-argument AdicionaSupervisorLista.
        /// </summary>
        public virtual void ApagaSupervisorLista() {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ApagaSupervisorLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ApagaSupervisorLista((short) 0);
        }

        /// <summary>
        /// Forwards the caller's numero_Relogio instead of 0.
        /// </summary>
        public virtual void ApagaSupervisorLista(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ApagaSupervisorLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ApagaSupervisorLista(numero_Relogio);
        }

        /// <summary>
        /// Forwards numero_Relogio to AnulaSupervisor.
        /// </summary>
        public virtual void AnulaSupervisor(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AnulaSupervisor", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AnulaSupervisor(numero_Relogio);
        }

        /// <summary>
        /// Forwards numero_Relogio to Supervisor.
        /// </summary>
        public virtual void Supervisor(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("Supervisor", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.Supervisor(numero_Relogio);
        }

        /// <summary>
        /// Forwards numero_Relogio to SolicitarTemplates.
        /// </summary>
        public virtual void SolicitarTemplates(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("SolicitarTemplates", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.SolicitarTemplates(numero_Relogio);
        }

        /// <summary>
        /// Four shorts in a row (numero_Relogio, quantidade_Pacotes, numero_Pacote,
        /// contador_Pacotes). Any swap still compiles, so their order must follow the interop
        /// signature exactly.
        /// </summary>
        public virtual void ConfirmaTemplate(short numero_Relogio, short quantidade_Pacotes, short numero_Pacote, short contador_Pacotes) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ConfirmaTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ConfirmaTemplate(numero_Relogio, quantidade_Pacotes, numero_Pacote, contador_Pacotes);
        }

        /// <summary>
        /// Takes no numero_Relogio; it acts on state held inside the control.
        /// </summary>
        public virtual void InicializaLista() {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("InicializaLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.InicializaLista();
        }

        /// <summary>
        /// Short form that forwards numero_Senha as 0.
        /// </summary>
        public virtual void AdicionaCrachas(string numero_Cracha) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AdicionaCrachas", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AdicionaCrachas(numero_Cracha, 0);
        }

        /// <summary>
        /// Forwards the caller's numero_Senha unchanged.
        /// </summary>
        public virtual void AdicionaCrachas(string numero_Cracha, int numero_Senha) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AdicionaCrachas", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AdicionaCrachas(numero_Cracha, numero_Senha);
        }

        /// <summary>
        /// The whole list travels as one string. Its format is whatever the control parses, because
        /// nothing here splits or validates it.
        /// </summary>
        public virtual void AdicionaCrachasLista(string listaCrachas) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AdicionaCrachasLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AdicionaCrachasLista(listaCrachas);
        }

        /// <summary>
        /// vetor1/vetor2 and verificador1/verificador2 are same-typed pairs forwarded positionally,
        /// so an exchanged pair would not be caught at compile time.
        /// </summary>
        public virtual void EnviarCriptografiaCartaoBarras(short numero_Relogio, TpCriptografiaCartaoBarras criptografia, string vetor1, string vetor2, short verificador1, short verificador2) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarCriptografiaCartaoBarras", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarCriptografiaCartaoBarras(numero_Relogio, criptografia, vetor1, vetor2, verificador1, verificador2);
        }

        /// <summary>
        /// Reflection path with two values: numero_Relogio and the same fixed DateTime constant
        /// used by the short DataHora overload, taking the place of data_Inicio_Coleta.
        /// </summary>
        public virtual void IniciarColetaBackup(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("IniciarColetaBackup", AxHost.ActiveXInvokeKind.MethodInvoke);
            // Não pode usar, pois é parâmetro opcional, se usar quebra na chamada
            object[] Params = new object[2] { numero_Relogio, new DateTime(599264352000000000L) };
            // Interface-type lookup, as in DataHora.
            Type type = typeof(_BIO_IP_RT);
            // Assumes a single IniciarColetaBackup on the interface; a second one would make this
            // lookup ambiguous.
            System.Reflection.MethodInfo method = type.GetMethod("IniciarColetaBackup");
            // Exceptions from the control come back wrapped in TargetInvocationException.
            method.Invoke(this.ocx, Params);
        }

        /// <summary>
        /// Direct call with a caller-chosen data_Inicio_Coleta.
        /// </summary>
        public virtual void IniciarColetaBackup(short numero_Relogio, DateTime data_Inicio_Coleta) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("IniciarColetaBackup", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.IniciarColetaBackup(numero_Relogio, data_Inicio_Coleta);
        }

        /// <summary>
        /// Short form that forwards numero_Senha as 0, like AdicionaCrachas(string).
        /// </summary>
        public virtual void EnviarCrachaIndividual(short numero_Relogio, string numero_Cracha) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarCrachaIndividual", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarCrachaIndividual(numero_Relogio, numero_Cracha, 0);
        }

        /// <summary>
        /// Forwards numero_Senha as given.
        /// </summary>
        public virtual void EnviarCrachaIndividual(short numero_Relogio, string numero_Cracha, int numero_Senha) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarCrachaIndividual", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarCrachaIndividual(numero_Relogio, numero_Cracha, numero_Senha);
        }

        /// <summary>
        /// numero_Dedo is a byte, so values above 255 cannot be passed; the template string goes
        /// unchanged.
        /// </summary>
        public virtual void EnviarTemplateIndividual(short numero_Relogio, string numero_Cracha, string template, byte numero_Dedo) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarTemplateIndividual", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarTemplateIndividual(numero_Relogio, numero_Cracha, template, numero_Dedo);
        }

        /// <summary>
        /// Forwards numero_Relogio and numero_Cracha.
        /// </summary>
        public virtual void ExcluirCrachaIndividual(short numero_Relogio, string numero_Cracha) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ExcluirCrachaIndividual", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ExcluirCrachaIndividual(numero_Relogio, numero_Cracha);
        }

        /// <summary>
        /// Same arguments as ExcluirCrachaIndividual, routed to the template removal call.
        /// </summary>
        public virtual void ExcluirTemplateIndividual(short numero_Relogio, string numero_Cracha) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ExcluirTemplateIndividual", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ExcluirTemplateIndividual(numero_Relogio, numero_Cracha);
        }

        /// <summary>
        /// Unlike AdicionaCrachasLista, this takes a numero_Relogio together with the list string.
        /// </summary>
        public virtual void EnviarListaNova(short numero_Relogio, string listaCrachas) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarListaNova", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarListaNova(numero_Relogio, listaCrachas);
        }

        /// <summary>
        /// Takes no arguments and forwards directly after the null guard.
        /// </summary>
        public virtual void InicializaTemplate() {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("InicializaTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.InicializaTemplate();
        }

        /// <summary>
        /// Same argument kinds as EnviarTemplateIndividual, without numero_Relogio.
        /// </summary>
        public virtual void AdicionaTemplates(string numero_Cracha, string template, byte numero_Dedo) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AdicionaTemplates", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AdicionaTemplates(numero_Cracha, template, numero_Dedo);
        }

        /// <summary>
        /// The whole template list travels as one unparsed string.
        /// </summary>
        public virtual void AdicionaTemplatesLista(string listaTemplates) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AdicionaTemplatesLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AdicionaTemplatesLista(listaTemplates);
        }

        /// <summary>
        /// Pairs a numero_Relogio with a template list string, the template analogue of
        /// EnviarListaNova.
        /// </summary>
        public virtual void EnviarTemplateNovo(short numero_Relogio, string listaTemplates) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarTemplateNovo", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarTemplateNovo(numero_Relogio, listaTemplates);
        }

        /// <summary>
        /// Forwards numero_Relogio to AnulaListaTemplate.
        /// </summary>
        public virtual void AnulaListaTemplate(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AnulaListaTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AnulaListaTemplate(numero_Relogio);
        }

        /// <summary>
        /// existe_Template is passed by reference through to the control. The caller must supply a
        /// variable, and any value the control writes is visible to the caller after return.
        /// </summary>
        public virtual void RespostaConsultaTemplate(short numero_Relogio, string numero_Cracha, string template, ref bool existe_Template) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("RespostaConsultaTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.RespostaConsultaTemplate(numero_Relogio, numero_Cracha, template, ref existe_Template);
        }

        /// <summary>
        /// Forwards numero_Relogio to CancelarEnvioLista.
        /// </summary>
        public virtual void CancelarEnvioLista(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("CancelarEnvioLista", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.CancelarEnvioLista(numero_Relogio);
        }

        /// <summary>
        /// Forwards numero_Relogio to the individual-template cancel call.
        /// </summary>
        public virtual void CancelarEnvioTemplateIndividual(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("CancelarEnvioTemplateIndividual", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.CancelarEnvioTemplateIndividual(numero_Relogio);
        }

        /// <summary>
        /// Forwards numero_Relogio to CancelarEnvioTemplate.
        /// </summary>
        public virtual void CancelarEnvioTemplate(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("CancelarEnvioTemplate", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.CancelarEnvioTemplate(numero_Relogio);
        }

        /// <summary>
        /// hora_Limpa_Bloq is a full DateTime forwarded unchanged. mensagem1 to mensagem3 are
        /// positional, so their order decides which slot each text reaches.
        /// </summary>
        public virtual void ConfiguraMensagemPark(short numero_Relogio, short codigo_Cliente, TipoImpressora tipo_Impressora, DateTime hora_Limpa_Bloq, string mensagem1, string mensagem2, string mensagem3) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ConfiguraMensagemPark", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ConfiguraMensagemPark(numero_Relogio, codigo_Cliente, tipo_Impressora, hora_Limpa_Bloq, mensagem1, mensagem2, mensagem3);
        }

        /// <summary>
        /// Eight bools in sequence. Only valida_Horario, teclado_Habilitado and armazena_Liberado
        /// are ref, so the caller needs variables for those three, and the control may change them.
        /// The others go by value.
        /// </summary>
        public virtual void ConfiguraFuncao(short numero_Relogio, short numero_Funcao, bool ativada, bool checa_Lista, bool aciona_Catraca_Porta, ref bool valida_Horario, bool protegida, ref bool teclado_Habilitado, bool armazena_Bloqueado, ref bool armazena_Liberado, string rotulo) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("ConfiguraFuncao", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.ConfiguraFuncao(numero_Relogio, numero_Funcao, ativada, checa_Lista, aciona_Catraca_Porta, ref valida_Horario, protegida, ref teclado_Habilitado, armazena_Bloqueado, ref armazena_Liberado, rotulo);
        }

        /// <summary>
        /// Forwards numero_Relogio to EnviarFuncao.
        /// </summary>
        public virtual void EnviarFuncao(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("EnviarFuncao", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.EnviarFuncao(numero_Relogio);
        }

        /// <summary>
        /// Forwards numero_Relogio to AnulaFuncao.
        /// </summary>
        public virtual void AnulaFuncao(short numero_Relogio) {
            if (this.ocx == null)
                throw new AxHost.InvalidActiveXStateException("AnulaFuncao", AxHost.ActiveXInvokeKind.MethodInvoke);
            this.ocx.AnulaFuncao(numero_Relogio);
        }

        /// <summary>
        /// AxHost calls this to hook up events. Any exception is swallowed, leaving cookie null, so
        /// the control runs without raising any of the events above.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster receives this wrapper so it can reach the internal RaiseOn
                // methods.
                this.eventMulticaster = new AxBIO_IP_RTEventMulticaster(this);
                // Connects eventMulticaster to the ocx connection point for __BIO_IP_RT. If ocx is
                // still null, this throws and is caught below.
                this.cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(__BIO_IP_RT));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Disconnects the event connection made in CreateSink. If cookie is null, the resulting
        /// NullReferenceException is caught and ignored.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// GetOcx returns the underlying COM object, and the cast to _BIO_IP_RT fills ocx. Should
        /// the cast or retrieval throw, the exception is ignored and ocx stays null, so every
        /// public method then throws InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() { 
            try {
                this.ocx = (_BIO_IP_RT)this.GetOcx();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Pattern shared by every RaiseOn method: with no subscriber nothing happens. Otherwise
        /// the handlers run synchronously on the calling thread, receiving sender and e exactly as
        /// passed in, not this wrapper.
        /// </summary>
        internal void RaiseOnError(object sender, __BIO_IP_RT_ErrorEvent e) {
            if (Error != null) {
                Error(sender, e);
            }
        }

        /// <summary>
        /// Hands the Conectado notification to subscribers, with the same null check as
        /// RaiseOnError.
        /// </summary>
        internal void RaiseOnConectado(object sender, __BIO_IP_RT_ConectadoEvent e) {
            if (Conectado != null) {
                Conectado(sender, e);
            }
        }

        internal void RaiseOnConcluidaConfiguracao(object sender, __BIO_IP_RT_ConcluidaConfiguracaoEvent e) {
            if (ConcluidaConfiguracao != null) {
                ConcluidaConfiguracao(sender, e);
            }
        }

        internal void RaiseOnConcluidoDataHora(object sender, __BIO_IP_RT_ConcluidoDataHoraEvent e) {
            if (ConcluidoDataHora != null) {
                ConcluidoDataHora(sender, e);
            }
        }

        internal void RaiseOnConcluidoProgramacaoBDCC(object sender, __BIO_IP_RT_ConcluidoProgramacaoBDCCEvent e) {
            if (ConcluidoProgramacaoBDCC != null) {
                ConcluidoProgramacaoBDCC(sender, e);
            }
        }

        /// <summary>
        /// Hands ConcluidoStatus to subscribers.
        /// </summary>
        internal void RaiseOnConcluidoStatus(object sender, __BIO_IP_RT_ConcluidoStatusEvent e) {
            if (ConcluidoStatus != null) {
                ConcluidoStatus(sender, e);
            }
        }

        internal void RaiseOnEstadoComunicacao(object sender, __BIO_IP_RT_EstadoComunicacaoEvent e) {
            if (EstadoComunicacao != null) {
                EstadoComunicacao(sender, e);
            }
        }

        internal void RaiseOnConcluidoStatusComunicacao(object sender, __BIO_IP_RT_ConcluidoStatusComunicacaoEvent e) {
            if (ConcluidoStatusComunicacao != null) {
                ConcluidoStatusComunicacao(sender, e);
            }
        }

        /// <summary>
        /// Hands ConsultaCracha to subscribers. Handlers receive the interop event object e without
        /// copying.
        /// </summary>
        internal void RaiseOnConsultaCracha(object sender, __BIO_IP_RT_ConsultaCrachaEvent e) {
            if (ConsultaCracha != null) {
                ConsultaCracha(sender, e);
            }
        }

        internal void RaiseOnConsultaDigital(object sender, __BIO_IP_RT_ConsultaDigitalEvent e) {
            if (ConsultaDigital != null) {
                ConsultaDigital(sender, e);
            }
        }

        internal void RaiseOnConsultaBDCC(object sender, __BIO_IP_RT_ConsultaBDCCEvent e) {
            if (ConsultaBDCC != null) {
                ConsultaBDCC(sender, e);
            }
        }

        internal void RaiseOnConcluidoAcesso(object sender, __BIO_IP_RT_ConcluidoAcessoEvent e) {
            if (ConcluidoAcesso != null) {
                ConcluidoAcesso(sender, e);
            }
        }

        /// <summary>
        /// Hands RegistroRecolhido to subscribers.
        /// </summary>
        internal void RaiseOnRegistroRecolhido(object sender, __BIO_IP_RT_RegistroRecolhidoEvent e) {
            if (RegistroRecolhido != null) {
                RegistroRecolhido(sender, e);
            }
        }

        internal void RaiseOnConcluidaAtivacao(object sender, __BIO_IP_RT_ConcluidaAtivacaoEvent e) {
            if (ConcluidaAtivacao != null) {
                ConcluidaAtivacao(sender, e);
            }
        }

        internal void RaiseOnConcluidoLiberaUmAcesso(object sender, __BIO_IP_RT_ConcluidoLiberaUmAcessoEvent e) {
            if (ConcluidoLiberaUmAcesso != null) {
                ConcluidoLiberaUmAcesso(sender, e);
            }
        }

        internal void RaiseOnConcluidoConfiguraMensagem(object sender, __BIO_IP_RT_ConcluidoConfiguraMensagemEvent e) {
            if (ConcluidoConfiguraMensagem != null) {
                ConcluidoConfiguraMensagem(sender, e);
            }
        }

        internal void RaiseOnConcluidoConfiguraMensagemBatch(object sender, __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEvent e) {
            if (ConcluidoConfiguraMensagemBatch != null) {
                ConcluidoConfiguraMensagemBatch(sender, e);
            }
        }

        internal void RaiseOnConcluidoAnulaLista(object sender, __BIO_IP_RT_ConcluidoAnulaListaEvent e) {
            if (ConcluidoAnulaLista != null) {
                ConcluidoAnulaLista(sender, e);
            }
        }

        /// <summary>
        /// Hands ConcluidaCargaLista to subscribers.
        /// </summary>
        internal void RaiseOnConcluidaCargaLista(object sender, __BIO_IP_RT_ConcluidaCargaListaEvent e) {
            if (ConcluidaCargaLista != null) {
                ConcluidaCargaLista(sender, e);
            }
        }

        internal void RaiseOnConcluidoExcluiCrachaLista(object sender, __BIO_IP_RT_ConcluidoExcluiCrachaListaEvent e) {
            if (ConcluidoExcluiCrachaLista != null) {
                ConcluidoExcluiCrachaLista(sender, e);
            }
        }

        internal void RaiseOnCarregandoLista(object sender, __BIO_IP_RT_CarregandoListaEvent e) {
            if (CarregandoLista != null) {
                CarregandoLista(sender, e);
            }
        }

        internal void RaiseOnCarregandoTemplate(object sender, __BIO_IP_RT_CarregandoTemplateEvent e) {
            if (CarregandoTemplate != null) {
                CarregandoTemplate(sender, e);
            }
        }

        internal void RaiseOnConcluidaCargaTemplate(object sender, __BIO_IP_RT_ConcluidaCargaTemplateEvent e) {
            if (ConcluidaCargaTemplate != null) {
                ConcluidaCargaTemplate(sender, e);
            }
        }

        internal void RaiseOnConcluidoAnulaTemplate(object sender, __BIO_IP_RT_ConcluidoAnulaTemplateEvent e) {
            if (ConcluidoAnulaTemplate != null) {
                ConcluidoAnulaTemplate(sender, e);
            }
        }

        internal void RaiseOnConcluidoAnulaListaTemplate(object sender, __BIO_IP_RT_ConcluidoAnulaListaTemplateEvent e) {
            if (ConcluidoAnulaListaTemplate != null) {
                ConcluidoAnulaListaTemplate(sender, e);
            }
        }

        internal void RaiseOnConcluidoAnulaSupervisor(object sender, __BIO_IP_RT_ConcluidoAnulaSupervisorEvent e) {
            if (ConcluidoAnulaSupervisor != null) {
                ConcluidoAnulaSupervisor(sender, e);
            }
        }

        internal void RaiseOnConcluidaCargaSupervisor(object sender, __BIO_IP_RT_ConcluidaCargaSupervisorEvent e) {
            if (ConcluidaCargaSupervisor != null) {
                ConcluidaCargaSupervisor(sender, e);
            }
        }

        internal void RaiseOnTemplateSolicitado(object sender, __BIO_IP_RT_TemplateSolicitadoEvent e) {
            if (TemplateSolicitado != null) {
                TemplateSolicitado(sender, e);
            }
        }

        internal void RaiseOnConcluidoSolicitarTemplates(object sender, __BIO_IP_RT_ConcluidoSolicitarTemplatesEvent e) {
            if (ConcluidoSolicitarTemplates != null) {
                ConcluidoSolicitarTemplates(sender, e);
            }
        }

        /// <summary>
        /// Hands ConsultaTemplate to subscribers, with the same null check as the others.
        /// </summary>
        internal void RaiseOnConsultaTemplate(object sender, __BIO_IP_RT_ConsultaTemplateEvent e) {
            if (ConsultaTemplate != null) {
                ConsultaTemplate(sender, e);
            }
        }

        internal void RaiseOnTemplateDuplicado(object sender, __BIO_IP_RT_TemplateDuplicadoEvent e) {
            if (TemplateDuplicado != null) {
                TemplateDuplicado(sender, e);
            }
        }

        internal void RaiseOnEnvioListaCancelado(object sender, __BIO_IP_RT_EnvioListaCanceladoEvent e) {
            if (EnvioListaCancelado != null) {
                EnvioListaCancelado(sender, e);
            }
        }

        internal void RaiseOnEnvioTemplateCancelado(object sender, __BIO_IP_RT_EnvioTemplateCanceladoEvent e) {
            if (EnvioTemplateCancelado != null) {
                EnvioTemplateCancelado(sender, e);
            }
        }

        internal void RaiseOnTemplateInvalido(object sender, __BIO_IP_RT_TemplateInvalidoEvent e) {
            if (TemplateInvalido != null) {
                TemplateInvalido(sender, e);
            }
        }

        internal void RaiseOnConcluidoConfiguraMensagemPark(object sender, __BIO_IP_RT_ConcluidoConfiguraMensagemParkEvent e) {
            if (ConcluidoConfiguraMensagemPark != null) {
                ConcluidoConfiguraMensagemPark(sender, e);
            }
        }

        internal void RaiseOnConcluidaCargaFuncao(object sender, __BIO_IP_RT_ConcluidaCargaFuncaoEvent e) {
            if (ConcluidaCargaFuncao != null) {
                ConcluidaCargaFuncao(sender, e);
            }
        }

        internal void RaiseOnCarregandoFuncao(object sender, __BIO_IP_RT_CarregandoFuncaoEvent e) {
            if (CarregandoFuncao != null) {
                CarregandoFuncao(sender, e);
            }
        }

        internal void RaiseOnConcluidaAnulaFuncao(object sender, __BIO_IP_RT_ConcluidaAnulaFuncaoEvent e) {
            if (ConcluidaAnulaFuncao != null) {
                ConcluidaAnulaFuncao(sender, e);
            }
        }

        internal void RaiseOnAnulandoFuncao(object sender, __BIO_IP_RT_AnulandoFuncaoEvent e) {
            if (AnulandoFuncao != null) {
                AnulandoFuncao(sender, e);
            }
        }

        /// <summary>
        /// Hands ConcluidoEnvioCrachaIndividual to subscribers.
        /// </summary>
        internal void RaiseOnConcluidoEnvioCrachaIndividual(object sender, __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEvent e) {
            if (ConcluidoEnvioCrachaIndividual != null) {
                ConcluidoEnvioCrachaIndividual(sender, e);
            }
        }

        internal void RaiseOnConcluidoEnvioTemplateIndividual(object sender, __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEvent e) {
            if (ConcluidoEnvioTemplateIndividual != null) {
                ConcluidoEnvioTemplateIndividual(sender, e);
            }
        }

        internal void RaiseOnConcluidoExcluidoCrachaIndividual(object sender, __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEvent e) {
            if (ConcluidoExcluidoCrachaIndividual != null) {
                ConcluidoExcluidoCrachaIndividual(sender, e);
            }
        }

        internal void RaiseOnConcluidoExcluidoTemplateIndividual(object sender, __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEvent e) {
            if (ConcluidoExcluidoTemplateIndividual != null) {
                ConcluidoExcluidoTemplateIndividual(sender, e);
            }
        }

        internal void RaiseOnConcluidoEnvioConfiguracoes(object sender, __BIO_IP_RT_ConcluidoEnvioConfiguracoesEvent e) {
            if (ConcluidoEnvioConfiguracoes != null) {
                ConcluidoEnvioConfiguracoes(sender, e);
            }
        }

        internal void RaiseOnEnvioTemplateIndividualCancelado(object sender, __BIO_IP_RT_EnvioTemplateIndividualCanceladoEvent e) {
            if (EnvioTemplateIndividualCancelado != null) {
                EnvioTemplateIndividualCancelado(sender, e);
            }
        }

        internal void RaiseOnConcluidoAtivar(object sender, __BIO_IP_RT_ConcluidoAtivarEvent e) {
            if (ConcluidoAtivar != null) {
                ConcluidoAtivar(sender, e);
            }
        }

        internal void RaiseOnConcluidoDesativar(object sender, __BIO_IP_RT_ConcluidoDesativarEvent e) {
            if (ConcluidoDesativar != null) {
                ConcluidoDesativar(sender, e);
            }
        }

        /// <summary>
        /// Hands ConcluidoColetaBackup to subscribers.
        /// </summary>
        internal void RaiseOnConcluidoColetaBackup(object sender, __BIO_IP_RT_ConcluidoColetaBackupEvent e) {
            if (ConcluidoColetaBackup != null) {
                ConcluidoColetaBackup(sender, e);
            }
        }

        internal void RaiseOnConcluidoCriptografiaCartoesBarras(object sender, __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEvent e) {
            if (ConcluidoCriptografiaCartoesBarras != null) {
                ConcluidoCriptografiaCartoesBarras(sender, e);
            }
        }

        /// <summary>
        /// Last forwarder: hands ConcluidoProgramacaoSmartCard to subscribers, or does nothing when
        /// none are attached.
        /// </summary>
        internal void RaiseOnConcluidoProgramacaoSmartCard(object sender, __BIO_IP_RT_ConcluidoProgramacaoSmartCardEvent e) {
            if (ConcluidoProgramacaoSmartCard != null) {
                ConcluidoProgramacaoSmartCard(sender, e);
            }
        }
    }
}
