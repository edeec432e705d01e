using System.ServiceModel;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.PrinterReader;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Remote
{
    /// <summary>
    /// A client station's side of the remote control: what the server station's devices report
    /// is raised on this station's device layer, as if the devices were local.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class RemoteTurnstileControlCallback : IRemoteTurnstileControlCallback
    {
        /// <summary>
        /// ConcurrencyMode.Multiple with UseSynchronizationContext = false means these calls run on
        /// WCF threads, not the UI thread. Handlers of the manager's events that touch controls
        /// must marshal to the UI thread themselves.
        /// </summary>
        public void TurnstileTraceActionPerformed(TurnstileManager.ActionArgs e)
        {
            AllDevicesManager.Instance.TurnstileTraceActionPerformed(e);
        }

        public void TurnstileTranspassedPerformed(TurnstileManager.ActionArgs e)
        {
            AllDevicesManager.Instance.TurnstileTranspassedPerformed(e);
        }

        public void PersonUpdatedPerformed(TurnstileManager.ActionArgs e)
        {
            AllDevicesManager.Instance.PersonUpdatedPerformed(e);
        }

        public void ResultCommandPerformed(TurnstileManager.ActionArgs e)
        {
            AllDevicesManager.Instance.ResultCommandPerformed(e);
        }

        public void TurnstileHashActionPerformed(TurnstileManager.ActionArgs e)
        {
            AllDevicesManager.Instance.TurnstileHashActionPerformed(e);
        }

        public void FingerPrintReaderUpdate(FingerprintReaderManager.UpdateFingerPrintArgs e)
        {
            AllDevicesManager.Instance.FingerPrintReaderUpdate(e);
        }

        public void TurnstileActionChangeState(TurnstileManager.ActionArgs e)
        {
            AllDevicesManager.Instance.TurnstileActionChangeState(e);
        }

        public void TurnstileActionChangeMessage(TurnstileManager.ActionArgs e)
        {
            AllDevicesManager.Instance.TurnstileActionChangeMessage(e);
        }

        /// <summary>
        /// Reaches this station only when the server matched one of the addresses it sent with
        /// SetAddresses.
        /// </summary>
        public void Print(PrinterManager.PrintArgs e)
        {
            AllDevicesManager.Instance.Print(e);
        }
    }
}
