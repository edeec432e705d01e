using System;
using System.IO;
using Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Util
{
    /// <summary>
    /// Creates a device provider from the PROVIDER_CLASS its record holds:
    /// "assembly path relative to the program folder;type name", as the settings screens write it.
    /// A provider that is only the shell of an equipment container class (IPartialEquipmentClass)
    /// is replaced by the class it names, from the assembly it names in the program folder; the
    /// device layer then has equipment in the container.
    /// </summary>
    public static class EquipmentUtil
    {
        public static object LoadInstance(string providerClass)
        {
            var data = providerClass.Split(';');
            var assembly = AssemblyUtil.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, data[0]));
            var instance = Activator.CreateInstance(assembly.GetType(data[1], true));

            var partialEquipment = instance as IPartialEquipmentClass;
            if (partialEquipment != null)
            {
                var container = AssemblyUtil.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, partialEquipment.AssemblyInheritance));
                instance = Activator.CreateInstance(container.GetType(partialEquipment.ClassInheritance, true));
                AllDevicesManager.Instance.HaveEquipmentsInContainer = true;
            }
            return instance;
        }
    }
}
