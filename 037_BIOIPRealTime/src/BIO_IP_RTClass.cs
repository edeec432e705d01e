/*
 * Wraps an unmanaged COM control so .NET code can drive it. Creating a BIO_IP_RTClass makes the
 * runtime create the COM object by the GUID on the class. Each extern method has no body, so the
 * runtime forwards the call to that object. ClassInterfaceType.None means no class interface is
 * generated, so members are reached through the interfaces the class implements. The
 * ComSourceInterfaces string is a null-separated list that names the interface whose events are
 * routed to managed handlers.
 */
namespace BIO_IP_RealTime
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    [Guid("6738311C-F1D8-4257-BB34-4F06F3D33AF2")]
    [ComSourceInterfaces("BIO_IP_RealTime.__BIO_IP_RT\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class BIO_IP_RTClass : _BIO_IP_RT, BIO_IP_RT, __BIO_IP_RT_Event
    {
        /// <summary>
        /// InternalCall on a ComImport class leaves the body to the runtime. The DispId must equal
        /// the dispatch id in the component's type library, because IDispatch callers invoke by
        /// that number. Renumbering any method in this class breaks late-bound calls to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809354)]
        public virtual extern void InicializarComponente([In] byte Numero_Digitos_Cracha, [In] TipoVerificador Tipo_Verificador, [In] TipoCriptografia Tipo_Criptografia);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809355)]
        public virtual extern void FinalizarComponente();

        /// <summary>
        /// The last three parameters are optional. C# copies their defaults (Ack2, Sensor_2,
        /// Desabilitado) into each calling assembly at compile time, so changing a default here
        /// only reaches callers once they are rebuilt. The same applies to every default in this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809356)]
        public virtual extern void AdicionaRelogio([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Endereco_IP, [In] int Tempo_TimeOut, [In] TipoAcionamento Acionamento, [In] short Tempo_Acionamento, [In] Liberacao Liberacao_Entrada, [In] Liberacao Liberacao_Saida, [In] SentidoGiro Sentido_Giro, [In] TipoAck Tipo_Ack = TipoAck.Ack2, [In] ModeloRelogio Modelo_Relogio = ModeloRelogio.Sensor_2, [In] TipoAcessoDigital Tipo_Acesso_Digital = TipoAcessoDigital.Desabilitado);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809357)]
        public virtual extern void ApagaRelogios();

        /// <summary>
        /// ConectarRelogio and DesconectarRelogio take the same short Numero_Relogio as
        /// AdicionaRelogio. ConectarRelogios and DesconectarRelogios take no number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809358)]
        public virtual extern void ConectarRelogio([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809359)]
        public virtual extern void ConectarRelogios();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809360)]
        public virtual extern void DesconectarRelogio([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809361)]
        public virtual extern void DesconectarRelogios();

        /// <summary>
        /// For an [In] BStr string, the marshaler allocates a BSTR copy of the .NET string for the
        /// call and frees it when the call returns. The callee must not keep that pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809370)]
        public virtual extern void EnviarProgramacaoSmartCard([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Lsr_Chave);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809371)]
        public virtual extern void EnviarProgramacaoBDCC([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Lsr_ChaveCryptSmart);

        /// <summary>
        /// Takes the same group of settings as AdicionaRelogio (Acionamento, Tempo_Acionamento, the
        /// two Liberacao values, Sentido_Giro and the digital access type), but no IP address,
        /// timeout, ACK type or model.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809372)]
        public virtual extern void EnviarConfiguracoes([In] short Numero_Relogio, [In] TipoAcionamento Acionamento, [In] short Tempo_Acionamento, [In] Liberacao Liberacao_Entrada, [In] Liberacao Liberacao_Saida, [In] SentidoGiro Sentido_Giro, [In] TipoAcessoDigital Acesso_Digital);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        public virtual extern void Configuracao([In] short Numero_Relogio);

        /// <summary>
        /// DateTime arguments travel as OLE Automation DATE values. The two optional dates default
        /// to a fixed DateTimeConstant, the same one IniciarColetaBackup uses, so omitting them
        /// sends that constant rather than leaving them unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809374)]
        public virtual extern void DataHora([In] short Numero_Relogio, [In] DateTime Data_Hora, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime Data_Inicio_Horario_Verao, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime Data_Fim_Horario_Verao);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809377)]
        public virtual extern void Status([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809379)]
        public virtual extern void ConfigurarTipoACK([In] short Numero_Relogio, [In] TipoAck Tipo_Ack);

        /// <summary>
        /// Only Numero_Relogio, Permite_Acesso and Direcao are required. The six trailing arguments
        /// fall back to their compile-time defaults, so a call with three arguments is valid.
        /// Direcao has the same TipoRegistro type as the Sentido argument of LiberaUmAcesso.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809380)]
        public virtual extern void RespostaConsultaCracha([In] short Numero_Relogio, [In] bool Permite_Acesso, [In] TipoRegistro Direcao, [In] [MarshalAs(UnmanagedType.BStr)] string Mensagem = "", [In] bool Retem_Cofre = false, [In] int Senha = 0, [In] [MarshalAs(UnmanagedType.BStr)] string Digital = "", [In] short Numero_Digital = 0, [In] [MarshalAs(UnmanagedType.BStr)] string Credencial = "");

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809381)]
        public virtual extern void StatusComunicacao([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809382)]
        public virtual extern void PrimeiroACK([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809383)]
        public virtual extern void RegistroGravado([In] short Numero_Relogio);

        /// <summary>
        /// Ativacao takes two flags, Ativado and Acesso_Controlado. Ativar and Desativar each take
        /// only Libera_Acesso.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809384)]
        public virtual extern void Ativacao([In] short Numero_Relogio, [In] bool Ativado, [In] bool Acesso_Controlado);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809385)]
        public virtual extern void Ativar([In] short Numero_Relogio, [In] bool Libera_Acesso);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809386)]
        public virtual extern void Desativar([In] short Numero_Relogio, [In] bool Libera_Acesso);

        /// <summary>
        /// The badge number is sent as a string, not a number, so any formatting the caller applies
        /// is sent unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809387)]
        public virtual extern void LiberaUmAcesso([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] TipoRegistro Sentido);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809393)]
        public virtual extern void ConfiguraMensagem([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Mensagem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809394)]
        public virtual extern void ConfiguraMensagemBatch([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Mensagem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809395)]
        public virtual extern void AnulaLista([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809397)]
        public virtual extern void ExcluiCrachaLista([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809398)]
        public virtual extern void AnulaTemplate([In] short Numero_Relogio);

        /// <summary>
        /// Unlike most methods here, Numero_Relogio comes last and has a default of 0. A call that
        /// omits it sends 0, and positional callers must put the badge and password first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809399)]
        public virtual extern void AdicionaSupervisorLista([In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] int Numero_Senha, [In] short Numero_Relogio = 0);

        /// <summary>
        /// The default of 0 for Numero_Relogio here matches AdicionaSupervisorLista.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809400)]
        public virtual extern void ApagaSupervisorLista([In] short Numero_Relogio = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809401)]
        public virtual extern void AnulaSupervisor([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809402)]
        public virtual extern void Supervisor([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809403)]
        public virtual extern void SolicitarTemplates([In] short Numero_Relogio);

        /// <summary>
        /// All four packet arguments are shorts of the same type, so the compiler cannot catch
        /// swapped positions. Pass them in the declared order: total, number, counter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809404)]
        public virtual extern void ConfirmaTemplate([In] short Numero_Relogio, [In] short Quantidade_Pacotes, [In] short Numero_Pacote, [In] short Contador_Pacotes);

        /// <summary>
        /// InicializaLista, AdicionaCrachas and AdicionaCrachasLista take no Numero_Relogio.
        /// EnviarListaNova is the member of this group that names a device.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809405)]
        public virtual extern void InicializaLista();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809406)]
        public virtual extern void AdicionaCrachas([In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] int Numero_Senha = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809407)]
        public virtual extern void AdicionaCrachasLista([In] [MarshalAs(UnmanagedType.BStr)] string ListaCrachas);

        /// <summary>
        /// Vetor1 and Vetor2 are strings marshaled as BSTRs. The two verifiers are shorts, paired
        /// with them in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809408)]
        public virtual extern void EnviarCriptografiaCartaoBarras([In] short Numero_Relogio, [In] TpCriptografiaCartaoBarras Criptografia, [In] [MarshalAs(UnmanagedType.BStr)] string Vetor1, [In] [MarshalAs(UnmanagedType.BStr)] string Vetor2, [In] short Verificador1, [In] short Verificador2);

        /// <summary>
        /// If Data_Inicio_Coleta is omitted, the fixed DateTimeConstant default is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809409)]
        public virtual extern void IniciarColetaBackup([In] short Numero_Relogio, [In] [Optional] [DateTimeConstant(599264352000000000L)] DateTime Data_Inicio_Coleta);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809410)]
        public virtual extern void EnviarCrachaIndividual([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] int Numero_Senha = 0);

        /// <summary>
        /// Numero_Dedo is a byte, so values from 0 to 255 are all that can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809411)]
        public virtual extern void EnviarTemplateIndividual([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] [MarshalAs(UnmanagedType.BStr)] string Template, [In] byte Numero_Dedo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809412)]
        public virtual extern void ExcluirCrachaIndividual([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809413)]
        public virtual extern void ExcluirTemplateIndividual([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809414)]
        public virtual extern void EnviarListaNova([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string ListaCrachas);

        /// <summary>
        /// Like InicializaLista, InicializaTemplate and AdicionaTemplates take no Numero_Relogio.
        /// Only EnviarTemplateNovo names a device.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809415)]
        public virtual extern void InicializaTemplate();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809416)]
        public virtual extern void AdicionaTemplates([In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] [MarshalAs(UnmanagedType.BStr)] string Template, [In] byte Numero_Dedo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809417)]
        public virtual extern void AdicionaTemplatesLista([In] [MarshalAs(UnmanagedType.BStr)] string ListaTemplates);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809418)]
        public virtual extern void EnviarTemplateNovo([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string ListaTemplates);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809419)]
        public virtual extern void AnulaListaTemplate([In] short Numero_Relogio);

        /// <summary>
        /// Existe_Template is [In, Out] by ref, so the caller must pass a variable. The component
        /// can overwrite it, and its value should be read after the call. By default the bool
        /// crosses as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809420)]
        public virtual extern void RespostaConsultaTemplate([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] [MarshalAs(UnmanagedType.BStr)] string Template, [In] [Out] ref bool Existe_Template);

        /// <summary>
        /// There are three cancel methods, for lists, individual templates and templates. Each
        /// takes only the device number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809421)]
        public virtual extern void CancelarEnvioLista([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809422)]
        public virtual extern void CancelarEnvioTemplateIndividual([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809423)]
        public virtual extern void CancelarEnvioTemplate([In] short Numero_Relogio);

        /// <summary>
        /// Hora_Limpa_Bloq has no default here, unlike the optional dates in DataHora, so every
        /// caller must supply it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809424)]
        public virtual extern void ConfiguraMensagemPark([In] short Numero_Relogio, [In] short Codigo_Cliente, [In] TipoImpressora Tipo_Impressora, [In] DateTime Hora_Limpa_Bloq, [In] [MarshalAs(UnmanagedType.BStr)] string Mensagem1, [In] [MarshalAs(UnmanagedType.BStr)] string Mensagem2, [In] [MarshalAs(UnmanagedType.BStr)] string Mensagem3);

        /// <summary>
        /// Valida_Horario, Teclado_Habilitado and Armazena_Liberado are ref [In, Out] while the
        /// other flags are by value. Callers must pass variables for those three and may find them
        /// changed on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809425)]
        public virtual extern void ConfiguraFuncao([In] short Numero_Relogio, [In] short Numero_Funcao, [In] bool Ativada, [In] bool Checa_Lista, [In] bool Aciona_Catraca_Porta, [In] [Out] ref bool Valida_Horario, [In] bool Protegida, [In] [Out] ref bool Teclado_Habilitado, [In] bool Armazena_Bloqueado, [In] [Out] ref bool Armazena_Liberado, [In] [MarshalAs(UnmanagedType.BStr)] string Rotulo);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809426)]
        public virtual extern void EnviarFuncao([In] short Numero_Relogio);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809427)]
        public virtual extern void AnulaFuncao([In] short Numero_Relogio);
    }
}
