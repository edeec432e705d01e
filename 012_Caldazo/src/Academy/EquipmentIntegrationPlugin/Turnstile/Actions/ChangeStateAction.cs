/*
 * Turnstile action that adds no data of its own beyond the base action's fields.
 */
using System.Runtime.Serialization;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions
{
    [DataContract]
    public class ChangeStateAction : TurnstileAction
    {
        
    }
}
