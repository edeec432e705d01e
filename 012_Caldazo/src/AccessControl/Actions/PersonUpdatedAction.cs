/*
 * Turnstile action with no fields of its own, so it conveys meaning only through its type.
 */
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using System.Runtime.Serialization;

namespace Caldazo.AccessControl.Actions
{
    [DataContract]
    public class PersonUpdatedAction : TurnstileAction
    {
        public PersonUpdatedAction() { }
    }
}
