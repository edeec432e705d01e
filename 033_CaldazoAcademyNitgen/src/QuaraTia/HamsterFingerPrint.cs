/*
 * Wraps an existing FingerPrint by copying its five identifying properties, and adds the action
 * (load, remove or update) that the reader should apply to it.
 */
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.Nitgen.QuaraTia
{
    public class HamsterFingerPrint : FingerPrint
    {
        public HamsterFingerPrint(FingerPrint fingerPrint)
        {
            this.Id = fingerPrint.Id;
            this.Finger = fingerPrint.Finger;
            this.PersonId = fingerPrint.PersonId;
            this.Template = fingerPrint.Template;
            this.TemplateType = fingerPrint.TemplateType;
        }

        public EnumFingerPrintAction FingerPrintAction { get; set; }
    }
}
