/*
 * Holds four decimal values of the II group. Imposto does not create one, so the group appears in
 * the output only when a caller assigns it.
 */
using System.Xml.Serialization;

namespace NfeLib.Models.NfeXml
{
	public class Ii
	{
		private decimal _vBC;
		private decimal _vDespAdu;
		private decimal _vII;
		private decimal _vIOF;
		
		public decimal vBC
		{
			get { return _vBC; }
			set { _vBC = value; }
		}

		public decimal vDespAdu
		{
			get { return _vDespAdu; }
			set { _vDespAdu = value; }
		}

		public decimal vII
		{
			get { return _vII; }
			set { _vII = value; }
		}

		public decimal vIOF
		{
			get { return _vIOF; }
			set { _vIOF = value; }
		}
	}
}
