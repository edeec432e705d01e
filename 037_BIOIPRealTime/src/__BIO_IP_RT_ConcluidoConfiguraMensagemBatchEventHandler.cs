/*
 * Declares a void callback with only Numero_Relogio; ComVisible(false) keeps it out of COM export.
 */
namespace BIO_IP_RealTime {
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoConfiguraMensagemBatchEventHandler([In] short Numero_Relogio);
}
