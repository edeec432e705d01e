using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	public class IPITrib
	{
		private int _CST;
		private decimal _vBC;
		private decimal _pIPI;
		private decimal _vIPI;

		/// <summary>
		/// CST is an int; it is written through CSTXml as two digits, so leading zeros are kept
		/// as with the string CST in CofinsAliq and PisNt.
		/// </summary>
		[XmlIgnore]
		public int CST
		{
			get { return _CST; }
			set { _CST = value; }
		}

		[XmlElement("CST")]
		public string CSTXml
		{
			get { return _CST.ToString("00"); }
			set { _CST = int.Parse(value); }
		}

		public decimal vBC
		{
			get { return _vBC; }
			set { _vBC = value; }
		}

		public decimal pIPI
		{
			get { return _pIPI; }
			set { _pIPI = value; }
		}

		public decimal vIPI
		{
			get { return _vIPI; }
			set { _vIPI = value; }
		}
	}
}
