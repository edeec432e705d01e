/*
 * Holds the identification block of a document for XML serialization. Most fields pass straight
 * through, but the two DateTime values are hidden from the serializer and written through string
 * twins that fix their text format. Code sets dhEmi and dhSaiEnt, while the XML uses XmldhEmi and
 * XmlTime. Codes such as cUF, cNF and cMunFG are strings, which keeps leading zeros.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class Ide
	{
		private string _cUF;
		private string _cNF;
		private string _natOp;
		private string _indPag;
		private string _mod;
		private int _serie;
		private long _nNF;
		private DateTime _dhEmi;
		private DateTime _dhSaiEnt;
		private int _tpNF;
		private int _idDest;
		private string _cMunFG;
		private string _tpImp;
		private string _tpEmis;
		private int _cDV;
		private int _tpAmb;
		private int _finNFe;
		private int _indFinal;
		private int _indPres;
		private int _procEmi;
		private string _verProc;

		public string cUF
		{
			get { return _cUF; }
			set { _cUF = value; }
		}

		public string cNF
		{
			get { return _cNF; }
			set { _cNF = value; }
		}

		public string natOp
		{
			get { return _natOp; }
			set { _natOp = value; }
		}

		public string indPag
		{
			get { return _indPag; }
			set { _indPag = value; }
		}

		public string mod
		{
			get { return _mod; }
			set { _mod = value; }
		}

		public int serie
		{
			get { return _serie; }
			set { _serie = value; }
		}

		public long nNF
		{
			get { return _nNF; }
			set { _nNF = value; }
		}

		[XmlIgnore]
		public DateTime dhEmi
		{
			get { return _dhEmi; }
			set { _dhEmi = value; }
		}

		/// <summary>
		/// The getter keeps the clock time to the minute and then appends seconds of 00 and an
		/// offset of -03:00, whatever DateTimeKind the stored value has, so any seconds in dhEmi
		/// are never written.
		/// </summary>
		[XmlElement(ElementName = "dhEmi")]
		public string XmldhEmi
		{
			get
			{
				string data = dhEmi.ToString("yyyy-MM-dd'T'HH:mm") + ":00-03:00";
				return data;
			}
			set
			{
				// DateTimeOffset.Parse reads the text with its offset, and .DateTime keeps the
				// clock time as written without converting it, so a read and write-back keeps the
				// clock time. Text that cannot be parsed throws FormatException.
				this.dhEmi = DateTimeOffset.Parse(value).DateTime;
			}
		}

		[XmlIgnore]
		public DateTime dhSaiEnt
		{
			get { return _dhSaiEnt; }
			set { _dhSaiEnt = value; }
		}

		/// <summary>
		/// Uses the same format and parsing as XmldhEmi. An unset dhSaiEnt is DateTime.MinValue and
		/// is still written, because this string is never null.
		/// </summary>
		[XmlElement(ElementName = "dhSaiEnt")]
		public string XmlTime
		{
			get
			{
				string data = dhSaiEnt.ToString("yyyy-MM-dd'T'HH:mm") + ":00-03:00";
				return data;
			}
			set
			{
				this.dhSaiEnt = DateTimeOffset.Parse(value).DateTime;
			}
		}

		public int tpNF
		{
			get { return _tpNF; }
			set { _tpNF = value; }
		}

		public int idDest
		{
			get { return _idDest; }
			set { _idDest = value; }
		}

		public string cMunFG
		{
			get { return _cMunFG; }
			set { _cMunFG = value; }
		}

		public string tpImp
		{
			get { return _tpImp; }
			set { _tpImp = value; }
		}

		public string tpEmis
		{
			get { return _tpEmis; }
			set { _tpEmis = value; }
		}

		public int cDV
		{
			get { return _cDV; }
			set { _cDV = value; }
		}

		public int tpAmb
		{
			get { return _tpAmb; }
			set { _tpAmb = value; }
		}

		public int finNFe
		{
			get { return _finNFe; }
			set { _finNFe = value; }
		}

		public int indFinal
		{
			get { return _indFinal; }
			set { _indFinal = value; }
		}

		public int indPres
		{
			get { return _indPres; }
			set { _indPres = value; }
		}

		public int procEmi
		{
			get { return _procEmi; }
			set { _procEmi = value; }
		}

		public string verProc
		{
			get { return _verProc; }
			set { _verProc = value; }
		}
	}
}
