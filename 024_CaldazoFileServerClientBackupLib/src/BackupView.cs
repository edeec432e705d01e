/*
 * Implements the presenter's view by driving the dialogs passed in at construction plus one
 * DlgWait it creates itself. That single DlgWait serves as both the plain wait dialog and the
 * progress dialog, switched by HasProgress, and is shown, updated and closed through UiThread
 * because the presenter closes it and reports progress from a thread-pool thread. The class is
 * also the IProgressView the presenter hands to background actions.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.Models.Interfaces;
using Caldazo.FileServer.Client.Backup.Lib.Threading.Ui;
using Caldazo.FileServer.Client.Backup.Lib.UI;
using Caldazo.FileServer.Client.Backup.Lib.UI.Config;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Backup.Lib.UI.Home;
using Caldazo.FileServer.Client.Backup.Lib.UI.Recover;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wait;
using Caldazo.FileServer.Client.Net.Models;

namespace Caldazo.FileServer.Client.Backup.Lib
{
	internal class BackupView : IBackupView, IProgressView
	{
		readonly DlgChangeLogin _dlgChangeLogin;
		readonly DlgCleanupSpace _dlgCleanupSpace;
		readonly DlgConfig _dlgConfig;
		readonly DlgHome _dlgHome;
		readonly DlgRecover _dlgRecover;
		readonly DlgRecoverByTime _dlgRecoverByTime;
		readonly DlgWait _dlgWait;

		/// <summary>
		/// The six dialogs are mandatory and checked like the presenter's dependencies; the wait
		/// dialog is created here, so each instance owns its own DlgWait.
		/// </summary>
		public BackupView(
			DlgHome dlgHome,
			DlgRecover dlgRecover,
			DlgRecoverByTime dlgRecoverByTime,
			DlgConfig dlgConfig,
			DlgChangeLogin dlgChangeLogin,
			DlgCleanupSpace dlgCleanupSpace)
		{
			if (dlgHome == null)
			{
				Debug.Fail("dlgHome == null");
				throw new ArgumentNullException("dlgHome");
			}
			if (dlgRecover == null)
			{
				Debug.Fail("dlgRecover == null");
				throw new ArgumentNullException("dlgRecover");
			}
			if (dlgRecoverByTime == null)
			{
				Debug.Fail("DlgRecoverByTime == null");
				throw new ArgumentNullException("dlgRecoverByTime");
			}
			if (dlgConfig == null)
			{
				Debug.Fail("dlgConfig == null");
				throw new ArgumentNullException("dlgConfig");
			}
			if (dlgChangeLogin == null)
			{
				Debug.Fail("dlgChangeLogin == null");
				throw new ArgumentNullException("dlgChangeLogin");
			}
			if (dlgCleanupSpace == null)
			{
				Debug.Fail("dlgCleanupSpace == null");
				throw new ArgumentNullException("dlgCleanupSpace");
			}


			_dlgHome = dlgHome;
			_dlgRecover = dlgRecover;
			_dlgRecoverByTime = dlgRecoverByTime;
			_dlgConfig = dlgConfig;
			_dlgChangeLogin = dlgChangeLogin;
			_dlgCleanupSpace = dlgCleanupSpace;
			_dlgWait = new DlgWait();
		}

		#region Métodos da interface IBackupView

		public void ShowHome(IBackupModel backupModel, bool isFirstRun)
		{
			_dlgHome.IsFirstRun = isFirstRun;
			_dlgHome.ShowDialog();
		}

		public void ShowRecoverBackup(ICalendarModel calendarModel)
		{
			_dlgRecover.ShowDialog(calendarModel);
		}

		public void ShowConfig(IConfigModel configModel)
		{
			_dlgConfig.Model = configModel;
			_dlgConfig.ShowDialog();
		}

		/// <summary>
		/// Both show methods reuse the single DlgWait, so only one wait or progress dialog can be
		/// open at a time; HasProgress is set before showing to pick the mode.
		/// </summary>
		public void ShowWaitDialog(string message)
		{
			string internalMessage = message;
			UiThread.Action(() =>
			                {
			                	_dlgWait.HasProgress = false;
			                	_dlgWait.Message = internalMessage;
			                	_dlgWait.ShowDialog();
			                });
		}

		public void ShowProgressDialog(string message)
		{
			string internalMessage = message;
			UiThread.Action(() =>
			                {
			                	_dlgWait.HasProgress = true;
			                	_dlgWait.Message = internalMessage;
			                	_dlgWait.ShowDialog();
			                });
		}

		/// <summary>
		/// Called from the worker's finally block rather than the UI thread, so the close goes
		/// through UiThread; both close methods close the same DlgWait.
		/// </summary>
		public void CloseWaitDialog()
		{
			UiThread.ActionAsync(()=> _dlgWait.Close());
		}

		public void CloseProgressDialog()
		{
			UiThread.ActionAsync(() => _dlgWait.Close());
		}

		public void ShowChangeLogin(IConfigModel configModel)
		{
			if (configModel == null)
			{
				Debug.Fail("configModel == null");
				throw new ArgumentNullException("configModel");
			}
			IConfigModel internalConfigModel = configModel;
			UiThread.Action(() =>
			                {
			                	_dlgChangeLogin.Model = internalConfigModel;
			                	_dlgChangeLogin.ShowDialog();
			                });
		}

		public void ShowCleanSpace()
		{
			UiThread.Action(() => _dlgCleanupSpace.ShowDialog());
		}

		public void ShowCommError(string errorMessage)
		{
			UiThread.Action(() => MessageBox.Show(errorMessage, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Warning));
		}

		/// <summary>
		/// Closes only the config and home dialogs; Logout calls this after clearing the stored
		/// parameters.
		/// </summary>
		public void CloseAll()
		{
			_dlgConfig.Close();
			_dlgHome.Close();
		}

		/// <summary>
		/// Expects the date's Tag to carry the FileHistoryMarkModel array for that day; returns the
		/// chosen mark on OK and null on any other result, which ShowRecoverTime treats as a
		/// cancel.
		/// </summary>
		public FileHistoryMarkModel AskForWhatTimeToRecover(IDateModel dateModel)
		{
			var historyMarks = dateModel.Tag as FileHistoryMarkModel[];
			Debug.Assert(historyMarks != null, "historyMarks != null");
			_dlgRecoverByTime.HistoryMarks = historyMarks;
			_dlgRecoverByTime.Date = dateModel.Date;
			if (_dlgRecoverByTime.ShowDialog() == DialogResult.OK)
			{
				return _dlgRecoverByTime.SelectedMark;
			}
			return null;
		}

		#endregion Métodos da interface IBackupView

		#region Métodos da interface IProgressView

		/// <summary>
		/// Called from the download callback on a worker thread, so the dialog update is marshalled
		/// through UiThread.
		/// </summary>
		public void SetProgress(int progress)
		{
			UiThread.Action(() => _dlgWait.Progress = progress);
		}

		#endregion Métodos da interface IProgressView
	}
}
