/*
 * Declares a void callback with nine inbound parameters: the shorts Numero_Relogio and
 * Qtd_Usu_Template, six values typed EstadoTerminal through EstadoIntrusao, and DataHora_Evento.
 * [In] marshals all of them caller-to-callee only, and ComVisible(false) keeps the delegate out of
 * COM type export.
 */
namespace BIO_IP_RealTime {
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void __BIO_IP_RT_ConcluidoStatusComunicacaoEventHandler(
            [In] short Numero_Relogio,  [In] EstadoTerminal Modo_Terminal, 
            [In] EstadoBuffer Estado_Buffer, [In] EstadoTemplate Estado_Template,
            [In] short Qtd_Usu_Template, [In] SensorPapel Sensor_Papel,
            [In] EstadoPorta Estado_Porta, [In] EstadoIntrusao Estado_Intrusao, 
            [In] DateTime DataHora_Evento);
}
