/*
 * Keeps one shared registry of printer providers keyed by printer id and sends print jobs to them.
 * Initialize reads the enabled printers, keeps those that pass the owner check in
 * AllDevicesManager, builds each provider through AddProvider and starts every provider in the
 * dictionary. Each assignment to a provider's Situation comes back through
 * provider_OnChangeProviderSituation and is passed on to AllDevicesManager. Print sends a job only
 * to a provider in the Connected situation, and Start, Stop and GetProvider act on a single
 * provider by id and do nothing for an unknown id.
 */
namespace Caldazo.Academy.Lib.PrinterReader
{
    using System;
    using System.Collections.Generic;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.EquipmentIntegrationPlugin;
    using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
    using Caldazo.Academy.EquipmentIntegrationPlugin.Util;
    using System.Windows.Forms;
    using static Caldazo.Academy.Lib.Util.Constants;
    using Caldazo.Academy.Lib.Print;

    
    public class PrinterManager
    {
        #region Atributos
        /// <summary>
        /// Keyed by printer Id. AddProvider skips an id already present.
        /// </summary>
        private readonly Dictionary<long, IPrinterProvider> _printerProviderList = new Dictionary<long, IPrinterProvider>();
        private static readonly PrinterManager _instance; 
        private bool _hasSuccessfullyInitialized;
        #endregion

        #region Propriedades públicas
        public static PrinterManager Instance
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

        public Dictionary<long, IPrinterProvider> Providers
        {
            get
            {
                return this._printerProviderList;
            }
        }
        #endregion

        static PrinterManager()
        {
            _instance = new PrinterManager();
        }

        /// <summary>
        /// Verifica se um provedor existe na lista de provedor
        /// </summary>
        /// <param name="lngProviderId"></param>
        /// <returns>true se existir, fase se não</returns>
        public bool ProviderExists(long lngProviderId)
        {
            return _printerProviderList.ContainsKey(lngProviderId);
        }

        /// <summary>
        /// Adiciona um provedor
        /// </summary>
        /// <param name="printer">Impressora</param>
        public void AddProvider(Printer printer)
        {
            //se provedor já existe, então sair imediatamente
            if (ProviderExists(printer.Id))
                return;

            try
            {
                // A type that is not an IPrinterProvider becomes null through the cast and is
                // skipped. Any exception in this block is caught and discarded, so a printer that
                // fails to load simply never appears in the dictionary.
                var provider = EquipmentUtil.LoadInstance(printer.ProviderClass) as IPrinterProvider;
                if (provider != null)
                {
                    provider.ProviderName = printer.ProviderName;
                    provider.ProviderData = printer.ProviderData;
                    provider.Id = printer.Id;
                    this._printerProviderList.Add(provider.Id, provider);
                    // From here on, every assignment to the provider's Situation reaches
                    // AllDevicesManager, including assignments made inside Start.
                    provider.OnChangeProviderSituation += new EventHandler<ChangeProviderSituationArgs>(provider_OnChangeProviderSituation);
                }
            }
            catch
            {
            }
        }

        void provider_OnChangeProviderSituation(object sender, ChangeProviderSituationArgs e)
        {
            AllDevicesManager.Instance.ChangeProviderSituation(sender, e);
        }

        /// <summary>
        /// Remove um provedor
        /// </summary>
        /// <param name="providerId">Id do provedor</param>
        public void RemoveProvider(long providerId)
        {
            // Ids of zero or below are rejected first. An id that is not registered throws
            // InvalidOperationException.
            if (providerId <= 0)
                throw new ArgumentNullException("providerName");
            if (!_printerProviderList.ContainsKey(providerId))
                throw new InvalidOperationException(String.Format("O providerId '{0}' não existe na coleção", providerId));


            // The provider is stopped before removal, because afterwards the manager no longer
            // holds it.
            _printerProviderList[providerId].Stop();
            _printerProviderList.Remove(providerId);

        }

        /// <summary>
        /// Inicializa o Manager
        /// </summary>
        public void Initialize()
        {
            
            // Only printers that pass VerifyEquipamentOwner are loaded, and AddProvider adds each
            // id once, so repeated calls add only new printers.
            Printer.SelectAllEnable().ForEach(printer => { if(AllDevicesManager.Instance.VerifyEquipamentOwner(printer.Address, printer.ManagerMode)) AddProvider(printer); });

            foreach (var p in _printerProviderList.Values)
            {
                p.Start();
            }

            // Always set to true, because AddProvider swallows load failures and leaves no flag
            // behind.
            HasSuccessfullyInitialized = true;
        }

        /// <summary>
        /// Encerra o Manager
        /// </summary>
        public void Terminate()
        {
            // Providers are stopped but kept, so a later Initialize or Start(id) restarts the same
            // instances.
            foreach (var p in _printerProviderList.Values)
            {
                p.Stop();
            }
                       
        }

        /// <summary>
        /// Pega um provedor da lista de acordo com ProviderId
        /// </summary>
        /// <param name="providerId">Id do provedor a pesquisar</param>
        public IPrinterProvider GetProvider(long providerId)
        {
            IPrinterProvider provider;

            // TryGetValue avoids the KeyNotFoundException that the indexer would throw, so callers
            // get null for an unknown id.
            if (!this._printerProviderList.TryGetValue(providerId, out provider))
                return null;

            return provider;              
        }

        /// <summary>
        /// Bundles what a print request needs: the title, the content parts, the target provider id
        /// and a list of addresses.
        /// </summary>
        public class PrintArgs : EventArgs
        {
            public string Title { get; set; }

            public List<PrintPart> PrintParts { get; set; }

            public long ProviderId { get; set; }

            public string[] Addresses;
        }


        internal void Print(List<PrintPart> printParts, String title, long ProviderId)
        {
            IPrinterProvider provider;
            
            // A job for an unknown id, or for a provider in any situation other than Connected, is
            // dropped without error, so the caller cannot tell that nothing was printed.
            if (this._printerProviderList.TryGetValue(ProviderId, out provider) && provider.Situation==ProviderSituation.Connected)
                provider.Print(printParts, title);
        }

        /// <summary>
        /// Start and Stop by id do nothing when GetProvider returns null.
        /// </summary>
        internal void Start(long id)
        {
            IPrinterProvider provider = this.GetProvider(id);
            if (provider != null)
                provider.Start();
        }
        internal void Stop(long id)
        {
            IPrinterProvider provider = this.GetProvider(id);
            if (provider != null)
                provider.Stop();
        }
    }
}
