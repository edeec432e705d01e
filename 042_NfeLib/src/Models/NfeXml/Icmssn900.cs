using System;

namespace NfeLib.Models.NfeXml
{
    /// <summary>
    /// ICMS of Simples Nacional, CSOSN 900 (other taxation): the base and the tax are stated.
    /// </summary>
    [Serializable]
    public class Icmssn900
    {
        public int orig { get; set; }
        public int CSOSN { get; set; }
        public int modBC { get; set; }
        public decimal vBC { get; set; }
        public decimal pICMS { get; set; }
        public decimal vICMS { get; set; }
    }
}
