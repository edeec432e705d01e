/*
 * Declares a void callback taking Numero_Relogio and Lbo_HouveErro, kept out of COM type export.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoColetaBackupEventHandler([In] short Numero_Relogio, [In] bool Lbo_HouveErro);
}
