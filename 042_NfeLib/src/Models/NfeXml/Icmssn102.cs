/*
 * Holds the two integer codes of one ICMS group; as ints they are written without leading zeros.
 */
using System;
using System.Xml.Serialization;


namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class Icmssn102
	{
		private int _orig;
		private int _CSOSN;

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
	}
}
