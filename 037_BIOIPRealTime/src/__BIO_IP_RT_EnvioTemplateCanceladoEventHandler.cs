/*
 * Declares a void callback with a single short, Numero_Relogio, hidden from COM export.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void __BIO_IP_RT_EnvioTemplateCanceladoEventHandler([In] short Numero_Relogio);
}
