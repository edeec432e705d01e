/*
 * Declares a void callback with only Numero_Relogio; ComVisible(false) hides it from COM.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoLiberaUmAcessoEventHandler([In] short Numero_Relogio);
}
