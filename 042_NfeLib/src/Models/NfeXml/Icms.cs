using System;

namespace NfeLib.Models.NfeXml
{
    /// <summary>
    /// The ICMS group of an item: one of the Simples Nacional variants is set, the others stay
    /// null and are not written.
    /// </summary>
    [Serializable]
    public class Icms
    {
        public Icmssn102 ICMSSN102 { get; set; }
        public Icmssn500 ICMSSN500 { get; set; }
        public Icmssn900 ICMSSN900 { get; set; }
    }
}
