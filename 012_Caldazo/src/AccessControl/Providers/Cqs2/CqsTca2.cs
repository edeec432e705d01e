/*
 * Drives a serial-port turnstile controller through a small state machine: it opens the port,
 * keeps the device clock in step, polls for card, keypad and passage events, and answers each card
 * with a granted or denied frame. Every frame starts with the two-byte header, carries a command
 * byte and a payload, and ends with an XOR checksum and 0x03. SendCommand writes a frame and reads
 * back one verified reply, and the State* methods build on it. DoProcess picks the step from
 * _currentState. Granted or denied results are recorded as access tickets and actions, and a later
 * passage event completes the last ticket.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.AccessControlPlugin.Providers.Cqs2;
using Caldazo.AccessControl.Actions;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;



namespace Caldazo.AccessControl.Providers.Cqs2
{
    /// <summary>
    /// Turnstile provider for the controller, registered under the name given in the attribute. It
    /// shares _currentState between SetState, which requests a reply, and DoProcess, which performs
    /// it.
    /// </summary>
    [Obfuscation(Exclude = true)]
    [TurnstileProvider("CqsTca2")]
    public class CqsTca2 : ITurnstileProvider
    {
      
       
        public enum State {
            Connect,
            Polling,
            AccessGranted,
            AccessDenied,
            SetDateTime,
        }
        /// <summary>
        /// These values match the operation numbers that StatePolling switches on after parsing a
        /// device event.
        /// </summary>
        public enum CqsOperation
        {
            CardReader1 = 0x1,
            CardReader2 = 0x2,
            RotatingRatchet = 0x3,
            Timeout = 0x4,
            Keyboard = 0x5
        }
        private string _providerName;
        private string _port;
        private Thread _stateMachineThread;
        private bool _isStateMachineStopped;
        /// <summary>
        /// Set by Stop alongside _isStateMachineStopped.
        /// </summary>
        private readonly AutoResetEvent _stateMachineEvent = new AutoResetEvent(false);
        private State _currentState;

        private bool _hasSuccessfulSetDateTime = false;

        /// <summary>
        /// Seconds value sent as one ASCII digit in the granted frame, so it gives a plain digit
        /// only for 0 to 9. It is set from ProviderData or the config form.
        /// </summary>
        private int _accessTime = 5;

        private string _accessAcceptdMessage = "Acesso Liberado";

        private string _accessDeniedMessage = "Acesso Negado";

        /// <summary>
        /// Serial read and write timeout in milliseconds. SendCommand raises anything below 250 to
        /// 250 before each attempt.
        /// </summary>
        private int _answerTime = 300;

        private SerialPort _serialPort = new SerialPort();
        private DateTime lastSetDateTime = DateTime.Now;
        private char _dados;
        /// <summary>
        /// Header that opens every outgoing frame. SendCommand also looks for it in the reply
        /// stream to find where a reply starts.
        /// </summary>
        private byte[] _bytHead = {0x02, 0x0A };

        /// <summary>
        /// The last granted or denied action and its ticket, kept so a following passage event can
        /// be tied to the same person.
        /// </summary>
        private TurnstileAction _lastAction;
        private long _lastTicket;
        private Hashtable _specialFields;

        /// <summary>
        /// Both constructors start in SetDateTime, so the first processing step syncs the device
        /// clock before any polling.
        /// </summary>
        public CqsTca2()
        {
            Stopped = true;
            _currentState = State.SetDateTime;
            CommunicationSucess = false;
        }

        public CqsTca2(string providerName, int comPort)
        {
            Stopped = true;
            _providerName = providerName;
            _currentState = State.SetDateTime;
            CommunicationSucess = false;
        }

        public bool IsStateMachineStopped
        {
            get { return _isStateMachineStopped; }
        }
        public State CurrentState
        {
            get { return _currentState; }
            set { _currentState = value; }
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

  
   
        public override void AttachManager(TurnstileManager manager)
        {
            if (manager == null) {
                throw new ArgumentNullException("manager");
            }

            Manager = manager;
        }
       
        public void DettachManager(TurnstileManager manager)
        {
            if (manager == null) {
                throw new ArgumentNullException("manager");
            }

            Manager = null;
        }


        /// <summary>
        /// Sends the denied frame: header, command 0x37, a 16-byte zero-padded message, checksum
        /// and terminator. Characters past 16 are dropped, and each char is cast to byte, which
        /// keeps only its low 8 bits. It waits one second before returning to Polling. Any
        /// exception marks the step as a failed communication.
        /// </summary>
        public void StateAccessDenied()
        {
            try
            {

                var bytCode = new List<byte>();
                bytCode.AddRange(_bytHead);
                bytCode.Add(0x37);
                var message = new byte[16];
                var strMessage = FormatMessage( this._accessDeniedMessage, _specialFields);
                for (int x = 0; x < message.Length && x < strMessage.Length; x++)
                {
                    message[x] = (byte)strMessage[x];
                }
                bytCode.AddRange(message);
                bytCode.Add(CalcChecksum(bytCode.ToArray()));
                bytCode.Add(0x03);

                this.SendCommand(bytCode.ToArray(), "Acesso Negado");

                Thread.Sleep(1000);

                this._currentState = State.Polling;
            }
            catch
            {
                this.CommunicationSucess = false;
            }
        }

        /// <summary>
        /// Sends the granted frame: header, command 0x34, two ASCII digits, the 16-byte message,
        /// checksum and 0x03. With _accessTime at 5 the digits are 0x33 (from the fixed 3) and
        /// 0x35. Exceptions are swallowed, so this step never clears CommunicationSucess.
        /// </summary>
        public void StateAccessGranted()
        {
            try
            {
                var accessTime = 0x03;
                var bytCode = new List<byte>();
                bytCode.AddRange(_bytHead);
                bytCode.Add(0x34);
                bytCode.Add((byte)(accessTime | 0x30));
                bytCode.Add((byte)(this._accessTime | 0x30));
                var message = new byte[16];
                var strMessage = this.FormatMessage( this._accessAcceptdMessage, this._specialFields);
                for (int x = 0; x < message.Length && x < strMessage.Length; x++)
                {
                    message[x] = (byte)strMessage[x];
                }
                bytCode.AddRange(message);
                bytCode.Add(CalcChecksum(bytCode.ToArray()));
                bytCode.Add(0x03);

                this.SendCommand(bytCode.ToArray(), "Acesso Liberado");
            }
            catch { }
        }

        /// <summary>
        /// Sends command 0x39 with the date as ASCII digits DDMM, then 0x32 0x30 and the two low
        /// year digits, so a four-digit year is sent, then hhmmss. It returns true once the write
        /// path completes, whether or not a reply came back.
        /// </summary>
        public bool StateSetDateTime()
        {
            this.ClearPort();
            try
            {
                var code = new List<byte>();
                code.AddRange(this._bytHead);
                code.Add(0x39);

                var dtNow = DateTime.Now;
                // Each date field is sent as two ASCII digits, tens then units. The tens digit is
                // taken by integer division, so day 17 gives 1.
                code.Add((byte)((dtNow.Day / 10) + 0x30));
                code.Add((byte)((dtNow.Day % 10) + 0x30));
                code.Add((byte)((dtNow.Month / 10) + 0x30));
                code.Add((byte)((dtNow.Month % 10) + 0x30));
                // Fixed leading century digits. The two lines after them add the tens and units of
                // the year. For 2024 that is (24 / 10) = 2 and 2024 % 10 = 4, giving the digits 2,
                // 0, 2, 4.
                code.Add((byte)0x32);
                code.Add((byte)0x30);
                code.Add((byte)(((dtNow.Year - 2000) / 10) + 0x30));
                code.Add((byte)((dtNow.Year % 10) + 0x30));
                code.Add((byte)((dtNow.Hour / 10) + 0x30));
                code.Add((byte)((dtNow.Hour % 10) + 0x30));
                code.Add((byte)((dtNow.Minute / 10) + 0x30));
                code.Add((byte)((dtNow.Minute % 10) + 0x30));
                code.Add((byte)((dtNow.Second / 10) + 0x30));
                code.Add((byte)((dtNow.Second % 10) + 0x30));
                code.Add(CalcChecksum(code.ToArray()));
                code.Add(0x03);

                SendCommand(code.ToArray(), "Enviar Data");
                this.lastSetDateTime = DateTime.Now;
                return true;
            }
            catch
            {
                this.CommunicationSucess = false;
            }
            return false;
        }

        /// <summary>
        /// Only records what the device should show next. Any situation other than Granted selects
        /// the denied state. The special fields are kept for FormatMessage when the frame is built.
        /// </summary>
        public override void SetState(TurnstileSituation situation, EnumAccessError errorMessage,
            Hashtable specialFields)
        {
            _specialFields = specialFields;
           
            if (situation == TurnstileSituation.Granted)
            {
                _currentState = State.AccessGranted;
            }
            else
            {
                _currentState = State.AccessDenied;
            }
        }

     
       

        /// <summary>
        /// Runs the provider on its own thread, which hosts a Windows Forms message loop around
        /// CqsTcaMessageHandler2.
        /// </summary>
        [STAThread]
        public override void Start()
        {
            Stopped = false;
            _isStateMachineStopped = false;
            _stateMachineThread = new Thread(StateMachine) { Name = _providerName };
            _stateMachineThread.Start();
        }


        /// <summary>
        /// The stop flag is set first so that SendCommand stops retrying. The port is then closed,
        /// which makes any blocked read fail. If the thread has not ended within one second, it is
        /// aborted.
        /// </summary>
        public override void Stop()
        {
            _isStateMachineStopped = true;
            _stateMachineEvent.Set();
            StateDisconnect();
            if (_stateMachineThread != null && !_stateMachineThread.Join(TimeSpan.FromSeconds(1)))
            {
                _stateMachineThread.Abort();
            }
            Stopped = true;
        }

        private void StateMachine()
        {
            Application.Run(new CqsTcaMessageHandler2(this));
        }

        /// <summary>
        /// Opens the port named by _port at 19200 baud with 200 ms timeouts. An already open port
        /// counts as success. Any exception, such as a missing port name, gives false.
        /// </summary>
        public bool StateConnect()
        {
            try
            {
                if (_serialPort.IsOpen) {
                    return true;
                }

                _serialPort.PortName = _port;
                _serialPort.BaudRate = 19200;
                _serialPort.ReadTimeout = 200;
                _serialPort.WriteTimeout = 200;
                _serialPort.Open();

                if (_serialPort.IsOpen) {
                    return true;
                }
            }
            catch { }
            return false;
        }

        public bool StateDisconnect(bool force = false)
        {
            if (!_serialPort.IsOpen)
            {
                return true;
            }

            _serialPort.Close();
            return !_serialPort.IsOpen;
        }

        /// <summary>
        /// One poll cycle. It sends command 0x32 0x20 with the current date and time, and continues
        /// only if reply byte 3 is 0x31. It then sends the reply back as a data request,
        /// acknowledges, and acts on the parsed event.
        /// </summary>
        public void StatePolling()
        {
            try
            {
                var bytCode = new List<byte>();
                bytCode.AddRange(_bytHead);
                bytCode.AddRange(new byte[] { 0x32, 0x20 });
                bytCode.AddRange(this.MakeDateTime());

                bytCode.Add(CalcChecksum(bytCode.ToArray()));
                bytCode.Add(0x03);

                var returnCode = this.SendCommand(bytCode.ToArray(), "Polling");

                if (returnCode == null)
                {
                    return;
                }

                if (returnCode.ElementAt(3) != 0x31)
                {
                    return;
                }

                // The reply is reused as the request frame. Its payload bytes become spaces, byte
                // 2 becomes 0x33, and the checksum is recomputed over everything before it, while
                // the header and 0x03 are kept. Passing its own length as minLength makes any 0x03
                // inside the answer's payload, before that length, not end the read.
                for (int i = 3; i < returnCode.Length - 2; i++)
                {
                    returnCode[i] = 0x20;
                }

                returnCode[2] = 0x33;
                returnCode[returnCode.Length - 2] = CalcChecksum(returnCode.Take(returnCode.Length - 2).ToArray());

                returnCode = this.SendCommand(returnCode, returnCode.Length, "Solicitar dados");



                if (returnCode == null)
                {
                    return;
                }



                // Strips the header and command byte at the front and the checksum and terminator
                // at the end, leaving only the event payload.
                byte[] data = returnCode.Skip(3).ToArray();
                data = data.Take(data.Count() - 2).ToArray();

                // Fixed acknowledgment frame. 0x72 is what CalcChecksum gives for the four bytes
                // before it: 0x02^0x0A^0x49^0x31 = 0x70, then ^0x03 = 0x73, then ^0x01 = 0x72.
                var bytRet = new byte[6];
                bytRet[0] = this._bytHead[0];
                bytRet[1] = this._bytHead[1];

                bytRet[2] = 0x49;
                bytRet[3] = 0x31;
                bytRet[4] = 0x72;
                bytRet[5] = 0x03;


                this.SendCommand(bytRet, "Confirmar Recebimento");





                try
                {
                    // Parsing errors are swallowed here, for example a payload shorter than eight
                    // bytes or a code containing hex letters. In that case the event is dropped
                    // after it has already been acknowledged.
                    var package = DataFromArray(data.ToArray());

                    if (package["OPERATION"] == null)
                    {
                        return;
                    }

                    // OPERATION holds one character, so the ASCII byte '1' (0x31) parses to 1.
                    // Operations 1, 2 and 5 carry a code. Operation 3 is a passage, and any other
                    // value is ignored.
                    var operation = Convert.ToInt32(package["OPERATION"]);

                    switch (operation)
                    {
                        case 0x01:
                        case 0x02:
                        case 0x05:
                            // The hex text of the code is read as a decimal number, which drops
                            // leading zeros. For example, "001234567890" becomes "1234567890".
                            var code = Convert.ToInt64(package["CODE"]).ToString();
                            this.AccessRequest(code);
                            break;
                        case 0x03:
                            this.Transpassed(1);
                            break;
                    }

                }
                catch (System.Exception)
                {


                }
            }
            catch
            {
                this.CommunicationSucess = false;
            }
        }

        /// <summary>
        /// Completes the pending ticket with the given direction and clears it, so a second passage
        /// event does not update the same ticket. It then queues a passage action copied from the
        /// last access action.
        /// </summary>
        private void Transpassed(short direction)
        {
            if (this._lastTicket > 0)
            {
                PersonAccessUtil.SetTranspassed(_lastTicket, direction);

                this._lastTicket = 0;
            }


            if (this._lastAction != null)
            {
                
                TranspassedAction action = new TranspassedAction();
                action.PersonId = this._lastAction.PersonId;
                action.AccessTicketId = this._lastAction.AccessTicketId;
                action.Situation = this._lastAction.Situation ;
                action.ProviderId = this._lastAction.ProviderId;
                action.ProviderName = this._lastAction.ProviderName;
                action.Direction = direction;

                AllDevicesManager.Instance.AddAction(action);
            }


        }

        /// <summary>
        /// Removes line breaks and fills the $VENCIMENTO placeholder. With null fields the
        /// placeholder is removed. With fields that lack the VENCIMENTO key, the placeholder is
        /// left in the text.
        /// </summary>
        private string FormatMessage(string message, Hashtable specialFields)
        {
            message = message.Replace("\n", "").Replace("\r", "");

            if (specialFields == null)
            {
                message = message.Replace("$VENCIMENTO", "");
            }
            else
            {
                if (specialFields["VENCIMENTO"] != null)
                {
                    message = message.Replace("$VENCIMENTO", specialFields["VENCIMENTO"].ToString());
                }
            }
            return message;
        }

        /// <summary>
        /// Checks the code, sends the granted or denied frame at once, and then records a ticket
        /// and action when a person was identified. A denial is recorded with the Error situation.
        /// </summary>
        private void AccessRequest(string code)
        {
             long personId;
            EnumPersonType personType;
            long productId;
             EnumAccessError messageError;
            var newSituation = TurnstileSituation.Granted;
            _specialFields = new Hashtable();

            // A blank VENCIMENTO entry is only seeded when one of the messages uses the
            // placeholder, so FormatMessage replaces it rather than leaving it in place.
            if (_accessAcceptdMessage.IndexOf("$VENCIMENTO", StringComparison.Ordinal) >= 0 ||
                _accessDeniedMessage.IndexOf("$VENCIMENTO", StringComparison.Ordinal) >= 0)
            {
                _specialFields["VENCIMENTO"] = " ";
            }
            
            if (PersonAccessUtil.CodeCanAccess(code, out personId, out personType, out messageError, out productId, _specialFields))
            {
                StateAccessGranted();
            }
            else
            {
                newSituation = TurnstileSituation.Error;
                StateAccessDenied();
            }

            // Unknown codes give no positive person id, so no ticket or action is created. The
            // previous ticket and action stay pending.
            if (personId > 0)
            {
                this._lastTicket = PersonAccessUtil.CreateAccessTicket(personId, personType, DateTime.Now,
                    Convert.ToInt32(newSituation), this.ProviderName, this.ProviderId, messageError, productId);

                HashAction action = new HashAction();
                action.PersonId = personId;
                action.AccessTicketId = this._lastTicket;
                action.Situation = newSituation;
                action.ProviderId = this.ProviderId;
                action.ProviderName = this.ProviderName;
                action.MessageError = messageError;
                action.ProductId = productId;

                this._lastAction = action;
                AllDevicesManager.Instance.AddAction(action);
            }


        }


        /// <summary>
        /// Uses the frame's own length as the minimum reply length.
        /// </summary>
        private byte[] SendCommand(byte[] inBuffer, String commandName = "Nenhum"){
            return SendCommand(inBuffer, inBuffer.Length, commandName);
        }
        /// <summary>
        /// Writes the frame and reads back one reply frame, retrying up to five times. Returns the
        /// reply from header to terminator inclusive, or null when no terminated reply was read. A
        /// reply whose checksum fails is discarded and the command is sent again.
        /// </summary>
        private byte[] SendCommand(byte[] inBuffer, int minLength, String commandName = "Nenhum")
        {
            var outBuffer = new List<byte>();
            bool hasSucess = false;
            // Counts attempts. Timeouts, bad checksums and replies without a terminator all use up
            // one of the five attempts.
            int rStart = 0;
            var communicationError = 0;

            while (!hasSucess)
            {
                if (rStart >= 5) break;
                if (_isStateMachineStopped) break;
                try
                {
                    outBuffer = new List<byte>();
                    var step = 0;

                    if (_answerTime < 250)
                    {
                        _answerTime = 250;
                    }
                    _serialPort.ReadTimeout = _answerTime;
                    _serialPort.WriteTimeout = _answerTime;

                    _serialPort.Write(inBuffer, 0, inBuffer.Length);

                    Thread.Sleep(50);

                    // Byte-by-byte header search: step 0 waits for the first header byte, and step
                    // 1 needs the second one right after it, otherwise the search restarts. Bytes
                    // are then collected until 0x03 arrives at or past minLength. After 50
                    // collected bytes the attempt ends unfinished. A read timeout throws and also
                    // ends the attempt.
                    while (outBuffer.Count < 50)
                    {
                        var b = (byte)_serialPort.ReadByte();
                        if (step > 1)
                        {
                            outBuffer.Add(b);

                            if ((b == 0x3) && outBuffer.Count >= minLength)
                            {
                                hasSucess = true;
                                break;
                            }

                        }
                        else if (step == 0 && b == this._bytHead[0])
                        {
                            step++;
                        }
                        else if (step == 1 && b == this._bytHead[1])
                        {
                            step++;
                            outBuffer.AddRange(_bytHead);
                        }
                        else
                        {
                            step = 0;
                        }

                    }
                }
                catch (Exception)
                {
                    // ignored
                }

                rStart++;

                if (hasSucess)
                {
                    if (VerifyCheckSum(outBuffer.ToArray()))
                    {
                        break;
                    }
                    communicationError++;
                    hasSucess = false;
                }

            }



            return hasSucess ? outBuffer.ToArray() : null;
        }

        /// <summary>
        /// Compares the byte just before the terminator with the checksum of everything before it.
        /// </summary>
        private bool VerifyCheckSum(byte[] bytBuffer)
        {
            return (CalcChecksum(bytBuffer.Take(bytBuffer.Length - 2).ToArray()) == bytBuffer.ElementAt(bytBuffer.Length - 2));
        }

        /// <summary>
        /// Returns ten ASCII digits, DDMMYYhhmm, with a two-digit year and no seconds. The poll
        /// frame uses this format, while StateSetDateTime builds its own.
        /// </summary>
        private IEnumerable<byte> MakeDateTime()
        {
            var bytDateTime = new List<byte>();

            var dat = DateTime.Now;

            bytDateTime.Add((byte)((dat.Day / 10) + 0x30));
            bytDateTime.Add((byte)((dat.Day % 10) + 0x30));

            bytDateTime.Add((byte)((dat.Month / 10) + 0x30));
            bytDateTime.Add((byte)((dat.Month % 10) + 0x30));

            bytDateTime.Add((byte)(((dat.Year - 2000) / 10) + 0x30));
            bytDateTime.Add((byte)((dat.Year % 10) + 0x30));

            bytDateTime.Add((byte)((dat.Hour / 10) + 0x30));
            bytDateTime.Add((byte)((dat.Hour % 10) + 0x30));

            bytDateTime.Add((byte)((dat.Minute / 10) + 0x30));
            bytDateTime.Add((byte)((dat.Minute % 10) + 0x30));

            return bytDateTime.ToArray();

        }

        /// <summary>
        /// Maps the payload to OPERATION (byte 0 as a character), COMPLEMENT (byte 1) and CODE,
        /// which is bytes 2 to 7 as uppercase two-digit hex, twelve characters in all. A byte of
        /// 0x7F is written as "03" instead of "7F".
        /// </summary>
        private Dictionary<string, string> DataFromArray(byte[] data)
        {
            Dictionary<string, string> page = new Dictionary<string, string>();
            StringBuilder code = new StringBuilder();

            page.Add("OPERATION", Convert.ToChar(data[0]).ToString());
            page.Add("COMPLEMENT", Convert.ToChar(data[1]).ToString());

            for (var i = 2; i <= 7; i++)
            {
                if (data[i] == 0x7F)
                {
                    code.Append("03");
                    continue;
                }

                code.Append(Convert.ToInt32(data[i]).ToString("X2"));
            }

            var strCode = code.ToString();


            page.Add("CODE", strCode);

            return page;
        }

       

        public bool CommunicationSucess { get; set; }

        public bool Aborted { get; set; }

        /// <summary>
        /// Performs the step for the current state and reports whether it communicated. The flag is
        /// set to true first, and the state methods clear it when they catch an exception. After a
        /// granted or denied reply, the state always returns to Polling. SetDateTime is repeated
        /// until it succeeds.
        /// </summary>
        internal bool DoProcess()
        {
            CommunicationSucess = true;

            switch (_currentState)
            {
                case State.Polling:
                    // Uses the minutes component of the elapsed time, so the clock is resent once
                    // that component passes 3.
                    if ((DateTime.Now - this.lastSetDateTime).Minutes > 3)
                    {
                        this.StateSetDateTime();
                    }

                    this.StatePolling();
                    break;

                case State.AccessGranted:
                    this.StateAccessGranted();
                    CurrentState = State.Polling;
                    break;

                case State.AccessDenied:
                    this.StateAccessDenied();
                    CurrentState = State.Polling;
                    break;

                case State.SetDateTime:
                    if (StateSetDateTime())
                    {
                        CurrentState = State.Polling;
                    }

                    break;
            }

            return CommunicationSucess;
        }

        /// <summary>
        /// XORs all bytes together, then applies ^0x03 and ^0x01. For 02 0A 37: 0x02^0x0A = 0x08,
        /// ^0x37 = 0x3F, ^0x03 = 0x3C, ^0x01 = 0x3D. Aggregate throws on an empty buffer.
        /// </summary>
        private static byte CalcChecksum(IEnumerable<byte> buffer)
        {
            return (byte)((byte)(buffer.Aggregate((a, b) => (byte)(a ^ b)) ^ 0x03) ^ 0x01);
        }


        /// <summary>
        /// Discards any bytes already waiting on the port, so a stale reply is not read as the
        /// answer to the next command. Errors, such as a closed port, are ignored.
        /// </summary>
        internal void ClearPort()
        {
            try
            {
                _serialPort.ReadExisting();
            }
            catch { }
        }

        /// <summary>
        /// Stored as "answerTime;accessTime;port;grantedMessage;deniedMessage", for example
        /// "300;5;COM3;Acesso Liberado;Acesso Negado". The setter splits on ';' and assigns fields
        /// in order. If parsing fails part way, the fields already assigned keep their new values.
        /// </summary>
        public override string ProviderData
        {
            get
            {
                return string.Format("{0};{1};{2};{3};{4}", this._answerTime, this._accessTime, this._port,
                    this._accessAcceptdMessage, this._accessDeniedMessage);
            }
            set
            {
                try
                {
                    var values = value.Split(';');
                    this._answerTime = Convert.ToInt32(values[0]);
                    this._accessTime = Convert.ToInt32(values[1]);
                    this._port = values[2];
                    this._accessAcceptdMessage = values[3];
                    this._accessDeniedMessage = values[4];
                }
                catch { }
            }
        }

        /// <summary>
        /// Edits a copy of the settings in the config form and applies them only when the dialog
        /// returns OK.
        /// </summary>
        public override DialogResult ShowConfigData()
        {
            var form = new ConfigForm
            {
                Port = this._port,
                AnswerTime = this._answerTime,
                AccessTime = this._accessTime,
                MessageAccessGranted = this._accessAcceptdMessage,
                MessageAccessDenied = this._accessDeniedMessage
            };

            if (form.ShowDialog() == DialogResult.OK)
            {
                this._port = form.Port;
                this._answerTime = form.AnswerTime;
                this._accessTime = form.AccessTime;
                this._accessAcceptdMessage = form.MessageAccessGranted;
                this._accessDeniedMessage = form.MessageAccessDenied;

                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        public override void StateSendDefaultMessage()
        {
        }

        /// <summary>
        /// Fingerprints are not supported. Capture throws, and the load, remove and update methods
        /// do nothing.
        /// </summary>
        public override List<FingerPrint> Capture(long code)
        {
            throw new NotSupportedException();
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
    }
}
