/*
 * Declares a void callback taking Numero_Relogio and Lbo_HouveErro; ComVisible(false) excludes it
 * from COM export.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoCriptografiaCartoesBarrasEventHandler([In] short Numero_Relogio, [In] bool Lbo_HouveErro);
}
