using System;
using System.Collections;

namespace Caldazo.Academy.Lib.Sections.Filters {
    /// <summary>
    /// Armazena um hash de valores (tipo chave / valor)
    /// </summary>
    public class GenericFilter {

        public Hashtable Values
        {
            get { return _hashValues; }
            set { _hashValues = value; }
        }

        private Hashtable _hashValues = new Hashtable();

        /// <summary>
        /// Retorna os valores do hash na forma "chave:valor;"
        /// </summary>
        public string ToStringValues() {
            String result = String.Empty;
            // Hashtable key order is unspecified, so the output order can vary.
            foreach (Object param in Values.Keys) {
                result += param.ToString() + ":" + Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(Values[param], "") + ";";
            }
            return result;
        }

        /// <summary>
        /// Le um texto com valores na forma "chave:valor;" e armazena no hash
        /// </summary>
        public void LoadStringValues(string values) {
            // Any exception silently ends loading; pairs read before it stay in Values.
            try {
                foreach (String param in values.Split(';')) {
                    if (param.Trim() != String.Empty) {
                        // Key is the text before the first ':', value the text up to the next ':';
                        // a part without ':' throws.
                        Values[param.Split(':')[0]] = param.Split(':')[1];
                    }
                }
            } catch {}
            
        } 
    }
}
