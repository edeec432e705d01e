using System.Collections.Generic;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Secugen
{
    /// <summary>
    /// The rest of the container shell: as the other shells (Teltevel, Garvedex, BrileDex), it only
    /// carries the reader's settings; the container class it names does the device work.
    /// </summary>
    public partial class SecugenHamsterPlusProviderBase
    {
        public long Id { get; set; }

        public string HostName { get; set; }

        public string ProviderName { get; set; }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public List<FingerPrint> Capture(long code)
        {
            return null;
        }

        public void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
        }

        public void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
        }

        public void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
        }

        public void ReloadAllFingerPrints()
        {
        }
    }
}
