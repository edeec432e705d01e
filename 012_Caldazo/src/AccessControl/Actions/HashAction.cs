/*
 * Turnstile action carrying one person id, stored in the inherited PersonId; the parameterless
 * constructor leaves it unset.
 */
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using System.Runtime.Serialization;

namespace Caldazo.AccessControl.Actions
{
    [DataContract]
    public class HashAction : TurnstileAction
    {
        public HashAction(long personId)
        {
            PersonId = personId;
        }
        public HashAction()
        {

        }
    }
}
