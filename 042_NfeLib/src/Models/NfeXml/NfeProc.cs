using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	/// <summary>
	/// Classe que contém NFe e ProtNFe 
	/// referente a uma nota processada
	/// </summary>
	[Serializable]
	[XmlType("nfeProc")]
	public class NfeProc
	{
		private NFe _NFe;
		private ProtNFe _protNFe;

		/// <summary>
		/// Both children start non-null, so a new instance always writes NFe and protNFe; set one
		/// to null to leave it out.
		/// </summary>
		public NfeProc()
		{
			this.NFe = new NFe();
			this.protNFe = new ProtNFe();
		}

		public NFe NFe
		{
			get { return _NFe; }
			set { _NFe = value; }
		}

		public ProtNFe protNFe
		{
			get { return _protNFe; }
			set { _protNFe = value; }
		}
	}
}
