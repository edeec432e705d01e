/*
 * Mutable holder of decimal totals; all values start at zero and none are checked when set.
 */
using System.Web;

namespace NfeLib
{
    public class TaxSummary
	{
		#region Campos

		/// <summary>
		/// Has no property wrapper; callers write it directly, and it defaults to zero.
		/// </summary>
		public decimal BCPisCofins;

		private decimal pis;
		private decimal cofins;
		private decimal ii;
		private decimal presumedCredit;

		#endregion

		#region Propriedades

		public decimal Pis
		{
			get => this.pis;
			set => this.pis = value;
		}

		public decimal Cofins
		{
			get => this.cofins;
			set => this.cofins = value;
		}

		public decimal Ii
		{
			get => this.ii;
			set => this.ii = value;
		}

		public decimal PresumedCredit
		{
			get => this.presumedCredit;
			set => this.presumedCredit = value;
		}
		#endregion
	}
}
