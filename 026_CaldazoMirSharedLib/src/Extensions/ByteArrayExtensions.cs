/*
 * Extension helpers for byte arrays. Two of them write a bracketed hex dump to the Trace
 * listeners, one with a trailing newline and one without. A third copies a leading slice of the
 * array.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace Caldazo.Mir.Shared.Lib.Extensions
{
    public static class ByteArrayExtensions
    {
        public static void WriteTrace(this byte[] bytes, string prefix = null)
        {
            var hexa = BytesToHexString(bytes);
            Trace.Write((prefix ?? "") + hexa);
        }

        public static void WriteTraceLine(this byte[] bytes, string prefix = null)
        {
            var hexa = BytesToHexString(bytes);
            Trace.WriteLine((prefix ?? "") + hexa);
        }

        public static byte[] Trim(this byte[] bytes, int length)
        {
            // Returns a new array holding the first length bytes, so {1,2,3} trimmed to 2 gives
            // {1,2}. A length larger than the source makes Array.Copy throw.
            var newBytes = new byte[length];
            Array.Copy(bytes, newBytes, length);
            return newBytes;
        }

        /// <summary>
        /// For example, {10, 255} renders as "[0x0A, 0xFF]" and an empty array gives "[]".
        /// </summary>
        private static string BytesToHexString(byte[] bytes)
        {
            return string.Format("[{0}]",
                string.Join(", ", bytes.Select(b => "0x" + b.ToString("X2"))));
        }
    }
}
