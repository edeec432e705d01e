/*
 * Derives a 32-byte value from the local time cut to the minute: the ticks fill a seed buffer, its
 * reversed bytes as hex key a Safer instance, and the seed itself goes through that instance's
 * EncryptStream.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace Caldazo.Academy.Lib.Security
{
    public class BlebsGen
    {
        /// <summary>
        /// Two uppercase hex digits per byte: 0x0A gives 0A, and 32 bytes give 64 characters.
        /// </summary>
        private static string ToHexString(byte[] objBuffer)
        {
            StringBuilder objStringBuilder = new StringBuilder();

            foreach (byte bt in objBuffer)
            {
                objStringBuilder.AppendFormat("{0:X2}", bt);
            }

            return objStringBuilder.ToString();
        }

        public static byte[] Generate()
        {
            DateTime objDateTime = DateTime.Now;
            // Zeroes seconds and drops milliseconds, so all calls within one minute get the same
            // ticks, e.g. 10:42:37 and 10:42:05.
            objDateTime = new DateTime(objDateTime.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);
            long lngSeed = objDateTime.Ticks;

            byte[] bteSeed = new byte[32];
            // Four writes of the 8-byte ticks fill all 32 bytes.
            using (BinaryWriter objBWriter = new BinaryWriter(new MemoryStream(bteSeed)))
            {
                objBWriter.Write(lngSeed);
                objBWriter.Write(lngSeed);
                objBWriter.Write(lngSeed);
                objBWriter.Write(lngSeed);
            }
            byte[] bteResult = new byte[32];
            int i = 0;
            for (int j = bteResult.Length - 1; j >= 0; j--)
            {
                bteResult[i] = bteSeed[j];
                i++;
            }

            string strS = ToHexString(bteResult);
            Safer s = new Safer(strS);

            MemoryStream inputStream = new MemoryStream(bteSeed);
            MemoryStream outputStream = new MemoryStream();

            s.EncryptStream(inputStream, outputStream); 
            return outputStream.ToArray();
        }
    }
}
