/*
 * Emails a finance summary from a polled singleton, only on a background server. DoProcess goes
 * ahead once its verify time has passed, or once in each day's last 30 minutes; then a second pass
 * a minute later waits twelve hours.
 */
namespace Caldazo.Academy.Lib.IdleProcesses
{
	using System;

	using Lib;
	using Lib.Notification;

	using FinancesPlugin.Util;

	using TalnoZa.Patterns;

	public class FinancesIdleProcess : IIdleProcess
	{
		protected FinancesIdleProcess()
		{
			_nextCloseDate = DateTime.Now.Date;
		}

		private static readonly FinancesIdleProcess _instance = new FinancesIdleProcess();

		public static FinancesIdleProcess Instance
		{
			get { return _instance; }
		}

		private int _state = 0;

		private DateTime _nextCloseDate;
		private DateTime _dtNextVerify = DateTime.Now;

		public void DoProcess()
		{
			// Until the verify time passes, only the end-of-day window below lets the call
			// through.
			if (_dtNextVerify >= DateTime.Now)
			{
				if (_nextCloseDate < DateTime.Now.Date)
				{
					_nextCloseDate = DateTime.Now.Date;
				}

				if (_nextCloseDate == DateTime.Now.Date)
				{
					// At 23:40 this is 20 minutes, so the close date moves to tomorrow and the
					// summary is sent.
					TimeSpan ts = _nextCloseDate.AddDays(1) - DateTime.Now;

					if (ts.TotalMinutes <= 30)
					{
						// No same day traffic mail.
						_nextCloseDate = _nextCloseDate.AddDays(1);
					}
					else
					{
						return;
					}
				}
				else
				{
					return;
				}
			}

			if (SingletonPattern<AllThingsManager>.Instance.IsBackgroundServer())
			{
				try
				{
					switch (_state)
					{
						// Email finance summary.
						case 0:
							FinancesUtil.SendSummary();
							break;
					}
				}
				catch
				{
					// Eat this.
				}

				// State 1 has no case, so the second pass only resets the counter.
				_state++;

				if (_state > 1)
				{
					_state = 0;

					// Switch to twice a day processes.
					_dtNextVerify = DateTime.Now.AddHours(12);
				}
				else
				{
					// Run next process every minute if not complete.
					_dtNextVerify = DateTime.Now.AddSeconds(60);
				}

				return;
			}

			// Switch to twice a day processes.
			_dtNextVerify = DateTime.Now.AddHours(12);
		}
	}
}
