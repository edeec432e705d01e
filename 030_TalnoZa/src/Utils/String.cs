/*
 * Adds string extension methods for blank and digit-only checks; null counts as empty but not as
 * digits.
 */
namespace TalnoZa.Utils
{
    public static class String
    {
        public static bool IsEmpty(this string input)
        {
            if (input == null)
                return true;
            // Whitespace-only input such as "   " trims to empty and so counts as empty.
            if (input.Trim() == string.Empty)
                return true;

            return false;
        }

        public static bool IsOnlyDigits(this string input)
        {
            if (input == null)
                return false;
            string et = "1234567890";
            // Only the ASCII characters 0 to 9 pass. An empty string skips the loop and returns
            // true.
            foreach (char c in input)
            {
                if (et.IndexOf(c) < 0)
                    return false;
            }

            return true;
        }
    }
}
