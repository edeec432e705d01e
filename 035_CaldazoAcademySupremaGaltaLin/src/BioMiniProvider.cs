/*
 * Holds the template type settings and the reader's run flags. The first type defaults to ANSI and
 * the second to none.
 */
using static Caldazo.Academy.Lib.Util.FingerPrint;

namespace Caldazo.Academy.Suprema.GaltaLin
{
    public class BioMiniProvider
    {
        public BioMiniProvider()
        {
            FirstTemplateType = EnumTemplateType.ANSI;
            SecondTemplateType = null;
        }

        public bool Stopped { get; set; }
        public bool LogOn { get; set; }
        public EnumTemplateType FirstTemplateType { get; set; }
        public EnumTemplateType? SecondTemplateType { get; set; }

        /// <summary>
        /// ISO returns 2003; every other type returns 2001.
        /// </summary>
        internal int GetSupremaFirstTemplateType()
        {
            if (FirstTemplateType == EnumTemplateType.ISO)
                return 2003;
            
            return 2001; 
        }

        internal int GetSupremaSecondTemplateType()
        {
            // A null SecondTemplateType fails the ISO test, so it maps to 2001 like any type other
            // than ISO.
            if (SecondTemplateType == EnumTemplateType.ISO)
                return 2003;

            return 2001; 
        }

    }
}
