/*
 * Plugs the biometric turnstile into the equipment container by running TeltevelMessageHandler on
 * its own STA thread with a message loop, which the ActiveX control inside it needs. SetState and
 * Stop reach that form only through BeginInvoke, so device work stays on the form's thread.
 * Capture returns null, and the other fingerprint members are empty.
 */
using System;
using System.Collections;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Teltevel;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace ContainerPlugins.Teltevel
{
    public class TeltevelTurnstileProvider : TeltevelTurnstileProviderBase
    {
        private Thread _messageHandlerThread;
        private TeltevelMessageHandler _teltevelMessageHandler;

        public override void StateSendDefaultMessage()
        {
            
        }

        /// <summary>
        /// The call is ignored while the form does not exist, including the short time after Start
        /// before the worker thread has created it.
        /// </summary>
        public override void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
        {
            Console.Write(situation.ToString());
            if (_teltevelMessageHandler != null)
            {
                _teltevelMessageHandler.BeginInvoke(new Action(() => { _teltevelMessageHandler.SetState(situation, errorMessage, specialFields);}));
            }
        }

        public override void Start()
        {
            Console.Write("Start");
            // The form is created on the new thread so that its control and window belong to the
            // thread running its message loop.
            _messageHandlerThread = new Thread(() =>
                {
                    _teltevelMessageHandler = new TeltevelMessageHandler(this);
                    Application.Run(_teltevelMessageHandler);
                });

            _messageHandlerThread.SetApartmentState(ApartmentState.STA);
            _messageHandlerThread.Start();
        }
        /// <summary>
        /// Close is queued on the form's thread; if the thread has not ended within 3 seconds it is
        /// aborted, and both references are cleared so Start can run again.
        /// </summary>
        public override void Stop()
        {
            if (_teltevelMessageHandler != null)
            {
                _teltevelMessageHandler.BeginInvoke(new Action(_teltevelMessageHandler.Close));
            }
            if (_messageHandlerThread != null && !_messageHandlerThread.Join(3000))
            {
                _messageHandlerThread.Abort();
            }

            _teltevelMessageHandler = null;
            _messageHandlerThread = null;
        }

        public override List<FingerPrint> Capture(long code)
        {
            return null;
        }

        public override void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {

        }

        public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {

        }
        public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {

        }
    }
}
