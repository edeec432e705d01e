/*
 * Plain record of one exercise entry's weight, perception, execution, flags and sync identifiers,
 * with a one-line text dump through ToString.
 */
using System.IO;
using System.Text;

namespace Caldazo.Timeline.Api.IntelliBody.Events
{
	public class ExerciseDataModel
	{
		public string LocalId { get; set; }

		public string Weight { get; set; }

		public int? WeightPerception { get; set; }

		public string Execution { get; set; }

		public bool ForceChange { get; set; }

		public bool FixRequest { get; set; }

		public string Observations { get; set; }

		/// <summary>
		/// Internal id
		/// </summary>
		public int LocalSyncExerciseId { get; set; }

		/// <summary>
		/// IntelliPower ORIGIN_SIG as generated on the eight part
		/// </summary>
		public long OriginSig { get; set; }

		/// <summary>
		/// Writes "Name = value; " pairs for six properties into one string and keeps the trailing
		/// separator; null text or a null WeightPerception prints as nothing, e.g. "Weight = ; ",
		/// while ForceChange prints True or False.
		/// </summary>
		public override string ToString()
		{
			var builder = new StringBuilder();

			using (var writer = new StringWriter(builder))
			{
				writer.Write("LocalId = {0}; ", LocalId);
				writer.Write("Weight = {0}; ", Weight);
				writer.Write("WeightPerception = {0}; ", WeightPerception);
				writer.Write("Execution = {0}; ", Execution);
				writer.Write("ForceChange = {0}; ", ForceChange);
				writer.Write("LocalSyncExerciseId = {0}; ", LocalSyncExerciseId);
			}

			return builder.ToString();
		}
	}
}
