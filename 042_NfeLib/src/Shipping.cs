/*
 * Mutable shipping record holding a volume count, a specie text and net and gross weights, set
 * without validation.
 */
using System.Web;

namespace NfeLib
{
  	public class Shipping
	{
		private int volumes;
		/// <summary>
		/// Null until assigned; nothing initializes it.
		/// </summary>
		private string specie;
		private decimal netWeight;
		private decimal grossWeight;

		public int Volumes
		{
			get => this.volumes;
			set => this.volumes = value;
		}

		public string Specie
		{
			get => this.specie;
			set => this.specie = value;
		}

		public decimal NetWeight
		{
			get => this.netWeight;
			set => this.netWeight = value;
		}

		public decimal GrossWeight
		{
			get => this.grossWeight;
			set => this.grossWeight = value;
		}
	}
}
