/*
 * Defines a set of plain data carrier classes. Each one is made of public fields and a single
 * constructor that copies every argument into the field of the same name, without checking,
 * converting or combining anything. Every class starts with a short numero_Relogio field. The
 * larger classes add strings, DateTime values, counters, booleans and values of types nested in
 * BIO_IP_RealTime. No class holds static or shared state, calls another member, or needs calls in
 * a set order: an instance is complete when its constructor returns, and because the fields are
 * public and writable, whoever receives it can still change them.
 */
namespace AxBIO_IP_RealTime {

    using System;

    /// <summary>
    /// Carries an error report: a numeric numero_Erro, a text descricao and two
    /// BIO_IP_RealTime.TipoComando values. Nothing links the number to the text, and the two
    /// command values are stored independently, so they may be equal or differ.
    /// </summary>
    public class __BIO_IP_RT_ErrorEvent {
        public short numero_Relogio;
        public string descricao;
        public int numero_Erro;
        public BIO_IP_RealTime.TipoComando comando_Processando;
        public BIO_IP_RealTime.TipoComando comando_Enviado;

        /// <summary>
        /// Stores each argument as given. A null descricao stays null, so readers of the field must
        /// allow for it. Because both command parameters share one type, passing them in swapped
        /// order still compiles and silently swaps comando_Processando with comando_Enviado.
        /// </summary>
        public __BIO_IP_RT_ErrorEvent(short numero_Relogio, string descricao, int numero_Erro, BIO_IP_RealTime.TipoComando comando_Processando, BIO_IP_RealTime.TipoComando comando_Enviado) {
            this.numero_Relogio = numero_Relogio;
            this.descricao = descricao;
            this.numero_Erro = numero_Erro;
            this.comando_Processando = comando_Processando;
            this.comando_Enviado = comando_Enviado;
        }
    }
    
    /// <summary>
    /// Carries only numero_Relogio. The class type itself is what tells this notice apart from the
    /// other single-field classes in this namespace.
    /// </summary>
    public class __BIO_IP_RT_ConectadoEvent {
        public short numero_Relogio;

