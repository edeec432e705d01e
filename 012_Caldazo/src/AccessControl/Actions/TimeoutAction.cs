/*
 * Turnstile action whose inherited Situation is fixed to Busy on construction, so every timeout is
 * reported as a busy state.
 */
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib.Util;
using System.Runtime.Serialization;

namespace Caldazo.AccessControl.Actions
{
    [DataContract]
    public class TimeoutAction : TurnstileAction
    {
        public TimeoutAction()
        {
            Situation = TurnstileSituation.Busy;
        }
    }
}
