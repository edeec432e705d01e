/*
 * Turns input from one dedicated keypad into printed fiches. Key events from the device named in
 * AppRegistry are suppressed and their characters buffered. The buffer is sent when Return is
 * pressed, or when the one-second print timer finds the keypad idle. A sent entry is first read as
 * a pupil code and, failing that, as a six-digit birthday, and the pupil found is printed through
 * PrintFiche. Initialize must run before anything is watched; the buffer and the last-keypress
 * time are shared by the keyboard callbacks and the timer tick.
 */
using System;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;
using KeyboardHook;

namespace Caldazo.Academy.Lib.Print
{
    public class PrintFicheManager : SingletonPattern<PrintFicheManager>
    {
        /// <summary>
        /// Characters typed on the keypad since the last send; empty means nothing is pending.
        /// </summary>
        private string _strNumber = string.Empty;
        /// <summary>
        /// Time of the latest keypad event, key down or key up; the print timer measures idleness
        /// from it.
        /// </summary>
        private DateTime _dtLastMiniKeyDown = DateTime.Now;
        private readonly PrintFiche _printFiche = new PrintFiche();

        private Timer _tmrFingerprintInterval;        
        private Timer _timerPrintFiche;
        private KeyboardWatcher _keyboardWatcher;
        private string _strMiniName = string.Empty;

        private DateTime _lastKeyBoardUpdate = DateTime.MinValue;
        private long _lastPupilCode;
        private bool _initialided;

        protected override void OnCreate()
        {
            base.OnCreate();            
        }

        /// <summary>
        /// Timers and the keypad watcher are created once; the print timer checks every second for a
        /// finished entry.
        /// </summary>
        public void Initialize()
        {
            // The flag makes repeated calls harmless, so the timers and the watcher's handlers are
            // set up only once.
            if (!_initialided)
            {
                _tmrFingerprintInterval = new Timer { Interval = 5000 };
                _tmrFingerprintInterval.Tick += OnFingerprintIntervalTick;

                _timerPrintFiche = new Timer {Enabled = true, Interval = 1000};
                _timerPrintFiche.Tick += OnTimerPrintFicheTick;

                _keyboardWatcher = new KeyboardWatcher();
                _keyboardWatcher.OnKeyEvent += OnKeyboardWatcherKeyEvent;
                _keyboardWatcher.OnUniversalKeyEvent += OnKeyboardWatcherUniversalKeyEvent;
                _initialided = true;
            }
        }

        private void OnKeyboardWatcherKeyEvent(object sender, KeyboardWatcherArgs e)
        {
            UpdateKeyBoardNumeric();
            // Keys from other devices pass through untouched; keypad keys are swallowed here
            // without being buffered.
            if(_strMiniName != e.DeviceName)
                return;

            e.SupressKey = true;
        }

        private void UpdateKeyBoardNumeric()
        {
            // Read again on every event, so a device name changed in AppRegistry takes effect
            // without a restart.
            _strMiniName = SingletonPattern<AppRegistry>.Instance.NumericKeyboardDeviceName;
        }

        private void OnKeyboardWatcherUniversalKeyEvent(object sender, KeyboardWatcherArgs e)
        {
            UpdateKeyBoardNumeric();
            if (_strMiniName != e.DeviceName)
                return;

            e.SupressKey = true;

            if (e.KeyEvent == KeyboardWatcherArgs.KeyEvents.KeyDown)
            {
                // Return sends the buffer; any other key down appends its character, so nothing is
                // filtered until GetCleanCode.
                if (e.KeyPressed == Keys.Return)
                {
                    PupilCodeConfirmed();  
                }
                else
                {
                    _strNumber += e.KeyChar;    
                }
            }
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

            // Compares the Seconds part of the elapsed time with 2, so a pending entry is sent
            // once the keypad has been quiet for about three seconds.
            if ((DateTime.Now - _dtLastMiniKeyDown).Seconds > 2)
            {
                PupilCodeConfirmed();
            }
        }

        /// <summary>
        /// Reached from both the Return key and the timer. Clearing the buffer before sending keeps
        /// the timer from sending the same entry again, and the next entry starts fresh even if no
        /// pupil is found.
        /// </summary>
        private void PupilCodeConfirmed()
        {
            if (_strNumber == string.Empty)
                return;

            var number = _strNumber;
            _strNumber = string.Empty;

            SendPupilCode(number);
        }

        private void SendPupilCode(string strNumber)
        {
            var code = GetCleanCode(strNumber);
            var pupilId = Caldazo.Academy.Lib.DataObjects.Pupil.GetFromCode(code);
            if (pupilId <= 0)
            {
                // The fallback takes exactly six raw characters: "150390" becomes "15/03/90",
                // parsed with the current culture. A parse failure or an unmatched birthday ends
                // silently with nothing printed.
                if (strNumber.Length != 6)
                    return;

                strNumber = strNumber.Insert(2, "/");
                strNumber = strNumber.Insert(5, "/");
                try
                {
                    var dtBirthday = Convert.ToDateTime(strNumber);
                    pupilId = Caldazo.Academy.Lib.DataObjects.Pupil.GetFromBithday(dtBirthday);
                }
                catch
                {
                    return;
                }

                if (pupilId <= 0)
                    return;
            }
            
            _printFiche.PrintByPupilId(pupilId);
        }

        /// <summary>
        /// Keeps only digits and parses them, so "12a34" gives 1234. An empty result, or one too
        /// long for a long, makes the conversion throw and 0 is returned, which SendPupilCode
        /// treats as not found.
        /// </summary>
        private long GetCleanCode(string strNumber)
        {
            var cleanNumber = string.Empty;
            foreach(var character in strNumber)
            {
                if ("1234567890".IndexOf(character) >= 0) 
                {
                    cleanNumber += character;
                }
            }
            long number;
            try
            {
                number = Convert.ToInt64(cleanNumber);
            }
            catch(Exception)
            {
                number = 0;
            }
            return number;
        }
    
    }

}
