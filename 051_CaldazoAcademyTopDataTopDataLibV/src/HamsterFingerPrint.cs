/*
 * Extends FingerPrint with a FingerPrintAction member that is serialized through the data contract
 * alongside it.
 */
using System.Runtime.Serialization;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.TopData.TopDataLibVer602
{
    [DataContract]
    public class HamsterFingerPrint : FingerPrint
    {
        /// <summary>
        /// Copies five properties from the given fingerprint, which must not be null;
        /// FingerPrintAction keeps its default value until set.
        /// </summary>
        public HamsterFingerPrint(FingerPrint fingerPrint)
        {
            this.Id = fingerPrint.Id;
            this.Finger = fingerPrint.Finger;
            this.PersonId = fingerPrint.PersonId;
            this.Template = fingerPrint.Template;
            this.TemplateType = fingerPrint.TemplateType;
        }

        [DataMember]
        public EnumFingerPrintAction FingerPrintAction { get; set; }
    }
}
