/*
 * Keeps one shared registry of fingerprint reader providers keyed by reader id and relays their
 * events to the manager's subscribers. Initialize reads the enabled readers, keeps those that pass
 * the owner check in AllDevicesManager, builds each provider through AddProvider, then starts
 * every provider in the dictionary and records whether any load threw. Provider events arrive at
 * FingerprintEntered and FingerprintVerification, which re-raise them under one lock. The internal
 * fingerprint methods pass a change to each provider that is not stopped, so they reach providers
 * only after Initialize has filled the dictionary.
 */
namespace Caldazo.Academy.Lib.FingerprintReader
{
    using System;
    using System.Collections.Generic;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.EquipmentIntegrationPlugin;
    using Caldazo.Academy.EquipmentIntegrationPlugin.Util;
    using System.Windows.Forms;
    using Caldazo.Academy.Lib.Util;
    using System.ServiceModel;
    using System.Runtime.Serialization;

    public class FingerprintReaderManager
    {
        #region Atributos
        /// <summary>
        /// Keyed by the reader's Id. AddProvider refuses a second entry for an id already present,
        /// so each id maps to one provider instance.
        /// </summary>
        private readonly Dictionary<long, IFingerprintReaderProvider> _fingerprintReaderProviderList = new Dictionary<long, IFingerprintReaderProvider>();
        private static readonly FingerprintReaderManager _instance; 
        private bool _hasSuccessfullyInitialized;
        /// <summary>
        /// Set by AddProvider when building a provider throws. Initialize clears it first and turns
        /// it into HasSuccessfullyInitialized, so it reflects only the most recent Initialize run.
        /// </summary>
        private bool _providerLoadFailed;
        #endregion

        #region Events Trhead
        /// <summary>
        /// Raised only through FingerprintEntered, and only when the provider's args are a
        /// FingerprintEventArgs. Any other EventArgs is dropped without notice.
        /// </summary>
        public event EventHandler<FingerprintEventArgs> OnFingerprintEntered;
        public event EventHandler<FingerprintEventArgs> OnFingerprintVerification;
        #endregion

        #region Propriedades públicas
        /// <summary>
        /// Created once by the static constructor before first use, so every caller shares the same
        /// dictionary and events.
        /// </summary>
        public static FingerprintReaderManager Instance
        {
            get
            {
                return _instance;
            }
        }


