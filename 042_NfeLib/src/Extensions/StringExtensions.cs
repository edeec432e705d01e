namespace NfeLib.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// The first length characters of value, or value itself when it is shorter or null.
        /// </summary>
        public static string LimitTo(this string value, int length)
        {
            if (value == null || value.Length <= length)
                return value;
            return value.Substring(0, length);
        }

        /// <summary>
        /// Null for a null or empty text, so the XML serializer leaves the element out.
        /// </summary>
        public static string NullIfEmpty(this string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public static string EmptyIfNull(this string value)
        {
            return value ?? string.Empty;
        }
    }
}
