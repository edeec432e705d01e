using System;

namespace NfeLib.Models.NfeXml
{
    /// <summary>
    /// PIS charged by rate, the same shape as CofinsAliq.
    /// </summary>
    [Serializable]
    public class PisAliq
    {
        public string CST { get; set; }
        public decimal vBC { get; set; }
        public decimal pPIS { get; set; }
        public decimal vPIS { get; set; }
    }
}
