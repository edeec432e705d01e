/*
 * Mirrors a COM type library for a networked clock and access-control component in managed form.
 * Enums carry the exact integer codes the component uses, three sequential structs lay out data
 * exchanged with it, and three ComImport classes forward Add calls to COM objects. A
 * ListaCrachasClass, ListaTemplatesClass or TemplatesClass made with new activates the registered
 * COM class whose CLSID is that class's Guid. Nothing here holds state, but every enum number and
 * every struct field's order and type must stay exactly as declared, or the managed and native
 * sides stop agreeing.
 */
namespace BIO_IP_RealTime {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Codes are negative 32-bit values grouped by suffix, and each group starts at a base ending
    /// in 92 and counts up by one. For example, _INCO runs from -2147220892 to -2147220889, and
    /// _Error starts at -2147220792. An int received from elsewhere casts to Error without any
    /// check, even if no member has that value, so use a switch default or Enum.IsDefined before
    /// relying on a name.
    /// </summary>
    [GuidAttribute("EC36C252-E897-4F22-A2EF-BAA004929812")]
    public enum Error {
        
        ComponenteJaInicializado_INCO = -2147220892,
        
        NumeroDigitosCrachaInvalido_INCO = -2147220891,
        
        TipoVerificadorCrachaInvalido_INCO = -2147220890,
        
        TipoCriptografiaInvalida_INCO = -2147220889,
        
        RelogiosExistentes_Error = -2147220792,
        
        RelogioNaoInformado_Error = -2147220791,
        
        RelogioJaInformado_Error = -2147220790,
        
        RelogiosEstaoConectados_Error = -2147220789,
        
        ErroNaConexaoRelogio_Error = -2147220788,
        
        ConexaoRelogioPerdida_Error = -2147220787,
        
        RelogiosNaoExistentesParaConectar_Error = -2147220786,
        
        RelogiosNaoExistentesParaDesconectar_Error = -2147220785,
        
        RelogioNaoConectado_Error = -2147220784,
        
        AguardeConectandoRelogio_Error = -2147220783,
        
        RelogioEstaComunicandoAguarde_Error = -2147220782,
        
        TimeOutNaRecepcaoDados_Error = -2147220781,
        
        ErroBCCNaRecepcaoDados_Error = -2147220780,
        
        ErroComandoNaoAceitoDados_Error = -2147220779,
        
        RelogioOcupado_Error = -2147220778,
        
        ErroProblemaBatch_Error = -2147220777,
        
        ErroConsulatDataHoraInvalida_Error = -2147220776,
        
        ErroConsulta1RInvalida_Error = -2147220775,
        
        ComponenteNaoInicializado_ADRE = -2147220692,
        
        NumeroRelogioInvalido_ADRE = -2147220691,
        
        TempoTimeOutInvalido_ADRE = -2147220690,
        
        EnderecoIPInvalido_ADRE = -2147220689,
        
        AcionamentoInvalido_ADRE = -2147220688,
        
        TempoAcionamentoInvalido_ADRE = -2147220687,
        
        LiberacaoEntradaInvalida_ADRE = -2147220686,
        
        LiberacaoSaidaInvalida_ADRE = -2147220685,
        
        TipoAckInvalido_ADRE = -2147220684,
        
        SentidoGiroInvalido_ADRE = -2147220683,
        
        ModeloRelogioInvalido_ADRE = -2147220682,
        
        TipoAcessoDigitalInvalido_ADRE = -2147220681,
        
        ComponenteNaoInicializado_CONF = -2147220592,
        
        ComponenteNaoInicializado_COAC = -2147220492,
        
        TipoAckInvalido_COAC = -2147220491,
        
        NumeroCrachaInvalido_LIAC = -2147220392,
        
        NumeroDigitosCrachaInvalido_LIAC = -2147220391,
        
        NumeroCrachaZerado_LIAC = -2147220390,
        
        SentidoInvalido_LIAC = -2147220389,
        
        ComponenteNaoInicializado_ADCL = -2147220292,
        
        NumeroCrachaInvalido_ADCL = -2147220291,
        
