using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Caldazo.Academy.EquipmentIntegrationPlugin
{
    /// <summary>
    /// Loads a device assembly by its path. Paths saved on Windows use '\'; an assembly already
    /// loaded under the same name is handed back, so its types stay the ones the managers know.
    /// </summary>
    public static class AssemblyUtil
    {
        public static Assembly LoadFrom(string path)
        {
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            var name = AssemblyName.GetAssemblyName(path).FullName;
            return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(item => item.FullName == name)
                   ?? Assembly.LoadFrom(path);
        }
    }
}
