/*
 * Holds a protocol result read from or written to XML under the type name infProt, with Id as an
 * attribute and the rest as elements. Unlike Ide, dhRecbto is a plain DateTime, so the serializer
 * applies its own date format instead of a fixed offset.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	[XmlType("infProt")]
	public class InfProt
	{
		private string _Id;
		private int _tpAmb;
		private string _verAplic;
		private DateTime _dhRecbto;
		private string _nProt;
		private string _digVal;
		private int _cStat;
		private string _xMotivo;

		[XmlAttribute]
		public string Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		public int tpAmb
		{
			get { return _tpAmb; }
			set { _tpAmb = value; }
		}

		public string verAplic
		{
			get { return _verAplic; }
			set { _verAplic = value; }
		}

		public DateTime dhRecbto
		{
			get { return _dhRecbto; }
			set { _dhRecbto = value; }
		}

		public string nProt
		{
			get { return _nProt; }
			set { _nProt = value; }
		}

		public string digVal
		{
			get { return _digVal; }
			set { _digVal = value; }
		}

		public int cStat
		{
			get { return _cStat; }
			set { _cStat = value; }
		}

		public string xMotivo
		{
			get { return _xMotivo; }
			set { _xMotivo = value; }
		}
	}
}
