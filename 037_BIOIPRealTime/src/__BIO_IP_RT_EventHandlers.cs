namespace BIO_IP_RealTime
{
    using System.Runtime.InteropServices;

    // Event delegates of the interop's __BIO_IP_RT events; each has the signature of the same-named
    // __BIO_IP_RT member.
    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoStatusEventHandler([In] short Numero_Relogio, [In] int Quantidade_Registros, [In] int Tamanho_Buffer_Registros, [In] int Quantidade_Cartoes_Lista, [In] int Tamanho_Lista_Cartoes, [In] byte Quantidade_Digitos, [In] System.DateTime data, [In] System.DateTime Hora, [In] short Numero_Tipo_Acionamento, [In, MarshalAs(UnmanagedType.BStr)] string Tipo_Acionamento, [In] short Numero_Checagem, [In, MarshalAs(UnmanagedType.BStr)] string Checagem, [In] short Numero_Sentido_Giro, [In, MarshalAs(UnmanagedType.BStr)] string Sentido_Giro, [In] short Numero_Ativacao, [In, MarshalAs(UnmanagedType.BStr)] string Ativacao, [In, MarshalAs(UnmanagedType.Struct)] object Numero_Acesso_Controlado, [In, MarshalAs(UnmanagedType.BStr)] string Acesso_Controlado, [In, MarshalAs(UnmanagedType.BStr)] string Versao_Firmware);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConsultaBDCCEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] TipoConsulta Tipo_Consulta, [In] TipoRegistro Tipo_Registro, [In] byte Funcao, [In] System.DateTime Data_Hora, [In, MarshalAs(UnmanagedType.BStr)] string Dados);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_RegistroRecolhidoEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Matricula, [In, MarshalAs(UnmanagedType.BStr)] string data, [In, MarshalAs(UnmanagedType.BStr)] string Hora, [In] TipoRegistro Status, [In, MarshalAs(UnmanagedType.BStr)] string Funcao, [In] bool Registro_OK);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_TemplateSolicitadoEventHandler([In] short Numero_Relogio, [In] short Quantidade_Pacotes, [In] short Numero_Pacote, [In] short Contador_Pacotes, [In, MarshalAs(UnmanagedType.BStr)] string Credencial, [In] short Numero_Digital, [In] short Total_Pacotes, [In, MarshalAs(UnmanagedType.BStr)] string Template, [In, MarshalAs(UnmanagedType.BStr)] string Template_Sensor4);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConsultaTemplateEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_TemplateDuplicadoEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha_Existente, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha_Duplicado);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_TemplateInvalidoEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoEnvioCrachaIndividualEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] bool Lbo_HouveErro);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoEnvioTemplateIndividualEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] bool Lbo_HouveErro);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoExcluidoCrachaIndividualEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] bool Lbo_HouveErro);

    [ComVisibleAttribute(false)]
    public delegate void __BIO_IP_RT_ConcluidoExcluidoTemplateIndividualEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] bool Lbo_HouveErro);
}
