/*
 * Holds one COFINS tax group for XML serialization: a CST code kept as text, so any leading zero
 * stays as given, and three decimal values that callers compute and assign.
 */
using System;

namespace NfeLib.Models.NfeXml
{
	[Serializable]
	public class CofinsAliq
	{
		private string _CST;
		private decimal _vBC;
		private decimal _pCOFINS;
		private decimal _vCOFINS;

		public CofinsAliq()
		{

		}

		public  string CST
		{
			get  { return  this._CST;  }
			set  { _CST = value;  }
		}

		public decimal vBC
		{
			get  { return  this._vBC;  }
			set  { _vBC = value;  }
		}

		public decimal pCOFINS
		{
			get  { return  this._pCOFINS;  }
			set  { _pCOFINS = value;  }
		}

		public decimal vCOFINS
		{
			get  { return  this._vCOFINS;  }
			set  { _vCOFINS = value;  }
		}
	}
}
