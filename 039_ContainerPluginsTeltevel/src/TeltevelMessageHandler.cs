/*
 * Hosts a hidden Windows Forms window that owns the biometric turnstile's ActiveX control and
 * answers its events. On load it registers device 1 at the provider's IP, connects to it and
 * configures it. Each badge query is checked through PersonAccessUtil, answered to the device,
 * recorded as an access ticket and posted to AllDevicesManager. The later access-completed event
 * marks that ticket as passed with its direction. A timer drives fingerprint template download: a
 * status query, then a request when templates are pending, then one database insert per delivered
 * template, with _canGetTemplates and _ready gating when a new cycle may start.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Caldazo.AccessControl.Actions;
using Bridevan.Biblioteca.DatabaseLib.Util;
using ControlsLib.Timers;

namespace ContainerPlugins.Teltevel
{
    public class TeltevelMessageHandler : Form
    {
        private TeltevelTurnstileProvider _provider;
        private Int32 count;
        /// <summary>
        /// Access ticket created by the last badge query for a known person; the access-completed
        /// event marks it passed and resets it to 0.
        /// </summary>
        private Int64 _lastTicket;
        /// <summary>
        /// Action posted by the last badge query, copied into the passed action when the turnstile
        /// reports the turn; it is not cleared after use.
        /// </summary>
        private HashAction _lastAction;
        /// <summary>
        /// End of a one-shot grant window set by SetState; MinValue means no window is open.
        /// </summary>
        private DateTime _timeFreePass = DateTime.MinValue;
        /// <summary>
        /// True when a new template download may start: set when configuration completes, when a
        /// download finishes and when the device reports no templates; cleared when the timer sends
        /// a status query.
        /// </summary>
        private Boolean _canGetTemplates = false;
        /// <summary>
        /// False while a badge query or template insert is being handled; the timer tick does
        /// nothing while it is false.
        /// </summary>
        private bool _ready = true;
        private TimeoutChecker _timeoutChecker;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerSolicitaTemplates;
        private AxBIO_IP_RealTime.AxBIO_IP_RT axBIO_IP_RT;

        public TeltevelMessageHandler(TeltevelTurnstileProvider provider)
        {
            // InitializeComponent must run first because it creates the ActiveX control whose
            // events are wired below.
            InitializeComponent();
            _provider = provider;

            axBIO_IP_RT.ConsultaCracha += AxBioIpRtOnConsultaCracha;
            axBIO_IP_RT.ConcluidoAcesso += AxBioIpRtOnConcluidoAcesso;
            axBIO_IP_RT.ConcluidoStatusComunicacao += axBIO_IP_RT_ConcluidoStatusComunicacao;
            axBIO_IP_RT.ConcluidoSolicitarTemplates += axBIO_IP_RT_ConcluidoSolicitarTemplates;
            axBIO_IP_RT.TemplateSolicitado += axBIO_IP_RT_TemplateSolicitado;
            // After configuration the device may download templates, and message 1 on the device
            // is set to the academy name.
            axBIO_IP_RT.ConcluidaConfiguracao += (sender, @event) =>
                {
                    ConsoleWrite("Configuração Concluida ");
                    _canGetTemplates = true;
                    axBIO_IP_RT.ConfiguraMensagem(1, provider.AcademyName);
                };

            // A SincTime of 0 falls back to 2.
            if (_provider.SincTime == 0)
                _provider.SincTime = 2;

            // Replaces the designer's 600000 value; with SincTime 2 the interval becomes 2 * 60 =
            // 120.
            timerSolicitaTemplates.Interval = _provider.SincTime * 60;
            // With SincTime 2 this is 2 * 60 * 4 = 480 minutes; each tick checks it as an
            // alternative to _canGetTemplates for starting a download.
            _timeoutChecker = new TimeoutChecker(TimeSpan.FromMinutes(_provider.SincTime * 60 * 4), true);
            Visible = false;
        }

        private static void ConsoleWrite(string text)
        {
            // Accents are removed and the text upper-cased before it is written after a
            // day/month/year time stamp.
            text = StringUtil.RemoveAccents(text).ToUpper();

            System.Console.WriteLine( DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss  ") + text);
        }

        /// <summary>
        /// Handles one template pushed by the device during a download started by
        /// SolicitarTemplates.
        /// </summary>
        private void axBIO_IP_RT_TemplateSolicitado(object sender, AxBIO_IP_RealTime.__BIO_IP_RT_TemplateSolicitadoEvent e)
        {
            _ready = false;
            try
            {
                // The credential is parsed to Int64 with 0 as fallback; an Id of 0 or less means
                // no person matched, and the template is only logged.
                Person person = Person.SelectByCode(DataConvert.ToInt64(e.credencial, 0));
                if (person.Id > 0)
                {
                    // Stored as template type 7, with the template string turned into bytes by the
                    // system default encoding.
                    new PersonFingerPrint()
                        {
                            PersonId = person.Id,
                            TemplateType = 7,
                            Template = System.Text.Encoding.Default.GetBytes(e.template)
                        }.Insert();
                    ConsoleWrite("Inserindo digital no banco Código:" + person.Code);
                }
                else
                {
                    ConsoleWrite("Ignorando digital  Código:" + DataConvert.ToInt64(e.credencial, 0));
                }
                // The packet is confirmed with the device's packet counters whether or not it was
                // stored, so the device can send the next one.
                axBIO_IP_RT.ConfirmaTemplate(1, e.quantidade_Pacotes, e.numero_Pacote, e.contador_Pacotes);
            }
            catch (Exception)
            {
                // _ready is set back to true here only when the lookup, insert or confirmation
                // throws.
                _ready = true;
            }
        }

        /// <summary>
        /// The download has ended, so the next timer tick may start another.
        /// </summary>
        void axBIO_IP_RT_ConcluidoSolicitarTemplates(object sender, AxBIO_IP_RealTime.__BIO_IP_RT_ConcluidoSolicitarTemplatesEvent e)
        {
            ConsoleWrite("axBIO_IP_RT_ConcluidoSolicitarTemplates");
            _canGetTemplates = true;
        }

        /// <summary>
        /// Reply to the status query sent by the timer: pending templates trigger a download
        /// request for device 1; otherwise downloading is allowed again at once.
        /// </summary>
        void axBIO_IP_RT_ConcluidoStatusComunicacao(object sender,AxBIO_IP_RealTime.__BIO_IP_RT_ConcluidoStatusComunicacaoEvent e)
        {
            if (e.estado_Template == BIO_IP_RealTime.EstadoTemplate.ContemTemplates)
            {
                axBIO_IP_RT.SolicitarTemplates(1);
                ConsoleWrite("axBIO_IP_RT.SolicitarTemplates(1)");
            }
            else
            {
                ConsoleWrite("Não possui digitais novas pra baixar");
                _canGetTemplates = true;
            }
        }

        /// <summary>
        /// Runs after the turnstile reports a completed access; entry maps to direction 2, exit to
        /// 3, and any other type is ignored.
        /// </summary>
        private void AxBioIpRtOnConcluidoAcesso(object sender, AxBIO_IP_RealTime.__BIO_IP_RT_ConcluidoAcessoEvent bioIpRtConcluidoAcessoEvent)
        {
            short direction = 0;
            if (bioIpRtConcluidoAcessoEvent.tipo_Acesso == BIO_IP_RealTime.TipoAcesso.Acesso_Entrada)
                direction = 2;
            else if (bioIpRtConcluidoAcessoEvent.tipo_Acesso == BIO_IP_RealTime.TipoAcesso.Acesso_Saida)
                direction = 3;
            else
                return;

              // The ticket from the preceding badge query is marked passed once and reset, so a
              // second completion event does not mark it again.
              if (_lastTicket > 0)
                {
                    PersonAccessUtil.SetTranspassed(_lastTicket, direction);
                    _lastTicket = 0;
                }

            // A passed action is built from the last query's action with the direction measured
            // here and posted to all devices.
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

                AllDevicesManager.Instance.AddAction(transpassedAction);
            }
        }

        /// <summary>
        /// Connection sequence for device 1: initialize, add the clock with the provider's IP,
        /// drive type, open time and turn direction, connect, first ACK, then configure. The four
        /// one-second sleeps space the calls and block this form's thread for about four seconds.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                axBIO_IP_RT.InicializarComponente(5, BIO_IP_RealTime.TipoVerificador.Módulo_11, BIO_IP_RealTime.TipoCriptografia.Normal);
                ConsoleWrite("InicializarComponente");
                
                Thread.Sleep(1000);

                ConsoleWrite(((BIO_IP_RealTime.TipoAcionamento)_provider.TipoAcionamento).ToString());
                ConsoleWrite(((BIO_IP_RealTime.SentidoGiro)_provider.SentidoGiro).ToString());

                // Drive type 11 sets the turn sensor to release; any other value keeps it
                // blocking.
                var sensorGiro = BIO_IP_RealTime.Liberacao.Bloqueia;
                if (_provider.TipoAcionamento == 11)
                { 
                    sensorGiro = BIO_IP_RealTime.Liberacao.Libera;
                }
                
                axBIO_IP_RT.AdicionaRelogio(1, _provider.Ip, 5, (BIO_IP_RealTime.TipoAcionamento) _provider.TipoAcionamento, (short) _provider.OpenTime ,BIO_IP_RealTime.Liberacao.Bloqueia, sensorGiro, (BIO_IP_RealTime.SentidoGiro) _provider.SentidoGiro, BIO_IP_RealTime.TipoAck.Ack1, BIO_IP_RealTime.ModeloRelogio.Sensor_1, BIO_IP_RealTime.TipoAcessoDigital.Local_1_N);
                ConsoleWrite("Adiciona " + _provider.Ip);

                Thread.Sleep(1000);

                axBIO_IP_RT.ConectarRelogio(1);
                Thread.Sleep(1000);
                axBIO_IP_RT.PrimeiroACK(1);
                Thread.Sleep(1000);
                axBIO_IP_RT.Configuracao(1);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Answers a badge or fingerprint query from the device, then records the outcome as a
        /// ticket and an action.
        /// </summary>
        private void AxBioIpRtOnConsultaCracha(object sender, AxBIO_IP_RealTime.__BIO_IP_RT_ConsultaCrachaEvent bioIpRtConsultaCrachaEvent)
        {
            _ready = false;
            ConsoleWrite(string.Format("O código {0} solicitou entrada", bioIpRtConsultaCrachaEvent.numero_Cracha));
            // The badge number is parsed to Int64, with 0 as fallback.
            long userCode = DataConvert.ToInt64(bioIpRtConsultaCrachaEvent.numero_Cracha, 0);
            Hashtable specialFields = new Hashtable();

            // ACCESS_CONTROL_INPUT_TYPE tells the access check whether the query came from
            // biometrics (1) or a badge (0).
            if (bioIpRtConsultaCrachaEvent.tipo_Consulta == BIO_IP_RealTime.TipoConsulta.Biometria)
                specialFields["ACCESS_CONTROL_INPUT_TYPE"] = 1;
            else
            {
                specialFields["ACCESS_CONTROL_INPUT_TYPE"] = 0;
            }

            TurnstileSituation enumTurnstileSituation;

            if (PersonAccessUtil.CodeCanAccess(userCode.ToString(), out long id, out EnumPersonType enumPersonType, out EnumAccessError messageError,out long productId, specialFields))
            {
                enumTurnstileSituation = TurnstileSituation.Granted;
                axBIO_IP_RT.RespostaConsultaCracha(1, true, BIO_IP_RealTime.TipoRegistro.Ambos);
                ConsoleWrite("Acesso concedido");
            }
            else if (FreePass())
            {
                // A pending grant from SetState opens the turnstile, and the method returns before
                // any ticket or action is recorded for this pass.
                axBIO_IP_RT.RespostaConsultaCracha(1, true, BIO_IP_RealTime.TipoRegistro.Ambos);
                ConsoleWrite("Acesso Concedido");
                return;
            }
            else
            {
                enumTurnstileSituation = TurnstileSituation.Denied;
                axBIO_IP_RT.RespostaConsultaCracha(1, false, BIO_IP_RealTime.TipoRegistro.Ambos);
                ConsoleWrite("Acesso negado");
            }

            // A known person (id > 0) gets an access ticket whose id is kept for the completion
            // event; an unknown code still posts an action with zero person and ticket ids, which
            // also becomes _lastAction.
            if (id > 0)
            {
                // The situation is stored as its integer value.
                _lastTicket = PersonAccessUtil.CreateAccessTicket(id, enumPersonType, DateTime.Now, (int) enumTurnstileSituation, _provider.ProviderName, _provider.ProviderId, messageError, productId);

                HashAction hashAction = new HashAction()
                {
                    PersonId = id,
                    AccessTicketId = _lastTicket,
                    Situation = enumTurnstileSituation,
                    ProviderId = _provider.ProviderId,
                    ProviderName = _provider.ProviderName,
                    ActionDate = DateTime.Now,
                    MessageError = messageError,
                    ProductId = productId
                };

                _lastAction = hashAction;

                AllDevicesManager.Instance.AddAction(hashAction);
            }
            else
            {
                HashAction hashAction = new HashAction()
                {
                    PersonId = 0,
                    AccessTicketId = 0,
                    Situation = enumTurnstileSituation,
                    ProviderId = _provider.ProviderId,
                    ProviderName = _provider.ProviderName,
                    ActionDate = DateTime.Now,
                    MessageError = messageError
                };

                _lastAction = hashAction;

                AllDevicesManager.Instance.AddAction(hashAction);
            }
            _ready = true;
        }

        /// <summary>
        /// Returns whether the grant window is still open and clears it in every case, so one grant
        /// covers at most one query. Example: OpenTime 5 set at t opens the window until t+5 s; a
        /// query at t+3 s passes and a second at t+4 s does not.
        /// </summary>
        private bool FreePass()
        {
            bool isOpen = _timeFreePass >= DateTime.Now;
            _timeFreePass = DateTime.MinValue;
            return isOpen;
        }

        private void TeltevelMessageHandler_Load(object sender, EventArgs e)
        {
            Visible = false;
        }

        /// <summary>
        /// Called on this form's thread through the provider; only a granted situation opens the
        /// window, for OpenTime seconds, and the error and fields are not used.
        /// </summary>
        public void SetState(TurnstileSituation situation, EnumAccessError errorMessage, Hashtable specialFields)
        {
            if (situation == TurnstileSituation.Granted)
            {
                _timeFreePass = DateTime.Now.AddSeconds(_provider.OpenTime);
            }
        }

        /// <summary>
        /// Starts a template download cycle when no query is in progress and either the previous
        /// cycle ended or the timeout checker allows it.
        /// </summary>
        private void timerSolicitaTemplates_Tick(object sender, EventArgs e)
        {
            if (!_ready) return;

            ConsoleWrite("timerSolicitaTemplates_Tick");
            if (_canGetTemplates || _timeoutChecker.Check())
            {
                _timeoutChecker.CheckAndReset();
                ConsoleWrite("Iniciar solicitação de coleta de digitais");
                try
                {
                    // Cleared before the status query, so later ticks wait for the status or
                    // download completion events to set it again.
                    _canGetTemplates = false;
                    axBIO_IP_RT.StatusComunicacao(1);
                    ConsoleWrite("axBIO_IP_RT.StatusComunicacao(1);");
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                ConsoleWrite("A solicitação de coleta de digitais não está liberada");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control is hidden, and the form is borderless, fully transparent and absent from the
        /// taskbar, so it only hosts the control and the timer. The timer starts enabled with an
        /// interval that the constructor overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeltevelMessageHandler));
            this.axBIO_IP_RT = new AxBIO_IP_RealTime.AxBIO_IP_RT();
            this.timerSolicitaTemplates = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.axBIO_IP_RT)).BeginInit();
            this.SuspendLayout();
            // 
            // axBIO_IP_RT
            // 
            this.axBIO_IP_RT.Enabled = true;
            this.axBIO_IP_RT.Location = new System.Drawing.Point(3, 5);
            this.axBIO_IP_RT.Name = "axBIO_IP_RT";
            this.axBIO_IP_RT.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axBIO_IP_RT.OcxState")));
            this.axBIO_IP_RT.Size = new System.Drawing.Size(32, 32);
            this.axBIO_IP_RT.TabIndex = 0;
            this.axBIO_IP_RT.Visible = false;
            // 
            // timerSolicitaTemplates
            // 
            this.timerSolicitaTemplates.Enabled = true;
            this.timerSolicitaTemplates.Interval = 600000;
            this.timerSolicitaTemplates.Tick += new System.EventHandler(this.timerSolicitaTemplates_Tick);
            // 
            // TeltevelMessageHandler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(57, 71);
            this.ControlBox = false;
            this.Controls.Add(this.axBIO_IP_RT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TeltevelMessageHandler";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TeltevelMessageHandler";
            this.Load += new System.EventHandler(this.TeltevelMessageHandler_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axBIO_IP_RT)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
