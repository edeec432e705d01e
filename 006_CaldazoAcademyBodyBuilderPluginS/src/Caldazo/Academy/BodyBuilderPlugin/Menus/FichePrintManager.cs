/*
 * Turns digits typed on one configured numeric keypad into a printed pupil fiche. Keys from that
 * keypad, matched by device name, are hidden from other applications and appended to a shared
 * buffer. The buffer is flushed by a Return key or by a pause noticed by a one-second timer. The
 * flushed text is first looked up as a pupil code and, failing that, as a six-digit birthday.
 * Initialize must run before any keys are collected or flushed.
 */
namespace Caldazo.Academy.BodyBuilderPlugin.Menus
{
	using KeyboardHook;
	using TalnoZa.Patterns;
	using Caldazo.Academy.Lib.DataObjects;
	using System.Windows.Forms;
	using System;

	public class FichePrintManager : SingletonPattern<Lib.Print.PrintFicheManager>
	{
		#region Private data members
		private String _strNumber = String.Empty;
		private DateTime _dtLastMiniKeyDown = DateTime.Now;
		private readonly Lib.Print.PrintFiche _printFiche = new Lib.Print.PrintFiche();
		private Timer _tmrFingerprintInterval;
		private Timer _timerPrintFiche;
		private Int64 _lastPupilCode;
		private KeyboardWatcher _keyboardWatcher;
		#endregion Private data members

		#region Protected methods
		#region OnCreate
		protected override void OnCreate()
		{
			base.OnCreate();
			return;
		}
		#endregion OnCreate
		#endregion Protected methods

		#region Public methods
		#region Initialize
		public void Initialize()
		{
			// Ticks clear _lastPupilCode and stop the timer, but nothing here starts it.
			_tmrFingerprintInterval = new Timer { Interval = 5000 };
			_tmrFingerprintInterval.Tick += OnFingerprintIntervalTick;

			// Created enabled, so idle checks begin as soon as Initialize returns.
			_timerPrintFiche = new Timer { Enabled = true, Interval = 1000 };
			_timerPrintFiche.Tick += OnTimerPrintFicheTick;

			_keyboardWatcher = new KeyboardWatcher();
			_keyboardWatcher.OnKeyEvent += OnKeyboardWatcherKeyEvent;
			_keyboardWatcher.OnUniversalKeyEvent += OnKeyboardWatcherUniversalKeyEvent;
			return;
		}
		#endregion Initialize
		#endregion Public methods

		#region Private methods
		#region OnKeyboardWatcherKeyEvent
		private void OnKeyboardWatcherKeyEvent(Object sender, KeyboardWatcherArgs e)
		{
			String strNumericKeyboardDeviceName = SingletonPattern<Lib.RegistryData.AppRegistry>.Instance.NumericKeyboardDeviceName;
			// Keys from any other device pass through untouched.
			if (strNumericKeyboardDeviceName != e.DeviceName)
			{
				return;
			}

			e.SupressKey = true;

			return;
		}
		#endregion OnKeyboardWatcherKeyEvent

		#region OnKeyboardWatcherUniversalKeyEvent
		private void OnKeyboardWatcherUniversalKeyEvent(Object sender, KeyboardWatcherArgs e)
		{
			String strNumericKeyboardDeviceName = SingletonPattern<Lib.RegistryData.AppRegistry>.Instance.NumericKeyboardDeviceName;
			if (strNumericKeyboardDeviceName != e.DeviceName)
			{
				return;
			}
			// Every event from the keypad is suppressed, key-up included, though only key-down
			// adds to the buffer.
			e.SupressKey = true;
			if (e.KeyEvent == KeyboardWatcherArgs.KeyEvents.KeyDown)
			{
				if (e.KeyPressed == Keys.Return)
				{
					PupilCodeConfirmed();
				}
				else
				{
					// The raw KeyChar is kept, so non-digit characters can reach the buffer;
					// GetCleanCode strips them for the code lookup.
					_strNumber += e.KeyChar;
				}
			}
			// Key-up events also refresh this timestamp and so delay the idle flush.
			_dtLastMiniKeyDown = DateTime.Now;
			return;
		}
		#endregion OnKeyboardWatcherUniversalKeyEvent

		#region OnFingerprintIntervalTick
		private void OnFingerprintIntervalTick(Object sender, EventArgs e)
		{
			_lastPupilCode = 0;
			_tmrFingerprintInterval.Stop();
			return;
		}
		#endregion OnFingerprintIntervalTick

		#region OnTimerPrintFicheTick
		private void OnTimerPrintFicheTick(Object sender, EventArgs e)
		{
			if (_strNumber == String.Empty)
			{
				return;
			}


			// Compares the Seconds component, so a 3.1 s pause (Seconds = 3) flushes but a 2.9 s
			// pause does not.
			if ((DateTime.Now - _dtLastMiniKeyDown).Seconds > 2)
			{
				PupilCodeConfirmed();
			}

			return;
		}
		#endregion OnTimerPrintFicheTick

		#region PupilCodeConfirmed
		private void PupilCodeConfirmed()
		{
			if (_strNumber == String.Empty)
			{
				return;
			}

			String strBuffer = _strNumber;
			// Emptied before the lookup so a failed or throwing lookup leaves nothing for the next
			// tick to resend.
			_strNumber = String.Empty;
			SendPupilCode(strBuffer);
			return;
		}
		#endregion PupilCodeConfirmed

		#region SendPupilCode
		private void SendPupilCode(String strNumber)
		{
			Int64 i64Code = GetCleanCode(strNumber);
			Int64 i64PupilId = Pupil.GetFromCode(i64Code);
			if (i64PupilId <= 0)
			{
				// Tried only when code lookup fails: "120395" becomes "12/03/95" and is parsed
				// under the current culture.
				if (strNumber.Length == 6)
				{ //date
					strNumber = strNumber.Insert(2, "/");
					strNumber = strNumber.Insert(5, "/");
					try
					{
						DateTime dtBirthday = Convert.ToDateTime(strNumber);
						i64PupilId = Pupil.GetFromBithday(dtBirthday);
						if (i64PupilId <= 0)
						{
							return;
						}
					}
					catch
					{
						return;
					}
				}
				else
				{
					return;
				}
			}

			_printFiche.PrintByPupilId(i64PupilId);

			return;
		}
		#endregion SendPupilCode

		#region GetCleanCode
		private Int64 GetCleanCode(String strNumber)
		{
			String strCleanCode = String.Empty;
			foreach (Char cChar in strNumber)
			{
				if ("1234567890".IndexOf(cChar) >= 0)
				{
					strCleanCode += cChar;
				}
			}

			Int64 i64Code;
			try
			{
				// An empty or overlong digit string throws here and yields 0, which never matches
				// a pupil.
				i64Code = Convert.ToInt64(strCleanCode);
			}
			catch (Exception)
			{
				i64Code = 0;
			}
			return i64Code;
		}
		#endregion GetCleanCode
		#endregion Private methods
	}
}
