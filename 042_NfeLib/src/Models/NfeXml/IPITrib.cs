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
		/// CST is an int, so 0 is written as "0"; the string CST in CofinsAliq and PisNt keeps
		/// leading zeros.
		/// </summary>
		public int CST
		{
			get { return _CST; }
			set { _CST = value; }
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
