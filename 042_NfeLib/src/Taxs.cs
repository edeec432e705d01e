/*
 * Mutable group of decimal tax values; TaxCofins is a property, the six others public fields, all
 * starting at zero.
 */
using System.Web;

namespace NfeLib
{
    public class Taxs
	{
		#region Campos

		public decimal TaxII;
		public decimal TaxIPI;
		public decimal TaxPIS;
		private decimal taxCofins;
		public decimal TaxICMS;
		public decimal TaxImportICMS;
		public decimal BCFactor;

		#endregion

		#region Propriedades

		public decimal TaxCofins
		{
			get => this.taxCofins;
			set => this.taxCofins = value;
		}

		#endregion
	}
}
