/*
 * Declares the COM contract of a component whose calls the runtime wrapper forwards to an
 * unmanaged object, so no logic runs in managed code here. Most methods take Numero_Relogio, a
 * 16-bit short, to pick one target. A few take none, such as ConectarRelogios, InicializaLista and
 * InicializaTemplate. Strings cross as BSTRs, and several methods use Optional defaults or by-ref
 * flags whose exact shape the COM side expects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BIO_IP_RealTime
{
    /// <summary>
    /// Member order and DispIds are both binding. Early-bound calls use vtable slots in declaration
    /// order, and late-bound calls use the DispIds. Reordering members, inserting them mid-list or
    /// changing an id breaks calls into the existing object. FDual with FDispatchable allows both
    /// call styles. FNonExtensible limits the dispatch surface to these members, and FHidden keeps
    /// the interface out of type-library browsers.
    /// </summary>
    [ComImport]
    [Guid("47922F23-43C6-4A92-B0A5-78D711E86C53")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface _BIO_IP_RT
    {
        /// <summary>
        /// Numero_Digitos_Cracha is a byte, so only 0 to 255 can be passed. This call and
        /// FinalizarComponente take no Numero_Relogio, unlike most of the interface.
        /// </summary>
        [DispId(1610809354)]
        void InicializarComponente([In] byte Numero_Digitos_Cracha, [In] TipoVerificador Tipo_Verificador, [In] TipoCriptografia Tipo_Criptografia);

        [DispId(1610809355)]
        void FinalizarComponente();

        /// <summary>
        /// Tempo_TimeOut is a 32-bit int, while Tempo_Acionamento is a 16-bit short. The last three
        /// parameters are Optional with DefaultParameterValue, so C# and late-bound callers can
        /// omit them and get TipoAck.Ack2, ModeloRelogio.Sensor_2 and
        /// TipoAcessoDigital.Desabilitado. ConfigurarTipoACK and EnviarConfiguracoes take the same
        /// kinds of values as required arguments.
        /// </summary>
        [DispId(1610809356)]
        void AdicionaRelogio([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Endereco_IP, [In] int Tempo_TimeOut, [In] TipoAcionamento Acionamento, [In] short Tempo_Acionamento, [In] Liberacao Liberacao_Entrada, [In] Liberacao Liberacao_Saida, [In] SentidoGiro Sentido_Giro, [In, Optional, DefaultParameterValue(TipoAck.Ack2)] TipoAck Tipo_Ack, [In, Optional, DefaultParameterValue(ModeloRelogio.Sensor_2)] ModeloRelogio Modelo_Relogio, [In, Optional, DefaultParameterValue(TipoAcessoDigital.Desabilitado)] TipoAcessoDigital Tipo_Acesso_Digital);

        [DispId(1610809357)]
        void ApagaRelogios();

        /// <summary>
        /// ConectarRelogio targets one Numero_Relogio, while ConectarRelogios takes no argument.
        /// DesconectarRelogio and DesconectarRelogios follow the same split.
        /// </summary>
        [DispId(1610809358)]
        void ConectarRelogio([In] short Numero_Relogio);

        [DispId(1610809359)]
        void ConectarRelogios();

        [DispId(1610809360)]
        void DesconectarRelogio([In] short Numero_Relogio);

        [DispId(1610809361)]
        void DesconectarRelogios();

        [DispId(1610809370)]
        void EnviarProgramacaoSmartCard([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Lsr_Chave);

        [DispId(1610809371)]
        void EnviarProgramacaoBDCC([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Lsr_ChaveCryptSmart);

        /// <summary>
        /// Unlike AdicionaRelogio, every argument here is required, including Acesso_Digital.
        /// Tipo_Ack and Modelo_Relogio are not part of this call.
        /// </summary>
        [DispId(1610809372)]
        void EnviarConfiguracoes([In] short Numero_Relogio, [In] TipoAcionamento Acionamento, [In] short Tempo_Acionamento, [In] Liberacao Liberacao_Entrada, [In] Liberacao Liberacao_Saida, [In] SentidoGiro Sentido_Giro, [In] TipoAcessoDigital Acesso_Digital);

        [DispId(1610809373)]
        void Configuracao([In] short Numero_Relogio);

        /// <summary>
        /// Only Data_Hora is required. When either later date is omitted, it takes the
        /// DateTimeConstant tick value, the same one IniciarColetaBackup uses for
        /// Data_Inicio_Coleta. The callee therefore cannot tell an omitted date from one passed
        /// with that exact value.
        /// </summary>
        [DispId(1610809374)]
        void DataHora([In] short Numero_Relogio, [In] DateTime Data_Hora, [In, Optional, DateTimeConstant(599264352000000000L)] DateTime Data_Inicio_Horario_Verao, [In, Optional, DateTimeConstant(599264352000000000L)] DateTime Data_Fim_Horario_Verao);

        [DispId(1610809377)]
        void Status([In] short Numero_Relogio);

        [DispId(1610809379)]
        void ConfigurarTipoACK([In] short Numero_Relogio, [In] TipoAck Tipo_Ack);

        /// <summary>
        /// Numero_Digital and Credencial have C# defaults (0 and "") but no Optional marker, while the
        /// earlier optional parameters have one. Keep this attribute mix so the metadata stays the same.
        /// </summary>
        [DispId(1610809380)]
        void RespostaConsultaCracha([In] short Numero_Relogio, [In] bool Permite_Acesso, [In] TipoRegistro Direcao, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string Mensagem, [In, Optional, DefaultParameterValue(false)] bool Retem_Cofre, [In, Optional, DefaultParameterValue(0)] int Senha, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string Digital, [In] short Numero_Digital = 0, [In, MarshalAs(UnmanagedType.BStr)] string Credencial = "");

        [DispId(1610809381)]
        void StatusComunicacao([In] short Numero_Relogio);

        [DispId(1610809382)]
        void PrimeiroACK([In] short Numero_Relogio);

        [DispId(1610809383)]
        void RegistroGravado([In] short Numero_Relogio);

        [DispId(1610809384)]
        void Ativacao([In] short Numero_Relogio, [In] bool Ativado, [In] bool Acesso_Controlado);

        [DispId(1610809385)]
        void Ativar([In] short Numero_Relogio, [In] bool Libera_Acesso);

        [DispId(1610809386)]
        void Desativar([In] short Numero_Relogio, [In] bool Libera_Acesso);

        [DispId(1610809387)]
        void LiberaUmAcesso([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] TipoRegistro Sentido);

        [DispId(1610809393)]
        void ConfiguraMensagem([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Mensagem);

        [DispId(1610809394)]
        void ConfiguraMensagemBatch([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Mensagem);

        [DispId(1610809395)]
        void AnulaLista([In] short Numero_Relogio);

        [DispId(1610809397)]
        void ExcluiCrachaLista([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);

        [DispId(1610809398)]
        void AnulaTemplate([In] short Numero_Relogio);

        /// <summary>
        /// Numero_Relogio comes last here with a C# default of 0, so C# callers may leave it out.
        /// ApagaSupervisorLista has the same default, while AnulaSupervisor requires it.
        /// </summary>
        [DispId(1610809399)]
        void AdicionaSupervisorLista([In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] int Numero_Senha, [In] short Numero_Relogio = 0);

        [DispId(1610809400)]
        void ApagaSupervisorLista([In] short Numero_Relogio = 0);

        [DispId(1610809401)]
        void AnulaSupervisor([In] short Numero_Relogio);

        [DispId(1610809402)]
        void Supervisor([In] short Numero_Relogio);

        [DispId(1610809403)]
        void SolicitarTemplates([In] short Numero_Relogio);

        /// <summary>
        /// Quantidade_Pacotes, Numero_Pacote and Contador_Pacotes are all 16-bit shorts, so each is
        /// limited to -32768 through 32767.
        /// </summary>
        [DispId(1610809404)]
        void ConfirmaTemplate([In] short Numero_Relogio, [In] short Quantidade_Pacotes, [In] short Numero_Pacote, [In] short Contador_Pacotes);

        [DispId(1610809405)]
        void InicializaLista();

        /// <summary>
        /// Numero_Senha defaults to 0 when omitted, so an omitted password and an explicit 0 reach
        /// the callee alike, and EnviarCrachaIndividual behaves the same. Numero_Cracha is a BSTR,
        /// so leading zeros are passed as written.
        /// </summary>
        [DispId(1610809406)]
        void AdicionaCrachas([In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In, Optional, DefaultParameterValue(0)] int Numero_Senha);

        [DispId(1610809407)]
        void AdicionaCrachasLista([In, MarshalAs(UnmanagedType.BStr)] string ListaCrachas);

        [DispId(1610809408)]
        void EnviarCriptografiaCartaoBarras([In] short Numero_Relogio, [In] TpCriptografiaCartaoBarras Criptografia, [In, MarshalAs(UnmanagedType.BStr)] string Vetor1, [In, MarshalAs(UnmanagedType.BStr)] string Vetor2, [In] short Verificador1, [In] short Verificador2);

        [DispId(1610809409)]
        void IniciarColetaBackup([In] short Numero_Relogio, [In, Optional, DateTimeConstant(599264352000000000L)] DateTime Data_Inicio_Coleta);

        [DispId(1610809410)]
        void EnviarCrachaIndividual([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In, Optional, DefaultParameterValue(0)] int Numero_Senha);

        /// <summary>
        /// Numero_Dedo is a byte, limiting it to 0 to 255. AdicionaTemplates takes the same badge,
        /// template and finger arguments but without Numero_Relogio.
        /// </summary>
        [DispId(1610809411)]
        void EnviarTemplateIndividual([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In, MarshalAs(UnmanagedType.BStr)] string Template, [In] byte Numero_Dedo);

        [DispId(1610809412)]
        void ExcluirCrachaIndividual([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);

        [DispId(1610809413)]
        void ExcluirTemplateIndividual([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);

        [DispId(1610809414)]
        void EnviarListaNova([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string ListaCrachas);

        [DispId(1610809415)]
        void InicializaTemplate();

        [DispId(1610809416)]
        void AdicionaTemplates([In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In, MarshalAs(UnmanagedType.BStr)] string Template, [In] byte Numero_Dedo);

        [DispId(1610809417)]
        void AdicionaTemplatesLista([In, MarshalAs(UnmanagedType.BStr)] string ListaTemplates);

        [DispId(1610809418)]
        void EnviarTemplateNovo([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string ListaTemplates);

        [DispId(1610809419)]
        void AnulaListaTemplate([In] short Numero_Relogio);

        /// <summary>
        /// Existe_Template is an [In, Out] ref, so the caller must pass a variable. Its value goes
        /// in, and whatever the callee leaves there is copied back when the call returns.
        /// </summary>
        [DispId(1610809420)]
        void RespostaConsultaTemplate([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In, MarshalAs(UnmanagedType.BStr)] string Template, [In, Out] ref bool Existe_Template);

        [DispId(1610809421)]
        void CancelarEnvioLista([In] short Numero_Relogio);

        [DispId(1610809422)]
        void CancelarEnvioTemplateIndividual([In] short Numero_Relogio);

        [DispId(1610809423)]
        void CancelarEnvioTemplate([In] short Numero_Relogio);

        /// <summary>
        /// Hora_Limpa_Bloq is passed as a full DateTime, which COM interop marshals as an OLE DATE.
        /// The three message strings are separate BSTRs rather than one combined string.
        /// </summary>
        [DispId(1610809424)]
        void ConfiguraMensagemPark([In] short Numero_Relogio, [In] short Codigo_Cliente, [In] TipoImpressora Tipo_Impressora, [In] DateTime Hora_Limpa_Bloq, [In, MarshalAs(UnmanagedType.BStr)] string Mensagem1, [In, MarshalAs(UnmanagedType.BStr)] string Mensagem2, [In, MarshalAs(UnmanagedType.BStr)] string Mensagem3);

        /// <summary>
        /// Only Valida_Horario, Teclado_Habilitado and Armazena_Liberado are [In, Out] ref, so
        /// callers need variables for them and may see them changed after the call. The other flags
        /// are plain inputs. Keep that mix exact, because moving a flag between by-value and by-ref
        /// changes the marshalled signature.
        /// </summary>
        [DispId(1610809425)]
        void ConfiguraFuncao([In] short Numero_Relogio, [In] short Numero_Funcao, [In] bool Ativada, [In] bool Checa_Lista, [In] bool Aciona_Catraca_Porta, [In, Out] ref bool Valida_Horario, [In] bool Protegida, [In, Out] ref bool Teclado_Habilitado, [In] bool Armazena_Bloqueado, [In, Out] ref bool Armazena_Liberado, [In, MarshalAs(UnmanagedType.BStr)] string Rotulo);

        [DispId(1610809426)]
        void EnviarFuncao([In] short Numero_Relogio);

        [DispId(1610809427)]
        void AnulaFuncao([In] short Numero_Relogio);
    }
}
