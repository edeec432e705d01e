using System.Drawing;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Util;
using SecuGen.FDxSDKPro.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Caldazo.Academy.Lib.FingerprintReader;
using SecuGen.SecuBSPPro.Windows;

namespace Caldazo.Academy.Secugen.PelreVel
{
	public class ProviderFormNBioApiHandler : Form
	{
		#region Constants & Enums
		public enum FingerprintReaderStates
		{
			Init,
			Identify,
			Enroll,
			Remove,
			/// <summary>
			/// Remove has no case in MachineLoop, so in that state the loop only sleeps.
			/// </summary>
			OpenDevice
		}
		#endregion
		#region Constructor
		public ProviderFormNBioApiHandler(HamsterNBioApiProvider provider)
		{
			_provider = provider;
			InitializeComponent();
		}
		#endregion
		#region Events
		public event EventHandler OnFingerprintEntered;
		public event EventHandler OnFingerprintEnrolled;
		public event EventHandler OnFingerprintVerification;
		#endregion

		#region Properties
		/// <summary>
		///   Get the parameters required to create the form
		/// </summary>
		/// <returns>Create param structure</returns>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams par = base.CreateParams;
				// turn on WS_EX_TOOLWINDOW style bit
				par.ExStyle |= 0x80;
				return par;
			}
		}

		public FingerprintReaderStates CurrentState
		{
			get { return _currentState; }
			set { _currentState = value; }
		}
		public bool IsRunning
		{
			get { return _isRunning; }
			set { _isRunning = value; }
		}
		public short Finger { get; set; }
		private readonly FingerPrintList _allFingerPrintsList = new FingerPrintList();
		/// <summary>
		/// Shared with other threads and always accessed under lock on the queue itself.
		/// </summary>
		public Queue<HamsterFingerPrint> FingerPrintQueue = new Queue<HamsterFingerPrint>();

		public byte[] Template { get; set; }

		#endregion

		#region Fields
		private int _templatesTotal;
		private int _retries;
		private SecuBSPMx _mSecuBsp;
		private readonly HamsterNBioApiProvider _provider;
		private FingerprintReaderStates _currentState;
		private bool _isRunning = false;
		private FingerprintReaderStates _lastState;
		private SecuBSPMx.WindowOption m_WinOption;
		private int countVerify = 1;

		private DateTime _lastSuccessTime = DateTime.MinValue;
		private uint _lastSuccessFingerPrintId = 0;
		/// <summary>
		/// Public so callers can delay the next capture.
		/// </summary>
		public DateTime _lastVerificationTime = DateTime.MinValue;
		private bool _identifyRunning;
		public FingerPrintList _fingerPrintsUareU = new FingerPrintList();
		private int _maxRetries = 2;
        private SGFingerPrintManager _fpm;
		private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary>
        /// Load handler of the form.
        /// <br />Starts the state machine loop that inits, opens and operates the device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void ProviderFormHandler_Load(object sender, EventArgs e)
        {
			_isRunning = true;
			// BeginInvoke runs MachineLoop on the UI thread after Load returns. The loop keeps the
			// window responsive through DoEvents.
			BeginInvoke(new ThreadStart(MachineLoop));
        }

		/// <summary>
		/// Tries to open the device whose serial number matches the provider's identifier.
		/// <br />First it searches for the device id, sets it on SecuBsp and opens the device.
		/// </summary>
		/// <returns>True when the device was found and opened</returns>
		public bool OpenDevice()
        {
			short deviceId = GetDeviceId(_provider.Identifier);
			if (deviceId > 0)
			{
				_mSecuBsp.DeviceID = deviceId;
				if (_mSecuBsp.OpenDevice() != 0)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Uses a parameter to verify if a device is connected and working.
		/// This private method is used to search the Device Id from the SecuBsp and its responsible to support multiple devices, 
		/// since this library supports just one device at time.
		/// </summary>
		/// <param name="identifier"></param>
		/// <returns></returns>
		private short GetDeviceId(string identifier)
        {
			if (_mSecuBsp.EnumerateDevice() == 0)
			{
				for (int i = 0; i < _mSecuBsp.DeviceNum; i++)
				{
					// Obtem o deviceId usando a função GetDeviceId
					short deviceId = _mSecuBsp.GetDeviceID(i);
					_mSecuBsp.DeviceID = deviceId;
					if (_mSecuBsp.OpenDevice() == 0)
					{
						DeviceInfo deviceInfo = new DeviceInfo();
						_mSecuBsp.GetDeviceInfo(deviceInfo);
						string serialNumber = System.Text.Encoding.ASCII.GetString(deviceInfo.DeviceSN);

						//Needs to this, because the next time do _mSecuBsp.OpenDevice(), gives error (this method is called 2 times,
						//one in the init and two when is openDevice)
						_mSecuBsp.CloseDevice();

						if (serialNumber == identifier)
						{
							return deviceId;
						}
					}
				}
			}
			// -1 means no device matched or enumeration failed. OpenDevice treats any id not above
			// 0 as not found.
			return -1;
		}

		public void CloseDevice()
		{
			_mSecuBsp.CloseDevice();
		}



		private void StateIdentify()
		{
			if (!VerifyConnection())
			{
				return;
			}

			System.Diagnostics.Trace.WriteLine("Entrada StateIdentify");

			//Adiciona digitais que estao na fila e visitantes que chegaram do CheckIn
			DequeueNews();

			//Verifica se uma digital foi lida e realiza a identificacao
			if ((DateTime.Now - _lastVerificationTime).TotalSeconds < 1)
				return;

			try
			{
				System.Diagnostics.Trace.WriteLine("Entrada m_NBioAPI.CheckFinger(out existFinger);");
				BSPError result = _mSecuBsp.Capture(FIRPurpose.Verify);
				if (result == BSPError.ERROR_NONE)
				{
					bool identified = false;
					bool matched = false;
					if (_provider.FirstTemplateType == FingerPrint.EnumTemplateType.ISO)
					{
						SGFPMSecurityLevel securityLevel = SGFPMSecurityLevel.NORMAL;

						// Levels 0 and 1 keep NORMAL. Higher values are cast straight to the enum,
						// so they must be valid SGFPMSecurityLevel members.
						if (_provider.SecurityLevel > 1)
						{
							securityLevel = (SGFPMSecurityLevel)_provider.SecurityLevel;
						}

						BSPError intResult = _mSecuBsp.ExportFDxData(_mSecuBsp.FIRTextData, FDxMinType.ISO);

						if (intResult == BSPError.ERROR_NONE)
						{
							foreach (FingerPrint finger in _allFingerPrintsList.FingerPrints)
							{
								// matched is passed by ref and only read when the call returns
								// ERROR_NONE.
								int err = _fpm.MatchTemplateEx(_mSecuBsp.FIRMinutiaeData.MinutiaeData[0].Sample1, SGFPMTemplateFormat.ISO19794, 0,
														   finger.Template, SGFPMTemplateFormat.ISO19794, 0, securityLevel, ref matched);
								if (err == (int)SecuGen.FDxSDKPro.Windows.SGFPMError.ERROR_NONE)
								{
									if (matched)
									{
										long id = finger.Id;
										if (OnFingerprintEntered != null)
										{
											OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs
											{
												Provider = _provider,
												FingerPrintId = id
											});
										}
										identified = true;
										break;
									}
								}
							}
						}
					}
					else
					{
						lock (_fingerPrintsUareU)
						{
							IEnumerable<DPUruNet.Fmd> fmds = _fingerPrintsUareU.FingerPrints.Cast<HamsterFingerPrint>().Select(item => item.GetDigitalPersonaFmd());
							BSPError intResult = _mSecuBsp.ExportFDxData(_mSecuBsp.FIRTextData, FDxMinType.ANSI);

							if (intResult == BSPError.ERROR_NONE)
							{

								int retries = 0;
								do
								{
									// Asks for at most one candidate, so only Indexes[0][0] is
									// read.
									var identifyResult = DPUruNet.Comparison.Identify(HamsterFingerPrint.GetDigitalPersonaFmd(_mSecuBsp.FIRMinutiaeData.MinutiaeData[0].Sample1), 0,
																		fmds, GetMaxRecognitionScore(retries), 1);
									if (identifyResult.ResultCode == DPUruNet.Constants.ResultCode.DP_SUCCESS)
									{
										if (identifyResult.Indexes.Count()>0)
										{
											// Indexes refer to positions in the lazily built fmds,
											// which follows FingerPrints order under this lock.
											// The list must not change between Identify and this
											// lookup.
											FingerPrint fingerPrint = _fingerPrintsUareU.FingerPrints[identifyResult.Indexes[0][0]];
											if (OnFingerprintEntered != null)
												OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs
												{
													Provider = _provider,
													FingerPrintId = fingerPrint.Id
												});
											// Reorders only after the index has been used, so the
											// match found here stays valid.
											_fingerPrintsUareU.Reposition(identifyResult.Indexes[0][0], fingerPrint);
											identified = true;
											break;
										}
									}
								} while (retries++ < _maxRetries);
							}
						}
					}

					// FingerPrintId 0 is the signal that a finger was captured but no one was
					// recognised.
					if (!identified)
					{
						if (OnFingerprintEntered != null)
						{
							OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs
							{
								Provider = _provider,
								FingerPrintId = 0
							});
						}
					}
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("Erro " + ex.Message);
			}

			System.Diagnostics.Trace.WriteLine("Saída StateIdentify");
		}

		private bool VerifyConnection()
		{
			countVerify++;
			// countVerify starts at 1, so the first close and reopen happens on the 29th call and
			// then every 30th. A failed reopen sends the loop back to OpenDevice.
			if (countVerify % 30 == 0 && _mSecuBsp != null)
			{
				_mSecuBsp.CloseDevice();
				if (_mSecuBsp.OpenDevice() != 0)
				{
					_currentState = FingerprintReaderStates.OpenDevice;
					return false;
				}
			}

			return true;
		}

		private int GetMaxRecognitionScore(int retries)
		{
			// Threshold passed to DigitalPersona Identify, rising with each retry. With
			// SecurityLevel 5: retry 0 gives 2147483647 / 50000 = 42949, retry 1 gives 85899,
			// retry 2 gives 128849. A SecurityLevel of 0 divides by zero, and the catch in
			// StateIdentify absorbs the exception.
			return (int)(Int32.MaxValue / ((new decimal(_provider.SecurityLevel) * new decimal(10000)) / (retries + 1)));
		}

		/// <summary>
		/// Lê os itens enfileirados para carregar
		/// HamsterFingerPrint da Lista de digitais do SecuGen e adiciona no UAreU
		/// FingerPrint()
		/// </summary>
		private void DequeueNews()
		{
			lock (FingerPrintQueue)
			{
				if (FingerPrintQueue.Count > 0)
				{
					// Stops when _isRunning is cleared and leaves the remaining items queued.
					while (FingerPrintQueue.Count > 0 && _isRunning)
					{
						HamsterFingerPrint fingerPrint = FingerPrintQueue.Dequeue();
						if (_provider.FirstTemplateType == FingerPrint.EnumTemplateType.ISO)
						{
							if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Load)
							{
								_allFingerPrintsList.Insert(fingerPrint);
								_templatesTotal = _templatesTotal + 1;
							}
							else if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Remove)
							{
								for (int i = 0; i < _templatesTotal; i++)
									_allFingerPrintsList.Remove(fingerPrint);
							}
						}
						else if (fingerPrint.GetDigitalPersonaFmd() != null &&
								 fingerPrint.GetDigitalPersonaFmd().Format == DPUruNet.Constants.Formats.Fmd.ANSI)
						{
							// Priority entries keep their existing priority. Plain inserts are
							// given priority 1.
							if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Priority)
							{
								_fingerPrintsUareU.Insert(fingerPrint);
							}
							else if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Load)
							{
								fingerPrint.Priority = 1;
								_fingerPrintsUareU.Insert(fingerPrint);
							}
							else if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Remove)
							{
								_fingerPrintsUareU.Remove(fingerPrint);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// STATUS:
		/// Inicia o dispositivo caso ele esteja fechado
		/// </summary>
		private void InitDevice()
        {
			
			System.Diagnostics.Trace.WriteLine("Entrada InitDevice()");

			try
			{
				_mSecuBsp = new SecuBSPMx();

				_mSecuBsp.CaptureWindowOption.WindowStyle = 1;
				_mSecuBsp.CaptureWindowOption.ShowFPImage = false;
				_mSecuBsp.CaptureWindowOption.FingerWindow = (IntPtr)0;
				_fpm = new SGFingerPrintManager();
				_fpm.Init(SGFPMDeviceName.DEV_FDU03);
				//Retrieves the current parameters of the BSPMx object (those used in the init of the bsp) and alters them.
				BSPInitInfo init = new BSPInitInfo();
				//Parses the info of the device from the init status. If works returns 0.
				if (_mSecuBsp.GetInitInfo(init) == 0)
                {
					// If a provider value fails to convert, the SDK's current init values are kept
					// for the remaining fields.
					try
					{
						init.EnrollImageQuality = (int)_provider.EnrollImageQuality;
						init.IdentifyImageQuality = (int)_provider.IdentifyImageQuality;
						init.VerifyImageQuality = (int)_provider.VerifyImageQuality;
						init.SecurityLevel = (int)_provider.SecurityLevel;
						// Capture timeout in milliseconds.
						init.DefaultTimeout = 2000;
					}
					catch
					{

					}
					
					_mSecuBsp.SetInitInfo(init);
					System.Diagnostics.Trace.WriteLine("Dll Carregada");
				}

				/// Loads in memory, all the fingerprint's of HamsterFingerPrint through the 
				/// LoadFirToMemory() method.
				/// This is the method that is responsible for the enqueue
				/// the processos and to set the priority and the insert process
				/// in the UAreU lists.
				m_WinOption = new SecuBSPMx.WindowOption();

				// Only enqueues the stored prints. The match lists are filled by DequeueNews on
				// the first Identify pass.
				LoadFirToMemory();

				m_WinOption.WindowStyle = 1;

				_currentState = FingerprintReaderStates.OpenDevice;
			}
			catch
			{
				_retries++;

				// Each failed init waits 5 seconds. After more than 10 failures the provider is
				// stopped.
				Thread.Sleep(5000);
				if (_retries > 10)
					_provider.Stop();
			}

			if (_retries > 10)
			{
				_provider.Stop();
			}

			System.Diagnostics.Trace.WriteLine("Saida InitDevice()");
		}

		private void StateOpenDevice()
		{
			try
			{
				if (OpenDevice())
				{
					_retries = 0;
					// _lastState is only read here, so at its default of Init this always resumes
					// Identify.
					_currentState = _lastState == FingerprintReaderStates.Init ? FingerprintReaderStates.Identify : _lastState;
					System.Diagnostics.Trace.WriteLine("Sucesso Open Device");

				}
			}
			catch
			{
			}
			System.Diagnostics.Trace.WriteLine("Saida InitDevice()");
		}

		private void LoadFirToMemory()
		{
			FingerPrint.SelectAll(_provider.FirstTemplateType).ForEach(fingerPrint =>
			{
				lock (FingerPrintQueue)
				{
					FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Load });
				}
			});
		}

		private void StateEnroll()
        {
			// Finger stays Undetermined here, since nothing in this method assigns it.
			Template = null;
			Finger = Constants.FingerPrint.Undetermined;

			// Set before the blocking Enroll, so the next loop pass returns to identification
			// whatever the outcome.
			_currentState = FingerprintReaderStates.Identify;
			_mSecuBsp.EnrollWindowOption.WelcomePage = true;

			BSPError result = _mSecuBsp.Enroll("");
			if (result == BSPError.ERROR_NONE)
			{
				BSPError intResult = _mSecuBsp.ExportFDxData(_mSecuBsp.FIRTextData, _provider.FirstTemplateType == FingerPrint.EnumTemplateType.ANSI ? FDxMinType.ANSI : FDxMinType.ISO);
				if (intResult == BSPError.ERROR_NONE)
					Template = _mSecuBsp.FIRMinutiaeData.MinutiaeData[0].Sample1;
			}



			// Fires even when enrolment or export failed. Template is then null, and subscribers
			// must check it.
			if (OnFingerprintEnrolled != null)
				OnFingerprintEnrolled(this, new FingerprintReaderManager.FingerprintEventArgs
				{
					Provider = _provider
				});
		}




        /// <summary>
        /// Converts a fingerprint rank value (1 to 10) from the identifier of one hand to the hand/finger finger combination.
        /// </summary>
        /// <param name="fingerNum"></param>
        /// <returns></returns>
        private short ConvertFingerNum(byte fingerNum)
		{
			switch (fingerNum)
			{
				case (byte)SGFingerPosition.SG_FINGPOS_RL:
					return Constants.FingerPrint.RightMinimumFinger;
				case (byte)SGFingerPosition.SG_FINGPOS_RR:
					return Constants.FingerPrint.RightRingFinger;
				case (byte)SGFingerPosition.SG_FINGPOS_RM:
					return Constants.FingerPrint.RightMiddleFinger;
				case (byte)SGFingerPosition.SG_FINGPOS_RI:
					return Constants.FingerPrint.RightIndexFinger;
				case (byte)SGFingerPosition.SG_FINGPOS_RT:
					return Constants.FingerPrint.RightThumb;
				case (byte)SGFingerPosition.SG_FINGPOS_LL:
					return Constants.FingerPrint.LeftMinimumFinger;
				case (byte)SGFingerPosition.SG_FINGPOS_LR:
					return Constants.FingerPrint.LeftRingFinger;
				case (byte)SGFingerPosition.SG_FINGPOS_LM:
					return Constants.FingerPrint.LeftMiddleFinger;
				case (byte)SGFingerPosition.SG_FINGPOS_LI:
					return Constants.FingerPrint.LeftIndexFinger;
				case (byte)SGFingerPosition.SG_FINGPOS_LT:
					return Constants.FingerPrint.LeftThumb;
				default:
					return Constants.FingerPrint.Undetermined;
			}
		}

		private void MachineLoop()
		{
			try
			{
				while (_isRunning)
				{
					switch (_currentState)
					{
						case FingerprintReaderStates.Init:
							InitDevice();
							break;
						case FingerprintReaderStates.OpenDevice:
							StateOpenDevice();
							break;
						case FingerprintReaderStates.Identify:
							StateIdentify();
							break;
						case FingerprintReaderStates.Enroll:
							StateEnroll();
							break;
						default:
							break;
					}

					// The loop occupies the UI thread, so DoEvents is what lets queued messages
					// and invokes run between states.
					Application.DoEvents();
					Thread.Sleep(100);
				}
			}
			catch (Exception err)
			{
				err.ToString();
			}
			// In Init the device was never opened, so there is nothing to close.
			if (_currentState != FingerprintReaderStates.Init)
				CloseDevice();

			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(0, 0);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "ProviderFormHandler";
			this.Opacity = 0D;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "ProviderFormHandler";
			this.Load += new EventHandler(this.ProviderFormHandler_Load);
			this.ResumeLayout(false);
		}
	}
}
