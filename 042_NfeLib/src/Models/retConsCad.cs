/*
 * Defines the shapes a cadastre-consultation reply is read into. retConsCad wraps one infCons.
 * infCons carries status fields and zero or more infCad entries, and each of those may hold an
 * ender address. InfCons overrides ToString to print its scalar fields and list reference as one
 * "name = value" line, for logging or display.
 */
using NfeLib.Models.NfeXml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace NfeLib.Models
{
    public class retConsCad
    {
        public InfCons infCons { get; set; }
    }

    public class InfCons
    {
        public string verAplic { get; set; }
        public int cStat { get; set; }
        public string xMotivo { get; set; }
        public string UF { get; set; }
        public string CNPJ { get; set; }

        public DateTime dhCons { get; set; }

        public string cUF { get; set; }
        /// <summary>
        /// XmlElement on a List makes XmlSerializer read each repeated infCad element directly
        /// under infCons into the list. The items are not wrapped in an extra container element.
        /// </summary>
        [XmlElement("infCad")]
        public List<InfCad> infCad { get; set; }

        /// <summary>
        /// The output is built by pairing each property name with its value in a dictionary,
        /// formatting every pair, and joining the pairs with ", ". A null string prints as nothing
        /// after "= ". For example, with only cStat = 5 set, the start is "verAplic = , cStat = 5,
        /// xMotivo = ". The infCad list prints as its type name, not its items.
        /// </summary>
        public override string ToString()
        {
            var assignedValues = new Dictionary<string, object>
                                        {
                                            {"verAplic", verAplic},
                                            {"cStat", cStat},
                                            {"xMotivo", xMotivo},
                                            {"UF", UF},
                                            {"CNPJ", CNPJ},
                                            {"dhCons", dhCons},
                                            {"cUF", cUF},
                                            {"infCad", infCad}
                                        };
            // Dictionary enumeration here follows insertion order in practice, giving the fixed
            // field order above.
            var keyValueStrings = assignedValues
                .Select(pair => string.Format("{0} = {1}", pair.Key, pair.Value))
                .ToArray();
            var assignmentList = string.Join(", ", keyValueStrings);
            return assignmentList;
        }
    }

    public class InfCad
    {
        public string IE { get; set; }
        public string CNPJ { get; set; }
        public string UF { get; set; }
        public int cSit { get; set; }
        public int indCredNFe { get; set; }
        public int indCredCTe { get; set; }
        public string xNome { get; set; }
        public string xRegApur { get; set; }
        public string CNAE { get; set; }
        public Ender ender { get; set; }
    }

    public class Ender
    {
        public string xLgr { get; set; }
        public string nro { get; set; }
        public string xCpl { get; set; }
        public string xBairro { get; set; }
        public string cMun { get; set; }
        public string CEP { get; set; }
    }
}
