/*
 * A WCF client proxy for a finances SOAP service. The constructors choose the endpoint address and
 * binding. Each operation forwards its call to the channel that ClientBase opens for the
 * FinancesWebServiceSoap contract.
 */
namespace Caldazo.Academy.Lib.OreFinances {
    
    
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FinancesWebServiceSoapClient : System.ServiceModel.ClientBase<Caldazo.Academy.Lib.OreFinances.FinancesWebServiceSoap>, Caldazo.Academy.Lib.OreFinances.FinancesWebServiceSoap {
        
        /// <summary>
        /// The parameterless constructor takes the endpoint from the FinancesServiceUrl setting (ServiceEndpoints).
        /// </summary>
        public FinancesWebServiceSoapClient() : this(Caldazo.Academy.Lib.CloudService.ServiceEndpoints.Address("FinancesServiceUrl", "http://cloud.example/Services/FinancesWebService.asmx")) {
        }
        
        /// <summary>
        /// This constructor is private, and the parameterless constructor routes through it, so the
        /// binding is always derived from the resolved address by ServiceEndpoints.Binding.
        /// </summary>
        private FinancesWebServiceSoapClient(System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Caldazo.Academy.Lib.CloudService.ServiceEndpoints.Binding(remoteAddress), remoteAddress) {
        }
        
        /// <summary>
        /// These overloads read the endpoint from a named configuration entry instead of
        /// ServiceEndpoints, and some of them override that entry's address.
        /// </summary>
        public FinancesWebServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FinancesWebServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FinancesWebServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// The caller supplies both binding and address, so no endpoint configuration is read.
        /// </summary>
        public FinancesWebServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string HelloWorld() {
            return base.Channel.HelloWorld();
        }
        
        /// <summary>
        /// Passes the customer id and date range through unchanged and returns the DataSet the
        /// service sends back. Service faults and communication errors reach the caller as
        /// exceptions from the channel.
        /// </summary>
        public System.Data.DataSet GetPurchases(long customerId, System.DateTime startDate, System.DateTime endDate) {
            return base.Channel.GetPurchases(customerId, startDate, endDate);
        }
    }
}
