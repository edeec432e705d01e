/*
 * Holds the settings of two turnstile providers as fields that round-trip through a
 * semicolon-separated ProviderData string and through a modal configuration dialog. Each getter
 * writes its fields in a fixed order and each setter reads them back by position, so the two must
 * change together. ShowConfigData copies every field into the form and copies the edited values
 * back only when the dialog returns OK. The device-facing overrides have empty bodies or return
 * null. ClassInheritance and AssemblyInheritance return a type name and an assembly file name as
 * plain strings for IPartialEquipmentClass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.Threading;
using System.Timers;
using System.Windows.Forms;



using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using TalnoZa;
using System.Net.Sockets;
using Timer = System.Windows.Forms.Timer;


namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.Garvedex
{
    #region GarvedexTurnstileProviderFamilia7x
    [TurnstileProvider("Garvedex Familia 7x (Novo)")]
    public class GarvedexTurnstileProviderBase : Caldazo.Academy.EquipmentIntegrationPlugin.Providers.ITurnstileProvider, IPartialEquipmentClass
    {
        /// <summary>
        /// Saved in ProviderData as its integer value, so Serial must stay 0 and Tcp must stay 1
        /// for saved strings to read back as the same transport.
        /// </summary>
        public enum EnumComType
        {
            Serial = 0,
            Tcp = 1
        }

        #region Atributos Privados


        protected byte _numRelogio = (byte)0;
        protected int _port = 3000;
        protected string _ip = "192.168.2.10";
        protected int _thread = -1;
        protected EnumComType _enumComType = EnumComType.Tcp;
        protected string _serialPort = "COM1";
        protected string _academyName = "";
        protected int _speed = 19200;
        protected int _openTime = 5;
        protected TurnstileAction _lastAction = TurnstileAction.Nothing;
        protected int _freeDirection = 0;
        protected long _lastTicket = -1;
        protected bool _autoFixRecoverFingerPrints = false;
        protected bool _autoFixRemoveFingerPrints = false;
        private Timer _timer;
        protected bool _firmwareOld = false;

        #endregion

        /// <summary>
        /// A new provider starts in the stopped state.
        /// </summary>
        public GarvedexTurnstileProviderBase() {
            Stopped = true;

        }

        public override string ProviderData
        {
            get
            {
                // Writes twelve fields in this exact order, and the setter reads them back by the
                // same index. For example, index 1 holds the enum's integer, so Tcp is written as
                // 1. Booleans are written as True or False, which Convert.ToBoolean reads back.
                // _academyName comes last, so a ';' inside it splits into extra parts, and the
                // setter keeps only the text before that ';'.
                return string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11}", _numRelogio, (int)_enumComType, _ip, _port, 
                                                                            _serialPort, _speed, _openTime, _freeDirection, _autoFixRecoverFingerPrints, 
                                                                            _autoFixRemoveFingerPrints, _firmwareOld, _academyName);
            }
            set
            {
                // Fields are assigned one at a time. If a conversion fails or the string has fewer
                // than twelve parts, the empty catch stops the loop silently: fields before the
                // failing index are already updated and the rest keep their old values. A null
                // value throws in Split, so nothing changes.
                try
                {
                    string[] data = value.Split(';');
                    // Convert.ToByte throws for values outside 0 to 255, so such a device number
                    // leaves every field unchanged.
                    _numRelogio = Convert.ToByte(data[0]);
                    // The cast does not check the range, so an integer other than 0 or 1 is stored
                    // as it is.
                    _enumComType = (EnumComType)Convert.ToInt32(data[1]);
                    _ip = data[2]; 
                    _port = Convert.ToInt32(data[3]);
                    _serialPort = data[4];
                    _speed = Convert.ToInt32(data[5]);
                    _openTime = Convert.ToInt32(data[6]);
                    _freeDirection = Convert.ToInt32(data[7]);
                    _autoFixRecoverFingerPrints = Convert.ToBoolean(data[8]);
                    _autoFixRemoveFingerPrints = Convert.ToBoolean(data[9]);
                    _firmwareOld = Convert.ToBoolean(data[10]);
                    _academyName = data[11];
                }
                catch { }
            }
        }

        public override DialogResult ShowConfigData()
        {
            DialogResult result = DialogResult.OK;
            using (ProviderConfigForm dlg = new ProviderConfigForm())
            {
                dlg.Relogio = _numRelogio;
                dlg.CommunicationType = _enumComType;
                dlg.Ip = _ip;
                dlg.Port = _port;
                dlg.SerialPort = _serialPort;
                dlg.AcademyName = _academyName;
                dlg.Speed = _speed;
                dlg.OpenTime = _openTime;
                dlg.FreeDirection = _freeDirection;
                dlg.AutoFixRemoveFingerPrints = _autoFixRemoveFingerPrints;
                dlg.AutoFixRecoverFingerPrints = _autoFixRecoverFingerPrints;
                dlg.FirwareOld = _firmwareOld;
                result = dlg.ShowDialog();
                // Cancel or closing the window leaves every field as it was, and that result goes
                // back to the caller.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    _numRelogio = dlg.Relogio;
                    _enumComType = dlg.CommunicationType;
                    _ip = dlg.Ip;
                    _port = dlg.Port;
                    _serialPort = dlg.SerialPort;
                    _academyName = dlg.AcademyName;
                    _speed = dlg.Speed;
                    _openTime = dlg.OpenTime;
                    _freeDirection = dlg.FreeDirection;
                    _autoFixRemoveFingerPrints = dlg.AutoFixRemoveFingerPrints;
                    _autoFixRecoverFingerPrints = dlg.AutoFixRecoverFingerPrints;
                    _firmwareOld = dlg.FirwareOld;
                }
            }
            return result;
        }

        public override void LoadFingerPrint(FingerPrint fingerPrint, bool force) { }

        public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force) { }

        public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force) { }

        public override void StateSendDefaultMessage()
        { }

        public override void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
        {
        }

        public override void Start() { 
      }

        public override void Stop()
        {
            
        }

        public override List<FingerPrint> Capture(long code)
        {
            return null;
        }
        #region IPartialEquipmentClass Members

        /// <summary>
        /// The string must match the type name inside garvedex.dll exactly, because this class itself
        /// does no device work.
        /// </summary>
        public string ClassInheritance
        {
			get
			{
				return "ContainerPlugins.Garvedex.GarvedexTurnstileProvider";
			}
		}
		/// <summary>
		/// Nome do assembly que contem a heranca.
		/// </summary>
		public string AssemblyInheritance
        {
			get
			{
				return "garvedex.dll";
			}
		}
		#endregion
    }
    #endregion

    #region GarvedexTurnstileProviderPrimmeAccess
    /// <summary>
    /// Keeps a smaller set of settings than the class above: address, port, open time, free
    /// direction and academy name, in a five-field ProviderData string.
    /// </summary>
    [TurnstileProvider("Garvedex Primme Access (Novo)")]
    public class PrimmeAccessProviderBase : Caldazo.Academy.EquipmentIntegrationPlugin.Providers.ITurnstileProvider, IPartialEquipmentClass
    {

        public int _port = 3000;
        public string _ip = "192.168.25.250";
        protected string _academyName = "";
        protected int _speed = 19200;
        protected int _openTime = 5;
        protected long _lastTicket = -1;
        protected TurnstileAction _lastAction = TurnstileAction.Nothing;
        protected int _freeDirection = 0;
        protected bool _isRunning = false;
        private Timer _timer;
        protected int _templatesTotal = 0;
        protected bool _break;
        protected bool _settingState;
        protected int _errorCount = 0;
        protected DateTime _startCommandTime;
        protected Thread _stateMachineThread;
        protected string _providerName;
        protected System.Net.Sockets.TcpClient _tcpClient;
        protected DateTime _nextDirectionConfig = DateTime.MinValue;

        /// <summary>
        /// These hold the ASCII STX and ETX control codes.
        /// </summary>
        protected readonly byte BYTE_START = 0x02;
        protected readonly byte BYTE_END = 0x03;

        private FingerPrintList _allFingerPrintsList = new FingerPrintList();

        public override List<FingerPrint> Capture(long code)
        {
            return null;
        }

        /// <summary>
        /// This property is not part of ProviderData, so it is not kept with the other settings.
        /// </summary>
        public string ProviderName { get => _providerName; set => _providerName = value; }

        protected string _accceptMessage = "Acesso Liberado";
        protected object _denniedMessage = "Acesso Negado";

        public PrimmeAccessProviderBase()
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
        }
          public override void Stop()
        {
       }

        public override string ProviderData
        {
            get
            {
                // The format ends with ';', so Split returns six parts with an empty last one. The
                // setter skips that part by reading only indexes 0 to 4. For example, port 3000,
                // open time 5, direction 0 and an empty academy name give "<ip>;3000;5;0;;".
                return string.Format("{0};{1};{2};{3};{4};", _ip,
                                                             _port,
                                                             _openTime,
                                                             _freeDirection, _academyName);

            }
            set
            {
                try
                {
                    // If a number fails to convert or there are fewer than five parts, fields
                    // before that index are updated and the rest keep their old values. A ';' in
                    // the academy name cuts the name at that point.
                    string[] data = value.Split(';');

                    _ip = data[0];
                    _port = Convert.ToInt32(data[1]);
                    _openTime = Convert.ToInt32(data[2]);
                    _freeDirection = Convert.ToInt32(data[3]);
                    _academyName = data[4];
                }
                catch { }
            }
        }

        public override DialogResult ShowConfigData()
        {
            DialogResult result = DialogResult.OK;
            using (PrimmeConfigForm dlg = new PrimmeConfigForm())
            {
                dlg.Ip = this._ip;
                dlg.Port = this._port;
                dlg.AcademyName = this._academyName;
                dlg.OpenTime = this._openTime;
                dlg.FreeDirection = this._freeDirection;
                result = dlg.ShowDialog();
                // Only OK copies the edited values back. Any other result leaves the five fields
                // unchanged.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this._ip = dlg.Ip;
                    this._port = dlg.Port;
                    this._academyName = dlg.AcademyName;
                    this._openTime = dlg.OpenTime;
                    this._freeDirection = dlg.FreeDirection;
                }
            }
            return result;
        }

        public override void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        { }

        public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        { }

        public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        { }
        #region IPartialEquipmentClass Members

        /// <summary>
        /// This shares garvedex.dll with the Familia 7x provider but names a different class inside
        /// it.
        /// </summary>
        public string ClassInheritance
        {
			get
			{
				return "ContainerPlugins.Garvedex.PrimmeAccessProvider";
			}
		}
		/// <summary>
		/// Nome do assembly que contem a heranca.
		/// </summary>
		public string AssemblyInheritance
        {
			get
			{
				return "garvedex.dll";
			}
		}
		#endregion
	}
	#endregion
}
