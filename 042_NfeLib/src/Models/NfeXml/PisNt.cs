/*
 * Holds only a CST code as text, so any leading zero is kept as given.
 */
using System;
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class PisNt
	{
		private string _CST;

		public PisNt()
		{
		}

		public string CST
		{
			get { return _CST; }
			set { _CST = value; }
		}
	}
}
