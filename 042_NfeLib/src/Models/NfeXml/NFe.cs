/*
 * Root of a document. Its XmlRoot namespace applies to the whole element tree, and the constructor
 * builds an InfNFe to fill.
 */
using System;
using System.Xml.Serialization;
using NfeLib.Models;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	[XmlRoot(Namespace = "http://www.portalfiscal.inf.br/nfe")]
	public class NFe
	{
		private InfNFe _infNFe;

		public NFe()
		{
			infNFe = new InfNFe();
		}

		public InfNFe infNFe
		{
			get { return _infNFe; }
			set { _infNFe = value; }
		}
	}
}
