/*
 * Declares a void callback receiving only Numero_Relogio, marshaled inbound and hidden from COM.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoConfiguraMensagemEventHandler([In] short Numero_Relogio);
}
