/*
 * Declares a void callback taking Numero_Relogio and the bool Comunicando, not exported to COM.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_EstadoComunicacaoEventHandler([In] short Numero_Relogio, [In] bool Comunicando);
}