        public bool HasSuccessfullyInitialized 
        {
            get 
	        {
                return _hasSuccessfullyInitialized; 
	        }

            set 
	        {
                _hasSuccessfullyInitialized = value; 
	        }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so entries added through it bypass
        /// AddProvider's duplicate check and event wiring.
        /// </summary>
        public Dictionary<long, IFingerprintReaderProvider> Providers
        {
            get
            {
                return this._fingerprintReaderProviderList;
            }
        }
        #endregion


        static FingerprintReaderManager()
        {
            _instance = new FingerprintReaderManager();
        }

        /// <summary>
        /// Verifica se um provedor existe na lista de provedor
        /// </summary>
        /// <param name="lngProviderId"></param>
        /// <returns>true se existir, fase se não</returns>
        public bool ProviderExists(long lngProviderId)
        {
            return _fingerprintReaderProviderList.ContainsKey(lngProviderId);
        }

        /// <summary>
        /// Adiciona um provedor
        /// </summary>
        /// <param name="fingerprintReader">Leitor de digitais</param>
        public void AddProvider(Caldazo.Academy.Lib.DataObjects.FingerprintReader fingerprintReader)
        {
            //se provedor já existe, então sair imediatamente
            if (ProviderExists(fingerprintReader.Id))
                return;

            try
            {
                // ProviderClass names the type to create. A result that is not an
                // IFingerprintReaderProvider becomes null through the cast and is skipped without
                // setting the failure flag.
                var provider = EquipmentUtil.LoadInstance(fingerprintReader.ProviderClass) as IFingerprintReaderProvider;
                if (provider != null)
                {
                    provider.ProviderName = fingerprintReader.ProviderName;
                    provider.ProviderData = fingerprintReader.ProviderData;
                    provider.Id = fingerprintReader.Id;
                    // The key is provider.Id, copied from the reader just above, so it matches the
                    // id that ProviderExists checked.
                    this._fingerprintReaderProviderList.Add(provider.Id, provider);
                    // These handlers stay attached for as long as the provider object lives.
                    // RemoveProvider stops and removes the provider but does not detach them.
                    provider.OnFingerprintEntered += new EventHandler(FingerprintEntered);
                    provider.OnFingerprintVerification += new EventHandler(FingerprintVerification);
                }
            }
            catch (Exception ex)
            {
                // A throw while loading one reader does not stop the others from loading. It only
                // marks the run as failed and writes the error to the trace listeners.
                _providerLoadFailed = true;
                System.Diagnostics.Trace.TraceError(String.Format("Falha ao carregar o provedor '{0}': {1}", fingerprintReader.ProviderClass, ex));
            }
        }


        /// <summary>
        /// Remove um provedor
        /// </summary>
        /// <param name="providerId">Id do provedor</param>
        public void RemoveProvider(long providerId)
        {
            // Ids of zero or below are rejected before the lookup, and an id not in the dictionary
            // throws InvalidOperationException instead of being ignored.
            if (providerId <= 0)
                throw new ArgumentNullException("providerName");
            if (!_fingerprintReaderProviderList.ContainsKey(providerId))
                throw new InvalidOperationException(String.Format("O providerId '{0}' não existe na coleção", providerId));


            // Stop runs while the provider is still registered. After Remove the manager can no
            // longer reach it to stop it.
            _fingerprintReaderProviderList[providerId].Stop();
            _fingerprintReaderProviderList.Remove(providerId);

        }

        /// <summary>
        /// Inicializa o Manager
        /// </summary>
        public void Initialize()
        {
            // Cleared first so that a failure from an earlier call does not carry into this run's
            // result.
            _providerLoadFailed = false;
            // Readers that fail the owner check are skipped, and AddProvider skips any reader
            // already in the dictionary, so a repeated Initialize adds only new readers.
            Caldazo.Academy.Lib.DataObjects.FingerprintReader.SelectAllEnable().ForEach(fingerPrintReader => { if(AllDevicesManager.Instance.VerifyEquipamentOwner(fingerPrintReader.Address, fingerPrintReader.ManagerMode)) AddProvider(fingerPrintReader); });

            // Start runs for every registered provider, including ones kept from an earlier
            // Initialize, not only those added in this call.
            foreach (var p in _fingerprintReaderProviderList.Values)
            {
                p.Start();
            }

            // Example: with three enabled readers where one provider class throws while loading,
            // two providers are started but HasSuccessfullyInitialized is false.
            HasSuccessfullyInitialized = !_providerLoadFailed;
        }

        /// <summary>
        /// Encerra o Manager
        /// </summary>
        public void Terminate()
        {
            // Providers are stopped but stay in the dictionary, so a later Initialize starts the
            // same instances again.
            foreach (var p in _fingerprintReaderProviderList.Values)
            {
                p.Stop();
            }
                       
        }

        /// <summary>
        /// Notifica que uma digital foi identificada
        /// </summary>
        /// <param name="sender">Provider de origem</param>
        /// <param name="evt">Dados da digital</param>
        private void FingerprintEntered(object sender, EventArgs evt)
        {
            // Both relays lock the same object, so only one entered or verification notification
            // is forwarded at a time, even when several providers raise them concurrently.
            lock (this)
            {
                if (evt is FingerprintEventArgs)
                {
                    var fingerprintEventArgs = evt as FingerprintEventArgs;
                    if (OnFingerprintEntered != null)
                        OnFingerprintEntered(sender, fingerprintEventArgs);
                }
            }
        }

        /// <summary>
        /// Notifica que uma digital foi verificada
        /// </summary>
        /// <param name="sender">Provider de origem</param>
        /// <param name="evt">Dados da digital</param>
        private void FingerprintVerification(object sender, EventArgs evt)
        {
            lock (this)
            {
                if (evt is FingerprintEventArgs)
                {
                    var fingerprintEventArgs = evt as FingerprintEventArgs;
                    if (OnFingerprintVerification != null)
                        OnFingerprintVerification(sender, fingerprintEventArgs);
                }
            }
        }

        
        public class FingerprintEventArgs : EventArgs
        {
            /// <summary>
            /// Id da impressão digital identificada
            /// </summary>
            public long FingerPrintId { get; set; }
            /// <summary>
            /// The manager passes these args on unchanged, so subscribers see exactly what the
            /// raising provider set here.
            /// </summary>
            public IFingerprintReaderProvider Provider { get; set; }
            public void Dispose()
            {
               
            }
        }

        /// <summary>
        /// DataContract and DataMember let DataContractSerializer carry the fingerprint together
        /// with the action to apply to it.
        /// </summary>
        [DataContract]
        public class UpdateFingerPrintArgs : EventArgs
        {
            [DataMember]
            public FingerPrint FingerPrint { get; set; }
            [DataMember]
            public EnumFingerPrintAction FingerPrintAction { get; set; }
        }

        /// <summary>
        /// Providers whose Stopped flag is set are passed over. A fingerprint loaded while a reader
        /// is stopped reaches that reader only through a later load or reload.
        /// </summary>
        internal void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
            foreach (var p in _fingerprintReaderProviderList.Values)
            {
                if(!p.Stopped)
                p.LoadFingerPrint(fingerPrint, force);
            }        
        }

        /// <summary>
        /// Uses the same stopped-provider filter as LoadFingerPrint, and force is passed through
        /// unchanged.
        /// </summary>
        internal void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
            foreach (var p in _fingerprintReaderProviderList.Values)
            {
                if (!p.Stopped)
                p.RemoveFingerPrint(fingerPrint, force);
            }   
        }

        /// <summary>
        /// Same filter as LoadFingerPrint: only running providers receive the update, with force
        /// forwarded as given.
        /// </summary>
        internal void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
            foreach (var p in _fingerprintReaderProviderList.Values)
            {
                if (!p.Stopped)
                p.UpdateFingerPrint(fingerPrint, force);
            }   
        }

        /// <summary>
        /// Asks each running provider to reload its whole set of fingerprints. It reads through
        /// Providers, which is the same dictionary the other methods use.
        /// </summary>
        internal void ReloadFingerPrints()
        {
            foreach (var p in Providers.Values)
            {
                if (!p.Stopped)
                p.ReloadAllFingerPrints();
            }
        }
    }
}
