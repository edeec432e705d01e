/*
 * Identifies a captured fingerprint against an enrolled list with Suprema's UFMatcher and returns
 * the index the matcher reports.
 */
namespace Caldazo.Academy.Garvedex.GarvedexTurnstileProvider
{
    using System.Linq;

    using Caldazo.Academy.Lib.Util;

    using Suprema;

    public class PrimmeAccessFingerPrintMatcher
    {
        private const int SupremaTemplateType = 2001;

        public PrimmeAccessFingerPrintMatcher(int templateType)
        {
        }

        public PrimmeAccessFingerPrintMatcher()
        {
        }

        public int SupremaTemplateMatch(
            byte[] byteArray,
            int templateSize,
            FingerPrintList allFingerPrintsList,
            int templatesTotal)
        {
            int Index;
            var enrolledFingerPrintInterface = allFingerPrintsList.FingerPrints.Select(item => item.Template).ToArray();
            // Both arrays come from one ordered sequence, so entry i of each describes the same
            // enrolled print.
            var enrolledFingerPrintSizesInterface = enrolledFingerPrintInterface.Select(item => item.Length).ToArray();
            // A new matcher is built on every call, so no matcher state carries between searches.
            var ufMatcher = new UFMatcher { nTemplateType = SupremaTemplateType };
            var matchResultInterface =
                ufMatcher.Identify(byteArray, templateSize, enrolledFingerPrintInterface, enrolledFingerPrintSizesInterface, templatesTotal, 5000, out Index);
            return Index;
        }
    }
}
