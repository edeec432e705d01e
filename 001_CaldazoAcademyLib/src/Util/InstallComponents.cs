using System.IO;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Prepares, at start, the folders the program writes its complements into: the work folder
    /// with its Temp (backups, files being sent) and packs (downloaded updates) folders.
    /// </summary>
    public class InstallComponents : SingletonPattern<InstallComponents>
    {
        public void AddComplements()
        {
            var manager = SingletonPattern<AllThingsManager>.Instance;
            Directory.CreateDirectory(manager.TempDirectory);
            Directory.CreateDirectory(manager.WorkDirectory + "packs");
        }
    }
}
