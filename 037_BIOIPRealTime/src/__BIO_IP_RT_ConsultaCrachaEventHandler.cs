/*
 * Declares a void callback that marshals Numero_Cracha as a COM BSTR. It also carries
 * Numero_Relogio, TipoConsulta and TipoRegistro values, two bytes and a DateTime.
 */
namespace BIO_IP_RealTime {
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConsultaCrachaEventHandler([In] short Numero_Relogio, [In, MarshalAs(UnmanagedType.BStr)] string Numero_Cracha, [In] TipoConsulta Tipo_Consulta, [In] TipoRegistro Tipo_Registro, [In] byte Funcao, [In] byte Numero_Digital, [In] DateTime Data_Hora);
}
