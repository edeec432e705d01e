/*
 * Runs a CQS turnstile over a serial port by exchanging frames that start with 0x02 0x0A, carry an
 * ASCII command byte and payload, and end with a checksum byte and 0x03. Start launches a thread
 * that runs a Windows Forms message loop around a CqsTcaMessageHandler built on this provider.
 * DoProcess advances a small state machine over _currentState: it syncs the clock, polls for card
 * and rotation events, and sends grant or deny frames. Card codes go through PersonAccessUtil,
 * which decides access and creates tickets. The resulting actions are queued on AllDevicesManager,
 * and the last ticket and action are kept so that a later rotation can be recorded as a passage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Caldazo.Academy.AccessControlPlugin.Providers.CqsTurnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;

using Caldazo.AccessControl.Providers.CqsTurnstile;
using Caldazo.AccessControl.Actions;


namespace Caldazo.AccessControl.Providers.CqsTurnstile
{
	[System.Reflection.Obfuscation(Exclude = true)]
	[Caldazo.Academy.EquipmentIntegrationPlugin.Providers.TurnstileProvider("Catraca CQS")]
	public class CqsTurnstileProvider : ITurnstileProvider
	{
		private string _providerName;
		private string _port;
		private bool _hasSuccessfulSetDateTime = false;
		private char _dados;
		private Thread _stateMachineThread;
		private bool _isStateMachineStopped;
		private State _currentState;

		private readonly AutoResetEvent _stateMachineEvent = new AutoResetEvent(false);
		/// <summary>
		/// Sent as one ASCII digit in the grant frame (0x30 | value), so only 0 to 9 map to a digit
		/// character.
		/// </summary>
		private int _accessTime = 5;

		/// <summary>
		/// Used as the serial read and write timeout in milliseconds; SendCommand raises anything
		/// below 250 to 250.
		/// </summary>
		private int _answerTime = 300;
		private string _accessAcceptdMessage = "Acesso Liberado";

		private string _accessDeniedMessage = "Acesso Negado";

		private SerialPort _serialPort = new SerialPort();

		private TurnstileAction _lastAction;
		/// <summary>
		/// Ticket id from the latest request that found a person; Transpassed marks it once and
		/// then resets it to 0.
		/// </summary>
		private long _lastTicket = 0;
		private string _tempAccessDeniedMessage = null;

		private DateTime lastSetDateTime = DateTime.Now;
		/// <summary>
		/// Every frame sent or accepted starts with these two bytes, and SendCommand syncs on them
		/// byte by byte.
		/// </summary>
		private byte[] _bytHead = { 0x02, 0x0A };

		/// <summary>
		/// Values substituted into display messages; AccessRequest replaces this table on every
		/// card read.
		/// </summary>
		private Hashtable _specialFields = new Hashtable();

		public State CurrentState
		{
			get { return _currentState; }
			set { _currentState = value; }
		}

		public enum CqsOperation
		{
			CardReader1 = 1,
			CardReader2 = 2,
			RotatingRatchet = 3,
			Timeout = 4,
			Keyboard = 5
		}

		public enum State
		{
			Connect,
			Polling,
			AccessGranted,
			AccessDenied,
			SetDateTime
		}

		#region External Public Methods

		public CqsTurnstileProvider(string providerName, int comPort)
		{
			Stopped = true;
			_providerName = providerName;
			_currentState = State.SetDateTime;
			CommunicationSucess = false;
		}

		public CqsTurnstileProvider()
		{
			Stopped = true;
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
			{
				throw new ArgumentNullException("manager");
			}

			Manager = manager;
		}

		public override void DettachManager(TurnstileManager manager)
		{
			if (manager == null)
			{
				throw new ArgumentNullException("manager");
			}

			Manager = null;
		}

		/// <summary>
		/// Sends command '7' with a 16-byte display text, waits one second, then returns the
		/// machine to Polling; any exception only marks communication as failed.
		/// </summary>
		public void StateAccessDenied()
		{
			try
			{
				var cmd = new List<byte>();
				cmd.AddRange(_bytHead);
				cmd.Add(0x37); //'7'
				var mensagem = new byte[16];

				string messageFormated = this.FormatMessage(_accessDeniedMessage, _specialFields);

				// Text longer than 16 characters is cut off and shorter text leaves zero bytes;
				// each char is cast to a byte, keeping only its low 8 bits.
				for (int j = 0; (j < mensagem.Length) && (j < messageFormated.Length); j++)
				{
					mensagem[j] = (byte)messageFormated[j];
				}
				cmd.AddRange(mensagem);
				cmd.Add(CalcChecksum(cmd.ToArray()));
				cmd.Add(0x03);
				SendCommand(cmd.ToArray(), "Acesso Negado");
				Thread.Sleep(1000);
				_currentState = State.Polling;
			}
			catch
			{
				CommunicationSucess = false;
			}
		}

		/// <summary>
		/// Sends command '4', then the digit '3', the access time digit and a 16-byte message; it
		/// does not change the state, which DoProcess sets back to Polling afterwards.
		/// </summary>
		public void StateAccessGranted()
		{

			try
			{
				var cmd = new List<byte>();
				cmd.AddRange(_bytHead);
				cmd.Add(0x34); //'4'
				int contador = 3;
				cmd.Add((byte)(0x30 | contador));

				// With the default _accessTime of 5 this adds 0x35, the character '5'.
				cmd.Add((byte)(0x30 | _accessTime)); //Tempo girando o relógio
				var mensagem = new byte[16];

				string messageFormated = this.FormatMessage(_accessAcceptdMessage, _specialFields);

				for (int j = 0; (j < mensagem.Length) && (j < messageFormated.Length); j++)
				{
					mensagem[j] = (byte)messageFormated[j];
				}
				cmd.AddRange(mensagem);
				cmd.Add(CalcChecksum(cmd.ToArray()));
				cmd.Add(0x03);
				SendCommand(cmd.ToArray(), "Acesso Liberado");
			}
			catch
			{
			}
		}

		/// <summary>
		/// Removes line breaks and resolves the $VENCIMENTO placeholder: it is removed when the
		/// table is null, replaced when the table holds VENCIMENTO, and otherwise left as written.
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
		/// Discards pending input, then sends command '9' with a full date and time as ASCII
		/// digits, in the order day, month, "20", two-digit year, hour, minute and second. It
		/// returns true when no exception was thrown; the reply itself is not inspected.
		/// </summary>
		public bool StateSetDateTime()
		{
			ClearPort();
			try
			{
				var cmd = new List<byte>();
				cmd.AddRange(_bytHead);
				cmd.Add(0x39); //'9'
							   //Dia
				DateTime now = DateTime.Now;
				cmd.Add((byte)((now.Day / 10) + 0x30));
				cmd.Add((byte)((now.Day % 10) + 0x30));
				//Mês
				cmd.Add((byte)((now.Month / 10) + 0x30));
				cmd.Add((byte)((now.Month % 10) + 0x30));

				cmd.Add((byte)0x32); //'2'
				cmd.Add((byte)0x30); //'0'
									 //Ano
				cmd.Add((byte)(((now.Year - 2000) / 10) + 0x30));
				cmd.Add((byte)((now.Year % 10) + 0x30));
				//Hora
				cmd.Add((byte)((now.Hour / 10) + 0x30));
				cmd.Add((byte)((now.Hour % 10) + 0x30));
				//Minuto
				cmd.Add((byte)((now.Minute / 10) + 0x30));
				cmd.Add((byte)((now.Minute % 10) + 0x30));
				//Segundo
				cmd.Add((byte)((now.Second / 10) + 0x30));
				cmd.Add((byte)((now.Second % 10) + 0x30));
				cmd.Add(CalcChecksum(cmd.ToArray()));
				cmd.Add(0x03);
				SendCommand(cmd.ToArray(), "Enviar Data");
				// DoProcess compares against this to decide when to resend the clock while
				// polling.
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
		/// Only records the next state; the frame goes out on the next DoProcess step. Every
		/// situation other than Granted leads to AccessDenied.
		/// </summary>
		public override void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
		{
			if (situation == TurnstileSituation.Granted)
			{
				_currentState = State.AccessGranted;
			}
			else
			{
				_currentState = State.AccessDenied;
				if (errorMessage == EnumAccessError.NotIdentified)
				{
					_tempAccessDeniedMessage = "Nao identificado";
				}
			}
		}

		[STAThreadAttribute]
		#region ITurnstileProvider Members

		public override void Start()
		{
			Stopped = false;
			_isStateMachineStopped = false;
			_stateMachineThread = new Thread(StateMachine) { Name = _providerName };

			_stateMachineThread.Start();
		}

		public override void Stop()
		{
			// The flag makes SendCommand's retry loop exit; closing the port makes a blocked read
			// fail so that the thread can leave.
			_isStateMachineStopped = true;
			_stateMachineEvent.Set();
			StateDisconnect(false);

			if (_stateMachineThread != null)
			{
				// Gives the thread one second to finish before aborting it.
				if (!_stateMachineThread.Join(TimeSpan.FromSeconds(1)))
				{
					_stateMachineThread.Abort();
				}
			}

			Stopped = true;
		}

		#endregion

		#endregion

		#region State Machine Internal Methods

		private void StateMachine()
		{
			System.Windows.Forms.Application.Run(new CqsTcaMessageHandler(this));
		}

		public bool StateConnect()
		{
			try
			{
				// An open port is reused as is, so new settings only apply after a disconnect.
				if (_serialPort.IsOpen)
				{
					return true;
				}

				_serialPort.PortName = _port;
				_serialPort.BaudRate = 19200;
				// These timeouts are overwritten by _answerTime on every SendCommand.
				_serialPort.ReadTimeout = 200;
				_serialPort.WriteTimeout = 200;

				_serialPort.Open();
				if ((_serialPort.IsOpen))
				{
					return true;
				}
			}
			catch
			{
			}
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
		/// Sends command '2', a space and the current date and time. If byte 3 of the reply is '1',
		/// a reading is pending, so it requests the data, confirms receipt, and dispatches on the
		/// operation.
		/// </summary>
		public void StatePolling()
		{
			try
			{
				var cmd = new List<byte>();
				cmd.AddRange(_bytHead);
				cmd.AddRange(new byte[2] { 0x32, 0x20 });
				cmd.AddRange(MakeDateTime());
				cmd.Add(CalcChecksum(cmd.ToArray()));
				cmd.Add(0x03);

				byte[] frame = SendCommand(cmd.ToArray(), "Polling");
				if (frame == null) { return; }
				
				//Cartão acusou leitura
				if (frame.ElementAt(3) != 0x31)
				{
					return;
				}

				// Reuses the reply as the data request: the payload is blanked to spaces, the
				// command becomes '3' and the checksum is recomputed over the new bytes.
				for (int i = 3; i < frame.Length - 2; i++) //Limpa todo o payload e deixa somente o header e o sufixo
				{
					frame[i] = 0x20;
				}
				frame[2] = 0x33; //muda o comando para solição de dados
				frame[frame.Length - 2] = CalcChecksum(frame.Take(frame.Length - 2).ToArray());

				// Passing the frame length as the minimum means a 0x03 byte seen before the reply
				// reaches that length does not end the read.
				frame = SendCommand(frame, frame.Length, "Solicitar dados", 20);
				if (frame == null) { return; }

				// Strips the header and command byte (3 bytes) and the trailing checksum and 0x03,
				// leaving only the payload.
				byte[] data = frame.Skip(3).ToArray();
				data = data.Take(data.Count() - 2).ToArray();

				// The fixed checksum 0x72 matches CalcChecksum of the first four bytes:
				// 0x02^0x0A^0x49^0x31 = 0x70, and 0x70^0x02 = 0x72.
				byte[] confirmCmd = new byte[6] { _bytHead[0], _bytHead[1], 0x49, 0x31, 0x72, 0x03 };
				if (SendCommand(confirmCmd, "Confirmar Recebimento", 50) == null)
				{ return; }

				try
				{
					Dictionary<string, string> retorno = DataFromArray(data.ToArray());

					if (retorno["OPERATION"] == null)
					{ return; }
					var operation = Convert.ToInt32(retorno["OPERATION"]);
					switch (operation)
					{
						case (int)CqsOperation.CardReader1:
						case (int)CqsOperation.CardReader2:
						case (int)CqsOperation.Keyboard:	//Teclado físico
							// The hex-built code is parsed as a decimal number, which drops
							// leading zeros: "000001234567" becomes "1234567". Codes with hex
							// letters throw, and the inner catch swallows the exception.
							var codeString = Convert.ToInt64(retorno["CODE"]).ToString();
							AccessRequest(codeString);
							break;
						case (int)CqsOperation.RotatingRatchet:
							Transpassed(1);		//1-Entrada, 2-Saida
							break;
						default:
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

		/// <summary>
		/// Marks the stored ticket only once. _lastAction is kept, so each rotation event queues a
		/// TranspassedAction copied from the most recent request.
		/// </summary>
		private void Transpassed(short direction)
		{
			if (_lastTicket > 0)
			{
				PersonAccessUtil.SetTranspassed(_lastTicket, direction);
				_lastTicket = 0;
			}

			if (_lastAction != null)
			{
				TranspassedAction transAction = new TranspassedAction()
				{
					PersonId = _lastAction.PersonId,
					AccessTicketId = _lastAction.AccessTicketId,
					Situation = _lastAction.Situation,
					ProviderId = _lastAction.ProviderId,
					ProviderName = _lastAction.ProviderName,
					Direction = direction
				};
				AllDevicesManager.Instance.AddAction(transAction);
			}
		}

		/// <summary>
		/// The grant or deny frame is sent right away, inside the polling step. A ticket and
		/// HashAction are created only when CodeCanAccess reports a person id above 0, whether
		/// access was granted or not.
		/// </summary>
		private void AccessRequest(string code)
		{
			TurnstileSituation situation = TurnstileSituation.Granted;

			_specialFields = new Hashtable();

			// When either message uses the placeholder, it is replaced by a single space.
			if (_accessAcceptdMessage.IndexOf("$VENCIMENTO", StringComparison.Ordinal) >= 0 || _accessDeniedMessage.IndexOf("$VENCIMENTO", StringComparison.Ordinal) >= 0)
			{
				_specialFields["VENCIMENTO"] = " ";
			}

			long personId;
			EnumPersonType personType;
			EnumAccessError personMessageError;
			long personProductId;

			if (PersonAccessUtil.CodeCanAccess(code, out personId, out personType, out personMessageError, out personProductId, null, true, null))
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

				_lastTicket = PersonAccessUtil.CreateAccessTicket(personId, personType, System.DateTime.Now, (int)situation, ProviderName, ProviderId, personMessageError, personProductId);
				HashAction action = new HashAction
				{
					PersonId = personId,
					AccessTicketId = _lastTicket,
					Situation = situation,
					ProviderId = ProviderId,
					ProviderName = ProviderName,
					MessageError = personMessageError,
					ProductId = personProductId
				};
				_lastAction = action;
				AllDevicesManager.Instance.AddAction(action);
			}
		}

		private byte[] SendCommand(byte[] inBuffer, string commandName="Nenhum")
		{
			return SendCommand(inBuffer, inBuffer.Length, commandName, 20);
		}

		private object SendCommand(byte[] inBuffer, string commandName = "Nenhum", int waitAnswer = 20)
		{
			return SendCommand(inBuffer, inBuffer.Length, commandName, waitAnswer);
		}

		/// <summary>
		/// Makes up to five attempts and stops early once the state machine is stopping. The wait
		/// after writing grows with each retry, for example 20 ms becomes 20 × 1.4 = 28 ms on retry
		/// 2. A read timeout, or a frame whose checksum fails, starts the next attempt; null means
		/// no valid frame arrived.
		/// </summary>
		private byte[] SendCommand(byte[] inBuffer, int minLength, string commandName = "Nenhum", int waitAnswer = 20)
		{
			var outBuffer = new List<byte>();
			var ok = false;
			var retry = 0;
			var errors = 0;
			while (!ok && retry < 5 && !_isStateMachineStopped)
			{
				try
				{
					outBuffer = new List<byte>();
					int status = 0;
					if (_answerTime < 250)
					{
						_answerTime = 250;
					}

					// Clearing both buffers keeps stale bytes from an earlier exchange out of this
					// reply.
					_serialPort.DiscardInBuffer();
					_serialPort.DiscardOutBuffer();

					_serialPort.ReadTimeout = _answerTime;
					_serialPort.WriteTimeout = _answerTime;

					_serialPort.Write(inBuffer, 0, inBuffer.Length);

					System.Threading.Thread.Sleep((int)(waitAnswer * (1 + ((float)retry / 5))));

					// Status 0 waits for 0x02, status 1 expects 0x0A, and any other byte resets
					// the search. After the header, bytes are collected until a 0x03 arrives at or
					// beyond minLength, up to 50 bytes.
					while (outBuffer.Count < 50)
					{
						byte b = (byte)_serialPort.ReadByte();
						if (status > 1)
						{
							outBuffer.Add(b);
							if (b == 0x03 && outBuffer.Count >= minLength)
							{
								ok = true;
								break;
							}
						}
						else if ((status == 0) && (b == _bytHead[0]))
						{
							status++;
						}
						else if ((status == 1) && (b == _bytHead[1]))
						{
							status++;
							outBuffer.AddRange(_bytHead);
						}
						else
						{
							status = 0;
						}
					}
				}
				catch (Exception)
				{
				}
				retry++;
				if (ok)
				{
					if (VerifyCheckSum(outBuffer.ToArray()))
					{
						break;
					}
					errors++;

					ok = false;
				}
			}

			if (ok)
			{
				return outBuffer.ToArray();
			}

			return null;
		}


		/// <summary>
		/// Treats the second-to-last byte as the checksum of everything before it.
		/// </summary>
		private bool VerifyCheckSum(byte[] bytBuffer)
		{
			var checksum = bytBuffer.Take(bytBuffer.Length - 2).ToArray();
			return (CalcChecksum(checksum) == bytBuffer.ElementAt(bytBuffer.Length - 2));
		}

		/// <summary>
		/// Produces ten ASCII digits in the order day, month, two-digit year, hour, minute; day 7
		/// becomes 0x30 0x37.
		/// </summary>
		private IEnumerable<byte> MakeDateTime()
		{
			var buffer = new List<byte>();
			DateTime now = DateTime.Now;
			buffer.Add((byte)((now.Day / 10) + 0x30));
			buffer.Add((byte)((now.Day % 10) + 0x30));
			//Mês
			buffer.Add((byte)((now.Month / 10) + 0x30));
			buffer.Add((byte)((now.Month % 10) + 0x30));
			//Ano
			buffer.Add((byte)(((now.Year - 2000) / 10) + 0x30));
			buffer.Add((byte)((now.Year % 10) + 0x30));
			//Hora
			buffer.Add((byte)((now.Hour / 10) + 0x30));
			buffer.Add((byte)((now.Hour % 10) + 0x30));
			//Minuto
			buffer.Add((byte)((now.Minute / 10) + 0x30));
			buffer.Add((byte)((now.Minute % 10) + 0x30));

			return buffer.ToArray();
		}

		/// <summary>
		/// Needs at least 8 payload bytes. The operation and complement are single characters, and
		/// bytes 2 to 7 become twelve uppercase hex digits, with 0x7F written as "03".
		/// </summary>
		private Dictionary<string, string> DataFromArray(byte[] data)
		{
			var retorno = new Dictionary<string, string>();
			var code = new StringBuilder();
			retorno.Add("OPERATION", Convert.ToChar(data[0]).ToString());
			retorno.Add("COMPLEMENT", Convert.ToChar(data[1]).ToString());
			for (int i = 2; i <= 7; i++)
			{
				if (data[i] == 0x7F)
				{
					code.Append("03");
				}
				else
				{
					code.Append(Convert.ToInt32(data[i]).ToString("X2"));
				}
			}
			retorno.Add("CODE", code.ToString());
			return retorno;
		}

		/// <summary>
		/// Sets the success flag first; the step methods clear it on an exception, and the return
		/// value reports this single step.
		/// </summary>
		internal bool DoProcess()
		{
			CommunicationSucess = true;
			switch (_currentState)
			{
				case State.Polling:
					// Uses the minutes component of the time since the last clock sync, then polls
					// in the same step.
					if ((DateTime.Now - lastSetDateTime).Minutes > 3)
					{
						StateSetDateTime();
					}
					StatePolling();
					break;
				case State.AccessGranted:
					StateAccessGranted();
					CurrentState = State.Polling;
					break;
				case State.AccessDenied:
					StateAccessDenied();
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
		/// XORs all bytes together and then with 0x03 and 0x01, which comes down to XOR with 0x02.
		/// For 02 0A 37: 0x3F ^ 0x02 = 0x3D. An empty buffer throws.
		/// </summary>
		private static byte CalcChecksum(byte[] buffer)
		{
			return (byte)((byte)(buffer.Aggregate((a, b) => (byte)(a ^ b)) ^ 0x03) ^ 0x01);
		}

		#endregion

		public bool CommunicationSucess { get; set; }
		public bool Aborted { get; set; }

		#region Provider Overrides

		internal void ClearPort()
		{
			// Reading whatever is buffered empties the input; errors such as a closed port are
			// ignored.
			try { _serialPort.ReadExisting(); }
			catch { }
		}

		/// <summary>
		/// Stored as "answerTime;accessTime;port;grantedMessage;deniedMessage", for example
		/// "300;5;COM3;Acesso Liberado;Acesso Negado". Messages must not contain ';' for this to
		/// round-trip.
		/// </summary>
		public override string ProviderData
		{
			get
			{
				return String.Format("{0};{1};{2};{3};{4}", _answerTime, _accessTime, _port,_accessAcceptdMessage,_accessDeniedMessage);
			}
			set
			{
				try
				{
					// A parse error stops the assignments midway: fields set before the failing
					// one keep their new values and the rest stay as they were.
					String[] arrayValues = value.Split(';');
					_answerTime = Convert.ToInt32(arrayValues[0]);
					_accessTime = Convert.ToInt32(arrayValues[1]);
					_port = arrayValues[2];
					_accessAcceptdMessage = arrayValues[3];
					_accessDeniedMessage = arrayValues[4];
				}
				catch
				{
				}
			}
		}

		public override DialogResult ShowConfigData()
		{

			Caldazo.Academy.EquipmentIntegrationPlugin.Providers.CqsTurnstile.ConfigForm form = new Caldazo.Academy.EquipmentIntegrationPlugin.Providers.CqsTurnstile.ConfigForm();
			form.Port = _port;
			form.AnswerTime = _answerTime;
			form.AccessTime = _accessTime;
			form.MessageAccessGranted = _accessAcceptdMessage;
			form.MessageAccessDenied = _accessDeniedMessage;

			// Settings are copied back only when the dialog returns OK, so Cancel leaves the
			// provider unchanged.
			if (form.ShowDialog() == DialogResult.OK)
			{
				_port = form.Port;
				_answerTime = form.AnswerTime;
				_accessTime = form.AccessTime;
				_accessAcceptdMessage = form.MessageAccessGranted;
				_accessDeniedMessage = form.MessageAccessDenied;
				return DialogResult.OK;
			}

			return DialogResult.Cancel;
		}

		public override void StateSendDefaultMessage()
		{
		}

		public override List<FingerPrint> Capture(long code)
		{
		    throw new NotSupportedException();
		}

		public override void LoadFingerPrint(FingerPrint fingerPrint, bool force)
		{
			//No effect
		}

		public override void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
		{
			//No effect
		}

		public override void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
		{
			//No effect            
		}

		#endregion
	}
}
