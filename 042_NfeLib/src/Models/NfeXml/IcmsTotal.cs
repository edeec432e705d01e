/*
 * Holds the document totals as nineteen independent decimal values for XML serialization. No
 * property computes or checks another, so vNF or vTotTrib match the item values only if callers
 * set them that way.
 */
using System.Xml.Serialization;
using System;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class IcmsTotal
	{
		/// <summary>
		/// Each total is a decimal that defaults to zero, so an unset total is still written as 0
		/// rather than left out.
		/// </summary>
		private decimal _vBC;
		private decimal _vICMS;
		private decimal _vICMSDeson;
		private decimal _vFCPUFDest;
		private decimal _vICMSUFDest;
		private decimal _vICMSUFRemet;
		private decimal _vBCST;
		private decimal _vST;
		private decimal _vProd;
		private decimal _vFrete;
		private decimal _vSeg;
		private decimal _vDesc;
		private decimal _vII;
		private decimal _vIPI;
		private decimal _vPIS;
		private decimal _vCOFINS;
		private decimal _vOutro;
		private decimal _vNF;
		private decimal _vTotTrib;

		/// <summary>
		/// The serializer writes a decimal in invariant culture with the scale it holds, so 10m is
		/// written as 10 and 10.00m as 10.00; round to the wanted number of places before assigning
		/// any of these totals.
		/// </summary>
		public decimal vBC
		{
			get { return _vBC; }
			set { _vBC = value; }
		}

		public decimal vICMS
		{
			get { return _vICMS; }
			set { _vICMS = value; }
		}

		public decimal vICMSDeson
		{
			get { return _vICMSDeson; }
			set { _vICMSDeson = value; }
		}

		public decimal vFCPUFDest
		{
			get { return _vFCPUFDest; }
			set { _vFCPUFDest = value; }
		}

		public decimal vICMSUFDest
		{
			get { return _vICMSUFDest; }
			set { _vICMSUFDest = value; }
		}

		public decimal vICMSUFRemet
		{
			get { return _vICMSUFRemet; }
			set { _vICMSUFRemet = value; }
		}

		public decimal vBCST
		{
			get { return _vBCST; }
			set { _vBCST = value; }
		}

		public decimal vST
		{
			get { return _vST; }
			set { _vST = value; }
		}

		public decimal vProd
		{
			get
			{
				return _vProd;
			}
			set { _vProd = value; }
		}

		public decimal vFrete
		{
			get { return _vFrete; }
			set { _vFrete = value; }
		}

		public decimal vSeg
		{
			get { return _vSeg; }
			set { _vSeg = value; }
		}

		public decimal vDesc
		{
			get { return _vDesc; }
			set { _vDesc = value; }
		}

		public decimal vII
		{
			get { return _vII; }
			set { _vII = value; }
		}

		public decimal vIPI
		{
			get { return _vIPI; }
			set { _vIPI = value; }
		}

		public decimal vPIS
		{
			get { return _vPIS; }
			set { _vPIS = value; }
		}

		public decimal vCOFINS
		{
			get { return _vCOFINS; }
			set { _vCOFINS = value; }
		}

		public decimal vOutro
		{
			get { return _vOutro; }
			set { _vOutro = value; }
		}

		public decimal vNF
		{
			get { return _vNF; }
			set { _vNF = value; }
		}

		public decimal vTotTrib
		{
			get { return _vTotTrib; }
			set { _vTotTrib = value; }
		}
	}
}
