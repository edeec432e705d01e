/*
 * Maps an import declaration to XML. The dates are kept as DateTime values and exposed to
 * XmlSerializer as string twins. The AFRMM value is written only when it is present, and the
 * additions are written as repeated adi elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml {
    public class Di {
        public Di() {
			// The list is created up front, so Add works right away and deserialization can append
			// to it.
			this.AdiList = new List<Adi>();
		}

        public string nDI { get => numeroDi; set => numeroDi = value; }
        /// <summary>
        /// Hidden from XmlSerializer; dDIString carries it as yyyy-MM-dd, dropping the time, and
        /// reads it back with culture-sensitive DateTime.Parse.
        /// </summary>
        [XmlIgnore] public DateTime dDI { get => dataDi; set => dataDi = value; }
		[XmlElement("dDI")] public string dDIString { get => dDI.ToString("yyyy-MM-dd"); set => dDI = DateTime.Parse(value); }
        public string xLocDesemb { get => localDesembaraco; set => localDesembaraco = value; }
        public string UFDesemb { get => ufDesembaraco; set => ufDesembaraco = value; }
		[XmlIgnore] public DateTime dDesemb { get => dataDesembaraco; set => dataDesembaraco = value; }
        [XmlElement("dDesemb")] public string dDesembString { get => dDesemb.ToString("yyyy-MM-dd"); set => dDesemb = DateTime.Parse(value); }
        public int tpViaTransp { get => viaTransporte; set => viaTransporte = value; }
        public decimal? vAFRMM { get => valorAfrmm; set => valorAfrmm = value; }
        /// <summary>
        /// XmlSerializer finds this method by its ShouldSerialize name; it skips vAFRMM when the
        /// value is null.
        /// </summary>
        public bool ShouldSerializevAFRMM() {
            return vAFRMM.HasValue;
        }
        public int tpIntermedio { get => tipoIntermedio; set => tipoIntermedio = value; }
        public string CNPJ { get => cnpj; set => cnpj = value; }
		public string UFTerceiro { get => ufTerceiro; set => ufTerceiro = value; }
		public int cExportador { get => codigoExportador; set => codigoExportador = value; }
		/// <summary>
		/// Each Adi becomes an adi element placed directly inside Di, with no wrapper element.
		/// </summary>
		[XmlElement("adi")] public List<Adi> AdiList { get => adicoes; set => adicoes = value; }

		string numeroDi; DateTime dataDi; string localDesembaraco; string ufDesembaraco; DateTime dataDesembaraco; int viaTransporte; decimal? valorAfrmm; int tipoIntermedio; string cnpj; string ufTerceiro; int codigoExportador;
		List<Adi> adicoes;
    }
}
