/*
 * Holds three integer values of an import addition; XmlSerializer writes each public property
 * under its own name, and unset values appear as 0.
 */
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml {
    public class Adi {
        int numeroAdicao,sequencialAdicao,codigoFabricante;

        public int nAdicao { get => numeroAdicao; set => numeroAdicao = value; }
        public int nSeqAdic { get => sequencialAdicao; set => sequencialAdicao = value; }
        public int cFabricante { get => codigoFabricante; set => codigoFabricante = value; }

    }
}
