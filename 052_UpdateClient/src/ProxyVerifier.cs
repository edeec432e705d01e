/*
 * Runs a connectivity check on a background thread and switches the proxy setting when the current
 * one fails, reporting the outcome through events. Start launches the thread. WaitOne blocks until
 * the thread ends or the timeout passes, and it throws if Start was never called. All events are
 * raised on the worker thread, not on the caller's or UI thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using UpdateClient.Proxy;

namespace UpdateClient
{
    public class ProxyVerifier
    {
        // Delegate do evento de configuração
        public delegate void ProxyConfigHandler(object sender, ProxyConfigArgs e);

        // Argumentos que serão utilizados pelo evento do delegate de configuração.
        public class ProxyConfigArgs : EventArgs
        {
            private string _errorMessage;

            public string ErrorMessage
            {
                get { return _errorMessage; }
                set { _errorMessage = value; }
            }

            private bool _cancelled;

            public bool Cancelled
            {
                get { return _cancelled; }
                set { _cancelled = value; }
            }
        }

        public event ProxyConfigHandler ProxyConfigNeeded;

        public event ProxyConfigHandler ProxyErrorMessage;

        public event EventHandler ProxyConfigCancelled;

        public event EventHandler VerificationSuccess;

        private Thread _threadProc;
        private bool _inProcess = false;
        private object _proxyVerifierSync = new object();

        public ProxyVerifier()
        {

        }

        /// <summary>
        /// When the saved setting fails, the opposite proxy setting is tried and kept if it works.
        /// Otherwise the saved setting is restored, the error is reported, and a handler is asked
        /// to change the settings before the loop tests again. Example: proxy off fails and proxy
        /// on succeeds, so UsingProxy stays true in the registry.
        /// </summary>
        private void ThreadProc()
        {
            ProxyConfig proxyConfig = new ProxyConfig();
            string error = string.Empty;
            while (!proxyConfig.VerifyConnection(ref error))
            {
                proxyConfig.UsingProxy = !proxyConfig.UsingProxy;
                proxyConfig.ApplyChanges();
                string tempError = string.Empty;
                if (proxyConfig.VerifyConnection(ref tempError))
                {
                    break;
                }
                else
                {
                    proxyConfig.UsingProxy = !proxyConfig.UsingProxy;
                    proxyConfig.ApplyChanges();
                    ProxyConfigArgs args = new ProxyConfigArgs();
                    // The message comes from the test with the saved setting, not from the toggled
                    // attempt.
                    args.ErrorMessage = error;

                    if (ProxyErrorMessage != null)
                    {
                        ProxyErrorMessage(this, args);
                    }

                    // With no handler to change the settings, the check ends here with an
                    // exception instead of retrying the same settings.
                    if (ProxyConfigNeeded == null)
                    {
                        throw new InvalidOperationException("Não foi mapeado nenhum método para ProxyConfigNeeded.");
                    }

                    ProxyConfigNeeded(this, args);

                    // A handler sets Cancelled to stop the check; VerificationSuccess is then not
                    // raised.
                    if (args.Cancelled)
                    {
                        if (ProxyConfigCancelled != null)
                        {
                            ProxyConfigCancelled(this, EventArgs.Empty);
                        }
                        return;
                    }
                }
            }

            if (VerificationSuccess != null)
            {
                VerificationSuccess(this, EventArgs.Empty);
            }
        }

        public void Start()
        {
            lock (_proxyVerifierSync)
            {
                _threadProc = new Thread(new ThreadStart(ThreadProc));
                _threadProc.Name = "ProxyVerifierProc";
                _threadProc.Start();
                // _inProcess stays true after the thread finishes, so a later WaitOne returns at
                // once from Join.
                _inProcess = true;
            }
        }

        public void WaitOne(int timeout)
        {
            lock (_proxyVerifierSync)
            {
                if (!_inProcess)
                {
                    throw new InvalidOperationException("Não é possível chamar WaitOne() sem ter chamado Start() antes.");
                }
            }
            _threadProc.Join(timeout);
        }

        public void WaitOne()
        {
            // A timeout of -1 makes Join wait without limit.
            WaitOne(-1);
        }
    }
}
