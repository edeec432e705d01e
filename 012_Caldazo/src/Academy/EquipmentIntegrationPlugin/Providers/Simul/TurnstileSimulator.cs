/*
 * A turnstile provider that opens a TurnstileSimul window linked back to this instance instead of
 * driving a device. Start creates the window. In WithoutWindow mode it shows the window on the
 * calling thread. Otherwise it keeps the window alive from a new thread until Stop clears
 * _isRunning. State changes, messages, configuration and fingerprint calls are accepted and have
 * no effect.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Caldazo.AccessControl.Providers.Simul;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Simul
{
    [TurnstileProvider("Simulador")]
    [Obfuscation(Exclude = true)]
    public class TurnstileSimulator : ITurnstileProvider
    {
        private TurnstileSimul _form;
        private bool _isRunning;

        public TurnstileSimulator()
        {
            Stopped = true;
        }

        public override void StateSendDefaultMessage()
        {
        }

        public override void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
        {
        }

        public override void Start()
        {
            _form = new TurnstileSimul {provider = this};
            _isRunning = true;
            Stopped = false;
            // Mono's X11 driver crashes now and then (in XFilterEvent) with a second thread pumping
            // windows: there the window is shown on the thread that starts the turnstile.
            if (TalnoZa.Asynchronous.AsynchronousAction.WithoutWindow)
            {
                _form.Show();
                return;
            }
            // Each pass sleeps 100 ms, pumps pending window messages and shows the form again.
            // Once Stop clears _isRunning, the loop ends within about one pass.
            var thread = new System.Threading.Thread(() =>
            {
                while (_isRunning)
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                    _form.Show();
                }
                // Closed by the thread that shows it, once Stop ends the loop.
                _form.Close();
            });
            thread.Start();
        }

        public override void Stop()
        {
            // In the threaded case Stop returns before the form closes, because the worker thread
            // closes it. Only in WithoutWindow mode is the form closed here, on the caller's
            // thread.
            _isRunning = false;
            Stopped = true;
            if (TalnoZa.Asynchronous.AsynchronousAction.WithoutWindow)
                _form.Close();
        }

        public override string ProviderData
        {
            // Settings are not kept: the getter always returns an empty string and assigned values
            // are dropped.
            get { return String.Empty; }
            set { }
        }

        public override DialogResult ShowConfigData()
        {
            // Reports OK without showing any screen.
            return DialogResult.OK;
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

        public override List<FingerPrint> Capture(long code)
        {
            throw new NotImplementedException();
        }
    }
}
