/*
 * Holds the main body of a document and builds every part in its constructor. A new instance
 * already has ide, emit, dest, total, transp and infAdic objects, plus an empty item list ready to
 * fill.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class InfNFe
	{
		private Ide _ide;
		private Contribuinte _emit;
		private Contribuinte _dest;
		private List<Detalhamento> _detalhamentos;
		private Total _total;
		private Transporte _transp;
		private InformacoesAdicionais _infAdic;
		private string _versao;
		private string _Id;

		[XmlElement("ide")]
		public Ide ide
		{
			get { return _ide; }
			set { _ide = value; }
		}

		public InfNFe()
		{
			ide = new Ide();
			emit = new Contribuinte(0);
			dest = new Contribuinte(1);
			total = new Total();
			Detalhamentos = new List<Detalhamento>();
			transp = new Transporte();
			infAdic = new InformacoesAdicionais();
		}

		public Contribuinte emit
		{
			get { return _emit; }
			set { _emit = value; }
		}

		public Contribuinte dest
		{
			get { return _dest; }
			set { _dest = value; }
		}

		/// <summary>
		/// Each list entry is written as its own det element directly under this one, with no
		/// wrapping element; an empty list writes none.
		/// </summary>
		[XmlElement("det")]
		public List<Detalhamento> Detalhamentos
		{

			get { return _detalhamentos; }
			set { _detalhamentos = value; }
		}

		public Total total
		{
			get { return _total; }
			set { _total = value; }
		}

		public Transporte transp
		{
			get { return _transp; }
			set { _transp = value; }
		}

		public InformacoesAdicionais infAdic
		{
			get { return _infAdic; }
			set { _infAdic = value; }
		}

		/// <summary>
		/// versao and Id are XML attributes that stay null until set, and a null attribute is left
		/// out of the output.
		/// </summary>
		[XmlAttribute]
		public string versao
		{
			get { return _versao; }
			set { _versao = value; }
		}

		[XmlAttribute]
		public string Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
	}
}
