// The service contract and message classes of the maintenance web service, whose generated code is
// gone; written from MaintenanceSoapClient and SendMailRequestBody.

namespace Caldazo.Academy.Lib.Maintenance {

    /// <summary>
    /// Namespace and Action must match those the service expects, or the call fails.
    /// ConfigurationName is the contract name that client endpoints in the configuration refer to.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="Maintenance.MaintenanceSoap")]
    public interface MaintenanceSoap {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendMail", ReplyAction="*")]
        SendMailResponse SendMail(SendMailRequest request);
    }

    /// <summary>
    /// Unwrapped, so the member named SendMail is the element sent as the SOAP body.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendMailRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendMail", Namespace="http://tempuri.org/", Order=0)]
        public SendMailRequestBody Body;
        public SendMailRequest() { }
        public SendMailRequest(SendMailRequestBody Body) { this.Body = Body; }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendMailResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendMailResponse", Namespace="http://tempuri.org/", Order=0)]
        public SendMailResponseBody Body;
        public SendMailResponse() { }
        public SendMailResponse(SendMailResponseBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// The reply carries no data. A call that returns without a fault is the only result.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SendMailResponseBody {
    }
}
