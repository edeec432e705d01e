/*
 * Turns host access decisions and face-management commands into JSON requests for up to two
 * networked devices, a turnstile and a face reader, inside a hidden form. The constructor picks a
 * local address on each device's subnet, builds the Device objects and pushes the turnstile
 * configuration. SetState opens the turnstile when access is granted. Each face command first
 * posts a start ResultCommandAction to the AllDevicesManager singleton, then works through the
 * private helpers (AddUser, AddFace, TransferFace, SaveUserFace, RemoveFace), which talk to the
 * device and the Person and PersonPicture tables. It ends by posting a final result whose Success
 * flag and Step number report the outcome.
 */
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using System.Threading;
using Caldazo.AccessControl.Actions;
using Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer.Providers.BrileDex;
using static ContainerPlugins.BrileDex.Common.Util;
using System.Net;
using System.Linq;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Enums;
using System.IO.Ports;
using System.Collections.Generic;
using ControlsLib.Timers;
using static ContainerPlugins.BrileDex.Common.Js;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ContainerPlugins.BrileDex
{
    public partial class BrileDexMessageHandler : Form
    {
        /// <summary>
        /// Deadline for a single free pass. FreePass reads it and then clears it, so one setting
        /// allows at most one pass.
        /// </summary>
        private System.DateTime _timeFreePass = System.DateTime.MinValue;
        private BrileDexTurnstileProvider _provider;

        private bool _ready = true;
        /// <summary>
        /// Static, so every instance of the handler shares it, and the last constructor that finds
        /// a turnstile IP decides which device it points to. SetState sends to it first and uses
        /// the face reader only when it is null.
        /// </summary>
        public static Device _deviceTurnstile;
        /// <summary>
        /// Stays null when no face reader IP is configured. Each face command checks it and reports
        /// "not configured" with Step 4.
        /// </summary>
        private Device _deviceFaceReader;
        private int count = 0;


        /// <summary>
        /// Copied into the AccessTicketId of every PersonUpdatedAction built after a face capture
        /// or recovery.
        /// </summary>
        private long _lastTicket = 0;
        private HashAction _lastAction;

        /// <summary>
        /// Time of the last GetCurrentUsersList call, whether or not that call went to the device.
        /// Together with _usersList it forms a short cache of the reader's user list.
        /// </summary>
        private DateTime lastGetList = DateTime.MinValue;
        private bool _canGetTemplates;

        private TimeoutChecker _timeoutChecker;
        Dictionary<string, string>[] _usersList;

        /// <summary>
        /// InitializeComponent must run first so the designer timer and form settings exist before
        /// any device traffic. Each device is created only if its IP string is non-empty.
        /// </summary>
        public BrileDexMessageHandler(BrileDexTurnstileProvider provider)
        {
            
            InitializeComponent();
            
            this._provider = provider;
            // For an empty IP the helper returns IPAddress.None rather than null, so the
            // IsNullOrEmpty test below is what actually skips the turnstile. A malformed non-empty
            // IP makes IPAddress.Parse throw out of the constructor.
            IPAddress realCompatibleIp = GetCompatibleIp(_provider.TurnstileIp);

            if (realCompatibleIp != null && !string.IsNullOrEmpty(_provider.TurnstileIp))
            {
                // The turnstile always uses port 8000. The provider's Port setting applies only to
                // the face reader.
                _deviceTurnstile = new Device(_provider, _provider.TurnstileIp.ToString(), realCompatibleIp.ToString(), 8000);
                // Gateway sentido2 selects anticlockwise. Any other value keeps clockwise.
                string girosentidojson = "clockwise";
                if (this._provider.Gateway == EnumGateway.sentido2)
                {
                    girosentidojson = "anticlockwise";
                }
                // Maps the operation mode to the device's keyword: livre_entradas to
                // entrance_open, livre_saidas to exit_open, livres to both_open. Any other mode
                // stays blocked. The checks are independent ifs, but the enum values differ, so at
                // most one of them matches.
                string operationModejson = "blocked";
                if (this._provider.OperationMode == EnumOperationMode.livre_entradas)
                {
                    operationModejson = "entrance_open";
                }
                if (this._provider.OperationMode == EnumOperationMode.livre_saidas)
                {
                    operationModejson = "exit_open";
                }
                if (this._provider.OperationMode == EnumOperationMode.livres)
                {
                    operationModejson = "both_open";
                }

                Util.ConsoleWrite("Enviando configurações");
                // The mode and direction are concatenated straight into the JSON body. This is
                // safe only because they come from the fixed keywords chosen above.
                _deviceTurnstile.sendJson("set_configuration", "{\"catra\":{\"operation_mode\": \"" + operationModejson + "\",\"gateway\": \"" + girosentidojson + "\" }}", true);
            }
            realCompatibleIp = GetCompatibleIp(_provider.FaceReaderIp);
            if (realCompatibleIp != null && !string.IsNullOrEmpty(_provider.FaceReaderIp))
            {
                // A port of 0 is treated as unset. It is replaced by 8000, and the replacement is
                // written back to the provider.
                if (_provider.Port == 0)
                {
                    _provider.Port = 8000;
                }
                _deviceFaceReader = new Device(_provider, _provider.FaceReaderIp.ToString(), realCompatibleIp.ToString(), _provider.Port);
                bool updated;
                // The returned text is logged. The out flag decides whether ChangeType(true) is
                // called on the reader next.
                Util.ConsoleWrite(this._deviceFaceReader.CadastrarNoSevidor(out updated));

                if(updated)
                {
                    _deviceFaceReader.ChangeType(true);
                }

            }
            // Static assignment made even when neither device was created.
            Server.Provider = provider;
            Visible = false;
        }

        private IPAddress GetCompatibleIp(string deviceIp)
        {

            Util.ConsoleWrite("Entrando em  Verificação de ip de servidor referente ao Device : "+ deviceIp);
            if(string.IsNullOrEmpty(deviceIp))
            {
                return IPAddress.None;
            } 
            IPAddress compareIp = IPAddress.Parse(deviceIp);

            IPAddress resultIp = null;
            // Lists the addresses of this machine's host name. These are the candidates compared
            // against the device address.
            IPAddress[] addressList = Dns.GetHostByName(Dns.GetHostName()).AddressList;

            if (string.IsNullOrEmpty(deviceIp))
            {
                return null;
            }

            int currentSimilary = 0;
            Util.ConsoleWrite("Iniciando Verificação de ip de servidor referente ao Device : " + deviceIp);
            // The first address is always accepted because resultIp starts null. Later ones
            // replace it only with a strictly longer match, so on a tie the earlier address wins.
            addressList.ToList().ForEach(ip =>
            {
                int similary = 0;
                // Counts matching octets from the left and stops at the first difference, so
                // 192.168.1.x against 192.168.0.y scores 2.
                for (int i = 0; i < 4; i++)
                {
                    if (ip.GetAddressBytes()[i] != compareIp.GetAddressBytes()[i])
                    {
                        break;
                    }

                    similary += 1;
                }
                

                if (resultIp == null || similary > currentSimilary)
                {
                    resultIp = ip;
                    currentSimilary = similary;
                }

            });
            return resultIp;
                
           
        }

        /// <summary>
        /// Strips accents, upper-cases the text and prefixes a dd/MM/yyyy HH:mm:ss timestamp before
        /// writing to the console. The rest of the class logs through Util.ConsoleWrite instead.
        /// </summary>
        private void ConsoleWrite(string text)
        {
            text = text.RemoveAccents().ToUpper();
            Console.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss  ") + text);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// One-shot check. It returns true only if the deadline is still in the future, and it
        /// resets the deadline on every call. Example: deadline set 5 s ahead, first call true,
        /// second call false.
        /// </summary>
        private bool FreePass()
        {
            var freePass = _timeFreePass >= DateTime.Now;
            _timeFreePass = DateTime.MinValue;

            return freePass;
        }

        private void TeltevelMessageHandler_Load(object sender, EventArgs e)
        {

            Visible = false;
        }

        
        /// <summary>
        /// Only TurnstileSituation.Granted triggers any device traffic. Every other situation
        /// returns without doing anything.
        /// </summary>
        public void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
        {
            if (situation == TurnstileSituation.Granted)
            {
                var messages = new List<string>();
                messages.Add("Liberando Giro");
                try
                {
                    // The default lets the turnstile turn both ways. sentidoanti narrows it to
                    // anticlockwise and sentidohorario to clockwise.
                    string girosentidojson = "both";
                    if (this._provider.OpenDirection == EnumOpenDirection.sentidoanti)
                    {
                        girosentidojson = "anticlockwise";
                    }
                    else if (this._provider.OpenDirection == EnumOpenDirection.sentidohorario)
                    {
                        girosentidojson = "clockwise";
                    }
                    // Prefers the turnstile device. When no turnstile IP was configured, the same
                    // catra action is sent to the face reader instead.
                    if (_deviceTurnstile != null)
                    {
                        _deviceTurnstile.sendJson("execute_actions", "{\"actions\":[{\"action\": \"catra\", \"parameters\":\"allow=" + girosentidojson + "\"}]}", true);
                    }
                    else
                    {
                        _deviceFaceReader.sendJson("execute_actions", "{\"actions\":[{\"action\": \"catra\", \"parameters\":\"allow=" + girosentidojson + "\"}]}", true);
                    }
                    messages.Add("Giro Liberado");
                }
                catch (Exception ex)
                {
                    messages.Add("Erro ao liberar giro na catraca:");
                    messages.Add("  - " + ex.Message);
                }
                Util.ConsoleWrite(messages.ToArray());
            }
            
        }


        /// <summary>
        /// Wired in the designer to a timer enabled at 600000 ms (ten minutes). The handler body
        /// performs no work on each tick.
        /// </summary>
        private void timerSolicitaTemplates_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Full enrollment flow: make sure the user exists on the reader, run a remote face
        /// enrollment, pull the captured image into the database, then announce the person update.
        /// specialFields must hold "identifier", "code" (numeric) and "name".
        /// </summary>
        internal void CaptureFace(Hashtable specialFields)
        {
            ResultCommandAction action = null;
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager manager = Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance;
            // Posted before any device work so the host knows capture has started. The final
            // result is posted at the end as a second action.
            manager.AddAction(
                new ResultCommandAction
                {
                    Identifier =
                    specialFields["identifier"].ToString(),
                    Success = true,
                    Message = "",
                    Step = 2,
                    Command = (int)BrileDexCommands.READ_FACE_ID_CAPTURE_START,
                }
            );
            try
            {
                string error = string.Empty;
                
                if (_deviceFaceReader != null)
                {
                    if (AddUser(_deviceFaceReader, specialFields["code"].ToString(), specialFields["name"].ToString(), ref error))
                    {
                        if (AddFace(_deviceFaceReader, specialFields["code"].ToString(), ref error))
                        {
                            int loopsCaptureFace = 0;
                            // Up to six attempts (counter values 0 to 5), with a 1 s sleep after
                            // each failed one, because the image may not be readable right after
                            // enrollment. A save that still fails is not reported as an error.
                            while (loopsCaptureFace++ < 6)
                            {
                                string saveError;
                                if (SaveUserFace(specialFields["code"].ToString(), out saveError) == true)
                                {
                                    break;
                                }
                                Thread.Sleep(1000);
                            }

                            // Runs whether or not the image was saved. A code with no Person makes
                            // person.Id throw, and the catch turns that into a Step 5 result.
                            var person = Person.SelectByCode(long.Parse(specialFields["code"].ToString()));
                            var pa = new PersonUpdatedAction();
                            pa.PersonId = person.Id;
                            pa.AccessTicketId = _lastTicket;
                            pa.Situation = TurnstileSituation.RecoverPictureCapture;
                            pa.ProviderId = _provider.ProviderId;
                            pa.ProviderName = _provider.ProviderName;
                            pa.ActionDate = System.DateTime.Now;

                           
                            
                            var actionreturn = pa;
                            manager.AddAction(actionreturn);

                            // Success is reported with command READ_FACE_ID_NEED_ENROLL_PERSON and
                            // Step 1.
                            action = new ResultCommandAction
                            {
                                Identifier =
                            specialFields["identifier"].ToString(),
                                Success = true,
                                Message = "",
                                Step = 1,
                                Command = (int)BrileDexCommands.READ_FACE_ID_NEED_ENROLL_PERSON,
                            };

                        }
                        else
                        {
                            action = new ResultCommandAction
                            {
                                Identifier =
                            specialFields["identifier"].ToString(),
                                Success = false,
                                Message = error,
                                Step = 2,
                            };
                        }
                    }
                    else
                    {
                        action = new ResultCommandAction
                        {
                            Identifier =
                            specialFields["identifier"].ToString(),
                            Success = false,
                            Message = error,
                            Step = 3
                        };
                    }
                }
                else
                {
                    action = new ResultCommandAction
                    {
                        Identifier =
                            specialFields["identifier"].ToString(),
                        Success = false,
                        Message = "Leitor de face não configurado no software",
                        Step = 4,
                        Command = 0
                    };
                }
            }
            catch (Exception ex)
            {
                action = new ResultCommandAction
                {
                    Identifier =
                            specialFields["identifier"].ToString(),
                    Success = false,
                    Message = "Erro no leitor - " + ex.Message,
                    Step = 5
                };
            }

            manager.AddAction(action);
        }

        /// <summary>
        /// Copies the face already stored on the reader for "code" into the database without
        /// enrolling again. On success it posts a PersonUpdatedAction followed by
        /// READ_FACE_ID_GET_PERSON.
        /// </summary>
        internal void RecoverFace(Hashtable specialFields)
        {
            ResultCommandAction action = null;
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager manager = Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance;
            manager.AddAction(
                new ResultCommandAction
                {
                    Identifier =
                    specialFields["identifier"].ToString(),
                    Success = true,
                    Message = "",
                    Step = 2,
                    Command = (int)BrileDexCommands.READ_FACE_ID_CAPTURE_START,
                }
            );
            try
            {
                if (_deviceFaceReader != null)
                {
                    string error;
                    // A single attempt, unlike the retry loop in CaptureFace. A failure is
                    // reported with Step 4 and the message from SaveUserFace.
                    if (SaveUserFace(specialFields["code"].ToString(), out error))
                    {
                        var person = Person.SelectByCode(long.Parse(specialFields["code"].ToString()));
                        var pa = new PersonUpdatedAction();
                        pa.PersonId = person.Id;
                        pa.AccessTicketId = _lastTicket;
                        pa.Situation = TurnstileSituation.RecoverPictureCapture;
                        pa.ProviderId = _provider.ProviderId;
                        pa.ProviderName = _provider.ProviderName;
                        pa.ActionDate = System.DateTime.Now;
                        var actionreturn = pa;
                        manager.AddAction(actionreturn);

                        action = new ResultCommandAction
                        {
                            Identifier =
                            specialFields["identifier"].ToString(),
                            Success = true,
                            Message = "",
                            Step = 1,
                            Command = (int)BrileDexCommands.READ_FACE_ID_GET_PERSON,
                        };
                    }
                    else
                    {
                        action = new ResultCommandAction
                        {
                            Identifier =
                            specialFields["identifier"].ToString(),
                            Success = false,
                            Message = "Erro - " + error,
                            Step = 4,
                            Command = 0
                        };
                    }
                }
                else
                {
                    action = new ResultCommandAction
                    {
                        Identifier =
                            specialFields["identifier"].ToString(),
                        Success = false,
                        Message = "Leitor de face não configurado no software",
                        Step = 4,
                        Command = 0
                    };
                }
            }
            catch (Exception ex)
            {
                action = new ResultCommandAction
                {
                    Identifier =
                            specialFields["identifier"].ToString(),
                    Success = false,
                    Message = "Erro no leitor - " + ex.Message,
                    Step = 5
                };
            }

            manager.AddAction(action);
        }

        /// <summary>
        /// Deletes the user's face image from the reader. The start action is posted only when a
        /// reader exists. The method has no try/catch, so a missing "identifier" or "code" entry
        /// throws to the caller.
        /// </summary>
        internal void RemoveFace(Hashtable specialFields)
        {
            ResultCommandAction action = null;

            if (_deviceFaceReader != null)
            {
                Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager manager = Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance;
                manager.AddAction(
                    new ResultCommandAction
                    {
                        Identifier =
                        specialFields["identifier"].ToString(),
                        Success = true,
                        Message = "",
                        Step = 2,
                        Command = (int)BrileDexCommands.READ_FACE_ID_CAPTURE_START,
                    }
                );

                string error = string.Empty;

                // Calls the private overload. Success and failure both use Step 1 with
                // READ_FACE_ID_REMOVE_PERSON, so only the Success flag tells them apart.
                if (RemoveFace(_deviceFaceReader, specialFields["code"].ToString(), ref error))
                {
                    action = new ResultCommandAction
                    {
                        Identifier =
                        specialFields["identifier"].ToString(),
                        Success = true,
                        Message = "",
                        Step = 1,
                        Command = (int)BrileDexCommands.READ_FACE_ID_REMOVE_PERSON
                    };
                }
                else
                {
                    action = new ResultCommandAction
                    {
                        Identifier =
                            specialFields["identifier"].ToString(),
                        Success = false,
                        Message = error,
                        Step = 1,
                        Command = (int)BrileDexCommands.READ_FACE_ID_REMOVE_PERSON
                    };
                }

            }
            else
            {
                action = new ResultCommandAction
                {
                    Identifier =
                            specialFields["identifier"].ToString(),
                    Success = false,
                    Message = "Leitor de face não configurado no software",
                    Step = 4,
                    Command = 0
                };
            }

            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance.AddAction(action);
        }

        /// <summary>
        /// Decodes the text with Convert.FromBase64String, which throws FormatException on invalid
        /// input, and builds an Image from the bytes using embedded color management.
        /// </summary>
        public System.Drawing.Image Base64ToImage(string base64String)
        {
            // Convert Base64 String to byte[]
            byte[] imageBytes = Convert.FromBase64String(base64String);
            using (MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length))
            {
                return System.Drawing.Image.FromStream(ms, true);
            }
            
        }

        /// <summary>
        /// Pushes the face picture stored in the database to the reader for "code", creating the
        /// reader user first if needed. The method has no try/catch, so database or conversion
        /// errors propagate after the start action has already been posted.
        /// </summary>
        internal void TransferUserFace(Hashtable specialFields)
        {
            ResultCommandAction action = null;
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager manager = Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance;
            manager.AddAction(
                new ResultCommandAction
                {
                    Identifier =
                    specialFields["identifier"].ToString(),
                    Success = true,
                    Message = "",
                    Step = 2,
                    Command = (int)BrileDexCommands.READ_FACE_ID_CAPTURE_START,
                }
            );
            string error = string.Empty;

            if (_deviceFaceReader != null)
            {

                if (AddUser(_deviceFaceReader, specialFields["code"].ToString(), specialFields["name"].ToString(), ref error))
                {
                   // Looks up the Person by numeric code and then its PersonPicture.
                   var personPicture =  PersonPicture.SelectByPerson(Person.SelectByCode(long.Parse(specialFields["code"].ToString())).Id);
                    ImageConverter converter = new ImageConverter();

                    // ImageConverter turns the Image into an encoded byte array, which is
                    // base64-encoded into the JSON payload.
                    string userImgBase64 = Convert.ToBase64String((byte[])converter.ConvertTo(personPicture.Picture, typeof(byte[])));
                    if (TransferFace(_deviceFaceReader, specialFields["code"].ToString(), userImgBase64, ref error))
                    {
                        // Every outcome of this method uses Step 2 except the "not configured"
                        // case, which uses Step 4.
                        action = new ResultCommandAction
                        {
                            Identifier =
                                    specialFields["identifier"].ToString(),
                            Success = true,
                            Message = "",
                            Step = 2,
                            Command = (int)BrileDexCommands.READ_FACE_ID_TRANSFER_PERSON
                        };
                    }
                    else
                    {
                        action = new ResultCommandAction
                        {
                            Identifier =
                            specialFields["identifier"].ToString(),
                            Success = false,
                            Message = error,
                            Step = 2,
                        };
                    }
                }
                else
                {
                    action = new ResultCommandAction
                    {
                        Identifier =
                            specialFields["identifier"].ToString(),
                        Success = false,
                        Message = error,
                        Step = 2
                    };
                }
            }
            else
            {
                action = new ResultCommandAction
                {
                    Identifier =
                            specialFields["identifier"].ToString(),
                    Success = false,
                    Message = "Leitor de face não configurado no software",
                    Step = 4,
                    Command = 0
                };
            }
            
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance.AddAction(action);
        }

        /// <summary>
        /// Uploads one base64 image for a user. The reply is checked with VerifyDeviceResults, and
        /// any exception becomes the returned error text.
        /// </summary>
        private bool TransferFace(Device device, string code, string imgBase64, ref string error)
        {
            // Seconds elapsed since 1970-01-01, measured from local DateTime.Now, not UTC.
            // Example: exactly one day after that instant gives 86400.
            DateTime fromDateTime = new System.DateTime(1970, 1, 1);
            long ticks= (long)(DateTime.Now.Subtract(fromDateTime).TotalSeconds);
            try
            {
                // code is inserted without quotes, so the JSON is only valid when code is numeric.
                string retorno = device.sendJson("user_set_image_list", "{ \"match\": false,\"user_images\": [{\"user_id\":" + code + ",\"timestamp\": "+ (ticks).ToString() + ", \"image\": \"" + imgBase64 + "\"}]}", true);
                string errors = string.Empty;
                if (VerifyDeviceResults(retorno, ref errors) == false)
                {
                    error = errors;
                    return false;
                }
                return true;
                
            }
            catch (Exception errox)
            {
                Util.ConsoleWrite(errox.Message);
                error = errox.Message;
                return false;
            }
        }
        

        /// <summary>
        /// Expects a reply of the form {"results":[{"success":...,"errors":[...]}]}. Any count
        /// other than exactly one result returns false and leaves resultErrors unchanged, so the
        /// caller's error string stays empty.
        /// </summary>
        private bool VerifyDeviceResults(string result, ref string resultErrors)
        {
            
            // A reply without "results" makes Count() below throw. TransferFace's catch reports
            // that as the error.
            JArray results = JObject.Parse(result).Value<JArray>("results");
            if (results.Count() != 1)
            {
                return false;
            }

            if (results.First().Value<bool>("success") == false)
            {
                JArray errors = results.First().Value<JArray>("errors");

                string errosText = string.Empty;

                // Joins the errors as "code - message" lines separated by newlines. Example: codes
                // 3 and 5 with messages x and y give "3 - x\n5 - y".
                errors.ToList().ForEach(x =>
                {
                    if (errosText != string.Empty)
                    {
                        errosText += "\n";
                    }
                    errosText += x.Value<int>("code").ToString() + " - " + x.Value<string>("message");
                });
                resultErrors = errosText;
                return false;
            }

            return true;


        }

        /// <summary>
        /// Outcome of a single-object device reply. The setters are internal, so only code in this
        /// assembly fills it.
        /// </summary>
        public class DeviceResult
        {
            public bool Success { get; internal set; }
            public string Erros { get; internal set; }
        }

        /// <summary>
        /// Reads the flat reply format {"success":bool,"error":...}, which is a different shape
        /// from the results array handled by VerifyDeviceResults. Three known error codes become
        /// readable Portuguese messages. Any other code keeps the whole raw reply text as the
        /// error.
        /// </summary>
        private DeviceResult VerifyDeviceResult(string result)
        {
            var retorno = new DeviceResult();

            var jResult = JObject.Parse(result);

            if (jResult.Value<bool>("success"))
            {
                

                retorno.Success = true;
                return retorno;
            }
            else
            {
                retorno.Success = false;
                string retornoErro = jResult.Value<string>("error");
                switch (retornoErro)
                {
                    case "FACE_EXISTS":
                        // FACE_EXISTS carries info.match_user_id, which is the existing user the
                        // reader matched the face to, and that id is quoted in the message.
                        var info = jResult.Value<JObject>("info");
                        retornoErro = "O usuário ja está cadastrado no sistema com o códugo:" + info.Value<int>("match_user_id").ToString();
                        retorno.Erros = retornoErro;
                        break;
                    case "CANCELLED":
                        retornoErro = "Cadastro cancelado";
                        retorno.Erros = retornoErro;
                        break;
                    case "UNKNOWN":
                        retornoErro = "O leitor apresentou algum erro de funcionamento";
                        retorno.Erros = retornoErro;
                        break;
                    default:
                        retorno.Erros = result;
                        break;
                }
            }

            return retorno;
        }


        /// <summary>
        /// Downloads the user's image from the face reader and stores it as the person's picture.
        /// It returns true only after a successful Update. Any exception, including a non-numeric
        /// code or an unknown person, becomes the error text and gives false.
        /// </summary>
        private bool SaveUserFace(string code, out string error)
        {
            error = string.Empty;
                
            try
            {
                byte[] userImg = this._deviceFaceReader.getUserImage(code);
                Person person = Person.SelectByCode(long.Parse(code));
                PersonPicture personPicture = PersonPicture.SelectByPerson(person.Id);

                // No picture row, or an unsaved one, gets a new record inserted first so the
                // Update below has a row to change.
                if (personPicture == null || personPicture.Id <= 0)
                {
                    personPicture = new PersonPicture() { PersonId = person.Id };
                    personPicture.Insert();

                    Util.ConsoleWrite("Criação de novo cadastro pra foto ");
                }

                // When the reader returns no bytes, control reaches the final return false with
                // error still empty.
                if (userImg != null)
                {
                    using (MemoryStream ms = new MemoryStream(userImg))
                    {
                        // Image.FromStream throws on bytes that are not an image. The outer catch
                        // reports that.
                        Image img = Image.FromStream(ms);


                        if (img != null)
                        {
                            Util.ConsoleWrite("Imagem convertida com sucesso");
                            personPicture.Picture = img;
                            try
                            {
                                personPicture.Update();
                                return true;
                            }
                            catch(Exception exx)
                            {
                                error = exx.Message;
                                Util.ConsoleWrite(exx.ToString());
                                return false;
                            }
                        }
                        else
                        {
                            error = "Erro - Ignorou salvamento";
                            Util.ConsoleWrite("Ignorou salvamento");
                            return false;
                        }
                           
                    }
                }
                


            }
            catch (Exception ex)
            {
                error = ex.Message;
                Util.ConsoleWrite(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Starts an enrollment on the reader that captures and saves the face automatically after
        /// a 3 second countdown. sync is set in the request. The reply is checked with
        /// VerifyDeviceResult, so errors such as FACE_EXISTS or CANCELLED come back as readable
        /// text.
        /// </summary>
        private bool AddFace(Device device, string code, ref string error)
        {
            try
            {
                string result = device.sendJson("remote_enroll", "{\"type\" : \"face\",\"user_id\":" + code + ",\"save\": true,\"sync\": true, \"auto\": true,  \"countdown\": 3}", true);

                var r= VerifyDeviceResult(result);
                if (!r.Success)
                {
                    error = r.Erros;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Util.ConsoleWrite("Erro ao cadastrar Usuário:");
                error = "Erro ao cadastrar Usuário - " + ex.Message;
                return false;
            }

            return true;
        }


        /// <summary>
        /// Asks the reader to delete the user's image. The reply is not parsed, so true means only
        /// that sendJson did not throw.
        /// </summary>
        private bool RemoveFace(Device device, string code, ref string error)
        {

            try
            {
                device.sendJson("user_destroy_image", "{\"user_id\": " + code + "}", true);
            }
            catch (Exception ex)
            {
                Util.ConsoleWrite("Erro ao cadastrar Usuário:");
                error = "Erro ao remover face- " + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Caches the reader's user list for 10 s. lastGetList is refreshed on every call, even
        /// when the cache is used, so calls spaced under 10 s apart keep getting the cached list.
        /// Example: calls at t=0 (fetch), t=8 (cached) and t=16 (cached, only 8 s after the
        /// previous call).
        /// </summary>
        private Dictionary<string, string>[]  GetCurrentUsersList(Device device)
        {   if((DateTime.Now - lastGetList).TotalSeconds > 10)
            {
                _usersList = device.ListObjects("{\"object\":\"users\"}");
            }
            lastGetList =DateTime.Now;
            return _usersList;
        }

        /// <summary>
        /// Makes sure a user with id equal to code exists on the reader. Finding it in the
        /// (possibly cached) list counts as success without sending anything. Otherwise the user is
        /// created, and on failure errors receives the raw reply or the exception message.
        /// </summary>
        private bool AddUser(Device device, string code, string name, ref String errors)
        {
            var messages = new List<string>();
            messages.Add("Cadastrando novo usuário");
            try
            {
                var users = GetCurrentUsersList(device);
                
               
                messages.Add(users.Length.ToString() + " Logs Localizados");
                foreach (var user in users)
                {
                    if (user.ContainsKey("id"))
                    {
                        messages.Add(user["id"].ToString());
                        // Compared as strings, so "007" and "7" do not match.
                        if(string.Equals(user["id"].ToString(), code))
                        {
                            messages.Add("Usuário com ID já existente");
                            Util.ConsoleWrite(messages.ToArray());
                            return true;
                        }
                    }
                }

                // The id is sent unquoted as a number and the registration as a string.
                // JsonConvert.ToString escapes the name and adds its surrounding quotes, and a
                // null name becomes an empty string.
                string result = device.sendJson("create_objects", "{\"object\" : \"users\",\"values\" : [{\"id\" :" + code + ",\"name\" :" + JsonConvert.ToString(name ?? string.Empty) + ",\"registration\" : \"" + code + "\"}]}", true);
                var results = JObject.Parse(result);
                var newUser = results.Value<JArray>("ids");
                // Success requires the reply's ids array to hold exactly one entry equal to code.
                if (newUser.Count == 1 && ((JToken)newUser[0]).ToString() == code)
                {
                    messages.Add("Usuário cadastrado com sucesso");
                    Util.ConsoleWrite(messages.ToArray());
                    return true;
                }
                errors = result;
            }
            catch (Exception ex)
            {
                messages.Add("Erro ao cadastrar Usuário:");
                messages.Add("  - " + ex.Message);

                errors = ex.Message;
            }
            Util.ConsoleWrite(messages.ToArray());
            return false;
        }

        /// <summary>
        /// Fetches the reader's user list directly, without the cache, and saves every face that
        /// has a non-zero image_timestamp into the database. Failures for individual users are
        /// discarded, because error is overwritten on each call, so the final result reports
        /// success unless an exception aborts the loop.
        /// </summary>
        internal void RecoverAllFaces(Hashtable specialFields)
        {
            ResultCommandAction action = null;
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager manager = Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance;
            manager.AddAction(
                new ResultCommandAction
                {
                    Identifier =
                    specialFields["identifier"].ToString(),
                    Success = true,
                    Message = "",
                    Step = 2,
                    Command = (int)BrileDexCommands.READ_FACE_ID_CAPTURE_START,
                }
            );
            try
            {
                string error = string.Empty;

                if (_deviceFaceReader != null)
                {
                    var persons = _deviceFaceReader.ListObjects("{\"object\":\"users\"}");
                    Util.ConsoleWrite("Lista com " + persons.Count().ToString() + " usuários");
                    foreach (var person in persons)
                    {
                        if (person.ContainsKey("id"))
                        {
                            var id = person["id"].ToString();
                            if(person.ContainsKey("image_timestamp") && person["image_timestamp"].ToString() != "0")
                            { 
                                SaveUserFace(id, out error);
                            }
                        }
                    }


                    Util.ConsoleWrite("Finalizando resgate de faces");

                    action = new ResultCommandAction
                    {
                        Identifier =
                        specialFields["identifier"].ToString(),
                        Success = true,
                        Message = "",
                        Step = 1,
                        Command = (int)BrileDexCommands.RECOVER_ALL_FACE,
                    };

                    



                }
                else
                {
                    action = new ResultCommandAction
                    {
                        Identifier =
                            specialFields["identifier"].ToString(),
                        Success = false,
                        Message = "Leitor de face não configurado no software",
                        Step = 4,
                        Command = 0
                    };
                }
            }
            catch (Exception ex)
            {
                action = new ResultCommandAction
                {
                    Identifier =
                            specialFields["identifier"].ToString(),
                    Success = false,
                    Message = "Erro no leitor - " + ex.Message,
                    Step = 5
                };
            }

            manager.AddAction(action);
        }


        /// <summary>
        /// Sends every person's stored picture to the reader, creating the reader user first
        /// through AddUser. Pictures only reach the reader if both width and height exceed 160, so
        /// a 160x160 image is skipped. Per-person errors are collected one per line, and the result
        /// is still marked Success with those errors in Message.
        /// </summary>
        internal void SendAllFaces(Hashtable specialFields)
        {
            ResultCommandAction action = null;
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager manager = Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance;
            manager.AddAction(
                new ResultCommandAction
                {
                    Identifier =
                    specialFields["identifier"].ToString(),
                    Success = true,
                    Message = "",
                    Step = 2,
                    Command = (int)BrileDexCommands.READ_FACE_ID_CAPTURE_START,
                }
            );
            try
            {
                if (_deviceFaceReader != null)
                {
                     var strErros=string.Empty;
                    
                    
                    // Walks the entire Person table in one pass. An exception from any person
                    // aborts the remaining ones and produces a Step 5 result.
                    Person.SelectAll().ForEach(person=>
                    {
                        var personPicture = PersonPicture.SelectByPerson(person.Id);
                        ImageConverter converter = new ImageConverter();
                        if (personPicture.Picture != null && personPicture.Picture.Height > 160 && personPicture.Picture.Width > 160)
                        {
                            string errorUser = string.Empty;
                            // AddUser relies on the cached user list, so repeated calls in this
                            // loop can reuse a list fetched up to 10 s earlier.
                            if (AddUser(_deviceFaceReader, person.Code.ToString(), person.Name, ref errorUser))
                            {
                                string userImgBase64 = Convert.ToBase64String((byte[])converter.ConvertTo(personPicture.Picture, typeof(byte[])));

                                string errorFace = string.Empty;
                                if (TransferFace(_deviceFaceReader, person.Code.ToString(), userImgBase64, ref errorFace) == false)
                                {
                                    // A failure for one person does not stop the loop. Its error
                                    // is appended and the next person is processed.
                                    strErros += errorFace + "\n";
                                }
                            }
                            else
                            {
                                strErros += errorUser + "\n";
                            }
                        }
                           

                    });


                    action = new ResultCommandAction
                    {
                        Identifier =
                        specialFields["identifier"].ToString(),
                        Success = true,
                        Message = strErros,
                        Step = 1,
                        Command = (int)BrileDexCommands.SEND_ALL_FACE,
                    };
                }
                else
                {
                    action = new ResultCommandAction
                    {
                        Identifier =
                            specialFields["identifier"].ToString(),
                        Success = false,
                        Message = "Leitor de face não configurado no software",
                        Step = 4,
                        Command = 0
                    };
                }
            }
            catch (Exception ex)
            {
                action = new ResultCommandAction
                {
                    Identifier =
                            specialFields["identifier"].ToString(),
                    Success = false,
                    Message = "Erro no leitor - " + ex.Message,
                    Step = 5
                };
            }

            manager.AddAction(action);
        }
        
    }
}
