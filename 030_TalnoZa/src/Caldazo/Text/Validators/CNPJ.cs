using System.Text.RegularExpressions;

namespace Caldazo.Text.Validators
{
	public class CNPJ
	{
		/// <summary>
		/// Expects the masked form 00.000.000/0000-00.
		/// </summary>
		private static Regex mobjRegexCNPJ = new Regex(@"^\d\d\.\d\d\d\.\d\d\d\/\d\d\d\d\-\d\d\z", RegexOptions.Compiled | RegexOptions.IgnoreCase);

		public static bool IsValid(string input)
		{
			// The whole string must match the pattern. Null input throws.
			return mobjRegexCNPJ.IsMatch(input);
		}
	}
}
