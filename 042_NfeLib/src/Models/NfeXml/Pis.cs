/*
 * Holds three alternative PIS groups, all null at construction. Only the groups a caller assigns
 * are written to the XML, and unassigned ones are left out.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class Pis
	{
		private PisOutros _PISOutr;
		private PisNt _PISNT;
		private PisAliq _PISAliq;

		public Pis()
		{
		}

		public PisOutros PISOutr
		{
			get { return _PISOutr; }
			set { _PISOutr = value; }
		}

		public PisNt PISNT
		{
			get { return _PISNT; }
			set { _PISNT = value; }
		}

		public PisAliq PISAliq
		{
			get { return _PISAliq; }
			set { _PISAliq = value; }
		}
	}
}
