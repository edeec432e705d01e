/*
 * Declares the managed view of a COM event source: one dispatch interface whose methods are the
 * callbacks a COM component fires, plus delegate types that mirror some of those callbacks so .NET
 * code can subscribe with ordinary handlers. Calls flow from the component into the interface by
 * DispId, and each callback's arguments then reach a matching delegate. Every callback and
 * delegate takes a short Numero_Relogio first, so one handler can serve several sources and tell
 * which one raised the event. The types hold no state and need no call order on the .NET side.
 */
namespace BIO_IP_RealTime
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceType(2) is ComInterfaceType.InterfaceIsIDispatch, so the component invokes these
    /// members through IDispatch::Invoke using the DispId numbers, not by vtable slot. Renumbering
    /// a DispId or changing a parameter type breaks the match with what the component sends, while
    /// reordering declarations does not. The Guid must stay as it is, since it is the interface
    /// identity the component looks up.
    /// </summary>
    [ComImport()]
    [Guid("9BC534F0-6F86-4A82-9D48-94CB04EFD5DD")]
    [TypeLibType(4240)]
    [InterfaceType(2)]
    public interface __BIO_IP_RT
    {
        
        /// <summary>
        /// Carries both the command being processed and the command that was sent, each as
        /// TipoComando, so a handler can relate a failure to a specific request. Numero_Erro is a
        /// numeric code and Descricao its BSTR text.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Error([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Descricao, [In] int Numero_Erro, [In] TipoComando Comando_Processando, [In] TipoComando Comando_Enviado);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Conectado([In] short Numero_Relogio);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidaConfiguracao([In] short Numero_Relogio);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoDataHora([In] short Numero_Relogio);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoProgramacaoBDCC([In] short Numero_Relogio);
        
        /// <summary>
        /// Reports a status snapshot in one call: record and card counts next to buffer and list
        /// sizes, separate date and time values, and several settings each given twice, as a short
        /// number plus a BSTR text. Numero_Acesso_Controlado is marshalled as UnmanagedType.Struct
        /// on object, so it arrives as a VARIANT and its runtime type must be checked before use,
        /// unlike the other numeric fields, which are short.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoStatus([In] short Numero_Relogio, [In] int Quantidade_Registros, [In] int Tamanho_Buffer_Registros, [In] int Quantidade_Cartoes_Lista, [In] int Tamanho_Lista_Cartoes, [In] byte Quantidade_Digitos, [In] System.DateTime data, [In] System.DateTime Hora, [In] short Numero_Tipo_Acionamento, [In, MarshalAs(UnmanagedType.BStr)] string Tipo_Acionamento, [In] short Numero_Checagem, [In, MarshalAs(UnmanagedType.BStr)] string Checagem, [In] short Numero_Sentido_Giro, [In, MarshalAs(UnmanagedType.BStr)] string Sentido_Giro, [In] short Numero_Ativacao, [In, MarshalAs(UnmanagedType.BStr)] string Ativacao, [In, MarshalAs(UnmanagedType.Struct)] object Numero_Acesso_Controlado, [In, MarshalAs(UnmanagedType.BStr)] string Acesso_Controlado, [In, MarshalAs(UnmanagedType.BStr)] string Versao_Firmware);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EstadoComunicacao([In] short Numero_Relogio, [In] bool Comunicando);
        
        /// <summary>
        /// Reports terminal, buffer, template, paper sensor, door and intrusion states through
        /// separate enum types, plus a user count and the event's date and time. The enums are
        /// marshalled by their underlying integer value, so a value the enum does not define still
        /// arrives unchanged.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoStatusComunicacao([In] short Numero_Relogio, [In] EstadoTerminal Modo_Terminal, [In] EstadoBuffer Estado_Buffer, [In] EstadoTemplate Estado_Template, [In] short Qtd_Usu_Template, [In] SensorPapel Sensor_Papel, [In] EstadoPorta Estado_Porta, [In] EstadoIntrusao Estado_Intrusao, [In] System.DateTime DataHora_Evento);
        
        /// <summary>
        /// Badge and fingerprint lookups share Tipo_Consulta, Tipo_Registro, Funcao and Data_Hora;
        /// this one adds the badge number as a BSTR and the finger number as a byte.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConsultaCracha([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] TipoConsulta Tipo_Consulta, [In] TipoRegistro Tipo_Registro, [In] byte Funcao, [In] byte Numero_Digital, [In] System.DateTime Data_Hora);
        
        /// <summary>
        /// Unlike ConsultaCracha, this lookup carries no badge number; the fingerprint data comes
        /// as the BSTR Digital.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConsultaDigital([In] short Numero_Relogio, [In] TipoConsulta Tipo_Consulta, [In] TipoRegistro Tipo_Registro, [In] byte Funcao, [In] System.DateTime Data_Hora, [In, MarshalAs(UnmanagedType.BStr)] string Digital);
        
        /// <summary>
        /// Adds a free-form BSTR Dados to the badge lookup fields.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConsultaBDCC([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] TipoConsulta Tipo_Consulta, [In] TipoRegistro Tipo_Registro, [In] byte Funcao, [In] System.DateTime Data_Hora, [In, MarshalAs(UnmanagedType.BStr)] string Dados);
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoAcesso([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] TipoRegistro Tipo_Registro, [In] TipoAcesso Tipo_Acesso, [In] byte Funcao, [In] System.DateTime Data_Hora);
        
        /// <summary>
        /// Date, time and Funcao arrive here as BSTR strings, unlike the DateTime and byte types
        /// used by the other callbacks, so a handler must parse them itself. Registro_OK is passed
        /// with every record, so a record can be delivered even when it is flagged as not OK.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RegistroRecolhido([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Matricula, [In, MarshalAs(UnmanagedType.BStr)] string data, [In, MarshalAs(UnmanagedType.BStr)] string Hora, [In] TipoRegistro Status, [In, MarshalAs(UnmanagedType.BStr)] string Funcao, [In] bool Registro_OK);
        
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidaAtivacao([In] short Numero_Relogio);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoLiberaUmAcesso([In] short Numero_Relogio);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoConfiguraMensagem([In] short Numero_Relogio);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoConfiguraMensagemBatch([In] short Numero_Relogio);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoAnulaLista([In] short Numero_Relogio);
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidaCargaLista([In] short Numero_Relogio);
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoExcluiCrachaLista([In] short Numero_Relogio);
        
        /// <summary>
        /// Progress callback. Total_Enviado counts items sent so far out of Total_Geral; for
        /// example, 250 of 1000 is 25 percent. A handler that computes a percentage has to guard
        /// against a Total_Geral of zero. CarregandoTemplate, CarregandoFuncao and AnulandoFuncao
        /// use the same three-argument shape.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CarregandoLista([In] short Numero_Relogio, [In] int Total_Enviado, [In] int Total_Geral);
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CarregandoTemplate([In] short Numero_Relogio, [In] int Total_Enviado, [In] int Total_Geral);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidaCargaTemplate([In] short Numero_Relogio);
        
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoAnulaTemplate([In] short Numero_Relogio);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoAnulaListaTemplate([In] short Numero_Relogio);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoAnulaSupervisor([In] short Numero_Relogio);
        
        [DispId(28)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidaCargaSupervisor([In] short Numero_Relogio);
        
        /// <summary>
        /// Passes one set of template data per call, with the packet counters (Quantidade_Pacotes,
        /// Numero_Pacote, Contador_Pacotes, Total_Pacotes), the credential, the finger number, and
        /// two BSTR template strings, Template and Template_Sensor4.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void TemplateSolicitado([In] short Numero_Relogio, [In] short Quantidade_Pacotes, [In] short Numero_Pacote, [In] short Contador_Pacotes, [In, MarshalAs(UnmanagedType.BStr)] string Credencial, [In] short Numero_Digital, [In] short Total_Pacotes, [In, MarshalAs(UnmanagedType.BStr)] string Template, [In, MarshalAs(UnmanagedType.BStr)] string Template_Sensor4);
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoSolicitarTemplates([In] short Numero_Relogio);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConsultaTemplate([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);
        
        /// <summary>
        /// Names two badges, the one already holding the template and the one whose template
        /// duplicates it, so the handler can tell which entry to act on.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void TemplateDuplicado([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha_Existente, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha_Duplicado);
        
        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnvioListaCancelado([In] short Numero_Relogio);
        
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnvioTemplateCancelado([In] short Numero_Relogio);
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void TemplateInvalido([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);
        
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoConfiguraMensagemPark([In] short Numero_Relogio);
        
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidaCargaFuncao([In] short Numero_Relogio);
        
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CarregandoFuncao([In] short Numero_Relogio, [In] int Total_Enviado, [In] int Total_Geral);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidaAnulaFuncao([In] short Numero_Relogio);
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AnulandoFuncao([In] short Numero_Relogio, [In] int Total_Enviado, [In] int Total_Geral);
        
        /// <summary>
        /// This and the following individual and configuration completions report failure through
        /// the Lbo_HouveErro flag in the same call. The handler must read the flag rather than
        /// treat the call itself as success.
        /// </summary>
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoEnvioCrachaIndividual([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] bool Lbo_HouveErro);
        
        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoEnvioTemplateIndividual([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] bool Lbo_HouveErro);
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoExcluidoCrachaIndividual([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] bool Lbo_HouveErro);
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoExcluidoTemplateIndividual([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] bool Lbo_HouveErro);
        
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoEnvioConfiguracoes([In] short Numero_Relogio, [In] bool Lbo_HouveErro);
        
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EnvioTemplateIndividualCancelado([In] short Numero_Relogio);
        
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoAtivar([In] short Numero_Relogio, [In] bool Lbo_HouveErro);
        
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoDesativar([In] short Numero_Relogio, [In] bool Lbo_HouveErro);
        
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoColetaBackup([In] short Numero_Relogio, [In] bool Lbo_HouveErro);
        
        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoCriptografiaCartoesBarras([In] short Numero_Relogio, [In] bool Lbo_HouveErro);
        
        /// <summary>
        /// DispId 6 is declared after DispId 50. Because dispatch goes by DispId, its position in
        /// the declaration has no effect.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ConcluidoProgramacaoSmartCard([In] short Numero_Relogio);
    }
    
    /// <summary>
    /// ComVisible(false) keeps these delegate types out of what is exposed to COM; they exist only
    /// for .NET subscribers. Each delegate's parameter list mirrors the interface method of the
    /// same name, so a callback's arguments can be forwarded unchanged.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_AnulandoFuncaoEventHandler([In] short Numero_Relogio, [In] int Total_Enviado, [In] int Total_Geral);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_CarregandoFuncaoEventHandler([In] short Numero_Relogio, [In] int Total_Enviado, [In] int Total_Geral);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_CarregandoListaEventHandler([In] short Numero_Relogio, [In] int Total_Enviado, [In] int Total_Geral);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_CarregandoTemplateEventHandler([In] short Numero_Relogio, [In] int Total_Enviado, [In] int Total_Geral);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidaAnulaFuncaoEventHandler([In] short Numero_Relogio);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidaAtivacaoEventHandler([In] short Numero_Relogio);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidaCargaFuncaoEventHandler([In] short Numero_Relogio);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidaCargaListaEventHandler([In] short Numero_Relogio);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidaCargaSupervisorEventHandler([In] short Numero_Relogio);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidaCargaTemplateEventHandler([In] short Numero_Relogio);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidaConfiguracaoEventHandler([In] short Numero_Relogio);

    /// <summary>
    /// Keeps the BStr marshalling attribute on Numero_Cracha so the signature stays identical to
    /// ConcluidoAcesso on the interface.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoAcessoEventHandler([In] short Numero_Relogio, [In] [MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] TipoRegistro Tipo_Registro, [In] TipoAcesso Tipo_Acesso, [In] byte Funcao, [In] System.DateTime Data_Hora);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoAnulaListaEventHandler([In] short Numero_Relogio);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoAnulaListaTemplateEventHandler([In] short Numero_Relogio);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoAnulaSupervisorEventHandler([In] short Numero_Relogio);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoAnulaTemplateEventHandler([In] short Numero_Relogio);

    /// <summary>
    /// Matches ConcluidoAtivar (DispId 47), including the Lbo_HouveErro flag that signals whether
    /// activation failed.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoAtivarEventHandler([In] short Numero_Relogio, [In] bool Lbo_HouveErro);
}
