using System;
using System.IO;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// A new, unused file name in the temporary folder. Callers write there (often under the name
    /// plus an extension); Dispose deletes the file of that exact name if it was created.
    /// </summary>
    public class TempFile : IDisposable
    {
        public TempFile()
        {
            Filename = Path.Combine(Path.GetTempPath(), "intellibody_" + Guid.NewGuid().ToString("N"));
        }

        public string Filename { get; private set; }

        public void Dispose()
        {
            try
            {
                if (File.Exists(Filename))
                    File.Delete(Filename);
            }
            catch (IOException)
            {
            }
        }
    }
}
