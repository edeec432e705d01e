/*
 * Declares a void callback with only Numero_Relogio, hidden from COM type export.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoDataHoraEventHandler([In] short Numero_Relogio);
}
