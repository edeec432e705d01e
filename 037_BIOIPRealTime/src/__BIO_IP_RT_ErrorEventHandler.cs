/*
 * Declares a void callback with Numero_Relogio, a BSTR-marshaled Descricao, an int Numero_Erro,
 * and two TipoComando values: Comando_Processando and Comando_Enviado.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ErrorEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Descricao, [In] int Numero_Erro, [In] TipoComando Comando_Processando, [In] TipoComando Comando_Enviado);
}
