using System.Text;
using System.Text.RegularExpressions;

namespace Caldazo.Text.Validators
{



	/// <summary>
	/// Class to validate CPF
	/// </summary>
	public class CPF
	{
		/// <summary>
		/// A CPF has 11 digits. Shorter input is padded with spaces up to this length.
		/// </summary>
		private const int CPF_MAX_DIGITS = 11;

		/// <summary>
		/// Expects the masked form 000.000.000-00.
		/// </summary>
		private static Regex mobjRegexCPF = new Regex(@"^\d\d\d\.\d\d\d\.\d\d\d\-\d\d\z", RegexOptions.Compiled | RegexOptions.IgnoreCase);

		public static bool IsValid(string input)
		{
			// IsMatch succeeds only when the whole string is the masked form. Null input throws.
			return mobjRegexCPF.IsMatch(input);
		}

		/// <summary>
		/// Formata
		/// </summary>
		public static string ToCpf(string input)
		{
			// Padding guarantees the 11 reads below stay in range. Characters beyond the 11th are
			// ignored, and null throws.
			while (input.Length < CPF_MAX_DIGITS)
				input += " ";

			// Example: "12345678901" becomes "123.456.789-01", and "123" becomes "123.   .   -  ".
			StringBuilder sb = new StringBuilder();

			int counter = 0;

			sb.Append(input[counter++]);
			sb.Append(input[counter++]);
			sb.Append(input[counter++]);
			sb.Append('.');

			sb.Append(input[counter++]);
			sb.Append(input[counter++]);
			sb.Append(input[counter++]);
			sb.Append('.');

			sb.Append(input[counter++]);
			sb.Append(input[counter++]);
			sb.Append(input[counter++]);
			sb.Append('-');

			sb.Append(input[counter++]);
			sb.Append(input[counter++]);

			return sb.ToString();
		}
	}
}
