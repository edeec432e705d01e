using System;

namespace NfeLib.Models.NfeXml
{
    /// <summary>
    /// The transported volumes: count, kind and net and gross weights.
    /// </summary>
    [Serializable]
    public class Vol
    {
        public int qVol { get; set; }
        public string esp { get; set; }
        public decimal pesoL { get; set; }
        public decimal pesoB { get; set; }
    }
}
