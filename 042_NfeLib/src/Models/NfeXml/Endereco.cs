using System;

namespace NfeLib.Models.NfeXml
{
    /// <summary>
    /// enderEmit / enderDest of the NF-e: the properties stand in the schema's element order, and
    /// a null string is left out of the XML.
    /// </summary>
    [Serializable]
    public class Endereco
    {
        public string xLgr { get; set; }
        public int nro { get; set; }
        public string xCpl { get; set; }
        public string xBairro { get; set; }
        public string cMun { get; set; }
        public string xMun { get; set; }
        public string UF { get; set; }
        public string CEP { get; set; }
        public string cPais { get; set; }
        public string xPais { get; set; }
        public string fone { get; set; }
    }
}
