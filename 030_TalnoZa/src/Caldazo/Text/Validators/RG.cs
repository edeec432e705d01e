/*
 * Tests whether the input contains the pattern anywhere: a digit, three digits, three digits, a
 * space, then a digit. Each unescaped dot matches any character, and null input throws.
 */
using System.Text.RegularExpressions;

namespace Caldazo.Text.Validators
{
	public class RG
	{
		private static Regex mobjRegexRG = new Regex(@"\d.\d\d\d.\d\d\d \d", RegexOptions.Compiled | RegexOptions.IgnoreCase);
		
		public static bool IsValid(string input)
		{
			return mobjRegexRG.IsMatch(input);
		}
	}
}
