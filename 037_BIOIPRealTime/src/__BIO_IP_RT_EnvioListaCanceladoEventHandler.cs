/*
 * Declares a void callback taking only Numero_Relogio, not exported to COM.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_EnvioListaCanceladoEventHandler([In] short Numero_Relogio);
}
