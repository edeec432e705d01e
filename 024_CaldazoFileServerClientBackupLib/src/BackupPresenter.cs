/*
 * Coordinates the backup client's main screens: each public method either opens a dialog through
 * the view or runs a call on the backup interface and then shows its result. Remote calls go
 * through AsyncCall or AsyncCallWithProgress, which run the work on a thread-pool thread while a
 * modal wait or progress dialog is shown, then rethrow any failure on the calling thread.
 * Communication failures are caught per method and reported with ShowCommError. Credentials live
 * in the shared GlobalParameters, which Login reads and ChangeLogin and Logout update.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Caldazo.FileServer.Client.Backup.Lib.Builder;
using Caldazo.FileServer.Client.Backup.Lib.Extensions;
using Caldazo.FileServer.Client.Backup.Lib.Models;
using Caldazo.FileServer.Client.Backup.Lib.Models.Exceptions;
using Caldazo.FileServer.Client.Backup.Lib.Models.Interfaces;
using Caldazo.FileServer.Client.Backup.Lib.Registry;
using Caldazo.FileServer.Client.Backup.Lib.Threading.Ui;
using Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Models;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup.Pages;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.FirstStartup.Pages;
using Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.Shared;
using Caldazo.FileServer.Client.Net.Models;
using ConclusionPage = Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup.Pages.ConclusionPage;
using PresentationPage = Caldazo.FileServer.Client.Backup.Lib.UI.Wizards.DoBackup.Pages.PresentationPage;

namespace Caldazo.FileServer.Client.Backup.Lib
{
	internal class BackupPresenter : IBackupPresenter
	{
		readonly IBackupBuilderFactory _backupBuilderFactory;
		readonly IBackupEvents _backupEvents;
		readonly CaldazoBackupInterface _backupInterface;
		readonly IBackupModel _backupModel;
		readonly IBackupView _backupView;
		readonly GlobalParameters _globalParameters;

		/// <summary>
		/// Every dependency is required: a null argument trips Debug.Fail in debug builds and then
		/// throws ArgumentNullException, so a constructed presenter never holds a null field.
		/// </summary>
		public BackupPresenter(
			IBackupModel backupModel,
			IBackupView backupView,
			IBackupEvents backupEvents,
			IBackupBuilderFactory backupBuilderFactory,
			CaldazoBackupInterface backupInterface,
			GlobalParameters globalParameters)
		{
			if (backupModel == null)
			{
				Debug.Fail("backupModel == null");
				throw new ArgumentNullException("backupModel");
			}
			if (backupView == null)
			{
				Debug.Fail("backupView == null");
				throw new ArgumentNullException("backupView");
			}
			if (backupEvents == null)
			{
				Debug.Fail("backupEvents == null");
				throw new ArgumentNullException("backupEvents");
			}
			if (backupBuilderFactory == null)
			{
				Debug.Fail("backupBuilderFactory == null");
				throw new ArgumentNullException("backupBuilderFactory");
			}
			if (backupInterface == null)
			{
				Debug.Fail("CaldazoBackupInterface == null");
				throw new ArgumentNullException("backupInterface");
			}
			if (globalParameters == null)
			{
				Debug.Fail("globalParameters == null");
				throw new ArgumentNullException("globalParameters");
			}

			_backupModel = backupModel;
			_backupView = backupView;
			_backupInterface = backupInterface;
			_globalParameters = globalParameters;
			_backupEvents = backupEvents;
			_backupBuilderFactory = backupBuilderFactory;
		}

		#region Métodos da interface IBackupPresenter

		public void ShowHome()
		{
			_backupView.ShowHome(_backupModel, _globalParameters.IsFirstRun);
		}

		public void ShowRecoverBackup()
		{
			// Starts as null only for definite assignment, since assignments inside the lambda do
			// not count for the compiler; after AsyncCall returns it holds the worker's result.
			ICalendarModel calendarModel = null;
			try
			{
				AsyncCall("Consultando Caldazo Backup...", () =>
				{
					try
					{
						calendarModel = _backupInterface.GetCalendarModel();
					}
					catch (BackupNotFoundException)
					{
						// A missing backup is not treated as an error: a calendar model built from
						// null is used so the recover screen still opens.
						calendarModel = new CalendarModel(null);
					}
				});
				Debug.Assert(calendarModel != null, "calendarModel != null");
				_backupView.ShowRecoverBackup(calendarModel);
			}
			catch (Net.WebChannelCommunicationException ex)
			{
				// Only communication failures are handled here; any other exception rethrown by
				// AsyncCall reaches the caller.
				_backupView.ShowCommError(ex.ErrorMessage);
			}
		}

		/// <summary>
		/// The wizard is assembled by hand: the dialog and its three pages are wrapped in a view,
		/// and the one WizDoBackupPresenter is assigned to the dialog and every page before
		/// RunWizard starts it.
		/// </summary>
		public void ShowDoBackup()
		{
			DlgWizard dlgWizard = new DlgWizard
			                      {
			                      	Text = "Assistente para Fazer Backup...",
			                      };

			PresentationPage presentationPage = new PresentationPage();
			ProgressPage progressPage = new ProgressPage();
			ConclusionPage conclusionPage = new ConclusionPage();

			WizDoBackupView wizDoBackupView = new WizDoBackupView(dlgWizard, presentationPage, progressPage, conclusionPage);

			WizDoBackupModel wizDoBackupModel = new WizDoBackupModel();

			WizDoBackupPresenter wizDoBackupPresenter = new WizDoBackupPresenter(wizDoBackupModel, wizDoBackupView, _backupInterface, _backupBuilderFactory, _globalParameters);

			dlgWizard.Presenter = wizDoBackupPresenter;
			presentationPage.Presenter = wizDoBackupPresenter;
			progressPage.Presenter = wizDoBackupPresenter;
			conclusionPage.Presenter = wizDoBackupPresenter;

			wizDoBackupPresenter.RunWizard();
		}

		public void ShowConfig()
		{
			DiskUsageModel diskUsageModel = new DiskUsageModel();
			try
			{
				// The pre-created model only satisfies definite assignment; on success the worker
				// replaces it, and its two sizes are copied into the config model before the
				// dialog opens.
				AsyncCall("Consultando Caldazo Backup...", () => diskUsageModel = _backupInterface.GetDiskUsage());
				_backupModel.ConfigModel.TotalSize = diskUsageModel.TotalSize;
				_backupModel.ConfigModel.UsedSize = diskUsageModel.UsedSize;
				_backupView.ShowConfig(_backupModel.ConfigModel);
			}
			catch (Net.WebChannelCommunicationException ex)
			{
				_backupView.ShowCommError(ex.ErrorMessage);
			}
		}

		public void ShowRecoverTime(IDateModel dateModel)
		{
			// A null mark means the time picker was not confirmed with OK, and then nothing is
			// downloaded.
			FileHistoryMarkModel fileHistoryMark = _backupView.AskForWhatTimeToRecover(dateModel);
			if (fileHistoryMark != null)
			{
				Stream stream = DownloadMark(fileHistoryMark);
				_backupEvents.OnDownloadBackup(stream);
			}
		}

		/// <summary>
		/// Same wiring as ShowDoBackup with six first-startup pages; the chained assignment gives
		/// the dialog and all six pages the same presenter.
		/// </summary>
		public void RunInitialConfigWizard()
		{
			DlgWizard dlgWizard = new DlgWizard
			                      {
			                      	Text = "Assitente de Configurações Iniciais...",
			                      };

			UI.Wizards.FirstStartup.Pages.PresentationPage presentationPage = new UI.Wizards.FirstStartup.Pages.PresentationPage();
			LoginPage loginPage = new LoginPage();
			SendBackupProgressPage sendBackupProgressPage = new SendBackupProgressPage();
			ValidateLoginPage validateLoginPage = new ValidateLoginPage();
			AskSendBackupPage askSendBackupPage = new AskSendBackupPage();
			UI.Wizards.FirstStartup.Pages.ConclusionPage conclusionPage = new UI.Wizards.FirstStartup.Pages.ConclusionPage();

			WizFirstStartupView wizFirstStartupView = new WizFirstStartupView(dlgWizard, presentationPage, loginPage, sendBackupProgressPage,
			                                                                  validateLoginPage, askSendBackupPage, conclusionPage);

			WizFirstStartupModel wizFirstStartupModel = new WizFirstStartupModel();

			WizFirstStartupPresenter wizFirstStartupPresenter = new WizFirstStartupPresenter(wizFirstStartupModel, wizFirstStartupView, _backupInterface,
			                                                                                 _globalParameters, _backupBuilderFactory);

			dlgWizard.Presenter =
				conclusionPage.Presenter =
				askSendBackupPage.Presenter =
				validateLoginPage.Presenter =
				sendBackupProgressPage.Presenter =
				loginPage.Presenter =
				presentationPage.Presenter =
				wizFirstStartupPresenter;

			wizFirstStartupPresenter.RunWizard();
		}

		public void Login()
		{
			// Without both a stored email and password the method returns silently and never
			// contacts the server.
			if (_globalParameters.Email.IsEmpty() || _globalParameters.Password.IsEmpty())
			{
				return;
			}

			try
			{
				AsyncCall("Efetuando login...", () => _backupInterface.Login(_globalParameters.Email, _globalParameters.Password));
			}
			catch (Net.WebChannelCommunicationException ex)
			{
				_backupView.ShowCommError(ex.ErrorMessage);
			}
			catch (Exception ex)
			{
				// Unlike the other methods, any failure is shown to the user here instead of
				// propagating.
				_backupView.ShowCommError(ex.Message);
			}
		}

		public void ShowChangeLogin()
		{
			_backupView.ShowChangeLogin(_backupModel.ConfigModel);
		}

		public void ShowCleanSpace()
		{
			_backupView.ShowCleanSpace();
		}

		public void ChangeLogin(string email, string password)
		{
			string internalEmail = email;
			string internalPassword = password;
			try
			{
				bool isLoginValid = false;
				AsyncCall("Verificando dados de login...", () => isLoginValid = _backupInterface.IsLoginValid(internalEmail, internalPassword, false));
				if (!isLoginValid)
				{
					// InvalidLoginException is not caught in this method, so a rejected login
					// reaches the caller and nothing is saved.
					throw new InvalidLoginException();
				}
				// Credentials are stored and persisted only after the server accepted them;
				// SaveToRegistry is given just the Email and Password selectors.
				_globalParameters.Email = email;
				_globalParameters.Password = password;
				_globalParameters.SaveToRegistry(g => g.Email, g => g.Password);
			}
			catch (Net.WebChannelCommunicationException ex)
			{
				_backupView.ShowCommError(ex.ErrorMessage);
			}
		}

		public void ForgotPassword()
		{
			MessageBox.Show("Esqueci minha senha");
		}

		public void CleanupDiskBeforeDateTime(DateTime beforeDateTime)
		{
			DateTime internalbeforeDateTime = beforeDateTime;
			// No catch here: a failed cleanup, including a communication error, reaches the
			// caller.
			AsyncCall("Liberando espaço do backup...", () => _backupInterface.DiskCleanup(internalbeforeDateTime));
		}

		public void Logout()
		{
			// Only a Yes answer clears the stored parameters and closes the main dialogs.
			if (MessageBox.Show("Deseja sair desta conta do Caldazo Backup?",
				Application.ProductName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.Yes)
			{
				_globalParameters.Clear();
				_backupView.CloseAll();
			}
		}

		#endregion Métodos da interface IBackupPresenter

		#region Métodos auxiliares

		/// <summary>
		/// Drops the progress view and uses the plain wait dialog.
		/// </summary>
		void AsyncCall(string waitMessage, Action action)
		{
			AsyncCallHelper(waitMessage, view => action(), false);
		}

		void AsyncCallWithProgress(string waitMessage, Action<IProgressView> action)
		{
			AsyncCallHelper(waitMessage, action, true);
		}

		/// <summary>
		/// Queues the action first and then shows the modal dialog on the calling side; the
		/// worker's finally block closes that dialog whether the action succeeded or failed. The
		/// captured exception and any values the action assigned are read right after the show
		/// call, so that call must not return before the worker has closed the dialog. A failing
		/// cast of the view to IProgressView is caught like any other worker exception.
		/// </summary>
		void AsyncCallHelper(string waitMessage, Action<IProgressView> action, bool hasProgress)
		{
			if (action == null)
			{
				Debug.Fail("action == null");
				throw new ArgumentNullException("action");
			}
			Exception exception = null;
			ThreadPool.QueueUserWorkItem(
				state =>
				{
					try
					{
						action((IProgressView) _backupView);
					}
					catch (Exception e)
					{
						// Stored instead of thrown, because an unhandled exception on a
						// thread-pool thread would end the process; the rethrow below lets each
						// public method use ordinary catch blocks.
						exception = e;
					}
					finally
					{
						if (hasProgress)
						{
							_backupView.CloseProgressDialog();
						}
						else
						{
							_backupView.CloseWaitDialog();
						}
					}
				});
			if (hasProgress)
			{
				_backupView.ShowProgressDialog(waitMessage);
			}
			else
			{
				_backupView.ShowWaitDialog(waitMessage);
			}
			if (exception != null)
			{
				throw exception;
			}
		}

		/// <summary>
		/// Downloads the selected mark by id behind the progress dialog and fails with
		/// InvalidOperationException if no stream came back.
		/// </summary>
		Stream DownloadMark(FileHistoryMarkModel fileHistoryMark)
		{
			Stream stream = null;
			AsyncCallWithProgress("Fazendo download do backup...",
			                      view => stream = _backupInterface.DownloadRef(fileHistoryMark.Id, (maxBytes, currentBytes) =>
			                                                                                        {
			                                                                                        	// Turns byte counts into a whole percentage for
			                                                                                        	// SetProgress: 512 of 2048 gives 25, and the cast
			                                                                                        	// truncates, so 999 of 1000 shows 99.
			                                                                                        	int progress = (int) (currentBytes/(float) maxBytes*100);
			                                                                                        	view.SetProgress(progress);
			                                                                                        }));
			if (stream == null)
			{
				Debug.Fail("stream == null");
				throw new InvalidOperationException("Ocorreu uma falha ao tentar baixar o backup");
			}
			return stream;
		}

		#endregion Métodos auxiliares
	}
}