        NumeroDigitosCrachaInvalido_ADCL = -2147220290,
        
        NumeroCrachaZerado_ADCL = -2147220289,
        
        /// <summary>
        /// NumeroDigitosSenhaInvalido_ADCL is -2147220287, so -2147220288 has no name in the _ADCL
        /// group, and casting that int gives an unnamed Error value.
        /// </summary>
        NumeroDigitosSenhaInvalido_ADCL = -2147220287,
        
        SemCrachaParaTransmitir_LIST = -2147220192,
        
        ComponenteNaoInicializado_EXCR = -2147220092,
        
        NumeroCrachaInvalido_EXCR = -2147220091,
        
        NumeroDigitosCrachaInvalido_EXCR = -2147220090,
        
        NumeroCrachaZerado_EXCR = -2147220089,
        
        /// <summary>
        /// Group bases step by 100 from _INCO at -2147220892 down to _ADTL at -2147219992, so _ADTL
        /// is the ninth step.
        /// </summary>
        ComponenteNaoInicializado_ADTL = -2147219992,
        
        NumeroCrachaInvalido_ADTL = -2147219991,
        
        NumeroDigitosCrachaInvalido_ADTL = -2147219990,
        
        NumeroCrachaZerado_ADTL = -2147219989,
        
        NumeroDedoInvalido_ADTL = -2147219988,
        
        NumeroDigitosDedoInvalido_ADTL = -2147219987,
        
        /// <summary>
        /// From this group on, bases step by 1000 instead of 100: _TEMP at -2147218992 is 1000
        /// below the _ADTL base of -2147219992, and _ADSL follows at -2147217992.
        /// </summary>
        SemTemplateParaTransmitir_TEMP = -2147218992,
        
        ComponenteNaoInicializado_ADSL = -2147217992,
        
        NumeroCrachaInvalido_ADSL = -2147217991,
        
        NumeroDigitosCrachaInvalido_ADSL = -2147217990,
        
        NumeroCrachaZerado_ADSL = -2147217989,
        
        NumeroCrachaJaAdicionado_ADSL = -2147217988,
        
        NumeroDigitosSenhaInvalido_ADSL = -2147217987,
        
        Maximo5Supervisor_ADSL = -2147217986,
        
        SemSupervisorParaTransmitir_SUPE = -2147216992,
        
        ComponenteNaoInicializado_COTL = -2147215992,
        
        CodigoClienteMaior9999_MEPA = -2147214992,
        
        TipoImpressoraInvalido_MEPA = -2147214991,
        
        ComponenteNaoInicializado_COFU = -2147213992,
        
        NumeroFuncaoInvalida_COFU = -2147213991,
        
        /// <summary>
        /// Although its suffix is _Error, this value sits in the _COFU block, two above that
        /// block's base of -2147213992. It is far from the _Error block near -2147220792.
        /// </summary>
        ChaveSmartcardInvalida_Error = -2147213990,
        
        ComponenteNaoInicializado_ENIC = -2147212992,
        
        NumeroCrachaInvalido_ENIC = -2147212991,
        
        NumeroDigitosCrachaInvalido_ENIC = -2147212990,
        
        NumeroCrachaZerado_ENIC = -2147212989,
        
        NumeroDigitosSenhaInvalido_ENIC = -2147212988,
        
        ComponenteNaoInicializado_ENIT = -2147211992,
        
        NumeroCrachaInvalido_ENIT = -2147211991,
        
        NumeroDigitosCrachaInvalido_ENIT = -2147211990,
        
        NumeroCrachaZerado_ENIT = -2147211989,
        
        NumeroDedoInvalido_ENIT = -2147211988,
        
        NumeroDigitosDedoInvalido_ENIT = -2147211987,
        
        ComponenteNaoInicializado_EXIC = -2147210992,
        
        NumeroCrachaInvalido_EXIC = -2147210991,
        
        NumeroDigitosCrachaInvalido_EXIC = -2147210990,
        
        NumeroCrachaZerado_EXIC = -2147210989,
        
