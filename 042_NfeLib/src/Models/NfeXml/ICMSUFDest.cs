/*
 * Carries the eight decimal values of the ICMSUFDest group that callers fill in, with no
 * arithmetic and no link between fields. Imposto creates one in its constructor, so this group
 * appears in every serialized imposto.
 */
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	public class ICMSUFDest
	{
		/// <summary>
		/// Each field is a decimal that starts at zero and cannot be null, so every element is
		/// written, zeros included.
		/// </summary>
		private decimal _vBCUFDest;
		private decimal _pFCPUFDest;
		private decimal _pICMSUFDest;
		private decimal _pICMSInter;
		private decimal _pICMSInterPart;
		private decimal _vFCPUFDest;
		private decimal _vICMSUFDest;
		private decimal _vICMSUFRemet;

		public decimal vBCUFDest
		{
			get { return _vBCUFDest; }
			set { _vBCUFDest = value; }
		}

		public decimal pFCPUFDest
		{
			get { return _pFCPUFDest; }
			set { _pFCPUFDest = value; }
		}

		public decimal pICMSUFDest
		{
			get { return _pICMSUFDest; }
			set { _pICMSUFDest = value; }
		}

		public decimal pICMSInter
		{
			get { return _pICMSInter; }
			set { _pICMSInter = value; }
		}

		public decimal pICMSInterPart
		{
			get { return _pICMSInterPart; }
			set { _pICMSInterPart = value; }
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
	}
}
