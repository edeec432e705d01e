/*
 * Turnstile action reporting a command outcome as serialised data members: a success flag, a
 * message, an integer command code and a step number.
 */
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using System.Runtime.Serialization;

namespace Caldazo.AccessControl.Actions
{
    [DataContract]
    public class ResultCommandAction : TurnstileAction
    {
        /// <summary>
        /// Success is set here, so a new result reads as failed until a caller marks it otherwise.
        /// </summary>
        public ResultCommandAction()
        {
            Success = false;
        }

        [DataMember]
        public bool Success;

        [DataMember]
        public string Message;

        [DataMember]
        public int Command { get; set; }

        [DataMember]
        public int Step;
    }
}