        ComponenteNaoInicializado_EXIT = -2147209992,
        
        NumeroCrachaInvalido_EXIT = -2147209991,
        
        NumeroDigitosCrachaInvalido_EXIT = -2147209990,
        
        NumeroCrachaZerado_EXIT = -2147209989,
        
        ComponenteNaoInicializado_COFI = -2147208992,
        
        AcionamentoInvalido_COFI = -2147208991,
        
        TempoAcionamentoInvalido_COFI = -2147208990,
        
        LiberacaoEntradaInvalida_COFI = -2147208989,
        
        LiberacaoSaidaInvalida_COFI = -2147208988,
        
        /// <summary>
        /// _COFI numbering leaves -2147208987 and -2147208986 unnamed before this member and
        /// -2147208984 before the next, so the group is not contiguous.
        /// </summary>
        SentidoGiroInvalido_COFI = -2147208985,
        
        TipoAcessoDigitalInvalido_COFI = -2147208983,
        
        VetorInvalido_ECCB = -2147207992,
        
        VetorNumeroDuplicado_ECCB = -2147207991,
        
        VerificadorInvalido_ECCB = -2147207990,
        
        TpCriptografiaCartaoBarrasInvalido_ECCB = -2147207989,
    }
    
    /// <summary>
    /// Vazio is 0, so Estado_Buffer in a default or zero-filled StatusComunicacao reads Vazio.
    /// </summary>
    [GuidAttribute("7B66EA09-ADE6-4679-9E87-A889CB15880A")]
    public enum EstadoBuffer {
        
        Vazio = 0,
        
        ContemRegistros = 1,
    }
    
    /// <summary>
    /// No Flags attribute is applied, and 3 has its own name, so Intrusao_Saida prints as itself
    /// rather than as a mix of 1 and 2. Sem_Intrusao, as 0, is the default.
    /// </summary>
    [GuidAttribute("71050652-227B-461D-AA0C-24B1306064B3")]
    public enum EstadoIntrusao {
        
        Sem_Intrusao = 0,
        
        Intrusao = 1,
        
        Intrusao_Entrada = 2,
        
        Intrusao_Saida = 3,
    }
    
    [GuidAttribute("6101EEB4-0DBB-483A-A940-F14D49E0F15E")]
    public enum EstadoPorta {
        
        Porta_Fechada = 0,
        
        Porta_Aberta = 1,
    }
    
    [GuidAttribute("C0B60AE6-0552-4F05-9D80-4982134888EE")]
    public enum EstadoTemplate {
        
        NaoContemTemplates = 0,
        
        ContemTemplates = 1,
    }
    
    [GuidAttribute("25067D4B-A3A6-4AEA-AA11-42911D16C10C")]
    public enum EstadoTerminal {
        
        RealTime = 0,
        
        Batch = 1,
    }
    
    /// <summary>
    /// Values skip 3. A cast of 3 gives an unnamed Liberacao whose ToString returns "3".
    /// </summary>
    [GuidAttribute("860B1232-80BB-4BD3-94FB-979F074DCB56")]
    public enum Liberacao {
        
        Libera = 0,
        
        Bloqueia = 1,
        
        ConsultaLista = 2,
        
        ConsultaListaSenha = 4,
        
        ConsultaListaDigital = 5,
        
        ConsultaListaDigitalseHouver = 6,
        
        ConsultaListaDigitalouSenha = 7,
    }
    
