/*
 * Turnstile action that carries a text message in its data contract, alongside the base action's
 * data.
 */
using System;
using Caldazo.Academy.Lib.EnumsUtil;
using System.Runtime.Serialization;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions
{
    [DataContract]
    public class ChangeMessageAction : TurnstileAction
    {
        [DataMember]
        public String Message { get; set; }
    }
}
