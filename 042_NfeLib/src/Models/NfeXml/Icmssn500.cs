/*
 * Holds two integer codes and two decimal values of one ICMS group; the ints are written without
 * leading zeros, and the decimals are written as 0 when unset.
 */
using System;
using System.Xml.Serialization;


namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class Icmssn500
	{
		private int _orig;
		private int _CSOSN;
		private decimal _vBCSTRet;
		private decimal _vICMSSTRet;

		public int orig
		{
			get { return _orig; }
			set { _orig = value; }
		}

		public int CSOSN
		{
			get { return _CSOSN; }
			set { _CSOSN = value; }
		}

		public decimal vBCSTRet
		{
			get { return _vBCSTRet; }
			set { _vBCSTRet = value; }
		}

		public decimal vICMSSTRet
		{
			get { return _vICMSSTRet; }
			set { _vICMSSTRet = value; }
		}
	}
}
