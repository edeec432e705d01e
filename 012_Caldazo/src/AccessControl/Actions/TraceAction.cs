/*
 * Turnstile action that records whatever situation it is given at construction; the parameterless
 * constructor leaves Situation at its inherited default.
 */
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib.Util;
using System.Runtime.Serialization;

namespace Caldazo.AccessControl.Actions
{
    [DataContract]
    public class TraceAction : TurnstileAction
    {
        public TraceAction(TurnstileSituation situation)
        {
            Situation = situation;
        }

        public TraceAction()
        {

        }
    }
}
