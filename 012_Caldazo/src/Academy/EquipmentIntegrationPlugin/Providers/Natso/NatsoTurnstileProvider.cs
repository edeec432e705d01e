/*
 * Drives a serial-port turnstile with a framed byte protocol, where each request starts with the
 * header byte 77, continues with command and payload bytes, and ends with an XOR checksum and the
 * byte 3, while replies are read until the byte 88. Start runs a thread whose message loop is
 * built from a MessageHandler for this provider, and DoProcess moves the small State machine back
 * to Polling after SetState picks AccessGranted or AccessDenied. StatePolling asks the device for
 * an event, fetches and acknowledges its data, then either checks a card or keyboard code through
 * PersonAccessUtil or records a ratchet rotation. Both outcomes post actions to AllDevicesManager
 * and share the last ticket and action fields. The serial port, current state and stop flag are
 * shared by every step, so StateConnect must open the port first, and Stop raises the flag that
 * ends SendCommand retries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Text;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Caldazo.AccessControl;
using System.Collections;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.AccessControl.Actions;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Natso
{
    [Obfuscation(Exclude = true)]
    [TurnstileProvider("Catraca Natso")]
    public class NatsoTurnstileProvider : ITurnstileProvider
    {

        private string _providerName;
        private string _port;

        /// <summary>
        /// Set by Stop so anything waiting on it wakes during shutdown.
        /// </summary>
        private readonly AutoResetEvent _stateMachineEvent = new AutoResetEvent(false);
        private Thread _stateMachineThread;
        /// <summary>
        /// Checked by every SendCommand retry and read loop; once true, pending exchanges give up
        /// and return null.
        /// </summary>
        private bool _isStateMachineStopped;
        /// <summary>
        /// Both constructors start in SetDateTime; DoProcess turns that, AccessGranted and
        /// AccessDenied into Polling.
        /// </summary>
        private State _currentState;

        #region public properties
        public State CurrentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                _currentState = value;
            }
        }

        #endregion
        /// <summary>
        /// Stored, shown in the config form and serialized by ProviderData alongside the port and
        /// answer time.
        /// </summary>
        private int _accessTime = 5;
        /// <summary>
        /// Milliseconds used as the serial read and write timeout; SendCommand raises anything
        /// below 250 to 250 and writes it back here.
        /// </summary>
        private int _answerTime = 300;
        private string _welcomeMessage;

        /// <summary>
        /// Matched against the operation digit of a polled event: readers 1 and 2 and the keyboard
        /// carry a code, and RotatingRatchet records a passage.
        /// </summary>
        public enum CqsOperation
        {
            CardReader1 = 1,
            CardReader2 = 2,
            RotatingRatchet = 3,
            Timeout = 4,
            Keyboard = 5
        }


        private SerialPort _serialPort = new SerialPort();
        /// <summary>
        /// Updated after each set-date-time frame is handed to SendCommand.
        /// </summary>
        private DateTime lastSetDateTime = DateTime.Now;

        private bool _hasSuccessfulSetDateTime;
        public enum State
        {
            Connect,
            Polling,
            AccessGranted,
            AccessDenied,
            SetDateTime

        }


        /// <summary>
        /// Only the provider name is kept from the arguments; the port comes from ProviderData or
        /// ShowConfigData.
        /// </summary>
        public NatsoTurnstileProvider(string providerName, int comPort)
        {
            Stopped = true;
            _providerName = providerName;
            _welcomeMessage = "Acesso Liberado";
            _currentState = State.SetDateTime;
            CommunicationSucess = false;

        }

        public NatsoTurnstileProvider()
        {
            Stopped = true;
            _welcomeMessage = "Acesso Liberado";
            _currentState = State.SetDateTime;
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

            Manager = manager;
        }

        /// <summary>
        /// The argument must be non-null even though only the stored manager is cleared.
        /// </summary>
        public void DettachManager(TurnstileManager manager)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");

            Manager = null;
        }

        public override void StateSendDefaultMessage()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds a 20-byte frame from the header, command 55, 16 text bytes, the checksum and 3.
        /// Text longer than 16 characters is cut, and shorter text is padded with zero bytes.
        /// </summary>
        public void StateAccessDenied()
        {

            try
            {                
                // texto (16 bytes) + bytes HEAD
                List<byte> bytList = new List<byte>();


                bytList.AddRange(_bytHead);

                // comando escrever mensagem
                bytList.Add(55);
                
                byte[] sendData = new byte[16];

                string text = "Acesso Negado";                
                for (int i = 0; i < sendData.Length && i < text.Length; i++)
                    sendData[i] = (byte)text[i];

                bytList.AddRange(sendData);
                // The checksum covers the header, the command and all 16 text bytes, but not the
                // trailing 3.
                bytList.Add(CalcChecksum(bytList.ToArray()));
                // ETX
                bytList.Add(3);

                // The two-argument call resolves to the byte[] overload, so a reply of 19 or more
                // bytes ending in 88 counts as success.
                SendCommand(bytList.ToArray(), "Acesso Negado");

                // The one-second pause keeps the message up before the machine goes back to
                // Polling.
                Thread.Sleep(1000);
                _currentState = State.Polling;

            }
            catch
            {
                CommunicationSucess = false;
            }

        }

        /// <summary>
        /// A single header byte that starts every outgoing frame and marks the start of a reply in
        /// SendCommand.
        /// </summary>
        private byte[] _bytHead = { 77 };

        /// <summary>
        /// Sends a fixed seven-byte frame whose checksum is already built in; any exception is
        /// ignored, so a failure here leaves CommunicationSucess unchanged.
        /// </summary>
        public void StateAccessGranted()
        {

            try
            {                
                byte[] sendData =   { 77, 0x06, 0x01, 0x02, 0x01, 251, 88 };
                SendCommand(sendData, "Acesso Liberado");
            }
            catch { }

        }

        /// <summary>
        /// Returns true once the frame has been handed to SendCommand, whether or not a reply
        /// arrived, and false only if building or sending throws.
        /// </summary>
        public bool StateSetDateTime()
        {
            // Discards any pending input so stale bytes do not end up in this exchange's reply.
            ClearPort();

            try
            {
                // formato dos dados (todos os bytes devem ser convertidos para formato ASCII)
                // 1 byte cabecalho + 1 comando + 14 bytes com o dia/mes/ano/hora/minutos/segundos
                List<byte> bytList = new List<byte>();
                bytList.AddRange(_bytHead);
                bytList.Add(57);

                // data/hora atual
                DateTime datHoraAtual = DateTime.Now;
                // Each value becomes two ASCII digits by adding 48 to the tens and the units; for
                // example, day 7 gives 7/10F = 0.7, truncated to 0, then 48 and 55 ('0' and '7').
                bytList.Add((byte)(((int)(datHoraAtual.Day / 10F) + 48)));
                bytList.Add((byte)(((int)(datHoraAtual.Day % 10) + 48)));
                bytList.Add((byte)(((int)(datHoraAtual.Month / 10F) + 48)));                
                bytList.Add((byte)(((int)(datHoraAtual.Month % 10) + 48)));
                bytList.Add((byte)(50));
                bytList.Add((byte)(48));
                bytList.Add((byte)(((int)((datHoraAtual.Year - 2000) / 10F) + 48)));
                bytList.Add((byte)(((int)((datHoraAtual.Year - 2000) % 10) + 48)));
                bytList.Add((byte)(((int)(datHoraAtual.Hour / 10F) + 48)));
                bytList.Add((byte)(((int)(datHoraAtual.Hour % 10) + 48)));
                bytList.Add((byte)(((int)(datHoraAtual.Minute / 10F) + 48)));
                bytList.Add((byte)(((int)(datHoraAtual.Minute % 10) + 48)));
                bytList.Add((byte)(((int)(datHoraAtual.Second / 10F) + 48)));
                bytList.Add((byte)(((int)(datHoraAtual.Second % 10) + 48)));
                // The checksum is taken over the header, command 57 and the 14 digit bytes.
                bytList.Add(CalcChecksum(bytList.ToArray()));

                // ETX
                bytList.Add((byte)(3));

                SendCommand(bytList.ToArray(), "Enviar Data");

                lastSetDateTime = DateTime.Now;
                return true;

            }
            catch
            {
                CommunicationSucess = false;
            }

            return false;
        }

        /// <summary>
        /// Only records the chosen state; the frame itself is sent later by DoProcess, and only for
        /// AccessGranted.
        /// </summary>
        public override void SetState(TurnstileSituation situation,
                                   EnumAccessError errorMessage,
                                   Hashtable specialFields)
        {
            if (situation == TurnstileSituation.Granted)
            {
                _currentState = State.AccessGranted;
            }
            else
            {
                _currentState = State.AccessDenied;
                // The text is only kept in a field; StateAccessDenied always sends its own fixed
                // text.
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
            // The thread is named after the provider, which is null when the parameterless
            // constructor was used.
            _stateMachineThread = new Thread(StateMachine) { Name = _providerName };
            _stateMachineThread.Start();

        }

        /// <summary>
        /// Raising the stop flag before closing the port makes any SendCommand in progress fall out
        /// of its loops instead of retrying.
        /// </summary>
        public override void Stop()
        {
            _isStateMachineStopped = true;
            _stateMachineEvent.Set();
            StateDisconnect();

            if (_stateMachineThread != null)
            {
                // The state machine thread gets one second to end by itself before it is aborted.
                if (!_stateMachineThread.Join(TimeSpan.FromSeconds(1)))
                    _stateMachineThread.Abort();
            }

            Stopped = true;
        }

        /// <summary>
        /// Runs a Windows Forms message loop on the state machine thread until that loop is exited.
        /// </summary>
        private void StateMachine()
        {
            Application.Run(new MessageHandler(this));
        }

        /// <summary>
        /// Opens the port at 19200 baud with 200 ms timeouts; any exception, including an unset
        /// port name, returns false.
        /// </summary>
        public bool StateConnect()
        {
            
            try
            {
                // An already open port is reused without applying the settings again.
                if (_serialPort.IsOpen) return true;

                _serialPort.PortName = _port;
                _serialPort.BaudRate = 19200;
                _serialPort.ReadTimeout = 200;
                _serialPort.WriteTimeout = 200;
                _serialPort.Open();
                if (_serialPort.IsOpen) return true;
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Returns true when the port ends up closed; the force argument does not change the
        /// behaviour.
        /// </summary>
        public bool StateDisconnect(bool force=false)
        {
            if (!_serialPort.IsOpen)
                return true;

            _serialPort.Close();
            return (!_serialPort.IsOpen);
        }

        /// <summary>
        /// Runs one poll as a three-step exchange: ask for events, request the event data, then
        /// confirm receipt. The decoded event then triggers an access check or a passage record,
        /// and a missing reply at any step simply ends the poll.
        /// </summary>
        public void StatePolling()
        {
            try
            {
                List<byte> bytList = new List<byte>();
                bytList.AddRange(_bytHead);
                // The two command bytes are followed by the 10 date-time digits, making a 15-byte
                // frame; with the two-argument overload, the reply must have at least 14 bytes.
                bytList.AddRange(new byte[] { 50, 32 });
                bytList.AddRange(MakeDateTime());
                bytList.Add(CalcChecksum(bytList.ToArray()));
                // ETX
                bytList.Add(3);

                byte[] answer = SendCommand(bytList.ToArray(), "Polling");
                if (answer == null)
                    return;

                // Only a reply whose fourth byte is 49 carries an event to fetch; anything else
                // ends this poll.
                if (answer.ElementAt(3) != 49)
                    return;

                // The reply is reused as the next request: the payload becomes spaces (32), the
                // command byte becomes 51, and the checksum is recomputed over everything before
                // it.
                for (int i = 3; i < answer.Length - 2; i++)
                    answer[i] = 32;

                answer[2] = 51;
                answer[answer.Length - 2] = CalcChecksum(answer.Take(answer.Length - 2).ToArray());

                // The data reply must be at least as long as the request that asked for it.
                answer = SendCommand(answer, answer.Length, "Solicitar dados", 20);
                if (answer == null)
                    return;

                // The card data is the reply minus the first three bytes and the trailing checksum
                // and 88.
                byte[] cardData = answer.Skip(3).ToArray();
                cardData = cardData.Take(cardData.Count() - 2).ToArray();

                // The confirmation frame is header, 73, 49, checksum, 3; for example, 77^73^49 =
                // 53, then 53^3^1 = 55.
                List<byte> confirmData = new List<byte>(_bytHead) { 73, 49 };
                confirmData.Add(CalcChecksum(confirmData.ToArray()));
                // ETX
                confirmData.Add(3);

                // This call goes through the object overload, so the reply must be at least five
                // bytes long and the first wait is 50 ms.
                if (SendCommand(confirmData.ToArray(), "Confirmar Recebimento", 50) == null)
                    return;

                try
                {
                    // Decoding errors are swallowed by the inner catch, so a malformed event only
                    // skips this poll and does not mark communication as failed.
                    Dictionary<string, string> dados = DataFromArray(cardData.ToArray());
                    if (dados["OPERATION"] == null)
                        return;

                    int operation = Convert.ToInt32(dados["OPERATION"]);
                    switch ((CqsOperation)operation)
                    {
                        case CqsOperation.CardReader1:
                        case CqsOperation.CardReader2:
                        case CqsOperation.Keyboard:
                            // The hex digits are parsed as a decimal number, so leading zeros are
                            // dropped ("000001234567" becomes "1234567"), and a code containing A
                            // to F throws and is dropped by the inner catch.
                            string code = Convert.ToInt64(dados["CODE"]).ToString();
                            AccessRequest(code);
                            break;
                        case CqsOperation.RotatingRatchet:
                            // A rotation is always recorded with direction 1.
                            Transpassed(1);
                            break;
                    }
                }
                catch (Exception)
                {
                }
            }
            catch
            {
                CommunicationSucess = false;
            }
        }

        #region internal objects

        /// <summary>
        /// Runs one step of the state machine: it assumes success, performs the current state's
        /// work, and returns whether that work kept the flag true.
        /// </summary>
        internal bool DoProcess()
        {
            CommunicationSucess = true;
            switch (_currentState)
            {
                case State.Polling:
                    Thread.Sleep(100);
                    break;
                case State.AccessGranted:
                    StateAccessGranted();
                    CurrentState = State.Polling;
                    break;
                case State.AccessDenied:
                    CurrentState = State.Polling;
                    break;
                // The set-date-time frame is not sent from here; this state only hands over to
                // polling.
                case State.SetDateTime:
                    CurrentState = State.Polling;
                    break;
            }
            return CommunicationSucess;
        }


        /// <summary>
        /// Accepts a reply one byte shorter than the request and waits 20 ms before the first read.
        /// </summary>
        private byte[] SendCommand(byte[] inBuffer, string commandName = "Nenhum")
        {
            return SendCommand(inBuffer, inBuffer.Length - 1, commandName,20);
        }
        

        /// <summary>
        /// Expects a reply at least as long as the request.
        /// </summary>
        private object SendCommand(byte[] inBuffer, string commandName = "Nenhum", int waitAnswer = 20)
        {
            return SendCommand(inBuffer, inBuffer.Length, commandName, waitAnswer);
        }
        /// <summary>
        /// Writes the frame, waits, and then reads a reply that begins at the header byte. It makes
        /// up to five tries, fewer if the stop flag is raised, and returns the bytes from the
        /// header through 88, or null if every try fails.
        /// </summary>
        private byte[] SendCommand(byte[] inBuffer, int minLength, string commandName = "Nenhum", int waitAnswer = 20)
        {
            List<byte> arrData = new List<byte>();
            bool success = false;
            int tent = 0;

            while (!success && tent < 5 && !_isStateMachineStopped)
            {
                try
                {
                    arrData = new List<byte>();
                    int numberOfHeaderBytesFound = 0;

                    byte cbyte;
                    

                    // tempo para resposta (mínimo 250 mseg)
                    if (_answerTime < 250)
                        _answerTime = 250;

                    _serialPort.DiscardInBuffer();
                    _serialPort.DiscardOutBuffer();

                    // Timeouts are reapplied on each try because StateConnect set them to 200 ms.
                    _serialPort.ReadTimeout = _answerTime;
                    _serialPort.WriteTimeout = _answerTime;

                    // envia dados
                    _serialPort.Write(inBuffer,0,inBuffer.Length);

                    // The wait grows by a fifth per try; with waitAnswer 20, tries 0 to 4 wait 20,
                    // 24, 28, 32 and 36 ms.
                    Thread.Sleep((int)(waitAnswer * (1 + (tent * 1F / 5F))));

                    // Reading goes on until byte 88 arrives at or after minLength bytes; a read
                    // timeout before that counts the try as failed.
                    while (!_isStateMachineStopped) //Lê 6 caracteres no minimo conforme documentacao
                    {
                        cbyte = (byte)_serialPort.ReadByte();

                        // Once the header has been seen, every byte is kept, so the returned array
                        // starts with 77.
                        if (numberOfHeaderBytesFound > 0)
                        {
                            arrData.Add(cbyte);
                            if (cbyte == 88 && arrData.Count >= minLength)
                            {
                                success = true;
                                break;
                            }
                        }
                        else
                        {
                            // Bytes before the header are dropped, so noise ahead of a reply is
                            // skipped.
                            if (numberOfHeaderBytesFound == 0 && cbyte == _bytHead[0])
                            {
                                numberOfHeaderBytesFound++;
                                arrData.AddRange(_bytHead);
                            }
                            else
                            {
                                numberOfHeaderBytesFound = 0;
                            }
                        }
                    }                    
                }
                catch (Exception)
                {
                }
                // A read timeout throws out of the inner loop and is counted here as a failed try.
                tent++;

                if (success)
                    break;            
            }

            if (success)
                return arrData.ToArray();

            return null;
        }

        /// <summary>
        /// Compares the second-to-last byte with the checksum of everything before it, which
        /// matches the layout of the frames built here.
        /// </summary>
        private bool VerifyCheckSum(byte[] bytBuffer)
        {
            return (CalcChecksum(bytBuffer.Take(bytBuffer.Length - 2).ToArray()) == bytBuffer.ElementAt<byte>(bytBuffer.Length - 2));
        }

        /// <summary>
        /// Produces 10 ASCII digits for day, month, two-digit year, hour and minute, without
        /// seconds; for example, 3 March 2024 at 09:05 gives "0303240905".
        /// </summary>
        private IEnumerable<byte> MakeDateTime()
        {
            List<byte> bytes = new List<byte>();
            DateTime now = DateTime.Now;
            bytes.Add((byte)(((int)(now.Day / 10F) + 48)));
            bytes.Add((byte)(((int)(now.Day % 10) + 48)));
            bytes.Add((byte)(((int)(now.Month / 10F) + 48)));
            bytes.Add((byte)(((int)(now.Month % 10) + 48)));
            bytes.Add((byte)(((int)((now.Year - 2000) / 10F) + 48)));
            bytes.Add((byte)(((int)((now.Year - 2000) % 10) + 48)));
            bytes.Add((byte)(((int)(now.Hour / 10F) + 48)));
            bytes.Add((byte)(((int)(now.Hour % 10) + 48)));
            bytes.Add((byte)(((int)(now.Minute / 10F) + 48)));
            bytes.Add((byte)(((int)(now.Minute % 10) + 48)));

            return bytes.ToArray();
        }

        /// <summary>
        /// Expects at least eight bytes; a shorter array throws IndexOutOfRangeException, which
        /// StatePolling's inner catch absorbs.
        /// </summary>
        private Dictionary<string, string> DataFromArray(byte[] data)
        {
            Dictionary<string, string> dados = new Dictionary<string, string>();
            StringBuilder sb = new StringBuilder();
            // Operation and complement are the raw bytes as characters, so an operation byte of 49
            // gives "1", which maps to CardReader1.
            dados.Add("OPERATION", Convert.ToChar(data[0]).ToString());
            dados.Add("COMPLEMENT", Convert.ToChar(data[1]).ToString());
            for (int i = 2; i <= 7; i++)
            {
                // Byte 127 is written as "03" and not as its hex value.
                if (data[i] == 127)
                {
                    sb.Append("03");
                }
                else
                {
                    // Each code byte becomes two uppercase hex digits, so six bytes always give a
                    // 12-character code.
                    sb.Append(Convert.ToInt32(data[i]).ToString("X2"));
                }
            }
            string cardCode = sb.ToString();
            dados.Add("CODE", cardCode);

            return dados;
        }

        #endregion

        /// <summary>
        /// Marks the last ticket as passed and then zeroes it, so a later rotation cannot mark the
        /// same ticket twice.
        /// </summary>
        private void Transpassed(short direction)
        {
            if (_lastTicket>0)
            {                
                PersonAccessUtil.SetTranspassed(_lastTicket, direction);
                _lastTicket = 0;
            }

            // _lastAction is never cleared, so each rotation posts another TranspassedAction
            // copied from the same access.
            if (_lastAction!=null)
            {
                //dispara evento de transpasse
                var act = new TranspassedAction()
                              {
                                  PersonId = _lastAction.PersonId,
                                  AccessTicketId = _lastAction.AccessTicketId,
                                  Situation = _lastAction.Situation,
                                  ProviderId = _lastAction.ProviderId,
                                  ProviderName = _lastAction.ProviderName,
                                  Direction = direction

                              };

                AllDevicesManager.Instance.AddAction(act);
            }
        }

        private TurnstileAction _lastAction;
        private long _lastTicket;
        private string _tempAccessDeniedMessage;


        #region Overrides of TurnstileProvider

        public bool CommunicationSucess { get; set; }
        public bool Aborted { get; set; }

        /// <summary>
        /// The device gets its granted or denied frame before any ticket is written; a ticket and a
        /// HashAction follow only when the lookup yields a positive person id.
        /// </summary>
        private void AccessRequest (string code)
        {
            long personId;
            EnumPersonType personType;
            long productId;
            EnumAccessError errorMessage;

            TurnstileSituation result = TurnstileSituation.Granted;

            if (PersonAccessUtil.CodeCanAccess(code, out personId, out personType, out errorMessage, out productId, null, true))
            {
                StateAccessGranted();
            }
            else
            {
                result = TurnstileSituation.Denied;
                StateAccessDenied();                
            }

            if (personId > 0)
            {
                // The ticket id is kept so the next ratchet rotation can be tied to this access.
                _lastTicket = PersonAccessUtil.CreateAccessTicket(personId, personType, DateTime.Now, (int)result, ProviderName, ProviderId, errorMessage, productId);

                // dispara evento de acesso
                HashAction action = new HashAction()
                {
                    PersonId = personId,
                    AccessTicketId = _lastTicket,
                    Situation = result,
                    ProviderId = ProviderId,
                    ProviderName = ProviderName,
                    MessageError = errorMessage,
                    ProductId = productId

                };

                _lastAction = action;
                AllDevicesManager.Instance.AddAction(action);
            
            }
        }

        /// <summary>
        /// Reads and discards whatever is waiting on the port; errors such as a closed port are
        /// ignored.
        /// </summary>
        internal void ClearPort()
        {
            try
            {
                _serialPort.ReadExisting();
            }
            catch
            { }
        }


        /// <summary>
        /// The value is serialized as "answerTime;accessTime;port", for example "300;5;COM3".
        /// </summary>
        public override string ProviderData
        {
            get { return string.Format("{0};{1};{2}", _answerTime, _accessTime, _port); }

            set
            {
                try
                {
                    // Fields are assigned in order and a parse failure stops the rest, so
                    // "400;x;COM4" sets the answer time to 400 and keeps the old access time and
                    // port.
                    string[] str = value.Split(new char[] { ';' });
                    _answerTime = Convert.ToInt32(str[0]);
                    _accessTime = Convert.ToInt32(str[1]);
                    _port = str[2];
                }
                catch
                { }

            }
        }

        /// <summary>
        /// Mostra um form de configuração propria para o dispositivo
        /// </summary>
        public override DialogResult ShowConfigData()
        {
            // Current values go into the form, and they are copied back only when the dialog
            // returns OK.
            ConfigForm frm = new ConfigForm();

            frm.Port = _port;
            frm.AnswerTime = _answerTime;
            frm.AccessTime = _accessTime;

            if (frm.ShowDialog() == DialogResult.OK)
            {
                _port = frm.Port;
                _answerTime = frm.AnswerTime;
                _accessTime = frm.AccessTime;

                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        public override void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {

        }
        public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {

        }
        public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {

        }

        public override List<FingerPrint> Capture(long code)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// XORs every byte, then XORs with 0x03 and 0x01; for example, 77^73^49 = 53, and 53^3^1 =
        /// 55. An empty buffer makes Aggregate throw.
        /// </summary>
        private static byte CalcChecksum(byte[] buffer)
        {
            return (byte)((byte)(buffer.Aggregate((a, b) => (byte)(a ^ b)) ^ 0x03) ^ 0x01);
        }

        #endregion
    }
}
