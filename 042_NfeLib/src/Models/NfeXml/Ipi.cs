/*
 * Holds the IPI group: the constructor creates its IPITrib, and cEnq is an int that is written as
 * 0 until set.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class Ipi
	{
		private int _cEnq;
		private IPITrib _IPITrib;

		public Ipi()
		{
			this.IPITrib = new IPITrib();
		}

		public int cEnq
		{
			get { return _cEnq; }
			set { _cEnq = value; }
		}

		public IPITrib IPITrib
		{
			get { return _IPITrib; }
			set { _IPITrib = value; }
		}
	}
}
