/*
 * Routes every input device (fingerprint readers, keyboards, turnstiles, printers) through one
 * process-wide manager. The manager decides what each reading means and where the result goes. A
 * reading is turned into a person id plus the reader's configured action string. PersonAction
 * checks access, writes a ticket and queues a TurnstileAction. A background thread drains that
 * queue and either raises local events or, when this instance is a remote Client, forwards them
 * through RemoteMessageHandler. Initialize must run before devices report anything, because it
 * fixes the Server or Client role and starts the queue thread; Terminate undoes the setup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Caldazo.AccessControl.Actions;
using Caldazo.Academy.EquipmentIntegrationPlugin.BioIdentify;
using Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer;
using Caldazo.Academy.EquipmentIntegrationPlugin.Keyboard;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.EquipmentIntegrationPlugin.Remote;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections.Dialogs;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.PrinterReader;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.UserNotification;
using Caldazo.Academy.Lib.Util;
using static Caldazo.Academy.Lib.Util.Devices;
using TalnoZa.Patterns;
using KeyboardHook;

namespace Caldazo.Academy.EquipmentIntegrationPlugin
{
    /// <summary>
    /// One instance per process, reached through Instance. Device managers report into it, and UI
    /// code subscribes to its events to hear about tickets, people, prints and turnstile state.
    /// </summary>
    public class AllDevicesManager:IAllDevicesManager
    {
        #region Fields

        /// <summary>
        /// Counts consecutive turnstile readings that resolved to no person. Any reading that
        /// resolves to a person resets it to 0, and once it is above 2 every further unknown
        /// reading queues a HashAction with PersonId 0.
        /// </summary>
        private int _identifyTries;
        private Thread _notificationThread;
        /// <summary>
        /// Dialogs and controls that want fingerprint readings for themselves. Every access locks
        /// the list itself, because registration and reader events come through different methods.
        /// </summary>
        private readonly List<IBioIdentifier> _bioObservers = new List<IBioIdentifier>();
        private readonly List<IKeyboardIdentifier> _keyboardObservers = new List<IKeyboardIdentifier>();
        /// <summary>
        /// MinValue lets the first fiche print pass the repeat check in PersonAction.
        /// </summary>
        private DateTime _lastPrintFiche = DateTime.MinValue;
        private readonly RemoteTurnstileControlCallback _remoteCallback = new RemoteTurnstileControlCallback();
        /// <summary>
        /// Signalled by AddAction and Terminate to wake ActionsProcess. Being auto-reset, a Set
        /// that lands while the thread is busy stays pending until the next WaitOne, so an action
        /// enqueued just after the empty check is not left waiting for the timeout.
        /// </summary>
        private readonly AutoResetEvent _resetEventActionsProcess = new AutoResetEvent(false);
        /// <summary>
        /// FIFO drained one item per pass by ActionsProcess. Producers and the consumer both lock
        /// on the queue object.
        /// </summary>
        private readonly Queue<TurnstileAction> _actionsQueue = new Queue<TurnstileAction>();
        private Thread _threadMessageHandler;
        /// <summary>
        /// Pupil of the last printed fiche. It works with _lastPrintFiche to hold back repeat
        /// prints for the same pupil.
        /// </summary>
        private long _lastPupilId;
        /// <summary>
        /// Captured on the RemoteMessageHandler thread. Terminate treats a non-null value as proof
        /// that this thread got far enough to create the handler.
        /// </summary>
        private TaskScheduler _uiContext;
        private readonly PrintFiche _printFiche = new PrintFiche();
        /// <summary>
        /// Static, so the process keeps one notification window. InitializeTurnstiles terminates
        /// any earlier one before creating the next.
        /// </summary>
        private static NotificationMessageHander _notificationHandlerForm;
        private DuplexChannelFactory<IRemoteTurnstileControl> _channelFactory;
        private ServiceHost _serviceHost;
        private NetTcpBinding _binding;
        /// <summary>
        /// Relative address the server adds under ServiceAddress. The client URI in
        /// InitializeRemoteControl spells out the same path, so the two must change together.
        /// </summary>
        private const string EndpointAddress = "35";
        private const string ServiceAddress = "net.tcp://{0}:{1}/Turnstile/";

        /// <summary>
        /// Stays None until InitializeRemoteControl decides. Only Client sends queued actions,
        /// state changes, fingerprint updates and remote prints through RemoteMessageHandler; None
        /// and Server handle them locally.
        /// </summary>
        private EnumRemoteResponsibility _udtRemoteResponsibility;
        /// <summary>
        /// Assigned inside the thread started by InitializeRemoteMessageHandler, after that thread
        /// begins. It can still be null right after Initialize returns.
        /// </summary>
        public RemoteMessageHandler RemoteMessageHandler;
        private Thread _actionsProcess;
        /// <summary>
        /// Loop condition of ActionsProcess. Clearing it also makes a second Terminate return at
        /// once.
        /// </summary>
        private bool _isRunning;
        public bool DedicatedServer { get; set; }
        public event DelegateTicketUpdated OnTicketUpdated;
        public event DelegatePersonUpdated OnPersonUpdated;
        public event DelegateResultCommand OnResultCommand;
        public DateTime LastActionVerify { get; set; }
        public event EventHandler<TurnstileManager.ActionArgs> OnTurnstileHashActionPerformed;
        public event EventHandler<NotifyPresenceArgs> OnNotifyPresence;
        public event EventHandler<TurnstileManager.ActionArgs> OnTurnstileTraceActionPerformed;
        public event EventHandler<TurnstileManager.ActionArgs> OnTurnstileTranspassedPerformed;
        public event EventHandler<TurnstileManager.ActionArgs> OnPersonUpdatedPerformed;
        public event EventHandler<TurnstileManager.ActionArgs> OnResultCommandPerformed;
        public event EventHandler<TurnstileManager.ActionArgs> OnTurnstileActionChangeState;
        public event EventHandler<TurnstileManager.ActionArgs> OnTurnstileActionChangeMessage;
        public event EventHandler<FingerprintReaderManager.UpdateFingerPrintArgs> OnFingerPrintReaderUpdate;
        public event EventHandler<ChangeProviderSituationArgs> OnChangeProviderSituation;
        public event EventHandler<PrinterManager.PrintArgs> OnPrint;
        public static Lib.Util.TurnstileSituation Situation { get; set; }
        /// <summary>
        /// Created by the static constructor, so Instance is set before any code can reach it.
        /// </summary>
        private static readonly AllDevicesManager Singleton;
        public static AllDevicesManager Instance => Singleton;
        public State CurrentState { get => _currentState; set => _currentState = value; }

        /// <summary>
        /// Loaded once by Initialize and not refreshed anywhere in this class. While either cache
        /// is null, GetAccessError skips all its checks and returns None.
        /// </summary>
        private List<Activity> _activitiesCache;
        private List<Product> _productsCache;

        public AccessTicket LastTicket { get; set; }

        public EnumRemoteResponsibility RemoteResponsibility { get => _udtRemoteResponsibility; set => _udtRemoteResponsibility = value; }

        /// <summary>
        /// Ids of turnstile providers running in this process. When none run here and remote
        /// turnstiles are enabled, every turnstile in the database is returned instead.
        /// </summary>
        public List<long> TurnstileProvidersId
        {
            get
            {
                var turnstiles = TurnstileManager.Instance.Providers.Select(item => item.Key).ToList();
                // The fallback only applies with zero local providers; one local provider hides
                // all remote ones.
                if (turnstiles.Count == 0 && SingletonPattern<AppRegistry>.Instance.TurnstilesRemoteEnable)
                    turnstiles = Lib.DataObjects.Turnstile.SelectAll().Select(item => item.Id).ToList();
                return turnstiles;
            }
        }


        #endregion

        #region Equipment container

        /// <summary>
        /// Must be set before Initialize. Only then, and only in the Admin application, is the
        /// equipment container thread started.
        /// </summary>
        public bool HaveEquipmentsInContainer { get; set; }
        private Thread _equipmentContainerThread;
        private EquipmentContainerMessageHandler _equipmentContainerMessageHandler;
        private State _currentState;
        #endregion
        
        /// <summary>
        /// Private, so Instance is the only way to get the manager.
        /// </summary>
        private AllDevicesManager()
        {
            _udtRemoteResponsibility = EnumRemoteResponsibility.None;
        }
	    #region Construtor & Destructor

        static AllDevicesManager()
        {
            Singleton = new AllDevicesManager();
        }

        #endregion

        #region Initialize

        /// <summary>
        /// The order matters. The queue thread starts first, so actions can be queued from the
        /// start. Remote control runs before the device managers, so _udtRemoteResponsibility
        /// already holds its final value when their first events are dispatched. The caches load
        /// last, so readings handled before then pass GetAccessError without checks. Keyboards are
        /// not started here; InitializeKeyboards does that on its own call.
        /// </summary>
        public void Initialize()
        {
            _isRunning = true;
            SingletonPattern<Caldazo.Academy.Lib.Util.Devices>.Instance.Manager = this;
            
            _actionsProcess = new Thread(ActionsProcess);
            _actionsProcess.Start();

            InitializeRemoteControl();
            InitializeFingerPrints();
            InitializeTurnstiles();
            InitializePrinters();
            InitializeActivitiesCache();

            // Both conditions must hold; a non-Admin application never creates the container even
            // when equipment exists.
            if (HaveEquipmentsInContainer && SingletonPattern<AllThingsManager>.Instance.ApplicationType == EnumApplicationType.Admin)
            {
                InitializeEquipmentContainer();
            }
        }

        /// <summary>
        /// The container handler gets a thread of its own because Application.Run below blocks
        /// until the handler ends.
        /// </summary>
        private void InitializeEquipmentContainer()
        {
            _equipmentContainerThread = new Thread(EquipmentContainerProc);
            _equipmentContainerThread.Start();
        }

        [STAThread]
        private void EquipmentContainerProc()
        {
            // The field is assigned on the new thread. ShowEquipmentWindowContainer ignores calls
            // until this has happened.
            _equipmentContainerMessageHandler = new EquipmentContainerMessageHandler();
            Application.Run(_equipmentContainerMessageHandler);
        }

        private void InitializeActivitiesCache()
        {
            _activitiesCache = Activity.SelectAll();
            _productsCache = Product.SelectAll();
        }

        /// <summary>
        /// OnPrint is handled by this instance itself, so every Print call that stays local ends in
        /// PrinterManager.Print.
        /// </summary>
        private void InitializePrinters()
        {
            PrinterManager.Instance.Initialize();
            OnPrint += AllDevicesManager_OnPrint;
        }

        private void AllDevicesManager_OnPrint(object sender, PrinterManager.PrintArgs e)
        {
            PrinterManager.Instance.Print(e.PrintParts, e.Title, e.ProviderId);
        }

        /// <summary>
        /// Readings arrive through OnFingerprintEntered. The start of a verification shows a wait
        /// message on the turnstile. Locally raised fingerprint changes are applied by
        /// AllDevicesManager_OnFingerPrintReaderUpdate.
        /// </summary>
        private void InitializeFingerPrints()
        {
            FingerprintReaderManager.Instance.Initialize();
            FingerprintReaderManager.Instance.OnFingerprintEntered += OnFingerprintEntered;
            FingerprintReaderManager.Instance.OnFingerprintVerification += OnFingerprintVerification;
            OnFingerPrintReaderUpdate += AllDevicesManager_OnFingerPrintReaderUpdate;
        }

        /// <summary>
        /// Public and not called by Initialize, so keyboard input is only acted on after a caller
        /// starts it here.
        /// </summary>
        public void InitializeKeyboards()
        {
            KeyboardManager.Instance.Initialize();
            KeyboardManager.Instance.OnKeyboardEntered += Instance_OnKeyboardEntered;
        }

        /// <summary>
        /// Two kinds of event arrive. CodeEventArgs carry a code typed on a keyboard provider and
        /// are resolved to a person, then handled by PersonAction with that keyboard's configured
        /// Action. KeyboardWatcherArgs carry raw keys and go only to registered observers.
        /// </summary>
        private void Instance_OnKeyboardEntered(object sender, EventArgs eventArgs)
        {
            if (eventArgs is KeyboardManager.CodeEventArgs)
            {
                var e = eventArgs as KeyboardManager.CodeEventArgs;

                var keyboard = new Lib.DataObjects.Keyboard(e.Provider.Id);

                // Envia para controles observadores
                lock (_keyboardObservers)
                {
                    // While any observer is registered, codes are not acted on here; the observers
                    // receive the keys through the watcher branch instead.
                    if (_keyboardObservers.Count == 0)
                    {
                        var person = Person.SelectByCode(e.Code);

                        PersonAction(person.Id, keyboard.Action, new Hashtable
                                                                 {
                                                                     {" ACCESS_CONTROL_INPUT_TYPE", EnumAccessControlInputType.Keyboard}
                                                                 });
                    }
                }
            }
            else if (eventArgs is KeyboardWatcherArgs)
            {
                var e = eventArgs as KeyboardWatcherArgs;

                lock (_keyboardObservers)
                    _keyboardObservers.ForEach(item => item.SendKey(e));
            }
        }

        #region IO
        /// <summary>
        /// Decides whether this application instance owns the device at an address. Only local
        /// addresses qualify. Mode 0 belongs to Inspector or Admin and mode 1 to Daemon. Any other
        /// mode or application type returns false: for example, a local address with mode 1 in
        /// Admin returns false.
        /// </summary>
        public bool VerifyEquipamentOwner(string address, int managerMode)
        {
            if (SingletonPattern<AllThingsManager>.Instance.IsLocalIp(address))
            {
                if (managerMode == 0 && SingletonPattern<AllThingsManager>.Instance.ApplicationType == EnumApplicationType.Inspector)
                    return true; // Catraca
                if (managerMode == 0 && SingletonPattern<AllThingsManager>.Instance.ApplicationType == EnumApplicationType.Admin)
                    return true; // Catraca
                if (managerMode == 1 && SingletonPattern<AllThingsManager>.Instance.ApplicationType == EnumApplicationType.Daemon)
                    return true; // Leitor Biométrico
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Body of the queue thread. Each pass takes at most one action, fills in its access error,
        /// and dispatches it by type: to the local events, or to RemoteMessageHandler as Client.
        /// With nothing queued it sleeps until AddAction or Terminate signals, or until 30 seconds
        /// pass, so the day check below runs at least that often.
        /// </summary>
        private void ActionsProcess()
        {
            LastActionVerify = DateTime.Now;
            while (_isRunning)
            {
                TurnstileAction action = null;
                // Only the dequeue happens under the lock. The action is processed outside it, so
                // AddAction never waits for a slow listener.
                lock (_actionsQueue)
                {
                    if (_actionsQueue.Count > 0)
                        action = _actionsQueue.Dequeue();
                }

                if (action != null)
                {
                    // Runs before any listener sees the action, so every dispatched action already
                    // carries the access error found for its product.
                    ActionComplement(action);

                    var args = new TurnstileManager.ActionArgs
                               {
                                   Action = action, 
                                   OriginAddress = SingletonPattern<AllThingsManager>.Instance.GetLocalIp()
                               };

                    // An action of any type other than these five is dequeued and complemented,
                    // but nothing is raised for it.
                    if (_udtRemoteResponsibility != EnumRemoteResponsibility.Client)
                    {
                        if (args.Action is HashAction)
                            TurnstileHashActionPerformed(args);
                        else if (args.Action is TraceAction)
                            TurnstileTraceActionPerformed(args);
                        else if (args.Action is TranspassedAction)
                            TurnstileTranspassedPerformed(args);
                        else if (args.Action is PersonUpdatedAction)
                            PersonUpdatedPerformed(args);
                        else if (args.Action is ResultCommandAction)
                            ResultCommandPerformed(args);
                    }
                    else
                    {
                        // In this branch RemoteMessageHandler must already exist; it is created
                        // asynchronously by InitializeRemoteMessageHandler.
                        if (args.Action is HashAction)
                            RemoteMessageHandler.TurnstileHashActionPerformed(args);
                        else if (args.Action is TraceAction)
                            RemoteMessageHandler.TurnstileTraceActionPerformed(args);
                        else if (args.Action is TranspassedAction)
                            RemoteMessageHandler.TurnstileTranspassedPerformed(args);
                        else if (args.Action is PersonUpdatedAction)
                            RemoteMessageHandler.PersonUpdatedPerformed(args);
                        else if (args.Action is ResultCommandAction)
                            RemoteMessageHandler.ResultCommandPerformed(args);
                    }
                }
                else
                {
                    _resetEventActionsProcess.WaitOne(TimeSpan.FromSeconds(30));
                }

                // LastActionVerify is updated right after this check, so fingerprints reload once,
                // on the first pass of a new day. For example, a pass at 23:59:50 followed by one
                // at 00:00:20 triggers exactly one reload.
                if (DateTime.Now.Date != LastActionVerify.Date)
                {
                    FingerprintReaderManager.Instance.ReloadFingerPrints();
                }
                
                LastActionVerify = DateTime.Now;
            }
        }

        /// <summary>
        /// Uses only the action's product id. An existing MessageError is kept when no error is
        /// found, so a denial reason set by PersonAction is not cleared.
        /// </summary>
        private void ActionComplement(TurnstileAction action)
        {
            var error = GetAccessError(action.PersonId, action.ProductId);
            if (error != EnumAccessError.None)
                        action.MessageError = error;
        }

        /// <summary>
        /// Finds the activity for the product, or for the activity id, through the cached
        /// activity–product join. It first checks the physical assessment the activity may require,
        /// then each examination linked to the activity. The first failure is returned. Missing
        /// caches, no matching activity, or a person who is not a pupil all give None.
        /// </summary>
        public EnumAccessError GetAccessError(long personId, long productId = 0, long activityId = 0)
        {
            //exame, atividade 
            long pupilId = 0;
            if (_activitiesCache != null && _productsCache != null)
            {
                // The join is inner, so an activity with no product in the cache is never found,
                // even by activityId. Operator precedence makes the filter (product matches and
                // productId > 0) or (activity matches and activityId > 0); with both ids 0 nothing
                // matches. Example: productId 5 with ActivityId 2 selects activity 2. Several
                // products of one activity repeat it, and FirstOrDefault takes the first.
                var models = _activitiesCache.Join
                (
                    _productsCache,
                    act => act.Id,
                    product => product.ActivityId,
                    (act, product) => new
                                          {
                                              act, product
                                          }
                ).Where(a => a.product.Id == productId && productId > 0 || a.act.Id == activityId && activityId > 0)
                .Select(a => a.act);


                var actModel = models.FirstOrDefault();
                if (actModel != null)
                {
                    // A mandatory assessment the pupil has not done ends the check here, before
                    // any examination is looked at.
                    if (actModel.PhisycalAssessmentMandatory)
                    {
                        if (pupilId == 0)
                        {
                            var pupil = Pupil.SelectByPerson(personId);
                            pupilId = pupil != null ? pupil.Id : 0;
                        }

                        if (pupilId > 0 && !PupilUtil.VerifyPhysicalAssessment(pupilId))
                        {
                            return EnumAccessError.ConcludePhysicalAssessment;
                        }
                    }
                    // Reached when the assessment is not mandatory, or when it passed without a
                    // lookup. A person who is not a pupil leaves pupilId at 0, and the result is
                    // None.
                    if (pupilId == 0)
                    {
                        var pupil = Pupil.SelectByPerson(personId);
                        pupilId = pupil != null ? pupil.Id : 0;
                    }
                    if (pupilId > 0)
                    {

                        // The activity-to-examination links come from AllThingsManager's cache,
                        // not from this class's caches.
                        var activityExaminations =
                            SingletonPattern<AllThingsManager>.Instance.RelActivityExaminationsCache.Where(item => item.ActivityId == actModel.Id);

                        foreach (var activityExamination in activityExaminations)
                        {
                            pupilId = pupilId == 0 ? Pupil.SelectByPerson(personId).Id : pupilId;
                            if (!PupilUtil.VerifyExamination(pupilId, activityExamination.ExaminationId))
                                return EnumAccessError.ConcludeExamination;
                        }
                    }
                }
            }
            return EnumAccessError.None;
        }

        /// <summary>
        /// Ticket listeners are told only when the action carries a ticket id above 0.
        /// </summary>
        public void TurnstileTranspassedPerformed(TurnstileManager.ActionArgs e)
        {
            if (OnTurnstileTranspassedPerformed != null)
                OnTurnstileTranspassedPerformed(this, e);
            if ((OnTicketUpdated != null) && (e.Action.AccessTicketId > 0))
                OnTicketUpdated(e.Action.AccessTicketId);
        }

        /// <summary>
        /// Person listeners are told only for a person id above 0.
        /// </summary>
        public void PersonUpdatedPerformed(TurnstileManager.ActionArgs e)
        {
            if (OnPersonUpdatedPerformed != null)
                OnPersonUpdatedPerformed(this, e);
            if ((OnPersonUpdated != null) && (e.Action.PersonId > 0))
                OnPersonUpdated(e.Action.PersonId);
        }

        /// <summary>
        /// Expects e.Action to be a ResultCommandAction; ActionsProcess only calls it with one.
        /// </summary>
        public void ResultCommandPerformed(TurnstileManager.ActionArgs e)
        {
            if (OnResultCommandPerformed != null)
                OnResultCommandPerformed(this, e);
            if (OnResultCommand != null)
            {
                var action = (ResultCommandAction)e.Action;
                OnResultCommand(e.Action.Identifier, action.Success, action.Message, action.Command);
            }
        }

        /// <summary>
        /// A reading goes to the first observer bound to a reader with the same name. Otherwise
        /// PersonAction handles it with the reader's configured Action. The stored fingerprint id
        /// is resolved to its person through PersonFingerPrint.
        /// </summary>
        private void OnFingerprintEntered(object sender, FingerprintReaderManager.FingerprintEventArgs e)
        {
            try
            {
                var provider = new Lib.DataObjects.FingerprintReader(e.Provider.Id);
                var fingerPrint = new PersonFingerPrint(e.FingerPrintId);

                // Envia para controles observadores
                lock (_bioObservers)
                {
                    if (_bioObservers.Any(item => item.ProviderName == provider.ProviderName))
                        _bioObservers.First(item => item.ProviderName == provider.ProviderName).SendPersonId(fingerPrint.PersonId);
                    else
                        PersonAction(fingerPrint.PersonId, provider.Action, new Hashtable
                                                                            {
                                                                                {"ACCESS_CONTROL_INPUT_TYPE", EnumAccessControlInputType.Biometry}
                                                                            });
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"ERRO(OnFingerprintEntered):\r\n{ex}\r\n");
                // The error is handled on a new thread, so the reader's event returns without
                // waiting for it.
                var excThread = new Thread(() => SingletonPattern<IntelliTreatment>.Instance.Treat( ex, false, "OnFingerprintEntered(object sender, FingerprintReaderManager.FingerprintEventArgs e)", false));
                excThread.Start();
            }
        }

        /// <summary>
        /// Raised by turnstiles. It does nothing for a pupil whose last frequency in the main
        /// activity is already dated today. Example: last frequency yesterday at 18:00 means the
        /// action runs; last frequency this morning means it is skipped.
        /// </summary>
        private void OnActionEntered(object sender, ActionEventArgs e)
        {
            long idMainActivity = SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId;
            var pupil = Pupil.GetByPersonId(e.PersonId);
            
            if (pupil.Id > 0)
            {
                if (DateTime.Now.Date != Frequency.GetLastFrequencyByPupil(pupil.Id, idMainActivity).Date)
                {
                    PersonAction(e.PersonId, e.Action);
                }
            }
        }

        /// <summary>
        /// Core dispatch for an identified reading. The action string is the provider's configured
        /// text, matched by substring. PrintFicheAndNotify prints and raises OnNotifyPresence.
        /// PrintFiche only prints. AccessTurnstile:&lt;id&gt; checks access and drives turnstile
        /// &lt;id&gt;. FrequencyRegister prints and notifies on every reading. A string matching
        /// none of these does nothing.
        /// </summary>
        private void PersonAction(long personId, string action, Hashtable specialFields = null)
        {
            long idMainActivity = SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId;
            //se achou
            if (action.IndexOf("PrintFicheAndNotify", StringComparison.Ordinal) > -1)
            {
                var pupil = Pupil.GetByPersonId(personId);
                if (pupil.Id > 0)
                {
                    var errorAccess = GetAccessError(personId, 0, idMainActivity);
                    if (errorAccess == EnumAccessError.ConcludePhysicalAssessment)
                    {
                        // The message stays on the shared _printFiche; nothing in this class
                        // resets it.
                        _printFiche.FicheAuxiliaryMessage = errorAccess.GetDescription();
                    }

                    // A different pupil always prints. The same pupil prints again only when the
                    // Seconds part of the time since the last print is above 5. Example: 3 s later
                    // gives 3, so no print; 8 s later gives 8, so it prints.
                    if (_lastPupilId != pupil.Id ||(DateTime.Now - _lastPrintFiche).Seconds > 5)
                    {
                        _printFiche.PrintByPupilId(pupil.Id);

                        if (OnNotifyPresence != null)
                            OnNotifyPresence(this, new NotifyPresenceArgs
                            {
                                PersonId = pupil.PersonId
                            });
                        _lastPupilId = pupil.Id;
                        _lastPrintFiche = DateTime.Now;
                    }
                }
                else if (OnNotifyPresence != null)
                    OnNotifyPresence(this, new NotifyPresenceArgs
                                           {
                                               PersonId = 0
                                           });
            }
            else if (action.IndexOf("PrintFiche", StringComparison.Ordinal) > -1)
            {
                var pupil = Pupil.GetByPersonId(personId);
                if (pupil.Id > 0)
                {
                    var errorAccess = GetAccessError(personId, 0, idMainActivity);
                    if (errorAccess == EnumAccessError.ConcludePhysicalAssessment)
                    {
                        _printFiche.FicheAuxiliaryMessage = errorAccess.GetDescription();
                    }

                    if (_lastPupilId != pupil.Id || (DateTime.Now - _lastPrintFiche).Seconds > 5)
                    {
                        _printFiche.PrintByPupilId(pupil.Id);
                        _lastPupilId = pupil.Id;
                        _lastPrintFiche = DateTime.Now;
                    }
                }
            }
                // Catraca
            else if (action.IndexOf("AccessTurnstile", StringComparison.Ordinal) > -1)
            {
                // The text after the first colon is the turnstile id: "AccessTurnstile:12" gives
                // 12. Id 0 is accepted and drives no turnstile; instead the ticket is marked
                // transpassed at once and the action asks for sound. A negative id skips
                // everything.
                var data = Convert.ToInt64(action.Split(':')[1]);
                if (data >= 0)
                {
                    if (specialFields == null)
                        specialFields = new Hashtable();

                    // Added before PersonCanAccess receives the table.
                    if (SingletonPattern<AppRegistry>.Instance.AlwaysGetSchemeMaturityDate)
                        specialFields["VENCIMENTO"] = " ";

                    TurnstileSituation situation;
                    EnumAccessError messageError;
                    long productId;
                    EnumPersonType personType;

                    // Verifica se a pessoa pode acessar
                    if (PersonAccessUtil.PersonCanAccess(personId, out personType,  out messageError, out productId, specialFields))
                    {
                        // The input type entry is nulled before the table reaches the turnstile.
                        specialFields["ACCESS_CONTROL_INPUT_TYPE"] = null;
                        situation = TurnstileSituation.WaitAboutToPass;
                        if (data > 0)
                        {
                            SetTurnstileState(data, situation, messageError, specialFields);
                        }
                    }
                    else
                    {
                        specialFields["ACCESS_CONTROL_INPUT_TYPE"] = null;
                        situation = TurnstileSituation.Denied;
                        if (data > 0)
                        {
                            SetTurnstileState(data, situation, messageError, specialFields);
                        }
                    }

                    // Only an identified person gets a ticket. situation records the access
                    // decision made above.
                    if (personId > 0)
                    {
                        // Insere ticket na tabela de tickets
                        _identifyTries = 0;
                        var turnstile = new Lib.DataObjects.Turnstile(data);
                        var ticketId = PersonAccessUtil.CreateAccessTicket(personId, personType, DateTime.Now, (int)situation, turnstile.ProviderName, data, messageError, productId);
                        
                        // With no physical turnstile, nobody will report the pass, so the ticket
                        // is marked as entered right away.
                        if (data == 0)
                        {
                            AccessTicket.SetTranspassed(ticketId, (short)EnumTurnstileTranspassed.TranspassedIn);
                        }
                                
                        var hashAction = new HashAction
                                      {
                                          PersonId = personId,
                                          AccessTicketId = ticketId,
                                          Situation = situation,
                                          ProviderId = data,
                                          ProviderName = turnstile.ProviderName,
                                          MessageError = messageError,
                                          Sound = data == 0,
                                          ProductId = productId
                                      };

                        // Envia action
                        Instance.AddAction(hashAction);
                    }
                    else
                    {
                        // Caso exista mais de 3 tentativas consecutivas de acesso 
                        // com registros falsos no leitor de crachá, informa o 
                        // Academy Service para que o mesmo mande a mensagem de 
                        // liberar a catraca
                        _identifyTries++;
                        // Sends on the third consecutive unknown reading and on every one after
                        // it. With tries at 1 and 2 nothing is sent; at 3 an action is sent. The
                        // counter only goes back to 0 on a known person.
                        if (_identifyTries > 2)
                        {
                            var turnstile = new Lib.DataObjects.Turnstile(data);

                            var hashAction = new HashAction
                                {
                                    PersonId = 0,
                                    AccessTicketId = 0,
                                    Situation = situation,
                                    ProviderId = data,
                                    ProviderName = turnstile.ProviderName,
                                    MessageError = messageError,
                                    Sound = data == 0
                                };
                            Instance.AddAction(hashAction);
                        }
                    }
                }
            }
            else if (action.IndexOf("FrequencyRegister", StringComparison.Ordinal) > -1)
            {
                var pupil = Pupil.GetByPersonId(personId);
                if (pupil.Id > 0)
                {
                    var errorAccess = GetAccessError(personId, 0, idMainActivity);
                    if (errorAccess == EnumAccessError.ConcludePhysicalAssessment)
                    {
                        _printFiche.FicheAuxiliaryMessage = errorAccess.GetDescription();
                    }

                    _printFiche.PrintByPupilId(pupil.Id);

                    if (OnNotifyPresence != null)
                        OnNotifyPresence(this, new NotifyPresenceArgs
                        {
                            PersonId = pupil.PersonId,
                            EnumAccessError = errorAccess
                        });
                }
                else if (OnNotifyPresence != null)
                {
                    OnNotifyPresence(this, new NotifyPresenceArgs
                    {
                        PersonId = 0
                    });
                }
            }
        }

        /// <summary>
        /// Raised while a reader is verifying. For readers configured as AccessTurnstile:&lt;id&gt;
        /// with an id above 0, it shows a wait message on that turnstile.
        /// </summary>
        private void OnFingerprintVerification(object sender, FingerprintReaderManager.FingerprintEventArgs e)
        {
            var provider = new Lib.DataObjects.FingerprintReader(e.Provider.Id);
            if (provider.Action.IndexOf("AccessTurnstile", StringComparison.Ordinal) > -1)
            {
                var data = Convert.ToInt64(provider.Action.Split(':')[1]);
                if (data > 0)
                    SetTurnstileMessage(data, "Aguarde...");
            }
        }

        /// <summary>
        /// Starts every turnstile provider. It wires this class's own state and message handlers so
        /// SetTurnstileState and SetTurnstileMessage reach the providers, and in Admin it sets up
        /// the notification window. SetTurnstileState called before this has no handler and changes
        /// nothing.
        /// </summary>
        private void InitializeTurnstiles()
        {
            // Iniciliza o gerenciador de catracas 
            TurnstileManager.Instance.Initialize();

            // Inicia todos os provedores
            TurnstileManager.Instance.Start(-1);

            OnTurnstileActionChangeState += AllDevicesManager_OnTurnstileActionChangeState;
            OnTurnstileActionChangeMessage += AllDevicesManager_OnTurnstileActionChangeMessage;


            TurnstileManager.Instance.OnActionEntered += OnActionEntered;

            // Terminates any window left by an earlier call, so only one is ever live.
            if (_notificationHandlerForm != null)
                _notificationHandlerForm.Terminate();

            // Mono's X11 driver crashes now and then (in XFilterEvent) with the handler's message loop on
            // a second thread: there the handler is shown on the thread that starts the devices, and its
            // notifications run on that thread's loop.
            if (SingletonPattern<AllThingsManager>.Instance.ApplicationType == EnumApplicationType.Admin)
                if (TalnoZa.Asynchronous.AsynchronousAction.WithoutWindow)
                    (_notificationHandlerForm = new NotificationMessageHander()).Show();
                else
                new Thread(StartNotificationHandler).Start();
        }

        /// <summary>
        /// Runs on a short-lived thread whose only job is to start another STA thread for the
        /// window's message loop; then it ends.
        /// </summary>
        [STAThread]
        void StartNotificationHandler()
        {
            _notificationThread = new Thread(() =>
                                             {
                                                 _notificationHandlerForm = new NotificationMessageHander();
                                                 Application.Run(_notificationHandlerForm);
                                             });

            _notificationThread.SetApartmentState(ApartmentState.STA);
            _notificationThread.Start();
        }

        /// <summary>
        /// Decides Server or Client once and opens the matching WCF side. With no remote server
        /// address, or in cloud mode, it returns early and responsibility stays None, which every
        /// dispatch treats like Server. A responsibility set before Initialize is kept.
        /// </summary>
        private void InitializeRemoteControl()
        {
            if (SingletonPattern<AppRegistry>.Instance.RemoteServerAddress == string.Empty)
                return;
            
            // DP estatico quando cloud
            if (SingletonPattern<AllThingsManager>.Instance.IsCloud)
                return;
 
            // Verifica se este computador daemon é o responsável por controlar 
            //o estado da catraca através da rede.
            if (RemoteResponsibility == EnumRemoteResponsibility.None)
            {
                var isServer = false;
                if (SingletonPattern<AllThingsManager>.Instance.IsLocalIp(SingletonPattern<AppRegistry>.Instance.RemoteServerAddress))
                {
                    // This machine is the server only when the configured server address is local
                    // and one of two cases holds: no separate service is used and this is Admin,
                    // or the service is used and this is Daemon. Every other case makes it a
                    // Client.
                    if ((SingletonPattern<AppRegistry>.Instance.UseRemoteServerService == false && SingletonPattern<AllThingsManager>.Instance.ApplicationType == EnumApplicationType.Admin) ||
                        (SingletonPattern<AppRegistry>.Instance.UseRemoteServerService && SingletonPattern<AllThingsManager>.Instance.ApplicationType == EnumApplicationType.Daemon))
                    {
                        if (SingletonPattern<AllThingsManager>.Instance.ApplicationType != EnumApplicationType.Inspector)
                        {
                            isServer = true;
                        }
                    }
                }
                _udtRemoteResponsibility = isServer ? EnumRemoteResponsibility.Server : EnumRemoteResponsibility.Client;
            }

            // Cria o canal para executar os comandos à catraca
            try
            {
                if (_udtRemoteResponsibility == EnumRemoteResponsibility.Server)
                {
                    // Security mode None is used on both ends; the two bindings must agree for the
                    // client to connect.
                    _binding = new NetTcpBinding {Security = {Mode = SecurityMode.None}};
                    var tcpEndpointAddress = string.Format(ServiceAddress, "localhost", SingletonPattern<AppRegistry>.Instance.RemoteServerPort);
                    _serviceHost = new ServiceHost(typeof (RemoteTurnstileControl), new Uri(tcpEndpointAddress));
                    _serviceHost.AddServiceEndpoint(typeof (IRemoteTurnstileControl), _binding, EndpointAddress);
                    OpenOnOwnThread(_serviceHost);
                }
                else if (_udtRemoteResponsibility == EnumRemoteResponsibility.Client)
                {
                    var endpointAddress =
                        new EndpointAddress(
                            new Uri(string.Format("net.tcp://{0}:{1}/Turnstile/35", SingletonPattern<AppRegistry>.Instance.RemoteServerAddress,
                                                  SingletonPattern<AppRegistry>.Instance.RemoteServerPort)));
                    _binding = new NetTcpBinding { Security = { Mode = SecurityMode.None } };
                    _channelFactory = new DuplexChannelFactory<IRemoteTurnstileControl>(_remoteCallback, _binding, endpointAddress);
                    OpenOnOwnThread(_channelFactory);
                    // Started only after the factory has opened. A failed open skips it and falls
                    // into the catch.
                    InitializeRemoteMessageHandler();
                }
            }
            catch (Exception)
            {
                // Any failure to open leaves this instance as Server. Later calls are then handled
                // locally instead of through a RemoteMessageHandler that was never created.
                _udtRemoteResponsibility = EnumRemoteResponsibility.Server;
            }
        }

        /// <summary>
        /// Opens on a thread of its own: under Mono, opening a net.tcp listener or channel factory leaves
        /// a TransactionScope as the opening thread's ambient transaction, which every database
        /// connection later opened on that thread would join.
        /// </summary>
        private static void OpenOnOwnThread(ICommunicationObject communicationObject)
        {
            // Join keeps the call synchronous for the caller. An error captured on the other
            // thread is rethrown here, so InitializeRemoteControl still sees it.
            Exception openError = null;
            var opening = new Thread(() => { try { communicationObject.Open(); } catch (Exception ex) { openError = ex; } });
            opening.Start();
            opening.Join();
            if (openError != null) throw openError;
        }

        private void InitializeRemoteMessageHandler()
        {
            // The thread builds the handler on the factory and records its synchronization context
            // before any message loop starts.
            _threadMessageHandler = new Thread(x =>
                                               {
                                                   RemoteMessageHandler = new RemoteMessageHandler(_channelFactory);
                                                   _uiContext = TaskScheduler.FromCurrentSynchronizationContext();
                                                   // Mono's X11 driver reads every window's events through one connection: a
                                                   // second message loop takes events the screen waits for and the screen
                                                   // hangs. There the handler has no loop and sends on the caller's thread.
                                                   if (!TalnoZa.Asynchronous.AsynchronousAction.WithoutWindow)
                                                   Application.Run(RemoteMessageHandler);
                                               }) {Name = "Intellibody RemoteMessageHandler"};

            _threadMessageHandler.SetApartmentState(ApartmentState.STA);
            _threadMessageHandler.Start();
        }

        #endregion

        #region Terminate

        /// <summary>
        /// Runs synchronously on the caller's thread. It wakes the queue thread and closes the WCF
        /// side, then gives the queue thread 5 s before Abort. Next it stops turnstiles, readers
        /// and printers, ends each window thread with a 3 s grace, and finally ends the remote
        /// handler and its thread.
        /// </summary>
        public void Terminate()
        {
            if (!_isRunning)
                return;

            _isRunning = false;

            new Action
            (
                () =>
                {
                    // Setting the event after clearing _isRunning makes ActionsProcess leave its
                    // wait at once, instead of after up to 30 seconds.
                    _resetEventActionsProcess.Set();

                    TerminateRemoteControl();
                    if (_actionsProcess != null)
                    {
                        _resetEventActionsProcess.Set();

                        if (!_actionsProcess.Join(TimeSpan.FromSeconds(5)))
                        {
                            _actionsProcess.Abort();
                        }
                    }

                    // Finaliza todos os provedores de catracas
                    TurnstileManager.Instance.Terminate();

                    FingerprintReaderManager.Instance.Terminate();
                    PrinterManager.Instance.Terminate();

                    if (_notificationHandlerForm != null)
                        _notificationHandlerForm.Terminate();

                    if (_notificationThread != null)
                        if (!_notificationThread.Join(3000))
                            _notificationThread.Abort();

                    if (_equipmentContainerMessageHandler != null)
                    {
                        _equipmentContainerMessageHandler.Terminate();
                    }
                    
                    if (_equipmentContainerThread != null)
                        if (!_equipmentContainerThread.Join(3000))
                            _equipmentContainerThread.Abort();

                    if (RemoteMessageHandler != null)
                    {
                        RemoteMessageHandler.Terminate();
                        if (_uiContext != null && RemoteMessageHandler.IsHandleCreated)
                        {
                            Task task = new Task(() =>
                            {
                                RemoteMessageHandler.Close();
                            });
                            // Through the form's own thread: Mono's WindowsFormsSynchronizationContext posts to the
                            // process's first UI thread (the one terminating here), which would wait on itself.
                            RemoteMessageHandler.Invoke(new Action(task.RunSynchronously));
                        }
                        // Pumps the caller's pending messages before waiting on the handler's
                        // thread.
                        Application.DoEvents();
                        if (_threadMessageHandler != null)
                            if (!_threadMessageHandler.Join(TimeSpan.FromSeconds(5)))
                                _threadMessageHandler.Abort();
                    }

                }
            ).Invoke();
        }

        /// <summary>
        /// Errors while closing are swallowed, so Terminate always goes on to stop the devices.
        /// </summary>
        private void TerminateRemoteControl()
        {
            try
            {
                if (_udtRemoteResponsibility == EnumRemoteResponsibility.Server)
                {
                    if (_serviceHost != null && _serviceHost.State == CommunicationState.Opened)
                    {
                        _serviceHost.Close();
                        _serviceHost = null;
                    }
                }
                else if (_udtRemoteResponsibility == EnumRemoteResponsibility.Client)
                {
                    if (_channelFactory.State == CommunicationState.Opened)
                        if (_channelFactory != null)
                        {
                            _channelFactory.Close();
                            _channelFactory = null;
                        }
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Message IRemoteTurnstileControl

        /// <summary>
        /// Same as SetTurnstileState, except that as Client it also forwards the message error and
        /// the special fields to the server.
        /// </summary>
        public void SetTurnstileState2(long providerId, Lib.Util.TurnstileSituation situation, EnumAccessError message, Hashtable specialFields)
        {
            Trace.WriteLine($"SetTurnstileState({providerId}, {situation})");

            if (_udtRemoteResponsibility != EnumRemoteResponsibility.Client)
            {
                Trace.WriteLine($"_udtRemoteResponsibility = {_udtRemoteResponsibility}");
                var action = new ChangeStateAction
                             {
                                 Situation = situation,
                                 ProviderId = providerId,
                                 AccessTicketId = 0,
                                 MessageError = message,
                                 SpecialFields = specialFields
                             };

                var args = new TurnstileManager.ActionArgs
                           {
                               Action = action,
                               OriginAddress = SingletonPattern<AllThingsManager>.Instance.GetLocalIp()
                           };
                Trace.WriteLine($"action.Situation = {action.Situation}, action.ProviderId = {action.ProviderId}, action.ProviderId = {action.AccessTicketId}");
                TurnstileActionChangeState(args);

            }
            else
            {
                Trace.WriteLine($"_udtRemoteResponsibility = {_udtRemoteResponsibility}");
                RemoteMessageHandler.SetState2(providerId, (int) situation, message, specialFields);
            }
        }

        /// <summary>
        /// Locally it builds a ChangeStateAction with ticket id 0 and raises it at once, not
        /// through the queue, so OnTicketUpdated never fires from here.
        /// AllDevicesManager_OnTurnstileActionChangeState then reaches the provider. As Client,
        /// only the provider id and the situation, as an int, are sent.
        /// </summary>
        public void SetTurnstileState(long providerId, TurnstileSituation situation, EnumAccessError message, Hashtable specialFields)
        {
            Trace.WriteLine($"SetTurnstileState({providerId}, {situation})");

            if (_udtRemoteResponsibility != EnumRemoteResponsibility.Client)
            {
                Trace.WriteLine($"_udtRemoteResponsibility = {_udtRemoteResponsibility}");
                var action = new ChangeStateAction
                             {
                                 Situation = situation,
                                 ProviderId = providerId,
                                 AccessTicketId = 0,
                                 MessageError = message,
                                 SpecialFields = specialFields
                             };

                var args = new TurnstileManager.ActionArgs
                           {
                               Action = action,
                               OriginAddress = SingletonPattern<AllThingsManager>.Instance.GetLocalIp()
                           };
                Trace.WriteLine($"action.Situation = {action.Situation}, action.ProviderId = {action.ProviderId}, action.ProviderId = {action.AccessTicketId}");
                TurnstileActionChangeState(args);

            }
            else
            {
                Trace.WriteLine($"_udtRemoteResponsibility = {_udtRemoteResponsibility}");
                RemoteMessageHandler.SetState(providerId, (int)situation);
            }
        }

        /// <summary>
        /// Raised locally and synchronously like SetTurnstileState. As Client it is sent to the
        /// server.
        /// </summary>
        public void SetTurnstileMessage(long providerId, string message)
        {
            if (_udtRemoteResponsibility != EnumRemoteResponsibility.Client)
            {
                var action = new ChangeMessageAction
                {
                    Message = message,
                    ProviderId = providerId
                };

                var args = new TurnstileManager.ActionArgs
                {
                    Action = action,
                    OriginAddress = SingletonPattern<AllThingsManager>.Instance.GetLocalIp()
                };

                TurnstileActionChangeMessage(args);
            }
            else
            {
                // Null while the handler thread is still starting; the message is then dropped.
                if (RemoteMessageHandler != null)
                {
                    RemoteMessageHandler.SetMessage(providerId, message);
                }
            }
        }

        /// <summary>
        /// Provider ids not running in this process are only traced and change nothing.
        /// </summary>
        private void AllDevicesManager_OnTurnstileActionChangeState(object sender, TurnstileManager.ActionArgs e)
        {
            Trace.WriteLine("AllDevicesManager_OnTurnstileActionChangeState()");
            if (TurnstileManager.Instance.ProviderExists(e.Action.ProviderId))
            {
                Trace.WriteLine("TurnstileManager.Instance.ProviderExists(e.Action.ProviderId) = true");
                TurnstileManager.Instance.GetProvider(e.Action.ProviderId).SetState(e.Action.Situation, e.Action.MessageError, e.Action.SpecialFields);

            }
            else
            {
                Trace.WriteLine("TurnstileManager.Instance.ProviderExists(e.Action.ProviderId) = false");
            }
        }

        private void AllDevicesManager_OnTurnstileActionChangeMessage(object sender, TurnstileManager.ActionArgs e)
        {
            if (TurnstileManager.Instance.ProviderExists(e.Action.ProviderId))
            {
                // The cast holds because only SetTurnstileMessage raises this event, always with a
                // ChangeMessageAction.
                TurnstileManager.Instance.GetProvider(e.Action.ProviderId).SetMessage(((ChangeMessageAction)e.Action).Message);
            }
        }

        /// <summary>
        /// Raises OnTurnstileActionChangeState, whose handler in this class drives the provider,
        /// before telling ticket listeners.
        /// </summary>
        internal void TurnstileActionChangeState(TurnstileManager.ActionArgs e)
        {
            Trace.WriteLine($"TurnstileActionChangeState(args.Action = {e.Action}, args.OriginAddress = {e.OriginAddress})");
            if (OnTurnstileActionChangeState != null)
            {
                Trace.WriteLine("OnTurnstileActionChangeState())");
                OnTurnstileActionChangeState(this, e);
            }
            Trace.WriteLine($"OnTicketUpdated = {OnTicketUpdated != null})");
            if ((OnTicketUpdated != null) && (e.Action.AccessTicketId > 0))
                OnTicketUpdated(e.Action.AccessTicketId);
        }

        internal void TurnstileActionChangeMessage(TurnstileManager.ActionArgs e)
        {
            if (OnTurnstileActionChangeMessage != null)
                OnTurnstileActionChangeMessage(this, e);
        }

        internal void TurnstileTraceActionPerformed(TurnstileManager.ActionArgs e)
        {
            if (OnTurnstileTraceActionPerformed != null)
                OnTurnstileTraceActionPerformed(this, e);
            if ((OnTicketUpdated != null) && (e.Action.AccessTicketId > 0))
                OnTicketUpdated(e.Action.AccessTicketId);
        }

        internal void TurnstileHashActionPerformed(TurnstileManager.ActionArgs e)
        {
            if (OnTurnstileHashActionPerformed != null)
                OnTurnstileHashActionPerformed(this, e);
            if ((OnTicketUpdated != null) && (e.Action.AccessTicketId > 0))
                OnTicketUpdated(e.Action.AccessTicketId);
        }

        internal void FingerPrintReaderUpdate(FingerprintReaderManager.UpdateFingerPrintArgs e)
        {
            if (OnFingerPrintReaderUpdate != null)
                OnFingerPrintReaderUpdate(this, e);
        }

        /// <summary>
        /// Callable from any thread. Set comes after Enqueue, so the woken thread always finds the
        /// action.
        /// </summary>
        public void AddAction(TurnstileAction action)
        {
            lock (_actionsQueue)
                _actionsQueue.Enqueue(action);
            _resetEventActionsProcess.Set();
        }

        #endregion

        #region Biometria

        /// <summary>
        /// Capture sources are the local readers plus the turnstiles that can capture. With one
        /// source it is used directly, preferring the reader. With several, a dialog lists both
        /// kinds. With none, a message box is shown. Returns null with no source, on cancel, or
        /// when nothing is selected.
        /// </summary>
        public List<FingerPrint> FingerPrintCaptute(long code)
        {
            List<FingerPrint> fingerPrint = null;

            var turnstileList = TurnstileManager.Instance.Providers.Where(item => item.Value.CanCaptureFingerPrint == true).ToList();
            var count = FingerprintReaderManager.Instance.Providers.Count() + turnstileList.Count();
            if (count == 1)
            {
                fingerPrint =
                    (FingerprintReaderManager.Instance.Providers.Count() > 0 ? FingerprintReaderManager.Instance.Providers.First().Value.Capture(code)
                                                                             : turnstileList.First().Value.Capture(code));
            }
            else if (count > 1)
            {
                //instancia a tela de seleção dos leitores
                using (var dlg = new DlgSelectBioCaptorProvider())
                {
                    dlg.Load(
                        FingerprintReaderManager.Instance.Providers.
                        Select(item => item.Value).
                        Cast<IFingerPrintCaptor>().
                        ToList());

                    dlg.Load(
                        turnstileList.
                        Select(item => item.Value).
                        Cast<IFingerPrintCaptor>().
                        ToList());
                    //abre a tela 
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (dlg.SelectedCaptor != null)
                        {
                            //faz a captura dos dados com o leitor escolhido
                            fingerPrint = dlg.SelectedCaptor.Capture(code);
                        }
                    }
                }

            }
            else 
            {
               MessageBox.Show("Não há leitores biométricos cadastrados nesse computador");
            }

            return fingerPrint;
        }

        public void RegisterBioObserver(IBioIdentifier bioObserver)
        {
            lock (_bioObservers)
                _bioObservers.Add(bioObserver);
        }

        public void UnregisterBioObserver(IBioIdentifier bioObserver)
        {
            lock (_bioObservers)
                _bioObservers.Remove(bioObserver);
        }

        /// <summary>
        /// With no provider name the user picks one. The identify dialog is registered as an
        /// observer while shown, so OnFingerprintEntered hands it readings from that reader instead
        /// of running PersonAction. Returns the dialog's PersonId, or 0 when no reader was chosen.
        /// </summary>
        public long GetPersonByBiometrics(Control parentControl, string provider = "")
        {
            //verifica se foi passado algum provedor
            var bioProvider = provider;
            if (bioProvider == string.Empty)
            {
                //abre a tela de seleção de leitores
                bioProvider = SelectBioProvider();
            }

            if (bioProvider != string.Empty)
            {

                // Abre tela para identificar a pessoa que vai sair
                using (var frmBioIdentify = new BioIdentifyDlg(bioProvider))
                {
                    lock (_bioObservers)
                        _bioObservers.Add(frmBioIdentify);

                    // Modal, so the observer stays registered exactly as long as the dialog is
                    // open.
                    frmBioIdentify.ShowDialog(parentControl);

                    lock (_bioObservers)
                        _bioObservers.Remove(frmBioIdentify);

                    return frmBioIdentify.PersonId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns an empty string with no readers or on cancel; GetPersonByBiometrics then returns
        /// 0.
        /// </summary>
        public string SelectBioProvider()
        {
            var bioProvider = string.Empty;
            if (FingerprintReaderManager.Instance.Providers.Count == 1)
            {
                if (FingerprintReaderManager.Instance.Providers.Count == 1)
                {
                    bioProvider = FingerprintReaderManager.Instance.Providers.First().Value.ProviderName;
                }
            }
            else if (FingerprintReaderManager.Instance.Providers.Count > 1)
            {

                //instancia a tela de seleção dos leitores
                using (var dlg = new DlgSelectBioCaptorProvider())
                {
                    dlg.Load(
                        FingerprintReaderManager.Instance.Providers.
                            Select(item => item.Value).
                            Cast<IFingerPrintCaptor>().
                            ToList());

                    //abre a tela 
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        if (dlg.SelectedCaptor != null)
                        {
                            bioProvider = dlg.SelectedCaptor.ProviderName;
                        }
                    }
                }

            }
            else
            {
                MessageBox.Show("Não há leitores biométricos cadastrados nesse computador");
            }

            return bioProvider;
        }

        /// <summary>
        /// Does nothing until the container thread has created its handler.
        /// </summary>
        public void ShowEquipmentWindowContainer(bool show)
        {
            if (HaveEquipmentsInContainer)
            {
                if (_equipmentContainerMessageHandler != null)
                {
                    _equipmentContainerMessageHandler.ShowEquipmentWindowContainer(show);
                }
            }
        }

        /// <summary>
        /// Notifications are dropped while the notification window does not exist or is not yet
        /// created.
        /// </summary>
        public void AddNotification(NotificationForm frmNotification)
        {
            if (_notificationHandlerForm!=null && _notificationHandlerForm.Created)
                _notificationHandlerForm.AddNotification(frmNotification);
        }

        public void FingerPrintLoad(FingerPrint fingerPrint)
        {
            UpdateFingerPrint(fingerPrint, EnumFingerPrintAction.Load);
        }

        /// <summary>
        /// As Client the change is sent to the server. Otherwise it is raised locally and handled
        /// by AllDevicesManager_OnFingerPrintReaderUpdate, which applies it to both the readers and
        /// the turnstiles.
        /// </summary>
        private void UpdateFingerPrint(FingerPrint fingerPrint, EnumFingerPrintAction fingerPrintAction)
        {
            if (_udtRemoteResponsibility == EnumRemoteResponsibility.Client)
            {
                //envia para o servidor
                RemoteMessageHandler.FingerPrintUpdate
                        (
                            fingerPrint,
                            fingerPrintAction
                        );
            }
            else
            {
                var args = new FingerprintReaderManager.UpdateFingerPrintArgs()
                {
                    FingerPrint = fingerPrint,
                    FingerPrintAction = fingerPrintAction
                };

                FingerPrintReaderUpdate(args);
            }
        }

        /// <summary>
        /// Any other action value is ignored.
        /// </summary>
        private void AllDevicesManager_OnFingerPrintReaderUpdate(object sender, FingerprintReaderManager.UpdateFingerPrintArgs e)
        {
            switch (e.FingerPrintAction)
            {
                case EnumFingerPrintAction.Load:
                    FingerprintReaderManager.Instance.LoadFingerPrint(e.FingerPrint, false);
                    TurnstileManager.Instance.LoadFingerPrint(e.FingerPrint, false);
                    break;
                case EnumFingerPrintAction.Remove:
                    FingerprintReaderManager.Instance.RemoveFingerPrint(e.FingerPrint, false);
                    TurnstileManager.Instance.RemoveFingerPrint(e.FingerPrint, false);
                    break;
                case EnumFingerPrintAction.Update:
                    FingerprintReaderManager.Instance.UpdateFingerPrint(e.FingerPrint, false);
                    TurnstileManager.Instance.UpdateFingerPrint(e.FingerPrint, false);
                    break;
                default:
                    break;
            }
        }

        public void FingerPrintRemove(FingerPrint fingerPrint)
        {
            UpdateFingerPrint(fingerPrint, EnumFingerPrintAction.Remove);
        }

        public void TurnstileStop(long turnstileId)
        {
            TurnstileManager.Instance.Stop(turnstileId);
        }

        public void TurnstileStart(long turnstileId)
        {
            TurnstileManager.Instance.Start(turnstileId);
        }

        public Dictionary<long, string> GetFingerPrintReaders()
        {
            return
                FingerprintReaderManager.Instance.Providers.
                    ToDictionary(x => x.Key,
                                 x => x.Value.ProviderName);
        }

        public Dictionary<long, string> GetTurnstiles()
        {
            return
                TurnstileManager.Instance.Providers.
                    ToDictionary(x => x.Key,
                                 x => x.Value.ProviderName);
        }

        #endregion

        #region Keyboards

        public Dictionary<long, string> GetKeyboards()
        {
            return
                KeyboardManager.Instance.Providers.
                    ToDictionary(x => x.Key,
                                 x => x.Value.ProviderName);
        }

        #endregion

        #region Printers

        internal void PrinterStart(long id)
        {
            PrinterManager.Instance.Start(id);
        }

        internal void PrinterStop(long id)
        {
            PrinterManager.Instance.Stop(id);
        }

        /// <summary>
        /// Turns the printer name into a provider id and that provider's address, then uses the
        /// address-based overload.
        /// </summary>
        public void Print(List<PrintPart> printParts, string title, string printerName)
        {
            var providerId = ProviderUtil.ExtractProvierId(printerName);
            var address = ProviderUtil.ProviderAddress(providerId, Constants.ProviderType.Printer);
            Print(printParts, title, providerId, address);
        }

        /// <summary>
        /// Only a Client printing to an address on another machine goes over the network. Local
        /// addresses, and Server or None instances, raise OnPrint, which AllDevicesManager_OnPrint
        /// handles.
        /// </summary>
        public void Print(List<PrintPart> printParts, string title, long providerId, string address)
        {
            if ((_udtRemoteResponsibility == EnumRemoteResponsibility.Client) && (!SingletonPattern<AllThingsManager>.Instance.IsLocalIp(address)))
            {
                // Envia para a rede solicitando a impressão de forma remota
                RemoteMessageHandler.Print
                    (
                        printParts,
                        title,
                        providerId, address
                    );
            }
            else
            {
                var e = new PrinterManager.PrintArgs
                {
                    PrintParts = printParts,
                    Title = title,
                    ProviderId = providerId,
                    Addresses = new[] {address}
                };
                Print(e);
            }
        }

        public void Print(PrinterManager.PrintArgs e)
        {
            if (OnPrint != null)
                OnPrint(this, e);
        }

        /// <summary>
        /// Marshals to the first open form's thread with BeginInvoke, so the printer situation is
        /// saved and listeners run there. With no open form the change is dropped, and any
        /// exception is swallowed.
        /// </summary>
        internal void ChangeProviderSituation(object sender, ChangeProviderSituationArgs e)
        {
            try
            {
                if (Application.OpenForms.Count > 0)
                {
                    Application.OpenForms[0].BeginInvoke(new MethodInvoker(() =>
                        {
                            if (e.ProviderType == Constants.ProviderType.Printer)
                            {
                                Printer.SetSituation(
                                    e.ID,
                                    e.ProviderSituation);
                            }

                            if (OnChangeProviderSituation != null)
                                OnChangeProviderSituation(this, e);
                        }
                    ));
                }
            }
            catch { }
        }

        #endregion

        public void FingerPrintUpdate(FingerPrint fingerPrint)
        {
            UpdateFingerPrint(fingerPrint, EnumFingerPrintAction.Update);
        }

        public void UnlockTurnstile(long turnstileId)
        {
            // Uses the same situation the access path gives an allowed person, with no error and
            // no special fields.
            SetTurnstileState(turnstileId, TurnstileSituation.WaitAboutToPass, EnumAccessError.None, null);
        }

        public void RegisterKeyboardObserver(IKeyboardIdentifier keyboardIdentifier)
        {
            lock (_keyboardObservers)
                _keyboardObservers.Add(keyboardIdentifier);
        }

        public void UnregisterKeyboardObserver(IKeyboardIdentifier keyboardIdentifier)
        {
            lock (_keyboardObservers)
                _keyboardObservers.Remove(keyboardIdentifier);
        }

        /// <summary>
        /// Obtém a quantidade de colunas da impressora.
        /// </summary>
        /// <param name="printerName">Nome da impressora se for windows, apelido para o nome da impressora se for térmica</param>
        /// <returns>A quantidade de colunas da impressora ou null se for uma impressora windows</returns>
        public int? GetPrinterColumns(string printerName)
        {
            // Null for Windows printers and unknown names passes straight through as null.
            var printer = GetPrinter(printerName);
            return printer?.Columns;
        }

        /// <summary>
        /// Obtém a impressora térmica.
        /// </summary>
        /// <param name="printerName">Apelido da impressora</param>
        /// <returns>A instância da impressora ou null caso seja uma impressora windows</returns>
        public Printer GetPrinter(string printerName)
        {
            var providerId = ProviderUtil.ExtractProvierId(printerName);
            // Windows printers are ruled out first, before the id is looked at.
            if (SingletonPattern<Academy.Lib.Print.PrintManager>.Instance.IsWindowsPrinter(printerName))
            {
                return null;
            }
            // -1 is treated as no provider id in the name.
            if (providerId == -1)
            {
                return null;
            }
            if (!Printer.Exists(providerId))
            {
                return null;
            }
            return new Printer(providerId);
        }

        /// <summary>
        /// PersonId 0 means the reading was from someone who is not a pupil. EnumAccessError is
        /// only filled by the FrequencyRegister branch.
        /// </summary>
        public class NotifyPresenceArgs : EventArgs
        {
            public long PersonId;
            public EnumAccessError EnumAccessError;
        }

        /// <summary>
        /// None is the starting value, and every check that compares against Client treats it like
        /// Server.
        /// </summary>
        public enum EnumRemoteResponsibility
        {
            None = 0,
            Server = 1,
            Client = 2
        }

        /// <summary>
        /// Exposed through CurrentState; nothing in this class reads or changes it.
        /// </summary>
        public enum State
        {
            Normal = 0,
            Acquiring = 1,
            WaitTranspassed = 2
        }
    }
}
