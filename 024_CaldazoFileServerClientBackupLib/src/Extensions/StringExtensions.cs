namespace Caldazo.FileServer.Client.Backup.Lib.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for null as well as for "".
        /// </summary>
        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
