/*
 * Extension methods that encode an image in a given format into an in-memory stream, or into a
 * byte array read back from that stream.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Caldazo.Academy.Lib.Extensions
{
    public static class ImageExtensions
    {
        public static Stream ToStream(this Image image, ImageFormat format)
        {
            var stream = new MemoryStream();
            image.Save(stream, format);
            // Rewinds the stream so readers, including ToBytes, start at the first encoded byte.
            stream.Position = 0;
            return stream;
        }

        public static byte[] ToBytes(this Image image, ImageFormat format)
        {
            var stream = image.ToStream(format);
            var result = new byte[stream.Length];
            stream.Read(result, 0, result.Length);
            return result;
        }
    }
}