    /// <summary>
    /// ComImport with ClassInterfaceType.None means new ListaCrachasClass() activates the COM class
    /// named by the Guid above, and no class interface is generated for it.
    /// </summary>
    [GuidAttribute("F89E7296-6BBA-4BAA-83A6-A02FE75644DB")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class ListaCrachasClass : _ListaCrachas, ListaCrachas {
        
        /// <summary>
        /// InternalCall plus extern leaves no managed body, so the runtime forwards the call to the
        /// COM object. Crachas is marshaled as an interface pointer and Index as a BSTR. The same
        /// dispatch id appears on all three Add methods shown here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809346)]
        public virtual extern void Add([In] [MarshalAsAttribute(UnmanagedType.Interface)] Crachas Crachas, [In] [MarshalAsAttribute(UnmanagedType.BStr)] string Index);
    }
    
    [GuidAttribute("2604167E-70F5-4055-88C6-33CA8E04D796")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class ListaTemplatesClass : _ListaTemplates, ListaTemplates {
        
        /// <summary>
        /// Forwards like ListaCrachasClass.Add, with a Templates interface pointer and a BSTR
        /// Index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809346)]
        public virtual extern void Add([In] [MarshalAsAttribute(UnmanagedType.Interface)] Templates Templates, [In] [MarshalAsAttribute(UnmanagedType.BStr)] string Index);
    }
    
    /// <summary>
    /// Numbering starts at 1, so default(ModeloRelogio), which is 0, matches no member.
    /// </summary>
    [GuidAttribute("7BB42B5E-7D05-4057-91C5-F4CB03EB3D8E")]
    public enum ModeloRelogio {
        
        Sensor_1 = 1,
        
        Sensor_2 = 2,
        
        Sensor_3 = 3,
        
        Sensor_4 = 4,
    }
    
    /// <summary>
    /// Sequential layout with Pack=4 keeps the fields in their declared order. The four strings
    /// marshal as BSTR pointers and Status as the enum's 4-byte int, so reordering or retyping a
    /// field shifts every later offset. In a 32-bit process the offsets are 0, 4, 8, 12 and 16. In
    /// a 64-bit process they are 0, 8 and 16, with Status at 24 and Funcao at 28, because Pack=4
    /// stops padding to 32.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [GuidAttribute("813F6E91-A3DF-4A71-A8F7-2158277F9FD4")]
    public struct Registro {
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Matricula;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string data;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Hora;
        
        public TipoRegistro Status;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Funcao;
    }
    
    [GuidAttribute("BD0A91EB-C308-40FF-AFDF-43629C76759C")]
    public enum SensorPapel {
        
        BobinaOK = 0,
        
        SemPapel = 1,
    }
    
    [GuidAttribute("A0286A87-DCDE-4609-A958-935DEAEE1710")]
    public enum SentidoGiro {
        
        Anti_Horario = 0,
        
        Horario = 1,
    }
    
    /// <summary>
    /// DateTime fields marshal by default as OLE DATE, an 8-byte double. With Pack=4 the four ints
    /// fill offsets 0 to 15, and Quantidade_Digitos takes 16. Three padding bytes follow, so data
    /// starts at 20, Hora at 28 and Numero_Tipo_Acionamento at 36.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [GuidAttribute("560DB0C6-A29B-47BB-B596-D3E73DD21FD0")]
    public struct Status {
        
        public int Quantidade_Registros;
        
        public int Tamanho_Buffer_Registros;
        
        public int Quantidade_Cartoes_Lista;
        
        public int Tamanho_Lista_Cartoes;
        
        public byte Quantidade_Digitos;
        
        public System.DateTime data;
        
        public System.DateTime Hora;
        
        /// <summary>
        /// Each short here is followed by a BSTR field, and two padding bytes after every short
        /// align the next pointer to 4. For example, Tipo_Acionamento starts at 40, right after the
        /// short at 36 and 37 plus padding.
        /// </summary>
        public short Numero_Tipo_Acionamento;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Tipo_Acionamento;
        
        public short Numero_Checagem;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Checagem;
        
        public short Numero_Sentido_Giro;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Sentido_Giro;
        
        public short Numero_Ativacao;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Ativacao;
        
        public short Numero_Acesso_Controlado;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Acesso_Controlado;
        
        [MarshalAsAttribute(UnmanagedType.BStr)]
        public string Versao_Firmware;
    }
    
    /// <summary>
    /// Every enum field marshals as a 4-byte int and Qtd_Usu_Template as a 2-byte short. With
    /// Pack=4 the offsets run 0, 4, 8 and 12, then two padding bytes, then Sensor_Papel at 16,
    /// Estado_Porta at 20 and Estado_Instrusao at 24, for 28 bytes in all. A zero-filled instance
    /// reads RealTime, Vazio, NaoContemTemplates, BobinaOK, Porta_Fechada and Sem_Intrusao.
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=4)]
    [GuidAttribute("1A07D2CC-7F73-4178-A0DC-AE2406B03F42")]
    public struct StatusComunicacao {
        
