namespace Caldazo.Academy.Lib.SyncDBReference {
    using System.Runtime.Serialization;
    

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CanSyncronizeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string licenseID;
        
        public CanSyncronizeRequestBody() {
        }
        
        public CanSyncronizeRequestBody(string licenseID) {
            this.licenseID = licenseID;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CanSyncronizeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CanSyncronizeResponse", Namespace="http://tempuri.org/", Order=0)]
        public Caldazo.Academy.Lib.SyncDBReference.CanSyncronizeResponseBody Body;
        
        public CanSyncronizeResponse() {
        }
        
        public CanSyncronizeResponse(Caldazo.Academy.Lib.SyncDBReference.CanSyncronizeResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SyncDatabaseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SyncDatabase", Namespace="http://tempuri.org/", Order=0)]
        public Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseRequestBody Body;
        
        public SyncDatabaseRequest() {
        }
        
        public SyncDatabaseRequest(Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SyncDatabaseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SyncDatabaseResponse", Namespace="http://tempuri.org/", Order=0)]
        public Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseResponseBody Body;
        
        public SyncDatabaseResponse() {
        }
        
        public SyncDatabaseResponse(Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SyncDatabaseServiceSoapClient : System.ServiceModel.ClientBase<Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseServiceSoap>, Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseServiceSoap {
        
        public SyncDatabaseServiceSoapClient() : this(Caldazo.Academy.Lib.CloudService.ServiceEndpoints.Address("SyncDatabaseServiceUrl", "http://cloud.example/Services/SyncDatabaseService.asmx")) {
        }
        
        private SyncDatabaseServiceSoapClient(System.ServiceModel.EndpointAddress remoteAddress) : 
                base(Caldazo.Academy.Lib.CloudService.ServiceEndpoints.Binding(remoteAddress), remoteAddress) {
        }
        
        public SyncDatabaseServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SyncDatabaseServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncDatabaseServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SyncDatabaseServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Caldazo.Academy.Lib.SyncDBReference.HelloWorldResponse Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseServiceSoap.HelloWorld(Caldazo.Academy.Lib.SyncDBReference.HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            Caldazo.Academy.Lib.SyncDBReference.HelloWorldRequest inValue = new Caldazo.Academy.Lib.SyncDBReference.HelloWorldRequest();
            inValue.Body = new Caldazo.Academy.Lib.SyncDBReference.HelloWorldRequestBody();
            Caldazo.Academy.Lib.SyncDBReference.HelloWorldResponse retVal = ((Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseServiceSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Caldazo.Academy.Lib.SyncDBReference.CanSyncronizeResponse Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseServiceSoap.CanSyncronize(Caldazo.Academy.Lib.SyncDBReference.CanSyncronizeRequest request) {
            return base.Channel.CanSyncronize(request);
        }
        
        public bool CanSyncronize(string licenseID) {
            Caldazo.Academy.Lib.SyncDBReference.CanSyncronizeRequest inValue = new Caldazo.Academy.Lib.SyncDBReference.CanSyncronizeRequest();
            inValue.Body = new Caldazo.Academy.Lib.SyncDBReference.CanSyncronizeRequestBody();
            inValue.Body.licenseID = licenseID;
            Caldazo.Academy.Lib.SyncDBReference.CanSyncronizeResponse retVal = ((Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseServiceSoap)(this)).CanSyncronize(inValue);
            return retVal.Body.CanSyncronizeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseResponse Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseServiceSoap.SyncDatabase(Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseRequest request) {
            return base.Channel.SyncDatabase(request);
        }
        
        public bool SyncDatabase(string licenseID, string dbKey, string xmlLine) {
            Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseRequest inValue = new Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseRequest();
            inValue.Body = new Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseRequestBody();
            inValue.Body.licenseID = licenseID;
            inValue.Body.dbKey = dbKey;
            inValue.Body.xmlLine = xmlLine;
            Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseResponse retVal = ((Caldazo.Academy.Lib.SyncDBReference.SyncDatabaseServiceSoap)(this)).SyncDatabase(inValue);
            return retVal.Body.SyncDatabaseResult;
        }
    }
}
