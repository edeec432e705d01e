/*
 * Holds two free-text strings, each left out of the XML while null, so an instance with neither
 * set serializes as an empty element.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class InformacoesAdicionais
	{
		private string _infAdFisco;
		private string _infCpl;

		public string infAdFisco
		{
			get { return _infAdFisco; }
			set { _infAdFisco = value; }
		}

		public string infCpl
		{
			get { return _infCpl; }
			set { _infCpl = value; }
		}
	}
}
