using System.IO;
using ICSharpCode.SharpZipLib.GZip;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Compresses the byte columns kept zipped in the database (GZip, as the other compressed
    /// columns of the DataObjects).
    /// </summary>
    public static class ZipUtil
    {
        public static byte[] ZipBytes(byte[] data)
        {
            if (data == null)
                return null;
            using (var output = new MemoryStream())
            {
                using (var zip = new GZipOutputStream(output) { IsStreamOwner = false })
                {
                    zip.Write(data, 0, data.Length);
                }
                return output.ToArray();
            }
        }

        public static byte[] UnzipBytes(byte[] data)
        {
            if (data == null)
                return null;
            using (var input = new GZipInputStream(new MemoryStream(data)))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
