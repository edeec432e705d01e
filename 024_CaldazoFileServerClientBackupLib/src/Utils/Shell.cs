/*
 * Opens a URL with iexplore.exe and falls back to the system's default handler if that launch
 * throws. Every exception is swallowed, so callers cannot tell whether a browser opened.
 */
using System.Diagnostics;

namespace Caldazo.FileServer.Client.Backup.Lib.Utils
{
    public class Shell
    {
        public static void OpenBrowser(string url)
        {
            try
            {
                Process.Start("iexplore.exe", url);
            }
            catch (System.Exception)
            {
                try
                {
                    Process.Start(url);
                }
                catch (System.Exception)
                {
                    
                }
            }

        }
    }
}
