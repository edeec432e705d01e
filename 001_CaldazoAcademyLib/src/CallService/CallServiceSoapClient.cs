// The contract and client of the vendor's support-call web service, whose generated code is gone;
// written from its one caller (ScheduleActions/SendDatabase: UpdateCustomerCall). The address is
// the setting CallServiceUrl (see CloudService.ServiceEndpoints).
using System.ServiceModel;
using Caldazo.Academy.Lib.CloudService;

namespace Caldazo.Academy.Lib.CallService
{
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "CallService.CallServiceSoap")]
    [XmlSerializerFormat]
    public interface CallServiceSoap
    {
        [OperationContract(Action = "http://tempuri.org/UpdateCustomerCall", ReplyAction = "*")]
        void UpdateCustomerCall(long callId, string text);
    }

    public class CallServiceSoapClient : ClientBase<CallServiceSoap>, CallServiceSoap
    {
        public CallServiceSoapClient()
            : this(ServiceEndpoints.Address("CallServiceUrl", "http://cloud.example/Services/CallService.asmx"))
        {
        }

        private CallServiceSoapClient(EndpointAddress remoteAddress)
            : base(ServiceEndpoints.Binding(remoteAddress), remoteAddress)
        {
        }

        /// <summary>Adds text (the program version and the link of the sent database) to the support call.</summary>
        public void UpdateCustomerCall(long callId, string text)
        {
            Channel.UpdateCustomerCall(callId, text);
        }
    }
}
