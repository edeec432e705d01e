/*
 * Declares a void callback whose final Digital string is marshaled as a BSTR. It follows
 * Numero_Relogio, TipoConsulta, TipoRegistro, a byte Funcao and Data_Hora.
 */
namespace BIO_IP_RealTime {
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConsultaDigitalEventHandler([In] short Numero_Relogio, [In] TipoConsulta Tipo_Consulta, [In] TipoRegistro Tipo_Registro, [In] byte Funcao, [In] DateTime Data_Hora, [In, MarshalAs(UnmanagedType.BStr)] string Digital);
}