        public __BIO_IP_RT_ConectadoEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidaConfiguracaoEvent {
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidaConfiguracaoEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoDataHoraEvent {
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoDataHoraEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoProgramacaoBDCCEvent {
        public short numero_Relogio;
        
        public __BIO_IP_RT_ConcluidoProgramacaoBDCCEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    /// <summary>
    /// The widest holder here, with nineteen fields filled by one constructor. Several fields come
    /// as a short numero_ value beside a string of the same stem, and the rest are counters, two
    /// DateTime values and versao_Firmware.
    /// </summary>
    public class __BIO_IP_RT_ConcluidoStatusEvent {
        
        public short numero_Relogio;
        
        /// <summary>
        /// quantidade_Registros and tamanho_Buffer_Registros are independent ints, as are
        /// quantidade_Cartoes_Lista and tamanho_Lista_Cartoes. The constructor does not check that
        /// a quantidade value is within its tamanho value, or that either is non-negative.
        /// </summary>
        public int quantidade_Registros;
        
        public int tamanho_Buffer_Registros;
        
        public int quantidade_Cartoes_Lista;
        
        public int tamanho_Lista_Cartoes;
        
        /// <summary>
        /// A byte, so the value is limited to 0 through 255.
        /// </summary>
        public byte quantidade_Digitos;
        
        /// <summary>
        /// data and hora are two full DateTime values kept exactly as passed. The constructor does
        /// not merge them or strip either one's date or time part, so each still carries both
        /// parts.
        /// </summary>
        public System.DateTime data;
        
        public System.DateTime hora;
        
        /// <summary>
        /// Each short numero_ field is stored beside its string counterpart without one being
        /// derived from the other. If a caller passes a number and a text that disagree, both are
        /// kept as they are.
        /// </summary>
        public short numero_Tipo_Acionamento;
        
        public string tipo_Acionamento;
        
        public short numero_Checagem;
        
        public string checagem;
        
        public short numero_Sentido_Giro;
        
        public string sentido_Giro;
        
        public short numero_Ativacao;
        
        public string ativacao;
        
        /// <summary>
        /// Unlike the other numero_ fields this one is typed object, so it can hold any boxed value
        /// or null. Reading it as a number needs an unbox to the exact boxed type: a boxed int cast
        /// straight to short throws InvalidCastException, while (short)(int)value succeeds.
        /// </summary>
        public object numero_Acesso_Controlado;
        
        public string acesso_Controlado;
        
        public string versao_Firmware;

        /// <summary>
        /// Takes nineteen positional arguments, many of them adjacent ints, shorts or strings.
        /// Passing two of the same type in swapped order compiles and quietly stores each value in
        /// the other's field, so callers must follow this exact order.
        /// </summary>
        public __BIO_IP_RT_ConcluidoStatusEvent(short numero_Relogio, int quantidade_Registros, int tamanho_Buffer_Registros, int quantidade_Cartoes_Lista, int tamanho_Lista_Cartoes, byte quantidade_Digitos, System.DateTime data, System.DateTime hora, short numero_Tipo_Acionamento, string tipo_Acionamento, short numero_Checagem, string checagem, short numero_Sentido_Giro, string sentido_Giro, short numero_Ativacao, string ativacao, object numero_Acesso_Controlado, string acesso_Controlado, string versao_Firmware) {
            this.numero_Relogio = numero_Relogio;
            this.quantidade_Registros = quantidade_Registros;
            this.tamanho_Buffer_Registros = tamanho_Buffer_Registros;
            this.quantidade_Cartoes_Lista = quantidade_Cartoes_Lista;
            this.tamanho_Lista_Cartoes = tamanho_Lista_Cartoes;
            this.quantidade_Digitos = quantidade_Digitos;
            this.data = data;
            this.hora = hora;
            this.numero_Tipo_Acionamento = numero_Tipo_Acionamento;
            this.tipo_Acionamento = tipo_Acionamento;
            this.numero_Checagem = numero_Checagem;
            this.checagem = checagem;
            this.numero_Sentido_Giro = numero_Sentido_Giro;
            this.sentido_Giro = sentido_Giro;
            this.numero_Ativacao = numero_Ativacao;
            this.ativacao = ativacao;
            this.numero_Acesso_Controlado = numero_Acesso_Controlado;
            this.acesso_Controlado = acesso_Controlado;
            this.versao_Firmware = versao_Firmware;
        }
    }
    
    /// <summary>
    /// Carries the comunicando flag beside numero_Relogio. A bool has no third state, so the flag
    /// alone cannot show an unknown condition.
    /// </summary>
    public class __BIO_IP_RT_EstadoComunicacaoEvent {
        
        public short numero_Relogio;
        
        public bool comunicando;

        public __BIO_IP_RT_EstadoComunicacaoEvent(short numero_Relogio, bool comunicando) {
            this.numero_Relogio = numero_Relogio;
            this.comunicando = comunicando;
        }
    }
    
    /// <summary>
    /// Holds one snapshot of states, each typed by a type nested in BIO_IP_RealTime, plus a user
    /// count and a timestamp, all copied unchanged.
    /// </summary>
    public class __BIO_IP_RT_ConcluidoStatusComunicacaoEvent {
        
        public short numero_Relogio;
        
        public BIO_IP_RealTime.EstadoTerminal modo_Terminal;
        
        public BIO_IP_RealTime.EstadoBuffer estado_Buffer;
        
        public BIO_IP_RealTime.EstadoTemplate estado_Template;
        
        /// <summary>
        /// A short, so the largest count it can hold is 32767.
        /// </summary>
        public short qtd_Usu_Template;
        
        public BIO_IP_RealTime.SensorPapel sensor_Papel;
        
        public BIO_IP_RealTime.EstadoPorta estado_Porta;
        
        public BIO_IP_RealTime.EstadoIntrusao estado_Intrusao;
        
        /// <summary>
        /// A single DateTime, unlike the separate data and hora fields in
        /// __BIO_IP_RT_ConcluidoStatusEvent.
        /// </summary>
        public System.DateTime dataHora_Evento;

        public __BIO_IP_RT_ConcluidoStatusComunicacaoEvent(short numero_Relogio, BIO_IP_RealTime.EstadoTerminal modo_Terminal, BIO_IP_RealTime.EstadoBuffer estado_Buffer, BIO_IP_RealTime.EstadoTemplate estado_Template, short qtd_Usu_Template, BIO_IP_RealTime.SensorPapel sensor_Papel, BIO_IP_RealTime.EstadoPorta estado_Porta, BIO_IP_RealTime.EstadoIntrusao estado_Intrusao, System.DateTime dataHora_Evento) {
            this.numero_Relogio = numero_Relogio;
            this.modo_Terminal = modo_Terminal;
            this.estado_Buffer = estado_Buffer;
            this.estado_Template = estado_Template;
            this.qtd_Usu_Template = qtd_Usu_Template;
            this.sensor_Papel = sensor_Papel;
            this.estado_Porta = estado_Porta;
            this.estado_Intrusao = estado_Intrusao;
            this.dataHora_Evento = dataHora_Evento;
        }
    }
    
    /// <summary>
    /// numero_Cracha is a string, so the value is kept character for character as passed, including
    /// any leading zeros, with no numeric parsing. tipo_Consulta and tipo_Registro use types nested
    /// in BIO_IP_RealTime.
    /// </summary>
    public class __BIO_IP_RT_ConsultaCrachaEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha;
        
        public BIO_IP_RealTime.TipoConsulta tipo_Consulta;
        
        public BIO_IP_RealTime.TipoRegistro tipo_Registro;
        
        /// <summary>
        /// funcao is a byte here and in the other query and access classes, but a string in
        /// __BIO_IP_RT_RegistroRecolhidoEvent. Code moving a value between the two needs an
        /// explicit conversion.
        /// </summary>
        public byte funcao;
        
        /// <summary>
        /// numero_Digital is a byte here but a short in __BIO_IP_RT_TemplateSolicitadoEvent, so
        /// copying from that class into this one needs a narrowing cast.
        /// </summary>
        public byte numero_Digital;
        
        public System.DateTime data_Hora;

        public __BIO_IP_RT_ConsultaCrachaEvent(short numero_Relogio, string numero_Cracha, BIO_IP_RealTime.TipoConsulta tipo_Consulta, BIO_IP_RealTime.TipoRegistro tipo_Registro, byte funcao, byte numero_Digital, System.DateTime data_Hora) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha = numero_Cracha;
            this.tipo_Consulta = tipo_Consulta;
            this.tipo_Registro = tipo_Registro;
            this.funcao = funcao;
            this.numero_Digital = numero_Digital;
            this.data_Hora = data_Hora;
        }
    }
    
    /// <summary>
    /// Has the same query fields as __BIO_IP_RT_ConsultaCrachaEvent but no numero_Cracha, and
    /// carries its payload in the digital string instead.
    /// </summary>
    public class __BIO_IP_RT_ConsultaDigitalEvent {
        
        public short numero_Relogio;
        
        public BIO_IP_RealTime.TipoConsulta tipo_Consulta;
        
        public BIO_IP_RealTime.TipoRegistro tipo_Registro;
        
        public byte funcao;
        
        public System.DateTime data_Hora;
        
        public string digital;

        public __BIO_IP_RT_ConsultaDigitalEvent(short numero_Relogio, BIO_IP_RealTime.TipoConsulta tipo_Consulta, BIO_IP_RealTime.TipoRegistro tipo_Registro, byte funcao, System.DateTime data_Hora, string digital) {
            this.numero_Relogio = numero_Relogio;
            this.tipo_Consulta = tipo_Consulta;
            this.tipo_Registro = tipo_Registro;
            this.funcao = funcao;
            this.data_Hora = data_Hora;
            this.digital = digital;
        }
    }
    
    /// <summary>
    /// Pairs numero_Cracha with a free-form dados string. The constructor does not parse or check
    /// dados.
    /// </summary>
    public class __BIO_IP_RT_ConsultaBDCCEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha;
        
        public BIO_IP_RealTime.TipoConsulta tipo_Consulta;
        
        public BIO_IP_RealTime.TipoRegistro tipo_Registro;
        
        public byte funcao;
        
        public System.DateTime data_Hora;
        
        public string dados;

        public __BIO_IP_RT_ConsultaBDCCEvent(short numero_Relogio, string numero_Cracha, BIO_IP_RealTime.TipoConsulta tipo_Consulta, BIO_IP_RealTime.TipoRegistro tipo_Registro, byte funcao, System.DateTime data_Hora, string dados) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha = numero_Cracha;
            this.tipo_Consulta = tipo_Consulta;
            this.tipo_Registro = tipo_Registro;
            this.funcao = funcao;
            this.data_Hora = data_Hora;
            this.dados = dados;
        }
    }
    
