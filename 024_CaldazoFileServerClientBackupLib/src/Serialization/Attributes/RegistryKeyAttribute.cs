using System;

namespace Caldazo.FileServer.Client.Backup.Lib.Serialization.Attributes
{
    /// <summary>
    /// Marks a property that RegistrySerializer saves and loads; DefaultValue is read when the
    /// registry has no value for it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RegistryKeyAttribute : Attribute
    {
        public RegistryKeyAttribute(object defaultValue)
        {
            DefaultValue = defaultValue;
        }

        public object DefaultValue { get; private set; }
    }
}
