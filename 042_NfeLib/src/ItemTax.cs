/*
 * Mutable pair of a long code and a decimal tax value, stored without validation.
 */
using System.Web;

namespace NfeLib
{
    public class ItemTax
	{
		#region Campos

		private long code;
		private decimal tax;

		#endregion

		#region Propriedades

		public long Code
		{
			get => this.code;
			set => this.code = value;
		}

		public decimal Tax
		{
			get => this.tax;
			set => this.tax = value;
		}

		#endregion
	}
}
