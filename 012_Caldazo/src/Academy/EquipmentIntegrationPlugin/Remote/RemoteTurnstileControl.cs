using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.PrinterReader;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Remote
{
    /// <summary>
    /// The server station's side of the remote control (one instance per connected station): the
    /// station's requests run on this station's device layer, and what happens on the devices
    /// goes back to the station through its callback channel.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class RemoteTurnstileControl : IRemoteTurnstileControl
    {
        private readonly IRemoteTurnstileControlCallback _callback;
        private string[] _addresses = new string[0];

        public RemoteTurnstileControl()
        {
            _callback = OperationContext.Current.GetCallbackChannel<IRemoteTurnstileControlCallback>();

            var manager = AllDevicesManager.Instance;
            manager.OnTurnstileHashActionPerformed += OnHashActionPerformed;
            manager.OnTurnstileTraceActionPerformed += OnTraceActionPerformed;
            manager.OnTurnstileTranspassedPerformed += OnTranspassedPerformed;
            manager.OnPersonUpdatedPerformed += OnPersonUpdatedPerformed;
            manager.OnResultCommandPerformed += OnResultCommandPerformed;
            manager.OnFingerPrintReaderUpdate += OnFingerPrintReaderUpdate;
            manager.OnTurnstileActionChangeState += OnActionChangeState;
            manager.OnTurnstileActionChangeMessage += OnActionChangeMessage;
            manager.OnPrint += OnPrint;

            OperationContext.Current.Channel.Closed += (sender, e) => Detach();
            OperationContext.Current.Channel.Faulted += (sender, e) => Detach();
        }

        private void Detach()
        {
            var manager = AllDevicesManager.Instance;
            manager.OnTurnstileHashActionPerformed -= OnHashActionPerformed;
            manager.OnTurnstileTraceActionPerformed -= OnTraceActionPerformed;
            manager.OnTurnstileTranspassedPerformed -= OnTranspassedPerformed;
            manager.OnPersonUpdatedPerformed -= OnPersonUpdatedPerformed;
            manager.OnResultCommandPerformed -= OnResultCommandPerformed;
            manager.OnFingerPrintReaderUpdate -= OnFingerPrintReaderUpdate;
            manager.OnTurnstileActionChangeState -= OnActionChangeState;
            manager.OnTurnstileActionChangeMessage -= OnActionChangeMessage;
            manager.OnPrint -= OnPrint;
        }

        /// <summary>A station that went away is dropped at its first failed callback.</summary>
        private void Callback(Action<IRemoteTurnstileControlCallback> call)
        {
            try
            {
                call(_callback);
            }
            catch (Exception)
            {
                Detach();
            }
        }

        #region Devices -> station

        private void OnHashActionPerformed(object sender, TurnstileManager.ActionArgs e) => Callback(c => c.TurnstileHashActionPerformed(e));
        private void OnTraceActionPerformed(object sender, TurnstileManager.ActionArgs e) => Callback(c => c.TurnstileTraceActionPerformed(e));
        private void OnTranspassedPerformed(object sender, TurnstileManager.ActionArgs e) => Callback(c => c.TurnstileTranspassedPerformed(e));
        private void OnPersonUpdatedPerformed(object sender, TurnstileManager.ActionArgs e) => Callback(c => c.PersonUpdatedPerformed(e));
        private void OnResultCommandPerformed(object sender, TurnstileManager.ActionArgs e) => Callback(c => c.ResultCommandPerformed(e));
        private void OnFingerPrintReaderUpdate(object sender, FingerprintReaderManager.UpdateFingerPrintArgs e) => Callback(c => c.FingerPrintReaderUpdate(e));
        private void OnActionChangeState(object sender, TurnstileManager.ActionArgs e) => Callback(c => c.TurnstileActionChangeState(e));
        private void OnActionChangeMessage(object sender, TurnstileManager.ActionArgs e) => Callback(c => c.TurnstileActionChangeMessage(e));

        /// <summary>A print job goes only to the station that drives the printer.</summary>
        private void OnPrint(object sender, PrinterManager.PrintArgs e)
        {
            if (e.Addresses != null && e.Addresses.Any(address => _addresses.Any(own => string.Equals(own, address, StringComparison.OrdinalIgnoreCase))))
                Callback(c => c.Print(e));
        }

        #endregion

        #region Station -> devices

        public void SetState(long providerId, int situation)
        {
            AllDevicesManager.Instance.SetTurnstileState(providerId, (TurnstileSituation)situation, EnumAccessError.None, null);
        }

        public void SetState2(long providerId, int situation, EnumAccessError message, Hashtable specialFields)
        {
            AllDevicesManager.Instance.SetTurnstileState2(providerId, (TurnstileSituation)situation, message, specialFields);
        }

        public void SetMessage(long providerId, string message)
        {
            AllDevicesManager.Instance.SetTurnstileMessage(providerId, message);
        }

        public void FingerPrintLoad(FingerPrint fingerPrint)
        {
            AllDevicesManager.Instance.FingerPrintLoad(fingerPrint);
        }

        public void FingerPrintRemove(FingerPrint fingerPrint)
        {
            AllDevicesManager.Instance.FingerPrintRemove(fingerPrint);
        }

        public void FingerPrintUpdate(FingerPrint fingerPrint)
        {
            AllDevicesManager.Instance.FingerPrintUpdate(fingerPrint);
        }

        public void Print(List<PrintPart> printParts, string title, long providerId, string address)
        {
            AllDevicesManager.Instance.Print(printParts, title, providerId, address);
        }

        public void Close()
        {
            Detach();
        }

        public void KeepAlive()
        {
        }

        public void SetAddresses(string[] addresses)
        {
            _addresses = addresses ?? new string[0];
        }

        public void TurnstileHashActionPerformed(TurnstileManager.ActionArgs actionArgs)
        {
            AllDevicesManager.Instance.TurnstileHashActionPerformed(actionArgs);
        }

        public void TurnstileTraceActionPerformed(TurnstileManager.ActionArgs actionArgs)
        {
            AllDevicesManager.Instance.TurnstileTraceActionPerformed(actionArgs);
        }

        public void TurnstileTranspassedPerformed(TurnstileManager.ActionArgs actionArgs)
        {
            AllDevicesManager.Instance.TurnstileTranspassedPerformed(actionArgs);
        }

        public void PersonUpdatedPerformed(TurnstileManager.ActionArgs actionArgs)
        {
            AllDevicesManager.Instance.PersonUpdatedPerformed(actionArgs);
        }

        public void ResultCommandPerformed(TurnstileManager.ActionArgs actionArgs)
        {
            AllDevicesManager.Instance.ResultCommandPerformed(actionArgs);
        }

        #endregion
    }
}
