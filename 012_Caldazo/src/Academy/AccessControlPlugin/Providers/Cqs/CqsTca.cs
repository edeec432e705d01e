/*
 * Drives a turnstile device on a serial port through static Tca calls, as a provider tagged with a
 * TurnstileProvider attribute. Start runs Application.Run with a CqsTcaMessageHandler on a new
 * thread. Each DoProcess pass opens communication, acts on _currentState, and closes communication
 * again in its finally block. In Polling it resyncs the device clock every three minutes and reads
 * a 16-byte buffer when data is flagged. Card or keyboard codes become an access check and ticket,
 * and a ratchet turn becomes a transpassed action. SetState and SetMessage queue a grant, denial
 * or display text that later passes carry out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Caldazo.AccessControl;
using Caldazo.AccessControl.Actions;
using Caldazo.AccessControl.Providers.Cqs;
using Caldazo.AccessControl.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.AccessControlPlugin.Providers.Cqs
{
    /// <summary>
    /// Provedor Cqs para TCA
    /// </summary>
    [Obfuscation(Exclude = true)]
    [TurnstileProvider("CqsTca")]
    public class CqsTca : ITurnstileProvider
    {
        /// <summary>
        /// Values match the OPERATION character that StatePolling converts with Convert.ToInt32:
        /// CardReader1 is 1 and the rest follow, so Keyboard is 5. Timeout (4) has no case there
        /// and is ignored.
        /// </summary>
        public enum CqsOperation
        {
            CardReader1 = 1,
            CardReader2,
            RotatingRatchet,
            Timeout,
            Keyboard,
        };

        /// <summary>
        /// Decides what the next DoProcess pass does. SetDateTime is the initial state and the
        /// fallback after any exception. AccessGranted and AccessDenied each last one pass and then
        /// return to Polling.
        /// </summary>
        public enum State
        {
            Connect,
            Polling,
            AccessGranted,
            AccessDenied,
            SetDateTime
        };

        #region Private fields
        private string _providerName;
        private int _comPort;
        private Thread _stateMachineThread;
        private bool _isStateMachineStopped = false;
        private State _currentState;
        private int _timeout;
        private string _welcomeMessage;
        private bool _hasSuccessfulSetDateTime = false;

        /// <summary>
        /// Holds the HashAction of the latest request that resolved a person; Transpassed copies
        /// its fields. Nothing in this class clears it, so every later ratchet turn reports it
        /// again.
        /// </summary>
        public TurnstileAction _lastAction;
        private readonly AutoResetEvent _stateMachineEvent = new AutoResetEvent(false);

        /// <summary>
        /// Text from SetMessage, shown on each polling pass until _timeOutMessage, which is ten
        /// seconds after the call.
        /// </summary>
        private string _displayMessage = String.Empty;
        private DateTime _timeOutMessage = DateTime.MinValue;
        /// <summary>
        /// Time of the last clock sync attempt; CleanDisplay sets it to MinValue so the next
        /// polling pass exceeds the three-minute gap and resyncs.
        /// </summary>
        private DateTime _lastSetDateTime = DateTime.Now;
        private string _defaultAccessDeniedMessage = "Acesso Negado";
        /// <summary>
        /// One-shot denial text from SetState, used by the next StateAccessDenied and then emptied.
        /// </summary>
        private string _tempAccessDeniedMessage = String.Empty;
        #endregion Private fields

        #region Constructors
        /// <summary>
        /// _comPort stays 0, so ProviderData reports COM1 until it is set. Starting in SetDateTime
        /// makes the first connected pass sync the clock before polling.
        /// </summary>
        public CqsTca()
        {
            Stopped = true;
            _timeout = 5;
            _welcomeMessage = "Acesso Liberado";
            _currentState = State.SetDateTime;
            CommunicationSucess = false;
        }

        /// <summary>
        /// comPort is zero-based: ProviderData adds one, so 2 is shown as COM3.
        /// </summary>
        public CqsTca(string providerName, int comPort)
        {
            Stopped = true;
            _providerName = providerName;
            _comPort = comPort;
            _timeout = 5;
            _welcomeMessage = "Acesso Liberado";
            _currentState = State.SetDateTime;
            CommunicationSucess = false;
        }
        #endregion Constructors

        #region Public properties
        public State CurrentState
        {
            get { return _currentState; }
            set { _currentState = value; }
        }

        public bool IsStateMachineStopped
        {
            get { return _isStateMachineStopped; }
        }

        public int ComPort
        {
            get { return _comPort; }
        }

        public bool HasSuccessfulSetDateTime
        {
            set { _hasSuccessfulSetDateTime = value; }
            get { return _hasSuccessfulSetDateTime; }
        }
        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Gets the state access granted.
        /// Informa o equipamento para liberar o acesso
        /// </summary>
        public void StateAccessGranted()
        {
            try
            {
                // Drops any pending extra message and forces a clock resync on the next polling
                // pass.
                CleanDisplay();

                // Passes _timeout (5 by default) and _welcomeMessage to Tca.AcionaSolenoide.
                // Exceptions are swallowed, so DoProcess still moves the state back to Polling.
                Tca.AcionaSolenoide(0, 3, _timeout, _welcomeMessage);
            }
            catch { }
        }

        /// <summary>
        /// Gets the state access denied.
        /// Informa o equipamento para negar o acesso
        /// </summary>
        public void StateAccessDenied()
        {
            try
            {
                CleanDisplay();

                // Uses the one-shot text from SetState when present, otherwise "Acesso Negado". It
                // is cleared right after, so the next denial falls back to the default.
                bool ret = Tca.AcessoNegado(0, _tempAccessDeniedMessage == string.Empty ? _defaultAccessDeniedMessage : _tempAccessDeniedMessage);
                _tempAccessDeniedMessage = String.Empty;

                // Holds the thread for one second only when the device call returned true.
                if (ret)
                    Thread.Sleep(1000);
            }
            catch { }
        }

        /// <summary>
        /// Runs after each StatePolling. While a message is pending it is resent every pass, with a
        /// 100 ms pause on success. Once the deadline passes, the message is cleared and the clock
        /// is resynced at once. For example, SetMessage at 12:00:00 keeps the text up until the
        /// first pass after 12:00:10.
        /// </summary>
        public void VerifyDisplayExtraMessage()
        {
            try
            {
                if (_displayMessage != string.Empty)
                {
                    if (Tca.MostraMensagem(0, _displayMessage))
                        Thread.Sleep(100);

                    if (DateTime.Now > _timeOutMessage)
                    {
                        CleanDisplay();
                        StateSetDateTime();
                    }
                }
            }
            catch { }
        }

        private void CleanDisplay()
        {
            _displayMessage = String.Empty;
            _lastSetDateTime = DateTime.MinValue; //Irá resincronizar a data e hora próximo ao polling
        }

        /// <summary>
        /// Gets the state set date time.
        /// Informa o equipamento sobre a manutenção do sincronismo de hora
        /// </summary>
        public bool StateSetDateTime()
        {
            // Sends the current local day, month, year, hour, minute and second. _lastSetDateTime
            // is updated on success and on failure, so a failing device is retried from Polling
            // only after three more minutes. A false return keeps DoProcess in SetDateTime.
            DateTime now = DateTime.Now;

            try
            {
                Tca.AcertaDataHora(0, now.Day, now.Month, now.Year, now.Hour, now.Minute, now.Second);
                _lastSetDateTime = DateTime.Now;
                return true;
            }
            catch { }

            _lastSetDateTime = DateTime.Now;
            return false;

        }

        /// <summary>
        /// Sets the situation.
        /// </summary>
        /// <param name="situation">New situation in turnstile</param>
        public override void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
        {
            //Está no estado de Access_Granted a lista de estado dos providers, liberar acesso
            if (situation == TurnstileSituation.Granted)
            {
                // Returns early, so a grant leaves _tempAccessDeniedMessage untouched.
                _currentState = State.AccessGranted;
                return;
            }

            //Se não está no estado access_granted a lista de estado dos providers, negar acesso
            _currentState = State.AccessDenied;

            // Only NotIdentified gets its own text; every other error uses the default denial
            // message.
            if (errorMessage == EnumAccessError.NotIdentified)
                _tempAccessDeniedMessage = "Nao identificado";
        }

        /// <summary>
        /// Sets message to display
        /// </summary>
        /// <param name="message">New message in turnstile display</param>
        public override void SetMessage(string message)
        {
            // Each call restarts the ten-second window and replaces any earlier text.
            _timeOutMessage = DateTime.Now.AddSeconds(10);
            _displayMessage = message;
        }

        /// <summary>
        /// Starts the state machine in parallel thread.
        /// </summary>
        [STAThread]
        public override void Start()
        {
            // Creates a new thread named after the provider on every call. Stop relies on
            // _stateMachineThread, so Start must have run first.
            Stopped = false;
            _isStateMachineStopped = false;

            _stateMachineThread = new Thread(StateMachine)
            {
                Name = _providerName
            };
            _stateMachineThread.Start();
        }

        public override void Stop()
        {
            _isStateMachineStopped = true;
            _stateMachineEvent.Set();

            // Closes communication before waiting for the thread. The thread gets up to one second
            // to finish and is then aborted.
            StateDisconnect();

            if (_stateMachineThread.Join(TimeSpan.FromSeconds(1)) == false)
            {
                _stateMachineThread.Abort();
            }

            Stopped = true;
        }
        #endregion Public methods

        #region Private methods
        /// <summary>
        /// Gets the state disconnected.
        /// Desconfigura o equipamento.
        /// </summary>
        public bool StateDisconnect(bool force = false)
        {
            // Returns the result of Tca.EncerraComunicacao, or false if it throws.
            try
            {
                return Tca.EncerraComunicacao();
            }
            catch
            {
            }

            return false;

        }
        /// <summary>
        /// Starts the message handling.
        /// </summary>
        private void StateMachine()
        {
            // Blocks this thread in a message loop for the handler until that loop ends.
            Application.Run(new CqsTcaMessageHandler(this));
        }

        /// <summary>
        /// Gets the state connect.
        /// Configura o equipamento.
        /// </summary>
        public bool StateConnect()
        {
            try
            {
                // Returns whether Tca.InicializaComunicacao opened _comPort. On a false result it
                // also calls Tca.InicializaBuffer(0) and still returns false. An exception closes
                // communication and returns false.
                bool sucessful = Tca.InicializaComunicacao(_comPort);

                if (!sucessful)
                {
                    Tca.InicializaBuffer(0);
                }

                return sucessful;
            }
            catch (Exception)
            {
                StateDisconnect();
            }

            return false;
        }

        private char _dados;

        /// <summary>
        /// Gets the state polling.
        /// Verifica existencia de um sinal em um dos buffers do periférico
        /// </summary>
        public void StatePolling()
        {
            // The buffer has 16 bytes, but DataFromArray reads only bytes 0 to 7.
            byte[] ret = new byte[16];
            _dados = '0';

            // This call sits outside the try. Its exceptions reach DoProcess, which resets the
            // state to SetDateTime.
            Tca.Polling(0, out _dados);

            try
            {
                if (_dados == '1')
                {
                    Tca.SolicitaDados(0, ret);
                    // Reading the buffer and confirming receipt both happen before parsing, so a
                    // record that later fails to parse is still acknowledged.
                    Tca.ConfirmaRecebimento(0, 1);

                    // Dados retornados do buffer serão montados e guardados num dicionario de dados
                    Dictionary<string, string> dict = DataFromArray(ret);

                    if (dict["OPERATION"] == null)
                        return;

                    // A character such as '1' becomes 1 (CardReader1). A non-digit makes
                    // Convert.ToInt32 throw, and the catch below drops the record.
                    int operation = Convert.ToInt32(dict["OPERATION"]);

                    switch (operation)
                    {
                        case (int)CqsOperation.CardReader1:
                        case (int)CqsOperation.CardReader2:
                        case (int)CqsOperation.Keyboard:

                            // Reparses the 12-digit CODE string as a decimal number, which trims
                            // leading zeros. For example, bytes 00 00 12 34 56 78 give
                            // "000012345678" and then "12345678".
                            string decnum = Convert.ToInt64(dict["CODE"]).ToString();
                            AccessRequest(decnum);

                            break;

                        case (int)CqsOperation.RotatingRatchet:

                            // A ratchet turn is always reported with direction 1.
                            Transpassed(1);

                            break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Ticket id from the last AccessRequest that resolved a person. Transpassed consumes it
        /// once, and 0 means none is pending.
        /// </summary>
        private long _lastTicket = 0;
        /// <summary>
        /// Montando dados de acesso com direção
        /// de acesso e enviando para o banco de dados
        /// </summary>
        private void Transpassed(short direction)
        {
            // Marks the ticket as passed only once, then resets it, so a second turn adds no
            // further ticket update.
            if (_lastTicket > 0)
            {
                PersonAccessUtil.SetTranspassed(_lastTicket, direction);
                _lastTicket = 0;
            }

            if (_lastAction != null)
            {
                TranspassedAction transpassedAction = new TranspassedAction()
                {
                    PersonId = _lastAction.PersonId,
                    AccessTicketId = _lastAction.AccessTicketId,
                    Situation = _lastAction.Situation,
                    ProviderId = _lastAction.ProviderId,
                    ProviderName = _lastAction.ProviderName,
                    Direction = direction
                };

                //Chama o metodo que adiciona o evento conforme o solicitado dos pontos de equipamento
                AllDevicesManager.Instance.AddAction(transpassedAction);
            }
        }

        /// <summary>
        /// Solicitacao de acesso
        /// compara e monta as variaveis passadas para solicitar liberação de acesso 
        /// </summary>
        /// <param name="code">Code.</param>
        private void AccessRequest(string code)
        {
            // Filled by CodeCanAccess. personId is read after the call whatever the result.
            long personId;
            EnumPersonType personType;
            long productId;
            EnumAccessError msgError;

            TurnstileSituation situation = TurnstileSituation.Denied;

            // compara o codigo passado com os dados recebidos do banco e retorna true ou false
            if (PersonAccessUtil.CodeCanAccess(code, out personId, out personType, out msgError,
                                               out productId))
            {
                situation = TurnstileSituation.Granted;
                // The device is told straight away inside this polling pass, not through SetState
                // and a later state change.
                StateAccessGranted();
            }
            else
            {
                situation = TurnstileSituation.Denied;
                StateAccessDenied();
            }

            // A ticket and an action are created only when a person was resolved. An unknown code
            // is denied with no ticket, and any earlier _lastTicket is kept.
            if (personId > 0)
            {
                _lastTicket = PersonAccessUtil.CreateAccessTicket(personId, personType, DateTime.Now, (int)situation, ProviderName, ProviderId, msgError, productId);

                var action = new HashAction
                {
                    PersonId = personId,
                    AccessTicketId = _lastTicket,
                    Situation = situation,
                    ProviderId = ProviderId,
                    ProviderName = ProviderName,
                    MessageError = msgError,
                    ProductId = productId
                };

                _lastAction = action;

                //Chama o metodo que adiciona o evento conforme o solicitado dos pontos de equipamento
                AllDevicesManager.Instance.AddAction(action);
            }
        }

        /// <summary>
        /// Criação do Dicionario para receber os dados trafegados pelo equipamento
        /// Tradução dos dados 
        /// </summary>
        /// <param name="data"> Retorno da conversao dos dados trafegados</param>
        private Dictionary<string, string> DataFromArray(byte[] data)
        {
            // Byte 0 becomes the OPERATION character and byte 1 the COMPLEMENT character. Bytes 2
            // to 7 each become two uppercase hex digits, giving a 12-character CODE. For example,
            // byte 0x31 gives OPERATION "1".
            Dictionary<string, string> cqsData = new Dictionary<string, string>();
            StringBuilder cqsCard = new StringBuilder();

            cqsData.Add("OPERATION", Convert.ToChar(data[0]).ToString());
            cqsData.Add("COMPLEMENT", Convert.ToChar(data[1]).ToString());

            for (int idx = 2; idx <= 7; idx++)
            {
                // X2 keeps the leading zero, so 0x0A gives "0A" and every byte adds exactly two
                // characters.
                cqsCard.Append(Convert.ToInt32(data[idx]).ToString("X2"));
            }

            cqsData.Add("CODE", cqsCard.ToString());

            return cqsData;
        }

        /// <summary>
        /// Do process.
        /// </summary>
        internal void DoProcess()
        {
            // Runs one pass per call. It reconnects every time and disconnects in finally only if
            // the connect succeeded.
            CommunicationSucess = false;
            bool connected = false;

            try
            {
                #region Execução dos modos para do periferico
                // The assignment inside the condition records the connect result for the finally
                // block.
                if (connected = StateConnect())
                {
                    // Irá tirar do polling durante a comunicação para outros eventos.
                    switch (_currentState)
                    {
                        case State.Polling:
                            // Verifica se a última vez foi sincronizada a data e hora no modo polling
                            if ((DateTime.Now - _lastSetDateTime).TotalMinutes > 3)
                            {
                                StateSetDateTime(); // Refazer sincronismo a cada 3 minutos
                            }

                            StatePolling();
                            VerifyDisplayExtraMessage();
                            break;

                        case State.AccessGranted:
                            StateAccessGranted();
                            // Grant and denial are one-shot: after one device call the next pass
                            // polls again.
                            CurrentState = State.Polling;
                            break;

                        case State.AccessDenied:
                            StateAccessDenied();
                            CurrentState = State.Polling;
                            break;

                        case State.SetDateTime:
                            // Stays in SetDateTime, and so does not poll, until a sync succeeds.
                            if (StateSetDateTime())
                                CurrentState = State.Polling;
                            break;
                    }
                    // Set only after a connected pass; a failed connect leaves it false.
                    CommunicationSucess = true;
                }
                #endregion Execução dos modos para do periferico
            }
            catch (Exception)
            {
                CommunicationSucess = false;
                // Any exception sends the next pass to SetDateTime, so the clock is resynced
                // before polling resumes.
                CurrentState = CqsTca.State.SetDateTime;
            }
            finally
            {
                if (connected == true)
                {
                    StateDisconnect();
                }
            }
        }
        #endregion Private methods

        public bool CommunicationSucess { get; set; }

        #region Properties of ITurnstileProvider

        public override string ProviderData
        {
            // Reports the zero-based port as a one-based name, for example 0 gives "COM1".
            get { return "COM" + (_comPort + 1); }
            set
            {
                // Strips "com" case-insensitively and subtracts one, so "COM3" gives 2. Unparsable
                // text leaves the current port unchanged.
                try { _comPort = Convert.ToInt16(value.ToLower().Replace("com", "")) - 1; }
                catch { }
            }
        }

        public override DialogResult ShowConfigData()
        {
            // Only an OK result copies the chosen port back. Any other result returns Cancel and
            // keeps _comPort.
            ConfigForm frm = new ConfigForm();
            frm.CommPort = _comPort;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _comPort = frm.CommPort;
                return DialogResult.OK;
            }
            else
                return DialogResult.Cancel;
        }

        /// <summary>
        /// The default-message and fingerprint members do nothing, and Capture throws
        /// NotSupportedException.
        /// </summary>
        public override void StateSendDefaultMessage()
        {
        }

        public override List<FingerPrint> Capture(long code)
        {
            throw new NotSupportedException();
        }

        public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
        }

        public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
        }

        public override void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
        }
        #endregion Properties of ITurnstileProvider
    }
}
