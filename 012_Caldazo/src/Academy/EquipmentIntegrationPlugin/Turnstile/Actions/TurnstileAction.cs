/*
 * Defines the serializable base record of a turnstile event: the person, provider, ticket, error,
 * product and timing data that every action kind carries. The KnownType list lets a data contract
 * serializer accept any of the listed subclasses wherever a TurnstileAction is declared.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.AccessControl.Actions;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions
{
    [DataContract]
    [KnownType(typeof(TraceAction))]
    [KnownType(typeof(TranspassedAction))]
    [KnownType(typeof(TimeoutAction))]
    [KnownType(typeof(HashAction))]
    [KnownType(typeof(ChangeStateAction))]
    [KnownType(typeof(ChangeMessageAction))]
    [KnownType(typeof(PersonUpdatedAction))]
    [KnownType(typeof(ResultCommandAction))]
    public class TurnstileAction
    {
        /// <summary>No action: a provider's last action before any access.</summary>
        public static readonly TurnstileAction Nothing = null;

        #region Propriedades
        [DataMember]
        public Int64 PersonId { get; set; }

        [DataMember]
        public TurnstileSituation Situation { get; set; }

        [DataMember]
        public String ProviderName { get; set; }

        [DataMember]
        public EnumAccessError MessageError { get; set; }

        [DataMember]
        public Int64 AccessTicketId { get; set; }

        [DataMember]
        public Int64 ProviderId { get; set; }

        /// <summary>
        /// Free-form extra values; the Hashtable holds untyped keys and values, so whatever is read
        /// back must be cast.
        /// </summary>
        [DataMember]
        public Hashtable SpecialFields { get; set; }

        [DataMember]
        public DateTime ActionDate { get; set; }

        [DataMember]
        public bool Sound { get; set; }

        [DataMember]
        public Int64 ProductId { get; set; }

        [DataMember]
        public String Identifier { get; set; }
        #endregion
    }
}