    /// <summary>
    /// Records both a TipoRegistro and a TipoAcesso for one numero_Cracha, together with funcao and
    /// data_Hora. Each field is stored independently.
    /// </summary>
    public class __BIO_IP_RT_ConcluidoAcessoEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha;
        
        public BIO_IP_RealTime.TipoRegistro tipo_Registro;
        
        public BIO_IP_RealTime.TipoAcesso tipo_Acesso;
        
        public byte funcao;
        
        public System.DateTime data_Hora;

        public __BIO_IP_RT_ConcluidoAcessoEvent(short numero_Relogio, string numero_Cracha, BIO_IP_RealTime.TipoRegistro tipo_Registro, BIO_IP_RealTime.TipoAcesso tipo_Acesso, byte funcao, System.DateTime data_Hora) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha = numero_Cracha;
            this.tipo_Registro = tipo_Registro;
            this.tipo_Acesso = tipo_Acesso;
            this.funcao = funcao;
            this.data_Hora = data_Hora;
        }
    }
    
    /// <summary>
    /// Unlike the other classes, data, hora and funcao are strings rather than DateTime or byte
    /// values, and nothing here parses or validates them. registro_OK is stored exactly as passed.
    /// </summary>
    public class __BIO_IP_RT_RegistroRecolhidoEvent {
        
        public short numero_Relogio;
        
        public string matricula;
        
        public string data;
        
        public string hora;
        
        public BIO_IP_RealTime.TipoRegistro status;
        
        public string funcao;
        
        public bool registro_OK;

        /// <summary>
        /// The three adjacent string parameters data, hora and funcao can be swapped without a
        /// compile error, so callers must keep this order.
        /// </summary>
        public __BIO_IP_RT_RegistroRecolhidoEvent(short numero_Relogio, string matricula, string data, string hora, BIO_IP_RealTime.TipoRegistro status, string funcao, bool registro_OK) {
            this.numero_Relogio = numero_Relogio;
            this.matricula = matricula;
            this.data = data;
            this.hora = hora;
            this.status = status;
            this.funcao = funcao;
            this.registro_OK = registro_OK;
        }
    }
    
    /// <summary>
    /// From here on, many classes carry only numero_Relogio. They differ only by type, so handlers
    /// tell them apart by the class they receive.
    /// </summary>
    public class __BIO_IP_RT_ConcluidaAtivacaoEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidaAtivacaoEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoLiberaUmAcessoEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoLiberaUmAcessoEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoConfiguraMensagemEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoConfiguraMensagemEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoAnulaListaEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoAnulaListaEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidaCargaListaEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidaCargaListaEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoExcluiCrachaListaEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoExcluiCrachaListaEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    /// <summary>
    /// total_Enviado and total_Geral are plain ints with no check that the first is at most the
    /// second or that the second is non-zero. A consumer computing total_Enviado * 100 /
    /// total_Geral gets 25 for 30 and 120, but a DivideByZeroException when total_Geral is 0.
    /// </summary>
    public class __BIO_IP_RT_CarregandoListaEvent {
        
        public short numero_Relogio;
        
        public int total_Enviado;
        
        public int total_Geral;

        public __BIO_IP_RT_CarregandoListaEvent(short numero_Relogio, int total_Enviado, int total_Geral) {
            this.numero_Relogio = numero_Relogio;
            this.total_Enviado = total_Enviado;
            this.total_Geral = total_Geral;
        }
    }
    
    /// <summary>
    /// Has the same progress shape and the same unchecked totals as
    /// __BIO_IP_RT_CarregandoListaEvent.
    /// </summary>
    public class __BIO_IP_RT_CarregandoTemplateEvent {
        
        public short numero_Relogio;
        
        public int total_Enviado;
        
        public int total_Geral;

        public __BIO_IP_RT_CarregandoTemplateEvent(short numero_Relogio, int total_Enviado, int total_Geral) {
            this.numero_Relogio = numero_Relogio;
            this.total_Enviado = total_Enviado;
            this.total_Geral = total_Geral;
        }
    }
    
    public class __BIO_IP_RT_ConcluidaCargaTemplateEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidaCargaTemplateEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoAnulaTemplateEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoAnulaTemplateEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoAnulaListaTemplateEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoAnulaListaTemplateEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoAnulaSupervisorEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoAnulaSupervisorEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidaCargaSupervisorEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidaCargaSupervisorEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    /// <summary>
    /// Carries one packet-related record: four short packet counters, a credencial, a
    /// numero_Digital and two template strings.
    /// </summary>
    public class __BIO_IP_RT_TemplateSolicitadoEvent {
        
        public short numero_Relogio;
        
        /// <summary>
        /// quantidade_Pacotes, numero_Pacote, contador_Pacotes and total_Pacotes are independent
        /// shorts. Nothing enforces an ordering among them, such as numero_Pacote being at most
        /// total_Pacotes.
        /// </summary>
        public short quantidade_Pacotes;
        
        public short numero_Pacote;
        
        public short contador_Pacotes;
        
        public string credencial;
        
        public short numero_Digital;
        
        public short total_Pacotes;
        
        public string template;
        
        public string template_Sensor4;

        /// <summary>
        /// total_Pacotes comes after credencial and numero_Digital in the parameter list, not
        /// beside the other packet counters. Because all of them are shorts, a misplaced argument
        /// compiles and lands in the wrong field.
        /// </summary>
        public __BIO_IP_RT_TemplateSolicitadoEvent(short numero_Relogio, short quantidade_Pacotes, short numero_Pacote, short contador_Pacotes, string credencial, short numero_Digital, short total_Pacotes, string template, string template_Sensor4) {
            this.numero_Relogio = numero_Relogio;
            this.quantidade_Pacotes = quantidade_Pacotes;
            this.numero_Pacote = numero_Pacote;
            this.contador_Pacotes = contador_Pacotes;
            this.credencial = credencial;
            this.numero_Digital = numero_Digital;
            this.total_Pacotes = total_Pacotes;
            this.template = template;
            this.template_Sensor4 = template_Sensor4;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoSolicitarTemplatesEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoSolicitarTemplatesEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConsultaTemplateEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha;

        public __BIO_IP_RT_ConsultaTemplateEvent(short numero_Relogio, string numero_Cracha) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha = numero_Cracha;
        }
    }
    
    /// <summary>
    /// Both crachá fields are strings, so swapping the existing and duplicate arguments in the
    /// constructor compiles and reverses their meaning without any error.
    /// </summary>
    public class __BIO_IP_RT_TemplateDuplicadoEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha_Existente;
        
        public string numero_Cracha_Duplicado;

        public __BIO_IP_RT_TemplateDuplicadoEvent(short numero_Relogio, string numero_Cracha_Existente, string numero_Cracha_Duplicado) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha_Existente = numero_Cracha_Existente;
            this.numero_Cracha_Duplicado = numero_Cracha_Duplicado;
        }
    }
    
    public class __BIO_IP_RT_EnvioListaCanceladoEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_EnvioListaCanceladoEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_EnvioTemplateCanceladoEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_EnvioTemplateCanceladoEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_TemplateInvalidoEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha;

        public __BIO_IP_RT_TemplateInvalidoEvent(short numero_Relogio, string numero_Cracha) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha = numero_Cracha;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoConfiguraMensagemParkEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoConfiguraMensagemParkEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidaCargaFuncaoEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidaCargaFuncaoEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    /// <summary>
    /// Has the same progress shape as __BIO_IP_RT_CarregandoListaEvent, with the same unchecked
    /// total_Enviado and total_Geral values.
    /// </summary>
    public class __BIO_IP_RT_CarregandoFuncaoEvent {
        
        public short numero_Relogio;
        
        public int total_Enviado;
        
        public int total_Geral;

        public __BIO_IP_RT_CarregandoFuncaoEvent(short numero_Relogio, int total_Enviado, int total_Geral) {
            this.numero_Relogio = numero_Relogio;
            this.total_Enviado = total_Enviado;
            this.total_Geral = total_Geral;
        }
    }
    
    public class __BIO_IP_RT_ConcluidaAnulaFuncaoEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidaAnulaFuncaoEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    /// <summary>
    /// Has the same shape again: the two totals are stored without any relation between them being
    /// checked.
    /// </summary>
    public class __BIO_IP_RT_AnulandoFuncaoEvent {
        
        public short numero_Relogio;
        
        public int total_Enviado;
        
        public int total_Geral;

        public __BIO_IP_RT_AnulandoFuncaoEvent(short numero_Relogio, int total_Enviado, int total_Geral) {
            this.numero_Relogio = numero_Relogio;
            this.total_Enviado = total_Enviado;
            this.total_Geral = total_Geral;
        }
    }
    
    /// <summary>
    /// lbo_HouveErro is kept exactly as passed. Because it is a bool field, an instance created
    /// without going through this constructor's logic would default it to false.
    /// </summary>
    public class __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha;
        
        public bool lbo_HouveErro;

        public __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEvent(short numero_Relogio, string numero_Cracha, bool lbo_HouveErro) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha = numero_Cracha;
            this.lbo_HouveErro = lbo_HouveErro;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha;
        
        public bool lbo_HouveErro;

        public __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEvent(short numero_Relogio, string numero_Cracha, bool lbo_HouveErro) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha = numero_Cracha;
            this.lbo_HouveErro = lbo_HouveErro;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha;
        
        public bool lbo_HouveErro;

        public __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEvent(short numero_Relogio, string numero_Cracha, bool lbo_HouveErro) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha = numero_Cracha;
            this.lbo_HouveErro = lbo_HouveErro;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEvent {
        
        public short numero_Relogio;
        
        public string numero_Cracha;
        
        public bool lbo_HouveErro;

        public __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEvent(short numero_Relogio, string numero_Cracha, bool lbo_HouveErro) {
            this.numero_Relogio = numero_Relogio;
            this.numero_Cracha = numero_Cracha;
            this.lbo_HouveErro = lbo_HouveErro;
        }
    }
    
    /// <summary>
    /// Reports a single lbo_HouveErro flag with no numero_Cracha, unlike the per-crachá classes
    /// just above.
    /// </summary>
    public class __BIO_IP_RT_ConcluidoEnvioConfiguracoesEvent {
        
        public short numero_Relogio;
        
        public bool lbo_HouveErro;

        public __BIO_IP_RT_ConcluidoEnvioConfiguracoesEvent(short numero_Relogio, bool lbo_HouveErro) {
            this.numero_Relogio = numero_Relogio;
            this.lbo_HouveErro = lbo_HouveErro;
        }
    }
    
    public class __BIO_IP_RT_EnvioTemplateIndividualCanceladoEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_EnvioTemplateIndividualCanceladoEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoAtivarEvent {
        
        public short numero_Relogio;
        
        public bool lbo_HouveErro;

        public __BIO_IP_RT_ConcluidoAtivarEvent(short numero_Relogio, bool lbo_HouveErro) {
            this.numero_Relogio = numero_Relogio;
            this.lbo_HouveErro = lbo_HouveErro;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoDesativarEvent {
        
        public short numero_Relogio;
        
        public bool lbo_HouveErro;

        public __BIO_IP_RT_ConcluidoDesativarEvent(short numero_Relogio, bool lbo_HouveErro) {
            this.numero_Relogio = numero_Relogio;
            this.lbo_HouveErro = lbo_HouveErro;
        }
    }
    
    /// <summary>
    /// Has the same numero_Relogio plus lbo_HouveErro shape as the activation and configuration
    /// classes before it.
    /// </summary>
    public class __BIO_IP_RT_ConcluidoColetaBackupEvent {
        
        public short numero_Relogio;
        
        public bool lbo_HouveErro;

        public __BIO_IP_RT_ConcluidoColetaBackupEvent(short numero_Relogio, bool lbo_HouveErro) {
            this.numero_Relogio = numero_Relogio;
            this.lbo_HouveErro = lbo_HouveErro;
        }
    }
    
    public class __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEvent {
        
        public short numero_Relogio;
        
        public bool lbo_HouveErro;

        public __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEvent(short numero_Relogio, bool lbo_HouveErro) {
            this.numero_Relogio = numero_Relogio;
            this.lbo_HouveErro = lbo_HouveErro;
        }
    }
    
    /// <summary>
    /// The last single-field class: like the others of its kind, it carries only numero_Relogio.
    /// </summary>
    public class __BIO_IP_RT_ConcluidoProgramacaoSmartCardEvent {
        
        public short numero_Relogio;

        public __BIO_IP_RT_ConcluidoProgramacaoSmartCardEvent(short numero_Relogio) {
            this.numero_Relogio = numero_Relogio;
        }
    }
}
