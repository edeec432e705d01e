/*
 * Turnstile action whose inherited Situation is preset to Transpassed; its own Direction field, a
 * short, is serialised alongside it.
 */
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib.Util;
using Caldazo.AccessControl.Providers.Cqs;
using System.Runtime.Serialization;

namespace Caldazo.AccessControl.Actions
{
    [DataContract]
    public class TranspassedAction : TurnstileAction
    {
        [DataMember]
        public short Direction;

        public TranspassedAction()
        {
            Situation = TurnstileSituation.Transpassed;
        }
    }
}
