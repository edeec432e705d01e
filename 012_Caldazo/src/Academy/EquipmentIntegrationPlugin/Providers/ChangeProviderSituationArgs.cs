using System;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers
{
    /// <summary>
    /// A device's connection state changed: ProviderSituation is the new state
    /// (Constants.ProviderSituation), ProviderType the kind of device (Constants.ProviderType) and
    /// ID its record.
    /// </summary>
    public class ChangeProviderSituationArgs : EventArgs
    {
        public short ProviderSituation { get; set; }
        public int ProviderType { get; set; }
        public long ID { get; set; }
    }
}
