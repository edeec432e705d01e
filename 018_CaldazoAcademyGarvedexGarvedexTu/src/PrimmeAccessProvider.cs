/*
 * Drives a networked turnstile over TCP. A background thread polls the device for framed text
 * packets and decides whether the card code or fingerprint template in each one may pass. It
 * records each decision through PersonAccessUtil and AllDevicesManager, then writes a grant or
 * deny reply back. BuildPacket and ExtractPacks share one frame layout: start byte, 16-bit
 * little-endian length, payload, XOR checksum, end byte. SendPacket and ReceivePacket share a
 * single TcpClient and reconnect lazily when it is disconnected. Fingerprint changes are queued
 * under the FingerPrintQueue lock and applied to the match list only by DequeueNews on the polling
 * thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Caldazo.AccessControl.Actions;
using TalnoZa.Patterns;
using Kernel7x;
using ControlsLib.Timers;

namespace Caldazo.Academy.Garvedex.GarvedexTurnstileProvider
{
    /// <summary>
    /// Turnstile provider registered by attribute; Start must be called before SetState or any
    /// other send or receive, because Start creates the TcpClient those paths dereference.
    /// </summary>
    [TurnstileProvider("Garvedex Primme Access")]
    public class PrimmeAccessProvider : ITurnstileProvider
    {
        /// <summary>
        /// Begins in the stopped state and evaluates the ManagerProvider singleton once, discarding
        /// the result, so the instance exists before the fingerprint methods call
        /// ManagerProvider.Instance.BeginInvoke.
        /// </summary>
        public PrimmeAccessProvider()
        {
            Stopped = true;
            SingletonPattern<ManagerProvider>.Instance.ToString();
        }


        public override void StateSendDefaultMessage()
        {
            
        }

        /// <summary>
        /// Sends a grant or deny command outside the normal poll reply, and reads back the device
        /// response after each send. It does nothing while not running or while _timeChecker, built
        /// with a three-second span, does not report true from CheckAndReset, so calls closer
        /// together than that are dropped.
        /// </summary>
        public override void SetState(AllDevicesManager.TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
        {
            if (_timeChecker.CheckAndReset() && _isRunning)
            {
                string reon = string.Empty;
                if (situation == AllDevicesManager.TurnstileSituation.Granted)
                {
                    // Uses the fixed leading field 11 instead of echoing the device's field as
                    // RegistroOnLine does, and puts _openTime in the second ']'-separated slot.
                    reon = string.Format("11+REON+00+4]{0}] {1}]123", _openTime, _accceptMessage);
                    SendPacket(reon);
                    reon = ReceivePacket();
                }
                else
                {
                    reon = string.Format("11+REON+00+0]{0}] {1}]", 0, _denniedMessage);
                    SendPacket(reon);
                    reon = ReceivePacket();
                    // A denial also sounds two beeps on the host, 100 ms apart.
                    Console.Beep();
                    System.Threading.Thread.Sleep(100);
                    Console.Beep();
                }
            }
        }
        private Kernel7x.Alternativo _kernel;
        public int _port = 3000;
        public string _ip = "192.168.25.250";
        private string _academyName = "";
        private int _speed = 19200;
        /// <summary>
        /// Seconds passed to the device in the grant message; BeginUnblockTurntile also adds 3 to
        /// it to schedule the next direction check.
        /// </summary>
        private int _openTime = 5;
        private long _lastTicket = -1;
        /// <summary>
        /// Set by Capture; within this class it is only ever set to true.
        /// </summary>
        private bool _enrolling = false;
        private bool _isRunning = false;
        public int _templateType = 1; 
        DateTime _nextDirectionConfig = DateTime.MinValue;
        public PrimmeAccessFingerPrintMatcher _fingerPrintMatcher = new PrimmeAccessFingerPrintMatcher();
        /// <summary>
        /// Pending Load, Remove and Update requests; every enqueue and dequeue happens inside lock
        /// (FingerPrintQueue) because producers run through BeginInvoke and the consumer runs on
        /// the polling thread.
        /// </summary>
        public Queue<HamsterFingerPrint> FingerPrintQueue = new Queue<HamsterFingerPrint>();
        /// <summary>
        /// In-memory template list searched by the matcher; only DequeueNews changes it, so it is
        /// touched on the polling thread alone.
        /// </summary>
        private FingerPrintList _allFingerPrintsList = new FingerPrintList();
        private TurnstileAction _lastAction;
        private int _freeDirection = 0;
        private System.Windows.Forms.Timer _timer;
        private bool _break;
        private bool _settingState;
        private SStatusGiro _statusGiroDefault;
        private SStatusGiro _statusGiroCurrent = SStatusGiro.csgLibAmbosLadosForever;
        private static int bb;
        private int _errorCount = 0;
        private DateTime _startCommandTime;
        private string _accceptMessage = "Acesso Liberado";
        private readonly byte BYTE_START = 2; //(2)
        private readonly byte BYTE_END = 3; //(3)
        private object _denniedMessage = "Acesso Negado";
        /// <summary>
        /// Rate limiter for SetState, built with a three-second span.
        /// </summary>
        private TimeoutChecker _timeChecker = new TimeoutChecker(TimeSpan.FromSeconds(3), true);
        private PrimmeMessageHandler _providerFormHandler;
        private System.Threading.Thread _stateMachineThread;
        private string _providerName;
        private int _count;
        private bool _bioOnline;
        /// <summary>
        /// Starts as the database row count from LoadFirToMemory and is reset to the list size
        /// after each drain; DequeueNews uses it as the repeat count for removals.
        /// </summary>
        private int _templatesTotal;

        /// <summary>
        /// Shared by SendPacket and ReceivePacket; either may replace it with a fresh instance, so
        /// no caller should hold a reference to it.
        /// </summary>
        private System.Net.Sockets.TcpClient _tcpClient;
        /// <summary>
        /// Parser states for ExtractPacks; the parser reads the payload, checksum and end byte
        /// directly at the second length byte, so it only ever moves through the first three
        /// states.
        /// </summary>
        private enum PacketStatus
        {
            WaitingStartByte,
            ReadFirstLengthByte,
            ReadSecondLenghtByte,
            ReadPayload,
            ReadCheckSum,
            ReadEndByte
        }

        public string ProviderName
        {
            get
            {
                return _providerName;
            }

            set
            {
                _providerName = value;
            }
        }

        /// <summary>
        /// Overwritten with the payload of each valid frame ExtractPacks parses, and with the
        /// stripped template when a fingerprint packet arrives.
        /// </summary>
        protected byte[] Template { get; set; }

        /// <summary>
        /// Frames the text and writes it to the device. Any failure, including a failed connect, is
        /// swallowed and the client is swapped for a new unconnected one, so the next send or
        /// receive tries to reconnect.
        /// </summary>
        private void SendPacket(string reon)
        {
            try
            {
                var packetToSend = BuildPacket(reon);

                // Lazy reconnect: Situation becomes Disconnected before Connect and becomes
                // Connected only if Connect returns without throwing.
                if (!_tcpClient.Connected)
                {
                    _tcpClient.Close();
                    _tcpClient = new System.Net.Sockets.TcpClient();

                        Situation = Constants.ProviderSituation.Disconnected;
                    _tcpClient.Connect(FixIp(_ip), _port);
                        Situation = Constants.ProviderSituation.Connected;
                }
                _tcpClient.GetStream().Write(packetToSend, 0, packetToSend.Length);
            }
            catch (Exception)
            {
                _tcpClient = new System.Net.Sockets.TcpClient();
            }
        }

        /// <summary>
        /// Drains whatever bytes are waiting and returns the text of the last valid frame in them,
        /// or an empty string when there is no data, no valid frame or any exception. Earlier
        /// frames in the same read are discarded.
        /// </summary>
        private string ReceivePacket()
        {
            string packet = string.Empty; ;
            try
            {
                if (!_tcpClient.Connected)
                {
                    _tcpClient.Close();
                    _tcpClient = new System.Net.Sockets.TcpClient();

                    Situation = Constants.ProviderSituation.Disconnected;
                    _tcpClient.Connect(FixIp(_ip), _port);
                    Situation = Constants.ProviderSituation.Connected;
                }

                _tcpClient.ReceiveTimeout = 3000;
                List<byte> totalBytes = null;
                // Reads only while DataAvailable is true, so this never blocks waiting for a
                // device that has sent nothing.
                while (_tcpClient.GetStream().DataAvailable)
                {
                    if (totalBytes == null)
                    {
                        totalBytes = new List<byte>();
                    }

                    var bytes = new byte[1024];
                    int val = _tcpClient.GetStream().Read(bytes, 0, 1024);
                    totalBytes.AddRange(new List<byte>(bytes).GetRange(0, val));

                    // When the stream looks drained, waits 100 ms and rechecks, so a frame split
                    // across TCP segments is usually collected in one call.
                    if (!_tcpClient.GetStream().DataAvailable)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }

                if (totalBytes != null)
                {
                    var result = ExtractPacks(totalBytes);
                    if (result.Length > 0)
                    {
                        // Only the newest frame is handed back to the caller.
                        packet = result[result.Length - 1];
                    }
                }
            }
            catch (Exception)
            {
            }
            return packet;
        }

        /// <summary>
        /// Normalises a dotted address by parsing each of its first four parts with
        /// DataConvert.ToInt16 and a fallback of 0. A part with leading zeros therefore becomes its
        /// plain number, and a part that does not parse becomes 0.
        /// </summary>
        private string FixIp(string ip)
        {
            try
            {
                var data = ip.Split('.');
                return string.Format(
                    "{0}.{1}.{2}.{3}",
                    Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(data[0], 0),
                    Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(data[1], 0),
                    Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(data[2], 0),
                    Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(data[3], 0));
            }
            catch (Exception)
            {
            }
            // Reached when the input has fewer than four parts (the index throws) or is null;
            // Connect then gets an empty host and throws, and the calling method swallows that
            // exception.
            return string.Empty;
        }

        /// <summary>
        /// Scans the byte list for frames and returns the text of each one whose checksum and end
        /// byte verify; bytes between frames are skipped.
        /// </summary>
        private string[] ExtractPacks(List<byte> list)
        {
            var texto = new List<string>();
            PacketStatus status = PacketStatus.WaitingStartByte;
            for (int controle = 0; controle < list.Count; controle++)
            {
                switch (status)
                {
                    case PacketStatus.WaitingStartByte:
                        if (list[controle] != BYTE_START)
                        {
                            break;
                        }
                        status = PacketStatus.ReadFirstLengthByte;
                        break;
                    case PacketStatus.ReadFirstLengthByte:
                        status = PacketStatus.ReadSecondLenghtByte;
                        break;
                    case PacketStatus.ReadSecondLenghtByte:
                        {
                            // At this point controle is on the high length byte, and the low byte
                            // is just before it. For example, a low byte of 0x2C and a high byte
                            // of 0x01 give 300.
                            var size = ((0x00ff & list[controle]) << 8) + (0x00ff & list[controle - 1]);
                            // The end byte sits at controle + 2 + size, so this guarantees the
                            // whole frame is in the buffer; a truncated frame is dropped and
                            // scanning resumes after its length bytes.
                            if (controle + 2 + size < list.Count)
                            {
                                var bytePayload = new List<byte>(list.GetRange(controle + 1, size));
                                // Takes size + 3 bytes starting at the start byte: start, two
                                // length bytes and payload.
                                var bytesToCheckCRC = new List<byte>(list.GetRange(controle - 2, size + 3));
                                var crcAlleded = list[controle + size + 1];
                                var endPacket = list[controle + 2 + size];

                                // Starts at the low length byte, skipping the start byte, and XORs
                                // through the payload, the same span BuildPacket covers.
                                var crcCalculated = bytesToCheckCRC[1];
                                for (int index = 2; index < bytesToCheckCRC.Count; index++)
                                {
                                    crcCalculated = (byte)((0x00ff & crcCalculated) ^ (0x00ff & bytesToCheckCRC[index]));
                                }
                                if (crcCalculated == crcAlleded && endPacket == BYTE_END)
                                {
                                    Template = bytePayload.ToArray();
                                    texto.Add(System.Text.Encoding.Default.GetString(bytePayload.ToArray(), 0, bytePayload.Count));
                                    // Jumps to the end byte so the loop's increment lands on the
                                    // first byte after this frame.
                                    controle = controle + 2 + size;
                                }
                            }
                        }
                        // Resets after both a valid frame and a rejected one, so a bad checksum
                        // costs only the bytes scanned so far.
                        status = PacketStatus.WaitingStartByte;
                        break;
                }
            }
            return texto.ToArray();
        }

        /// <summary>
        /// Builds start, length low, length high, UTF-8 payload, checksum, end. For example,
        /// "00+RQ+00" is 8 bytes and gives 2, 8, 0, the 8 payload bytes, the XOR of 8, 0 and those
        /// bytes, then 3: 13 bytes in all.
        /// </summary>
        private byte[] BuildPacket(string theMessageToSend)
        {
            byte[] payLoad = System.Text.Encoding.UTF8.GetBytes(theMessageToSend);

            // The length is stored low byte first, matching how ExtractPacks reassembles it;
            // payloads over 65535 bytes lose their upper bits.
            var packetToSend = new List<byte>
                               {
                                   BYTE_START,
                                   (byte) (payLoad.Length & 0x00ff),
                                   (byte) ((payLoad.Length>>8) & 0x00ff)
                               };

            packetToSend.AddRange(payLoad);
            var crc = packetToSend[1];
            for (int index = 2; index < packetToSend.Count; index++)
            {
                crc = (byte)((0x00ff & crc) ^ (0x00ff & packetToSend[index]));
            }

            packetToSend.Add(crc);
            packetToSend.Add(BYTE_END);

            return packetToSend.ToArray();
        }


        /// <summary>
        /// Records the requested rotation status and schedules VerifyStatus to act once _openTime +
        /// 3 seconds have passed.
        /// </summary>
        private void BeginUnblockTurntile(SStatusGiro sStatusGiro)
        {
            _statusGiroCurrent = sStatusGiro;
            _nextDirectionConfig = DateTime.Now.AddSeconds(_openTime+3);
        }

        /// <summary>
        /// Calls UpdateTurnstileStatus once the deadline set by BeginUnblockTurntile has passed;
        /// before any call to that method the deadline is DateTime.MinValue, so this fires at once.
        /// </summary>
        private void VerifyStatus()
        {
            if (DateTime.Now > _nextDirectionConfig)
            {
                UpdateTurnstileStatus(false);
            }
        }

        [STAThread]
        public override void Start()
        {
            _isRunning = true;
            // The client is created unconnected; the first SendPacket or ReceivePacket opens the
            // connection.
            _tcpClient = new System.Net.Sockets.TcpClient();
            Stopped = false;
            // Polling runs on its own thread so Start returns immediately; Stop joins this thread.
            _stateMachineThread = new System.Threading.Thread(StateMachine);
            _stateMachineThread.Start();
        }

        /// <summary>
        /// Poll loop for the device. It ends once _isRunning turns false; a receive already in
        /// progress finishes first, and so does the one-second sleep that follows it.
        /// </summary>
        private void StateMachine()
        {
            int count = 0;
            // With online biometrics, the whole template table is queued and applied to the match
            // list before the first poll, so matching starts with the full set.
            if (_bioOnline)
            {
                LoadFirToMemory();
                DequeueNews();
            }


            while (_isRunning)
            {
                string packet = ReceivePacket();
                // Paces polling at roughly one receive per second.
                System.Threading.Thread.Sleep(1000);
                if (packet != string.Empty)
                {
                    RegistroOnLine(packet);
                    if (_bioOnline)
                    {
                        DequeueNews();
                    }
                }
                else if (count++ > 30)
                {
                    // The test is count++ > 30 on the old value, so the request goes out on every
                    // 32nd empty poll. Polls that return a packet do not reset the counter.
                    count = 0;
                    SendPacket("00+RQ+00");
                }
            }
        }

        /// <summary>
        /// Handles one device packet by deciding access, recording it and replying. Any exception,
        /// such as a template over 512 bytes overflowing the copy buffer, drops the packet silently
        /// with no reply.
        /// </summary>
        private void RegistroOnLine(string packet)
        {
            try
            {
                // Fields are ']'-separated, and the first field is itself '+'-separated; its first
                // part is echoed back in the reply.
                var packItem = packet.Split(']');
                if (packItem.Count() >= 2)
                {
                    var cr = packItem[0].Split('+')[0];
                    // A packet counts as a fingerprint only when all four tests hold, and only
                    // with online biometrics enabled; anything else is handled as a card code.
                    bool isFingerPrint = packItem[1] == ((-1).ToString()) && packet.Contains("]-1]") && packet.Contains("]384]") && _bioOnline ;
                    // A packet whose second field is empty gets no decision, no record and no
                    // reply.
                    if (packItem[1] == string.Empty)
                    {
                        return;
                    }
                    var employeeId = (long)-1;
                    var personId = (long)-1;
                    var personType = EnumPersonType.Employee;
                    var situation = AllDevicesManager.TurnstileSituation.Denied;
                    var action = EnumAccessError.None;
                    var allowAccess = false;
                    var productId = (long)-1;
                    if (!isFingerPrint)
                    {
                        // A card code is checked only when the first field contains REON;
                        // otherwise allowAccess stays false and the packet is recorded as denied.
                        if (packItem[0].IndexOf("REON", StringComparison.Ordinal) >= 0)
                        {
                            allowAccess = PersonAccessUtil.CodeCanAccess(packItem[1], out employeeId, out personType, out action, out productId);
                        }
                    }
                    else
                    {
                        // The template is everything after the "]384]" marker, read as bytes with
                        // the platform default encoding.
                        int position = packet.IndexOf("]384]");
                        string templateString = packet.Substring(position + 5);
                        byte[] template = System.Text.Encoding.Default.GetBytes(templateString);
                        Template = template;
                        // Trailing zero bytes are stripped, so lenT gives the matcher the
                        // meaningful length while the buffer below stays zero-padded to 512.
                        Template = Template.Reverse().SkipWhile(x => x == 0).Reverse().ToArray();

                        var lenT = Template.Length;
                        var templateInput = new byte[512];
                        for (int i = 0; i < templateInput.Length; i++)
                        {
                           templateInput[i] = 0;
                        }
                        Template.CopyTo(templateInput, 0);

                        // A negative result means no stored template matched; otherwise it is an
                        // index into _allFingerPrintsList.FingerPrints.
                        int identified = _fingerPrintMatcher.SupremaTemplateMatch(templateInput, lenT, _allFingerPrintsList, _allFingerPrintsList.FingerPrints.Count);
                        if (identified >= 0)
                        {
                            var fp = _allFingerPrintsList.FingerPrints[identified];
                            // Queues the matched template again as a Load, and the access check
                            // then runs on the matched person's code.
                            LoadFingerPrint(fp, true);
                            var person = new Person(fp.PersonId);

                            allowAccess = PersonAccessUtil.CodeCanAccess(person.Code.ToString(), out employeeId, out personType, out action, out productId);
                        }
                        else
                        {
                            allowAccess = false;
                        }
                    }



                    if (allowAccess)
                    {
                        situation = AllDevicesManager.TurnstileSituation.Granted;
                    }
                    else
                    {
                        situation = AllDevicesManager.TurnstileSituation.Denied;
                    }

                    // A ticket is created only for a resolved person. The other branch records an
                    // action carrying whatever _lastTicket already holds (-1 if no ticket has been
                    // made yet) and no product.
                    if (employeeId > 0)
                    {
                        _lastTicket = PersonAccessUtil.CreateAccessTicket(employeeId, personType, DateTime.Now,
                                                                          (int)situation,
                                                                          ProviderName, ProviderId, action,
                                                                          productId);

                        _lastAction = new HashAction
                            {
                                PersonId = employeeId,
                                AccessTicketId = _lastTicket,
                                Situation = situation,
                                ProviderId = ProviderId,
                                ProviderName = ProviderName,
                                MessageError = action,
                                ProductId = productId
                            };
                        AllDevicesManager.Instance.AddAction(_lastAction);
                    }
                    else
                    {
                        _lastAction = new HashAction
                            {
                                PersonId = employeeId,
                                AccessTicketId = _lastTicket,
                                Situation = situation,
                                ProviderId = ProviderId,
                                ProviderName = ProviderName,
                                MessageError = action
                            };
                        AllDevicesManager.Instance.AddAction(_lastAction);
                    }

                    string message;

                    if (situation == AllDevicesManager.TurnstileSituation.Granted)
                    {
                        // The reply echoes the device's leading field cr so it answers the same
                        // request; the grant form carries _openTime.
                        message = string.Format("{0}+REON+00+1]{1}] {2}]123", cr, _openTime, _accceptMessage);
                    }
                    else
                    {
                        // The deny reply uses fixed values 30 and 3 in the fields where the grant
                        // carries 1 and _openTime.
                        message = string.Format("{0}+REON+00+30]{1}] {2}]", cr, 3, _denniedMessage);
                    }
                    SendPacket(message);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Queues every stored template of the configured type as a Load request; this does nothing
        /// unless the provider is running.
        /// </summary>
        private void LoadFirToMemory()
        {
            if (!_isRunning)
            {
                return;
            }
            var fingerPrintList = new List<FingerPrint>();
            // A _templateType of 1 selects the Alternative template type, and any other value
            // selects the other type.
            if (_templateType == 1)
            {
                fingerPrintList = FingerPrint.SelectAll(FingerPrint.EnumTemplateType.Alternative);
            }
            else
            {
                fingerPrintList = FingerPrint.SelectAll(FingerPrint.EnumTemplateType.SuprimaAC10);
            }
            // Seeds the removal repeat count with the database row count before the first drain.
            _templatesTotal = fingerPrintList.Count;
            fingerPrintList.ForEach(fingerPrint =>
            {
                lock (FingerPrintQueue)
                {
                    FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Load });
                }
            });
        }

        private void UpdateTurnstileStatus(bool force = false)
        {
        }

        private void ConfigMessages()
        {
        }

        private void SendDefaultMessage()
        {
        }

        private void SendMessage(string message)
        {
        }

        /// <summary>
        /// Closes the connection, clears the run flag, then waits up to 30 seconds for the poll
        /// thread before aborting it.
        /// </summary>
        public override void Stop()
        {
            _tcpClient.Close();
            _isRunning = false;
            if (!_stateMachineThread.Join(TimeSpan.FromSeconds(30)))
            {
                _stateMachineThread.Abort();
            }
        }



        /// <summary>
        /// Configuration serialised as seven ';'-separated fields: ip, port, open time, free
        /// direction, academy name, biometrics flag and template type.
        /// </summary>
        public override string ProviderData
        {
            set
            {
                try
                {
                    // Fields are assigned in order, and any parse failure or missing field stops
                    // there silently. Earlier fields keep their new values and later ones keep
                    // their old ones.
                    var param = value.Split(';');
                    _ip = param[0];
                    _port = Convert.ToInt32(param[1]);
                    _openTime = Convert.ToInt32(param[2]);
                    _freeDirection = Convert.ToInt32(param[3]);
                    _academyName = param[4];
                    _bioOnline = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToBoolean(param[5], false);
                    _templateType = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(param[6], 0);

                }
                catch
                {
                }
            }

            // Adds a trailing ';', which gives eight parts on Split; the setter reads only the
            // first seven.
            get { return string.Format("{0};{1};{2};{3};{4};{5};{6};", _ip, _port, _openTime, _freeDirection, _academyName, _bioOnline, _templateType); }
        }


        /// <summary>
        /// Opens the modal configuration form filled from the current fields and copies the edited
        /// values back only when the dialog returns OK.
        /// </summary>
        public override DialogResult ShowConfigData()
        {
            var userControl = DialogResult.OK;
            using (var frm = new PrimmeConfigForm())
            {
                frm.Ip = _ip;
                frm.Port = _port;
                frm.AcademyName = _academyName;
                frm.OpenTime = _openTime;
                frm.FreeDirection = _freeDirection;
                frm.BioOnline = _bioOnline;
                frm.TemplateType = _templateType;
                userControl = frm.ShowDialog();
                if (userControl == DialogResult.OK)
                {
                    _ip = frm.Ip;
                    _port = frm.Port;
                    _academyName = frm.AcademyName;
                    _openTime = frm.OpenTime;
                    _freeDirection = frm.FreeDirection;
                    _bioOnline = frm.BioOnline;
                    _templateType = frm.TemplateType;
                }
            }
            return userControl;
        }

        private bool SincronizeAll()
        {
            return false;
        }

        internal void OnRegistro()
        {

        }

        public override void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
            // The request is posted through ManagerProvider.Instance.BeginInvoke, so it is queued
            // asynchronously and this method returns at once.
            ManagerProvider.Instance.BeginInvoke(new MethodInvoker(() =>
            {

                // Templates of another type are ignored; the enum's integer value is compared with
                // _templateType.
                if ((int)fingerPrint.TemplateType == _templateType)
                {
                    lock (FingerPrintQueue)
                    {
                        FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Load });
                    }
                }
            }));
        }

        /// <summary>
        /// Applies all queued template changes to the match list while holding the queue lock,
        /// stopping early if Stopped is set; leftover entries wait for the next drain.
        /// </summary>
        private void DequeueNews()
        {

                lock (FingerPrintQueue)
                {
                    if (FingerPrintQueue.Count > 0)
                    {
                        while (FingerPrintQueue.Count > 0 && !Stopped)
                        {
                            var finger = FingerPrintQueue.Dequeue();
                            if (finger.FingerPrintAction == EnumFingerPrintAction.Load)
                            {
                                _allFingerPrintsList.Insert(finger);
                            }
                            else if (finger.FingerPrintAction == EnumFingerPrintAction.Remove)
                            {
                                // Remove is repeated _templatesTotal times; when that count is 0,
                                // nothing is removed.
                                for (int count = _templatesTotal; count > 0; count--)
                                    _allFingerPrintsList.Remove(finger);
                            }
                            else if (finger.FingerPrintAction == EnumFingerPrintAction.Update)
                            {
                                // An update is a removal, repeated the same way, followed by a
                                // single insert of the new entry.
                                for (int count = _templatesTotal; count > 0; count--)
                                    _allFingerPrintsList.Remove(finger);
                                _allFingerPrintsList.Insert(finger);
                            }
                        }
                        // The count is refreshed only when the queue was non-empty, and it becomes
                        // the repeat count for the next removals.
                        _templatesTotal = _allFingerPrintsList.FingerPrints.Count;
                    }
                }
            
        }

        /// <summary>
        /// Queues a Remove request the same way LoadFingerPrint queues a Load, with the same
        /// template type filter.
        /// </summary>
        public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
            ManagerProvider.Instance.BeginInvoke(new MethodInvoker(() =>
            {
                if ((int)fingerPrint.TemplateType == _templateType)
                {
                    lock (FingerPrintQueue)
                    {
                        FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Remove });
                    }
                }
            }));

        }

        /// <summary>
        /// Queues an Update request the same way LoadFingerPrint queues a Load, with the same
        /// template type filter.
        /// </summary>
        public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
            ManagerProvider.Instance.BeginInvoke(new MethodInvoker(() =>
            {
                if ((int)fingerPrint.TemplateType == _templateType)
                {
                    lock (FingerPrintQueue)
                    {
                        FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Update });
                    }
                }
            }));

        }

        /// <summary>
        /// Returns null while _enrolling is set. Otherwise it clears Template, sets _enrolling and
        /// returns an empty list.
        /// </summary>
        public override List<FingerPrint> Capture()
        {
            if (_enrolling)
            {
                return null;
            }
            Template = null;
            _enrolling = true;
            return new List<FingerPrint>();
        }

        public bool _reconnect { get; set; }

        internal void CardAdded(int thread)
        {

        }

        public short Situation { get; set; }
    }
}
