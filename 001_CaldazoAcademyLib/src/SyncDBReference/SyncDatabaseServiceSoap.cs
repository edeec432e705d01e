// The service contract and the message classes of the database sync web service, whose generated
// code is gone; written from SyncDatabaseServiceSoapClient in Reference.cs.

namespace Caldazo.Academy.Lib.SyncDBReference {

    /// <summary>
    /// ConfigurationName must match the contract name of the client endpoint in the configuration
    /// file. The Namespace is also the prefix of every Action below.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="SyncDBReference.SyncDatabaseServiceSoap")]
    public interface SyncDatabaseServiceSoap {

        /// <summary>
        /// ReplyAction "*" accepts a reply with any action. The Action strings must match the
        /// service's SOAPAction values exactly as spelled.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CanSyncronize", ReplyAction="*")]
        CanSyncronizeResponse CanSyncronize(CanSyncronizeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SyncDatabase", ReplyAction="*")]
        SyncDatabaseResponse SyncDatabase(SyncDatabaseRequest request);
    }

    /// <summary>
    /// Unwrapped, so Body itself is the SOAP body element, named by its MessageBodyMember Name and
    /// namespace.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class HelloWorldRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorld", Namespace="http://tempuri.org/", Order=0)]
        public HelloWorldRequestBody Body;
        public HelloWorldRequest() { }
        public HelloWorldRequest(HelloWorldRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class HelloWorldRequestBody {
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class HelloWorldResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorldResponse", Namespace="http://tempuri.org/", Order=0)]
        public HelloWorldResponseBody Body;
        public HelloWorldResponse() { }
        public HelloWorldResponse(HelloWorldResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class HelloWorldResponseBody {
        /// <summary>
        /// EmitDefaultValue=false leaves a null result out of the XML rather than sending a nil
        /// element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string HelloWorldResult;
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CanSyncronizeRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CanSyncronize", Namespace="http://tempuri.org/", Order=0)]
        public CanSyncronizeRequestBody Body;
        public CanSyncronizeRequest() { }
        public CanSyncronizeRequest(CanSyncronizeRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CanSyncronizeResponseBody {
        /// <summary>
        /// Without EmitDefaultValue=false, the element is written even when the value is false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool CanSyncronizeResult;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SyncDatabaseRequestBody {
        /// <summary>
        /// The Order values fix the element sequence licenseID, dbKey, xmlLine. A null field is
        /// omitted from the request.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string licenseID;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string dbKey;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string xmlLine;
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SyncDatabaseResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SyncDatabaseResult;
    }
}
