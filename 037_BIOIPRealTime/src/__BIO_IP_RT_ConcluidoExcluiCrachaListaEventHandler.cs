/*
 * Declares a void callback receiving Numero_Relogio alone, excluded from COM type export.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoExcluiCrachaListaEventHandler([In] short Numero_Relogio);
}
