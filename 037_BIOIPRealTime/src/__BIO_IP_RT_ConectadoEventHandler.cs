/*
 * Declares a void callback with only Numero_Relogio, excluded from COM type export.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConectadoEventHandler([In] short Numero_Relogio);
}
