/*
 * Declares a void callback with only Numero_Relogio, kept out of COM type export.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoProgramacaoSmartCardEventHandler([In] short Numero_Relogio);
}
