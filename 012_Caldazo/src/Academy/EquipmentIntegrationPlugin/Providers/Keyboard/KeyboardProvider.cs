/*
 * Turns keys from one configured keyboard device into numeric codes. KeyboardWatcher events whose
 * DeviceName differs from _keyboardName are ignored; matching keys are suppressed and key-down
 * characters are collected in _strNumber. A code is confirmed by Return or, through a one-second
 * timer, after a pause in typing. Confirmation empties the buffer, keeps only its digits and
 * raises OnCodeEntered with a CodeEventArgs carrying the number. Start must run first, since it
 * creates the watcher and timers.
 */
using System;
using System.Windows.Forms;
using KeyboardHook;
using Caldazo.Academy.EquipmentIntegrationPlugin.Keyboard;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Keyboard
{
    [System.Reflection.Obfuscation(Exclude = true)]
    [KeyboardProvider("Teclado Numérico Padrão")]
    class KeyboardProvider : IKeyboardProvider
    {
        private KeyboardWatcher _keyboardWatcher;

        private string _keyboardName = string.Empty;
        private DateTime _lastKeyBoardUpdate = DateTime.MinValue;

        private string _strNumber = string.Empty;

        private Timer _tmrFingerprintInterval;
        private Timer _timerPrintFiche;
        private DateTime _dtLastMiniKeyDown = DateTime.Now;
        private long _lastPupilCode = 0;
        /// <summary>
        /// Makes Start run its setup once; later calls do nothing, so handlers are never attached
        /// twice.
        /// </summary>
        private bool _initialided = false;

        public event EventHandler OnCodeEntered;

        public long Id { set; get; }

        public string ProviderName { set; get; }

        public string ProviderData
        {
            get
            {
                return string.Format("{0}", _keyboardName);
            }
            set
            {
                try
                {
                    // Only the text before the first ';' is kept as the device name; a null value
                    // makes Split throw and the name stays unchanged.
                    string[] aData = value.Split(new char[] { ';' });
                    _keyboardName = aData[0];
                }
                catch { }
            }
        }

        public void Start()
        {
            if (!_initialided)
            {
                _keyboardWatcher = new KeyboardWatcher();
                _keyboardWatcher.OnUniversalKeyEvent += new KeyboardWatcherHandler(OnKeyboardWatcherUniversalKeyEvent);
                _keyboardWatcher.OnKeyEvent += new KeyboardWatcherHandler(OnKeyboardWatcherKeyEvent);

                // Created disabled; each tick clears _lastPupilCode and stops the timer, so it
                // fires at most once per start.
                _tmrFingerprintInterval = new Timer();
                _tmrFingerprintInterval.Interval = 5000;
                _tmrFingerprintInterval.Tick += new EventHandler(OnFingerprintIntervalTick);

                _timerPrintFiche = new Timer();
                // Enabled at once: every second it checks whether buffered input has gone idle.
                _timerPrintFiche.Enabled = true;
                _timerPrintFiche.Interval = 1000;
                _timerPrintFiche.Tick += new EventHandler(OnTimerPrintFicheTick);

                _initialided = true;
            }
        }

        public void Stop()
        {
        }

        public bool Stopped { set; get; }

        public DialogResult ShowConfigData()
        {
            ConfigForm form = new ConfigForm();
            form.KeyboardName = _keyboardName;

            if (form.ShowDialog() == DialogResult.OK)
            {
                _keyboardName = form.KeyboardName;

                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        private void OnKeyboardWatcherKeyEvent(object sender, KeyboardWatcherArgs e)
        {
            if (_keyboardName != e.DeviceName)
                return;
            e.SupressKey = true;
        }

        private void OnKeyboardWatcherUniversalKeyEvent(object sender, KeyboardWatcherArgs e)
        {
            // veirfyc if this device is the one that was configured by the user
            if (_keyboardName != e.DeviceName)
                return;

            e.SupressKey = true;

            // Key-up events are only suppressed and stamp the idle time.
            if (e.KeyEvent == KeyboardWatcherArgs.KeyEvents.KeyDown)
            {
                if (e.KeyPressed == Keys.Return)
                {
                    PupilCodeConfirmed();
                }
                else
                {
                    _strNumber += e.KeyChar.ToString();
                }
                // Every key-down also raises OnCodeEntered with the raw KeyboardWatcherArgs; on
                // Return the CodeEventArgs event from PupilCodeConfirmed comes first and this one
                // follows, so handlers receive both argument types.
                if (OnCodeEntered != null)
                    OnCodeEntered(this, e);
            }
            // Updated for key-up too, so the idle interval counts from the last key event of this
            // device.
            _dtLastMiniKeyDown = DateTime.Now;
        }

        private void OnFingerprintIntervalTick(object sender, EventArgs e)
        {
            _lastPupilCode = 0;
            _tmrFingerprintInterval.Stop();
        }

        private void OnTimerPrintFicheTick(object sender, EventArgs e)
        {
            if (_strNumber == string.Empty)
                return;
            // Seconds is the whole-seconds part of the gap, so a gap of 2.9 s gives 2 and waits
            // for the next tick, while 3 s or more confirms the code.
            if ((DateTime.Now - _dtLastMiniKeyDown).Seconds > 2)
                PupilCodeConfirmed();
        }

        private void PupilCodeConfirmed()
        {
            if (_strNumber == string.Empty)
                return;

            // The buffer is copied and cleared before the event is raised, so keys typed during
            // the handler begin a new code.
            string strNumber = _strNumber;
            _strNumber = string.Empty;

            SendPupilCode(strNumber);
        }

        private void SendPupilCode(string strNumber)
        {
            long code = GetCleanCode(strNumber);

            KeyboardManager.CodeEventArgs args = new KeyboardManager.CodeEventArgs() { Code = code, Provider = this };
            OnCodeEntered?.Invoke(this, args);
        }

        private long GetCleanCode(string strNumber)
        {
            string str = string.Empty;
            // Only digits survive: "12a3" gives 123; with no digits the empty string fails to
            // convert and the result is 0, as it is for more digits than a long holds.
            foreach (var query in strNumber)
            {
                if ("1234567890".IndexOf(query) >= 0)
                {
                    str += query.ToString();
                }
            }

            try
            {
                return Convert.ToInt64(str);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
