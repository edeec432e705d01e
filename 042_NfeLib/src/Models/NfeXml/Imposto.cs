/*
 * Groups the per-item tax blocks for XML serialization.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class Imposto
	{
		private Icms _ICMS;
		private Ipi _IPI;
		private Ii _II;
		private Pis _PIS;
		private Cofins _COFINS;
		private ICMSUFDest _ICMSUFDest;

		/// <summary>
		/// ICMS, PIS, COFINS and ICMSUFDest get instances here, but IPI and II stay null and are
		/// left out of the XML. Assign them before using IPI.IPITrib or II.
		/// </summary>
		public Imposto()
		{
			this.ICMS = new Icms();
			this.PIS = new Pis();
			this.COFINS = new Cofins();
			this.ICMSUFDest = new ICMSUFDest();
		}

		public Icms ICMS
		{
			get { return _ICMS; }
			set { _ICMS = value; }
		}

		public Ipi IPI
		{
			get { return _IPI; }
			set { _IPI = value; }
		}

		public Ii II
		{
			get { return _II; }
			set { _II = value; }
		}

		public Pis PIS
		{
			get { return _PIS; }
			set { _PIS = value; }
		}

		public Cofins COFINS
		{
			get { return _COFINS; }
			set { _COFINS = value; }
		}
		public ICMSUFDest ICMSUFDest
		{
			get { return _ICMSUFDest; }
			set { _ICMSUFDest = value; }
		}
	}
}
