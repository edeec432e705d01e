/*
 * Drives a vehicle gate controller over a serial port. Each frame sent is a head byte, a command
 * byte, a payload, an XOR checksum and a trailing 0x03. SendCommand collects each reply from the
 * head byte up to a 0x58 byte. Start creates a thread that runs a message loop around a
 * MessageHandler, and DoProcess and SetState move the shared _currentState between states.
 * StatePolling asks the device for an event, acknowledges it, and turns a card or keypad code into
 * an access decision through AccessRequest; a later rotation event marks the last ticket as passed
 * through Transpassed. Port settings come from ProviderData or the config dialog, and StateConnect
 * opens the port with them.
 */
using Caldazo.Academy.EquipmentIntegrationPlugin.Properties;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Caldazo.AccessControl.Actions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.SimpleVehicleGate
{
    [System.Reflection.Obfuscation(Exclude = true)]
    [TurnstileProvider("Cancela Simples")]
    public class SimpleVehicleGateProvider : ITurnstileProvider
    {
        /// <summary>
        /// Numeric values of the OPERATION character in a device reply; StatePolling parses that
        /// character with Convert.ToInt32, so the reply byte '1' maps to CardReader1. Timeout has
        /// no case in StatePolling and is ignored.
        /// </summary>
        public enum CqsOperation : int
        {
            CardReader1 = 1,
            CardReader2 = 2,
            RotatingRatchet = 3,
            Timeout = 4,
            Keyboard = 5
        }

        private string _providerName;
        private string _port;
        /// <summary>
        /// Only stored and returned through ProviderData.
        /// </summary>
        private int _accessTime = 5;
        /// <summary>
        /// Read and write timeout in milliseconds for SendCommand, which raises any value below 250
        /// to 250 and keeps the raised value.
        /// </summary>
        private int _answerTime = 300;
        private SerialPort _serialPort = new SerialPort();
        private Thread _stateMachineThread;
        private bool _isStateMachineStopped;
        /// <summary>
        /// Created unsignalled.
        /// </summary>
        private readonly AutoResetEvent _stateMachineEvent = new AutoResetEvent(false);

        public enum State
        {
            Connect,
            Polling,
            AccessGranted,
            AccessDenied,
            SetDateTime
        }

        private State _currentState;
        private string _welcomeMessage;
        private DateTime lastSetDateTime = DateTime.Now;
        /// <summary>
        /// Single head byte that starts every outgoing frame; SendCommand also waits for this byte
        /// before it collects a reply.
        /// </summary>
        private byte[] _bytHead = new byte[1] { 0x4d };
        private bool _hasSuccessfulSetDateTime;
        private char _dados;
        /// <summary>
        /// Last access decision that created a ticket; Transpassed copies its identifiers into the
        /// passage action and does not clear it.
        /// </summary>
        private TurnstileAction _lastAction;
        /// <summary>
        /// Ticket id from the last AccessRequest with a known person; Transpassed marks it as
        /// passed once and then resets it to zero.
        /// </summary>
        private long _lastTicket = 0;
        private string _tempAccessDeniedMessage;
        private MessageHandler _messageHandler;

        public State CurrentState
        {
            get { return _currentState; }
            set { _currentState = value; }
        }

        /// <summary>
        /// Both constructors leave the provider stopped, with no successful communication, and in
        /// SetDateTime, which DoProcess turns into Polling on its first call.
        /// </summary>
        public SimpleVehicleGateProvider(string providerName, int comPort)
        {
            this.Stopped = true;
            this._providerName = providerName;
            this._welcomeMessage = "Acesso Liberado";

            this._currentState = State.SetDateTime;

            CommunicationSucess = false;
        }

        public SimpleVehicleGateProvider()
        {
            this.Stopped = true;

            this._welcomeMessage = "Acesso Liberado";
            this._currentState = State.SetDateTime;

            CommunicationSucess = false;
        }

        public bool IsStateMachineStopped
        {
            get { return _isStateMachineStopped; }
        }


        public string Port
        {
            get { return _port; }
        }

        public bool HasSuccessfulSetDateTime
        {
            get { return _hasSuccessfulSetDateTime; }
            set { _hasSuccessfulSetDateTime = value; }
        }

        public void AttachManager(TurnstileManager manager)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");
            this.Manager = manager;
        }

        /// <summary>
        /// The argument is only checked for null; whichever manager is passed, the attached one is
        /// cleared.
        /// </summary>
        public void DettachManager(TurnstileManager manager)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");
            this.Manager = null;
        }

        public override void StateSendDefaultMessage()
        {
            throw new NotImplementedException();
        }

        // CASO O ACESSO SEJA NEGADO 
        public void StateAccessDenied()
        {
            // Any exception is caught and only clears CommunicationSucess, so the state stays as
            // it was.
            try
            {
                List<byte> oByteToSend = new List<byte>();
                oByteToSend.AddRange(_bytHead);
                oByteToSend.Add(0x37);
                // Fixed 16-byte text field: the 13 characters are copied as single bytes and the
                // last 3 bytes stay zero; longer text would be cut at 16.
                byte[] message = new byte[16];
                string strTemp = "Acesso Negado";
                for (int i = 0; i < message.Length && i < strTemp.Length; ++i)
                    message[i] = (byte)strTemp[i];
                oByteToSend.AddRange(message);
                oByteToSend.Add(CalcChecksum(oByteToSend.ToArray()));
                oByteToSend.Add(0x03);
                SendCommand(oByteToSend.ToArray(), "Acesso Negado");
                // Holds the denied message for one second before polling resumes.
                Thread.Sleep(1000);
                _currentState = State.Polling;
            }
            catch
            {
                CommunicationSucess = false;
            }
        }

        // CASO O ACESSO SEJA LIBERADO 
        public void StateAccessGranted()
        {
            try
            {
                // Complete fixed frame, checksum and terminator included, so unlike the other
                // commands it is not built with CalcChecksum.
                byte[] oByteToSend = { 0x4d, 0x06, 0x01, 0x02, 0x01, 0xFB, 0x58 };
                SendCommand(oByteToSend, "Acesso Liberado");
            }
            catch
            {
                ;
            }
        }

        public bool StateSetDateTime()
        {
            // Drops stale input so an old reply is not taken as the answer to this frame.
            ClearPort();
            try
            {
                List<byte> oByteToSend = new List<byte>();

                oByteToSend.AddRange(_bytHead);
                oByteToSend.Add(0x39);
                // Data
                DateTime now = DateTime.Now;
                // Each two-digit value becomes two ASCII digits. With Day 25, 25 / 10.0 + 0x30 is
                // 50.5, and the byte cast truncates it to 50 ('2'); 25 % 10 + 0x30 is 53 ('5').
                oByteToSend.Add((byte)(now.Day / 10.0 + 0x30));
                oByteToSend.Add((byte)(now.Day % 10 + 0x30));
                oByteToSend.Add((byte)(now.Month / 10.0 + 0x30));
                oByteToSend.Add((byte)(now.Month % 10 + 0x30));
                // A literal '2','0' precedes the two-digit year, so this frame carries a
                // four-digit year, unlike MakeDateTime.
                oByteToSend.Add(0x32);
                oByteToSend.Add(0x30);
                oByteToSend.Add((byte)((now.Year - 2000) / 10.0 + 0x30));
                oByteToSend.Add((byte)(now.Year % 10 + 0x30));

                oByteToSend.Add((byte)(now.Hour / 10.0 + 0x30));
                oByteToSend.Add((byte)(now.Hour % 10 + 0x30));
                oByteToSend.Add((byte)(now.Minute / 10.0 + 0x30));
                oByteToSend.Add((byte)(now.Minute % 10 + 0x30));
                oByteToSend.Add((byte)(now.Second / 10.0 + 0x30));
                oByteToSend.Add((byte)(now.Second % 10 + 0x30));

                oByteToSend.Add(CalcChecksum(oByteToSend.ToArray()));
                oByteToSend.Add(0x03);
                SendCommand(oByteToSend.ToArray(), "Enviar Data");
                // Taken only after the send returns; DoProcess reads it while polling.
                lastSetDateTime = DateTime.Now;
                return true;
            }
            catch
            {
                CommunicationSucess = false;
            }

            return false;
        }

        public override void SetState(Lib.Util.TurnstileSituation situation, EnumAccessError errorMessage,
            Hashtable specialFields)
        {
            if (situation == Lib.Util.TurnstileSituation.Granted)
                _currentState = State.AccessGranted;
            else
            {
                // Any situation other than Granted counts as denied; only NotIdentified sets a
                // replacement text.
                _currentState = State.AccessDenied;

                if (errorMessage == EnumAccessError.NotIdentified)
                {
                    _tempAccessDeniedMessage = "Nao identificado";
                }
            }
        }

        [STAThread]
        public override void Start()
        {
            Stopped = false;
            _isStateMachineStopped = false;
            // The thread is named after the provider; StateMachine runs a message loop on it until
            // the handler closes. SendCommand retries only while _isStateMachineStopped, which
            // this method clears.
            _stateMachineThread = new Thread(StateMachine);
            _stateMachineThread.Name = _providerName;
            _stateMachineThread.Start();
        }

        public override void Stop()
        {
            // The handler exists only after the state machine thread has started, so calling Stop
            // before Start only sets Stopped.
            if (_messageHandler != null)
                _messageHandler.CloseAll();
            Stopped = true;
        }

        [STAThread]
        private void StateMachine()
        {
            // The handler gets this provider so it can drive it; Application.Run blocks this
            // thread until the loop ends.
            _messageHandler = new MessageHandler(this);

            Application.Run(_messageHandler);
        }

        public bool StateConnect()
        {
            try
            {
                // An open port is reused as it is; new settings take effect only after
                // StateDisconnect.
                if (_serialPort.IsOpen)
                    return true;
                // The port name comes from ProviderData or ShowConfigData; the constructor does
                // not set it.
                _serialPort.PortName = this._port;
                _serialPort.BaudRate = 19200;
                _serialPort.ReadTimeout = 200;
                _serialPort.WriteTimeout = 200;
                // Open failures such as a missing or busy port are swallowed and reported as
                // false.
                _serialPort.Open();

                if (_serialPort.IsOpen)
                    return true;
            }
            catch
            {
                ;
            }

            return false;
        }

        public bool StateDisconnect(bool force = false)
        {
            if (!_serialPort.IsOpen)
                return true;
            _serialPort.Close();

            return !_serialPort.IsOpen;
        }

        public void StatePolling()
        {
            try
            {
                // 1- Enviar polling para equipamento
                List<byte> oByteToSend = new List<byte>();
                oByteToSend.AddRange(_bytHead);
                // Poll frame: head, two command bytes, ten date digits from MakeDateTime, checksum
                // and 0x03, which is 15 bytes. This call carries no wait value, so it resolves to
                // the overload that accepts a reply one byte shorter than the request.
                oByteToSend.AddRange(new byte[2] { 0x32, 0x20 });
                oByteToSend.AddRange(MakeDateTime());
                oByteToSend.Add(CalcChecksum(oByteToSend.ToArray()));
                oByteToSend.Add(0x03);

                byte[] rxBuff;
                byte[] buffer = SendCommand(oByteToSend.ToArray(), "Polling");
                if (buffer == null)
                    return;

                // The fourth reply byte must be 0x31 before data is requested; any other value
                // ends this poll quietly.
                if (buffer.ElementAt(3) != 0x31)
                    return;

                // The reply is reused as the next request: the payload between the third byte and
                // the checksum is blanked with spaces, the command byte is set to 0x33, and the
                // checksum is recomputed. The collected reply's last byte, 0x58, stays in place as
                // the frame's final byte.
                for (int i = 3; i < buffer.Length - 2; i++)
                    buffer[i] = (byte)' ';
                buffer[2] = 0x33;

                buffer[buffer.Length - 2] = CalcChecksum(buffer.Take(buffer.Length - 2).ToArray());

                // This reply must be at least as long as the request.
                buffer = SendCommand(buffer, buffer.Length, "Solicitar dados", 20);
                if (buffer == null)
                    return;

                // Drops the head and the two bytes that follow it, then the checksum and
                // terminator, leaving the event data that DataFromArray reads.
                rxBuff = buffer.Skip(3).ToArray(); //Adquire os bytes de resposta do controlador de acesso;
                rxBuff = rxBuff.Take(rxBuff.Count() - 2).ToArray(); //Remove os bytes de checksum e terminador;

                byte[] confirm = _bytHead.Concat(new byte[] { 0x49, 0x31 }).ToArray();
                // Passing a wait of 50 ms selects the object overload, which requires a reply as
                // long as the confirm frame; without a reply, the event is dropped.
                if (SendCommand(confirm.Concat(new byte[] { CalcChecksum(confirm), 0x03 }).ToArray(), "Confirmar Recebimento",
                    50) == null)
                    return;

                // Parsing errors are swallowed here, such as fewer than eight data bytes or a
                // non-numeric code, so a bad event ends the poll without clearing
                // CommunicationSucess.
                try
                {
                    Dictionary<string, string> rxData = DataFromArray((rxBuff.ToArray()));
                    if (rxData["OPERATION"] == null)
                        return;
                    int operation = Convert.ToInt32(rxData["OPERATION"]);
                    switch (operation)
                    {
                        case (int)CqsOperation.CardReader1:
                        case (int)CqsOperation.CardReader2:
                        case (int)CqsOperation.Keyboard:
                            // The code is built from hex digit pairs but parsed as a decimal
                            // number, which drops leading zeros: "000000012345" becomes "12345". A
                            // code containing A to F throws and the inner catch ends the poll.
                            string code = Convert.ToInt64(rxData["CODE"]).ToString();
                            AccessRequest(code);
                            break;

                        case (int)CqsOperation.RotatingRatchet:
                            // Rotation events are always reported with direction 1.
                            Transpassed(1);
                            break;
                    }
                }

                catch (Exception)
                {
                    ;
                }
            }
            catch
            {
                CommunicationSucess = false;
            }
        }

        private void Transpassed(short direction)
        {
            // A ticket is marked as passed only once, because it is reset afterwards; the action
            // below is still queued while _lastAction is set.
            if (_lastTicket > 0)
            {
                PersonAccessUtil.SetTranspassed(_lastTicket, direction);
                _lastTicket = 0;
            }
            if (_lastAction != null)
            {
                var action = new TranspassedAction
                {
                    PersonId = _lastAction.PersonId,
                    AccessTicketId = _lastAction.AccessTicketId,
                    Situation = _lastAction.Situation,
                    ProviderId = _lastAction.ProviderId,
                    ProviderName = _lastAction.ProviderName,
                    Direction = direction
                };
                AllDevicesManager.Instance.AddAction(action);
            }
        }

        private void AccessRequest(string code)
        {
            long personId, productId;
            EnumPersonType personType;
            EnumAccessError errorMessage;
            var situation = TurnstileSituation.Granted;
            // The decision is sent to the gate at once, before the ticket exists; a code with no
            // known person (personId 0) is only answered on the wire and is not recorded.
            if (PersonAccessUtil.CodeCanAccess(code, out personId, out personType, out errorMessage, out productId))
            {
                StateAccessGranted();
            }
            else
            {
                situation = TurnstileSituation.Denied;
                StateAccessDenied();
            }

            if (personId > 0)
            {
                _lastTicket = PersonAccessUtil.CreateAccessTicket(personId, personType, DateTime.Now, (int)situation,
                    ProviderName, ProviderId, errorMessage, productId);

                var action = new HashAction
                {
                    PersonId = personId,
                    AccessTicketId = _lastTicket,
                    Situation = situation,
                    ProviderId = ProviderId,
                    ProviderName = ProviderName,
                    MessageError = errorMessage,
                    ProductId = productId
                };
                // Kept so the next rotation event can be tied to this decision.
                _lastAction = action;
                AllDevicesManager.Instance.AddAction(action);
            }
        }

        /// <summary>
        /// Default overload for calls with only a buffer and a name: the reply may be one byte
        /// shorter than the request.
        /// </summary>
        private byte[] SendCommand(byte[] inBuffer, string commandName = "Nenhum")
        {
            return SendCommand(inBuffer, inBuffer.Length - 1, commandName);
        }

        private object SendCommand(byte[] inBuffer, string commandName = "Nenhum", int waitAnswer = 20)
        {
            return SendCommand(inBuffer, inBuffer.Length, commandName, waitAnswer);
        }

        /// <summary>
        /// Makes up to five attempts while the state machine runs. Each attempt clears both port
        /// buffers, writes the frame and waits before reading: with waitAnswer 20, tries 0 to 4
        /// wait 20, 24, 28, 32 and 36 ms. It returns the bytes collected from the head byte up to a
        /// 0x58 at or past minLength, or null if every attempt fails.
        /// </summary>
        private byte[] SendCommand(byte[] inBuffer, int minLength, string commandName = "Nenhum", int waitAnswer = 20)
        {
            List<byte> outBuffer = new List<byte>();

            var commReady = false;
            int comTry = 0;
            while (!commReady && comTry < 5 && !_isStateMachineStopped)
            {
                try
                {
                    outBuffer = new List<byte>();
                    int headState = 0;

                    if (_answerTime < 250)
                        _answerTime = 250;

                    _serialPort.DiscardInBuffer();
                    _serialPort.DiscardOutBuffer();
                    _serialPort.ReadTimeout = _answerTime;
                    _serialPort.WriteTimeout = _answerTime;
                    _serialPort.Write(inBuffer, 0, inBuffer.Length);
                    Thread.Sleep((int)(waitAnswer * (1 + (float)comTry / 5.0)));

                    // Collection goes on until the terminator arrives or a read times out. A
                    // timed-out try counts as failed and the frame is resent.
                    while (!commReady)
                    {
                        // ReadByte throws TimeoutException after _answerTime ms of silence; the
                        // catch below ends the attempt, and the next attempt writes the frame
                        // again.
                        byte received = (byte)_serialPort.ReadByte();
                        if (headState > 0)
                        {
                            outBuffer.Add(received);
                            // A 0x58 before minLength bytes is kept as data and collection
                            // continues.
                            if (received == 0x58 && outBuffer.Count >= minLength)
                            {
                                commReady = true;
                                break;
                            }
                            continue;
                        }
                        // Bytes before the head byte are dropped, so line noise ahead of a reply
                        // is ignored.
                        if (headState == 0 && received == _bytHead[0])
                        {
                            headState++;
                            outBuffer.AddRange(_bytHead);
                        }
                        else
                        {
                            headState = 0;
                        }
                    }
                }
                catch (Exception)
                {
                    ;
                }

                ++comTry;
                if (commReady)
                    break;
            }

            if (commReady)
                return outBuffer.ToArray();
            else
                return null;
        }

        /// <summary>
        /// Expects the frame's last two bytes to be checksum and terminator; the checksum is
        /// recomputed over everything before them.
        /// </summary>
        private bool VerifyCheckSum(byte[] bytBuffer)
        {
            return CalcChecksum(bytBuffer.Take(bytBuffer.Length - 2).ToArray()) ==
                   bytBuffer.ElementAt(bytBuffer.Length - 2);
        }

        /// <summary>
        /// Ten ASCII digits, DDMMYYhhmm, without seconds or century, built the same way as in
        /// StateSetDateTime.
        /// </summary>
        private IEnumerable<byte> MakeDateTime()
        {
            List<byte> returnBuffer = new List<byte>();
            DateTime now = DateTime.Now;
            returnBuffer.Add((byte)(now.Day / 10.0 + 0x30));
            returnBuffer.Add((byte)(now.Day % 10 + 0x30));
            returnBuffer.Add((byte)(now.Month / 10.0 + 0x30));
            returnBuffer.Add((byte)(now.Month % 10 + 0x30));
            returnBuffer.Add((byte)((now.Year - 2000) / 10.0 + 0x30));
            returnBuffer.Add((byte)(now.Year % 10 + 0x30));

            returnBuffer.Add((byte)(now.Hour / 10.0 + 0x30));
            returnBuffer.Add((byte)(now.Hour % 10 + 0x30));
            returnBuffer.Add((byte)(now.Minute / 10.0 + 0x30));
            returnBuffer.Add((byte)(now.Minute % 10 + 0x30));

            return returnBuffer.ToArray();
        }

        private Dictionary<string, string> DataFromArray(byte[] data)
        {
            Dictionary<string, string> lstDados = new Dictionary<string, string>();
            StringBuilder code = new StringBuilder();

            // The first two bytes are read as characters; bytes 2 to 7 become twelve hex digits,
            // except that a 127 byte is written as "03" instead of "7F". For example, 00 00 01 2C
            // 7F 05 gives "0000012C0305".
            lstDados.Add("OPERATION", Convert.ToChar(data[0]).ToString());
            lstDados.Add("COMPLEMENT", Convert.ToChar(data[1]).ToString());
            for (int i = 2; i <= 7; i++)
            {
                if (data[i] == 127)
                    code.Append("03");
                else
                    code.Append(Convert.ToInt32(data[i]).ToString("X2"));
            }

            lstDados.Add("CODE", code.ToString());
            return lstDados;
        }

        internal bool DoProcess()
        {
            CommunicationSucess = true;

            // SetState and the polling path set the state; Connect has no case, so it does nothing
            // here.
            switch (_currentState)
            {
                case State.Polling:
                    {
                        var x = (DateTime.Now - lastSetDateTime).Minutes;
                        Thread.Sleep(100);
                        break;
                    }

                case State.AccessGranted:
                    StateAccessGranted();
                    CurrentState = State.Polling;
                    break;

                case State.AccessDenied:
                    // Denied and date states only fall back to Polling here; the denied frame is
                    // sent by AccessRequest.
                    CurrentState = State.Polling;
                    break;

                case State.SetDateTime:
                    CurrentState = State.Polling;
                    break;
            }

            // Set to true above, and nothing in this method clears it.
            return CommunicationSucess;
        }

        private static byte CalcChecksum(byte[] buffer)
        {
            // XOR of all bytes, then XOR with 0x03 and 0x01. For head 0x4D and 0x32: 0x4D ^ 0x32 =
            // 0x7F, ^ 0x03 = 0x7C, ^ 0x01 = 0x7D. Aggregate throws on an empty buffer.
            return (byte)(buffer.Aggregate((a, b) => (byte)(a ^ b)) ^ 0x03 ^ 0x01);
        }

        public bool CommunicationSucess { get; set; }
        public bool Aborted { get; set;  }

        internal void ClearPort()
        {
            try
            {
                // Reads and discards any pending input; errors such as a closed port are ignored.
                _serialPort.ReadExisting();
            }
            catch
            {
                ;
            }
        }

        public override string ProviderData
        {
            get
            {
                // Serialised as answer time, access time and port, for example "300;5;COM3".
                return string.Format("{0};{1};{2}", _answerTime, _accessTime, _port);
            }
            set
            {
                try
                {
                    // Fields are assigned in order until one fails, so "400;x;COM3" changes only
                    // the answer time, and "abc;5;COM3" changes nothing.
                    string[] fields = value.Split(';');
                    _answerTime = Convert.ToInt32(fields[0]);
                    _accessTime = Convert.ToInt32(fields[1]);
                    _port = fields[2];
                }
                catch
                {
                    ;
                }
            }
        }

        /// <summary>
        /// Only the port can be edited; it is stored only when the dialog returns OK, and the port
        /// is reopened only after a disconnect.
        /// </summary>
        public override DialogResult ShowConfigData()
        {
            ConfigForm f = new ConfigForm();
            f.Port = _port;
            if (f.ShowDialog() == DialogResult.OK)
            {
                _port = f.Port;
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        public override void LoadFingerPrint(FingerPrint fingerPrint, bool force) { }

        public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force) { }


        public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force) { }


        public override List<FingerPrint> Capture(long code)
        {
            throw new NotImplementedException();
        }
    }
}
