/*
 * Declares a void callback taking Numero_Relogio and the bool Lbo_HouveErro, not exported to COM.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoDesativarEventHandler([In] short Numero_Relogio, [In] bool Lbo_HouveErro);
}
