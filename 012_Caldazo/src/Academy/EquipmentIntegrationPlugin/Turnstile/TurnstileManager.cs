/*
 * Keeps a process-wide registry of turnstile providers keyed by turnstile id, and controls their
 * lifecycle. Initialize builds a provider by class name for each enabled turnstile this host owns,
 * wires its action event and registers it, which also attaches the manager to the provider. Start
 * and Stop act either on every provider or on one id, and fingerprint changes go only to running
 * providers. Action events from any provider are relayed one at a time through the manager's own
 * OnActionEntered event.
 */
using System;
using System.Collections.Generic;
using Caldazo.Academy.EquipmentIntegrationPlugin.Util;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.Academy.Lib.Util;
using System.Runtime.Serialization;
using System.Diagnostics;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile
{
    public class TurnstileManager
    {
        #region Classes Internas
            /// <summary>
            /// Serializable event payload pairing a turnstile action with the address it came from.
            /// </summary>
            [DataContract]
        public class ActionArgs : EventArgs
        {
            [DataMember]
            public TurnstileAction Action { get; set; }

            [DataMember]
            public String OriginAddress { get; set; }
        }

        #endregion

        #region Atributos

        /// <summary>
        /// Registry keyed by turnstile id; AddProvider and RemoveProvider lock it while changing
        /// it, and Providers exposes this same live dictionary.
        /// </summary>
        private readonly Dictionary<Int64, ITurnstileProvider> _providersList = new Dictionary<long, ITurnstileProvider>();
        public Dictionary<Int64, ITurnstileProvider> Providers { get { return _providersList; } }

        private static readonly TurnstileManager Singleton;

        private TurnstileAction _turnstileAction;

        /// <summary>
        /// Raised from ActionEntered, with the originating provider as sender, whenever a
        /// registered provider reports an ActionEventArgs.
        /// </summary>
        public event EventHandler<ActionEventArgs> OnActionEntered;
        

        #endregion

        #region Propriedades

        #region Singleton
         
        public static TurnstileManager Instance
        {
            get { return Singleton; }
        }

        #endregion

        
        public TurnstileAction Action { get { return _turnstileAction; } }

        #endregion

        #region Métodos
        static TurnstileManager()
        {
            Singleton = new TurnstileManager();
        }

        #region Providers

        /// <summary>
        /// A null provider throws before the dictionary is touched; otherwise the indexer replaces
        /// any provider already under providerId, and this manager is then attached to it.
        /// </summary>
        public void AddProvider(Int64 providerId, ITurnstileProvider provider)
        {
            lock (_providersList)
            {
                if (provider == null)
                {
                    throw new ArgumentNullException("provider");
                }

                _providersList[providerId] = provider;
                provider.AttachManager(this);
            }
        }

        public bool ProviderExists(long providerId)
        {
            return _providersList.ContainsKey(providerId);
        }

        /// <summary>
        /// An unknown id throws; otherwise the provider is stopped and the manager detached before
        /// the entry is removed.
        /// </summary>
        public void RemoveProvider(Int64 providerId)
        {
            lock (_providersList)
            {
                if (!_providersList.ContainsKey(providerId))
                {
                    throw new InvalidOperationException(String.Format("O providerName '{0}' não existe na coleção", providerId));
                }

                _providersList[providerId].Stop();
                _providersList[providerId].DettachManager(this);
                _providersList.Remove(providerId);
            }
        }

        /// <summary>
        /// A negative id, the default -1, starts every stopped provider: Start() visits all
        /// entries, while Start(7) touches only provider 7. For one id, the turnstile record is
        /// reloaded and its ProviderData is copied onto the provider even if it is already running;
        /// an unregistered id does nothing.
        /// </summary>
        public void Start(long turnstileId = -1)
        {
                if (turnstileId < 0)
                {
                    foreach (ITurnstileProvider provider in _providersList.Values)
                        if (provider.Stopped) provider.Start();
                }
                else
                {
                    var prov = GetProvider(turnstileId);
                    if (prov != null)
                    {
                        var turn  = new Academy.Lib.DataObjects.Turnstile(turnstileId);
                        prov.ProviderData = turn.ProviderData;

                        if(prov.Stopped)
                            prov.Start();
                    }
                } 
        }

        /// <summary>
        /// Uses the same id convention as Start, but reloads no configuration; unknown ids are
        /// ignored.
        /// </summary>
        public void Stop(long turnstileId = -1)
        {
            if (turnstileId < 0)
            {
                foreach (ITurnstileProvider provider in _providersList.Values)
                    if (!provider.Stopped) provider.Stop();
            }
            else
            {
                var prov = GetProvider(turnstileId);
                if (prov != null && !prov.Stopped)
                    prov.Stop();
            }
        }

        public ITurnstileProvider GetProvider(Int64 providerId)
        {
           
            ITurnstileProvider provider;
            if (!_providersList.TryGetValue(providerId, out provider))
            {
                return null;
            }
            return provider;
        }

        /// <summary>
        /// Only running providers receive the fingerprint; stopped ones are skipped by this call.
        /// </summary>
        internal void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
            foreach (ITurnstileProvider provider in _providersList.Values)
                if(!provider.Stopped)
                    provider.LoadFingerPrint(fingerPrint, force);
        }

        internal void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
            foreach (ITurnstileProvider provider in _providersList.Values)
                if (!provider.Stopped)
                    provider.RemoveFingerPrint(fingerPrint, force);
        }

        internal void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
            foreach (ITurnstileProvider provider in _providersList.Values)
                if (!provider.Stopped)
                    provider.UpdateFingerPrint(fingerPrint, force);
        }
        #endregion

        #endregion

        #region Initialize
        public bool HasSuccessfullyInitialized { get; set; }

        /// <summary>
        /// Set by the catch in AddProvider(Turnstile) and cleared when Initialize starts, so it
        /// reflects only the current run.
        /// </summary>
        private bool _providerLoadFailed;

        /// <summary>
        /// Only enabled turnstiles whose address and manager mode pass VerifyEquipamentOwner are
        /// loaded; ids already registered are skipped inside AddProvider, so a repeated call adds
        /// only new ones.
        /// </summary>
        public void Initialize()
        {
            _providerLoadFailed = false;
            Academy.Lib.DataObjects.Turnstile.SelectAllEnable().ForEach(turnstile =>
            {
                if (AllDevicesManager.Instance.VerifyEquipamentOwner(turnstile.Address, turnstile.ManagerMode))
                    AddProvider(turnstile);
            });

        // Reports failure when any provider failed to load in AddProvider.
        HasSuccessfullyInitialized = !_providerLoadFailed;

        }

        public void AddProvider(Academy.Lib.DataObjects.Turnstile turnstile)
        {
            if (turnstile == null)
            {
                throw new ArgumentNullException("turnstile");
            }
            // An id already in the singleton's registry returns early and keeps the existing
            // provider and its settings.
            if (Instance.ProviderExists(turnstile.Id))
            {
                return;
            }
            // Any load or configuration failure leaves that turnstile unregistered; the error is
            // traced and marks initialization as failed.
            try
            {
                // If the loaded object is not an ITurnstileProvider, the cast yields null and the
                // turnstile is skipped without setting the failure flag.
                var provider = EquipmentUtil.LoadInstance(turnstile.ProviderClass) as ITurnstileProvider;
                if (provider != null)
                {
                    // The event is wired and every setting is assigned before registration, so the
                    // provider is configured by the time AttachManager runs.
                    provider.OnActionEntered += ActionEntered;
                    provider.ProviderName = turnstile.ProviderName;
                    provider.ProviderData = turnstile.ProviderData;
                    provider.ProviderId = turnstile.Id;
                    provider.Action = turnstile.Action;

                    AddProvider(turnstile.Id, provider);
                }
            }
            catch (Exception ex)
            {
                _providerLoadFailed = true;
                Trace.TraceError(ex.ToString());
            }
        }

        /// <summary>
        /// Locking on the manager makes relays from different providers run one at a time;
        /// arguments that are not ActionEventArgs are dropped.
        /// </summary>
        void ActionEntered(object sender, EventArgs evt)
        {
            lock (this)
            {
                if (evt is ActionEventArgs)
                {
                    var ee = evt as ActionEventArgs;

                    if (OnActionEntered != null)
                        OnActionEntered(sender, ee);
                }
            }
        }
        #endregion

        #region Terminate
        /// <summary>
        /// Stops every running provider through the default id of -1, but leaves them all
        /// registered.
        /// </summary>
        internal void Terminate()
        {
            Stop();
        }
        #endregion
    }

    /// <summary>
    /// Plain payload carrying an action text and a person id; this is the type OnActionEntered
    /// delivers, not the nested ActionArgs.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
        public String Action { get; set; }
        public Int64 PersonId { get; set; }
    }
}    
