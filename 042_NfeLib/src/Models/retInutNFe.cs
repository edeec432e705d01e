/*
 * Maps the reply to a number-voiding request: retInutNFe wraps one infInut holding its status and
 * identification fields. InfInut's ToString renders those fields as one comma-separated "name =
 * value" line, built the same way as InfCons.ToString but without any list field.
 */
using NfeLib.Models.NfeXml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace NfeLib.Models
{
    public class retInutNFe
    {
        public InfInut infInut { get; set; }
    }

    public class InfInut
    {
        public string verAplic { get; set; }
        public int cStat { get; set; }
        public string xMotivo { get; set; }
        public string UF { get; set; }
        public string CNPJ { get; set; }

        public DateTime dhCons { get; set; }

        public string cUF { get; set; }

        /// <summary>
        /// Each property is paired with its name in a dictionary, formatted with string.Format and
        /// joined with ", ". Null strings come out empty, and dhCons uses DateTime's default
        /// current-culture formatting. For example, cStat = 7 with nothing else set yields
        /// "verAplic = , cStat = 7, xMotivo = , ..." followed by dhCons at DateTime.MinValue.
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
                                            {"cUF", cUF}
                                        };
            var keyValueStrings = assignedValues
                .Select(pair => string.Format("{0} = {1}", pair.Key, pair.Value))
                .ToArray();
            var assignmentList = string.Join(", ", keyValueStrings);
            return assignmentList;
        }
    }
}