        public EstadoTerminal Modo_Terminal;
        
        public EstadoBuffer Estado_Buffer;
        
        public EstadoTemplate Estado_Template;
        
        public short Qtd_Usu_Template;
        
        public SensorPapel Sensor_Papel;
        
        public EstadoPorta Estado_Porta;
        
        public EstadoIntrusao Estado_Instrusao;
    }
    
    [GuidAttribute("1056DEFE-FBB9-42FE-9B42-990BEE9F0371")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class TemplatesClass : _Templates, Templates {
        
        /// <summary>
        /// Unlike the two list Add methods, this one returns a value. UnmanagedType.Struct on an
        /// object return marshals a VARIANT, so the managed result may be null, a boxed number, a
        /// string or a COM object, and it needs a type check before a cast.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1610809346)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        public virtual extern object Add([In] [MarshalAsAttribute(UnmanagedType.Interface)] Template Template);
    }
    
    /// <summary>
    /// Values are 0, 1, 2, 5 and 6, so 3 and 4 cast to unnamed values.
    /// </summary>
    [GuidAttribute("715C850C-D61D-4362-B479-01EED8E66EDD")]
    public enum TipoAcesso {
        
        Acesso_Nao_Concluido = 0,
        
        Acesso_Entrada = 1,
        
        Acesso_Saida = 2,
        
        Digital_Nao_Confere = 5,
        
        Falha_Modulo = 6,
    }
    
    [GuidAttribute("E824FF57-7AA7-439B-9F82-85E3220E6A18")]
    public enum TipoAcessoDigital {
        
        Desabilitado = 0,
        
        Local_1_N = 1,
        
        Remoto_1_N = 2,
    }
    
    /// <summary>
    /// Values are sparse: 0, 2, 7 to 11, and 13 to 19. Relógio_Simples_sem_Acionamento,
    /// Catraca_Saída and Catraca_Entrada_Saída_Livre contain accented letters, which are valid in
    /// C# names but must be typed exactly, since an unaccented spelling does not compile.
    /// </summary>
    [GuidAttribute("A20FFB4A-7DC3-4068-B763-4018BA6FC216")]
    public enum TipoAcionamento {
        
        Relógio_Simples_sem_Acionamento = 0,
        
        Fechadura_sem_Sensor = 2,
        
        Fechadura_com_Sensor = 7,
        
        Catraca_Entrada = 8,
        
        Catraca_Saída = 9,
        
        Catraca_Bidirecional_Sentido_Giro_Dependente_Leitor = 10,
        
        Catraca_Entrada_Saída_Livre = 11,
        
        Catraca_Bidirecional_Sentido_Giro_Independente_Leitor = 13,
        
        Catraca_Bidirecional_1_Leitor_Giro_Dependente_Direcao_Passagem = 14,
        
        Catraca_Cofre_3_Leitores = 15,
        
        Catraca_Cofre_2_Leitores = 16,
        
        Fechadura_Dupla_sem_Sensor = 17,
        
        Fechadura_Com_Cofre_sem_Sensor = 18,
        
        Fechadura_Com_Cofre_com_Sensor = 19,
    }
    
    /// <summary>
    /// Starts at 1, so default(TipoAck), which is 0, is not a named member.
    /// </summary>
    [GuidAttribute("E29C33E3-7661-4B9D-8EE7-C5ECC77E7E85")]
    public enum TipoAck {
        
        Ack1 = 1,
        
        Ack2 = 2,
        
        Ack3 = 3,
    }
    
    /// <summary>
    /// Members are not in numeric order and range from 1 to 534, several of them above 255.
    /// Enum.GetValues returns them sorted by value, not in the order written, so nothing should
    /// depend on declaration position.
    /// </summary>
    [GuidAttribute("AA176784-681C-4BBF-A6E1-53BACDD5A158")]
    public enum TipoComando {
        
        Configuracao_ = 2,
        
        DataHora_ = 1,
        
        Status_ = 6,
        
        PrimeiroACK_ = 32,
        
        Ativacao_ = 11,
        
        LiberaUmAcesso_ = 12,
        
        ConfiguraMensagem_ = 3,
        
        ConfiguraMensagemBatch_ = 152,
        
        AnulaLista_ = 256,
        
        ExcluiCrachaLista_ = 5,
        
        AnulaTemplate_ = 23,
        
        AnulaSupervisor_ = 257,
        
        Supervisor_ = 26,
        
        SolicitarTemplates_ = 21,
        
        ConfirmaTemplate_ = 27,
        
        EnviarListaNova_ = 4,
        
        EnviarTemplateNovo_ = 20,
        
        AnulaListaTemplate_ = 258,
        
        RespostaConsultaTemplate_ = 39,
        
        ConfiguraMensagemPark_ = 48,
        
        EnviarFuncao_ = 259,
        
        AnulaFuncao_ = 260,
        
        ProgramacaoBDCC_ = 29,
        
        ProgramacaoSmartCard_ = 285,
        
        CartaoIndividual_ = 516,
        
        TemplateIndividual_ = 532,
        
        ExclusaoCartaoIndividual_ = 517,
        
        ExclusaoTemplateIndividual_ = 28,
        
        ConfiguracoesFE_ = 514,
        
        Ativa_Relogio_ = 533,
        
        Desativa_Relogio_ = 534,
        
        ColetaBackup_ = 9,
        
        CriptografiaCartoesBarras_ = 13,
    }
    
    /// <summary>
    /// Values are 0, 3, 6 and 7. Cartao, as 0, is what a default TipoConsulta holds.
    /// </summary>
    [GuidAttribute("4076C326-5C1B-416A-9E24-CEA8420CDC8A")]
    public enum TipoConsulta {
        
        Cartao = 0,
        
        Teclado = 3,
        
        Biometria = 6,
        
        Biometria_Banco = 7,
    }
    
    [GuidAttribute("DF874C23-6F95-40CE-B438-5C86FE6F7644")]
    public enum TipoCriptografia {
        
        Brilemex = 0,
        
        Normal = 1,
    }
    
    [GuidAttribute("944E9B09-2ECD-4841-8997-EF6865A679A7")]
    public enum TipoImpressora {
        
        Papel_Simples = 0,
        
        Papel_Cartao = 1,
    }
    
    /// <summary>
    /// Registro.Status uses this enum. Values skip 4 to 8 and 11, so a zero-filled Registro reads
    /// Nao_Concluido, and a cast of 5 yields an unnamed value.
    /// </summary>
    [GuidAttribute("6E5EA35E-76FE-401E-8A9E-EE7A2CC41AEF")]
    public enum TipoRegistro {
        
        Nao_Concluido = 0,
        
        Entrada = 1,
        
        Saida = 2,
        
        Ambos = 3,
        
        Intrusao_Entrada_Catraca = 9,
        
        Intrusao_Saida_Catraca = 10,
        
        Botao = 12,
    }
    
    /// <summary>
    /// The numbers in the names do not match the values: Módulo_11 is 1 and Módulo_10 is 2. The
    /// accented identifiers must be typed exactly.
    /// </summary>
    [GuidAttribute("50E8A063-C06F-4CFF-B47F-6E6DB2104358")]
    public enum TipoVerificador {
        
        Sem_Dígito_Verificador = 0,
        
        Módulo_11 = 1,
        
        Módulo_10 = 2,
    }
    
    /// <summary>
    /// The digit counts in the names are not the values: C08digitos is 1 and C12digitos is 2, while
    /// Desativada, as 0, is the default.
    /// </summary>
    [GuidAttribute("AEEB21D8-2EB4-45F2-B45A-7CAE4801421A")]
    public enum TpCriptografiaCartaoBarras {
        
        Desativada = 0,
        
        C08digitos = 1,
        
        C12digitos = 2,
    }
}
