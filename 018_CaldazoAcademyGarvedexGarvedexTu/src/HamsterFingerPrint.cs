/*
 * Wraps a shared FingerPrint record in a provider-side subclass that adds a settable
 * FingerPrintAction.
 */
namespace Caldazo.Academy.Garvedex.GarvedexTurnstileProvider
{
    using Caldazo.Academy.Lib.Util;

    public class HamsterFingerPrint : FingerPrint
    {
        /// <summary>
        /// Copies five fields from the source; FingerPrintAction starts at its enum default until
        /// set.
        /// </summary>
        public HamsterFingerPrint(Caldazo.Academy.Lib.Util.FingerPrint fingerPrint)
        {
            this.Id = fingerPrint.Id;
            this.Finger = fingerPrint.Finger;
            this.PersonId = fingerPrint.PersonId;
            this.Template = fingerPrint.Template;
            this.TemplateType = fingerPrint.TemplateType;
        }

        public EnumFingerPrintAction FingerPrintAction { set; get; }
    }
}
