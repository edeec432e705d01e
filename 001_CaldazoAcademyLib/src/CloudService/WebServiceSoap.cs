// The service contract and message classes of the cloud web service (WebService.asmx), whose
// generated code is gone; written from the client in CloudService_Wrappers.cs and its callers.

namespace Caldazo.Academy.Lib.CloudService {
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="CloudService.WebServiceSoap")]
    public interface WebServiceSoap {
        /// <summary>
        /// Renaming a method here changes nothing on the wire, because the service is reached
        /// through the Action string. Renaming an operation means changing both the Action and the
        /// body element names of its message classes.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetClientIp", ReplyAction="*")]
        GetClientIpResponse GetClientIp(GetClientIpRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendDatabasePupilStatus", ReplyAction="*")]
        SendDatabasePupilStatusResponse SendDatabasePupilStatus(SendDatabasePupilStatusRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDatabaseInfo", ReplyAction="*")]
        GetDatabaseInfoResponse GetDatabaseInfo(GetDatabaseInfoRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendDatabaseAddress", ReplyAction="*")]
        SendDatabaseAddressResponse SendDatabaseAddress(SendDatabaseAddressRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SendDatabaseInfo", ReplyAction="*")]
        SendDatabaseInfoResponse SendDatabaseInfo(SendDatabaseInfoRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UpdateUserAccess", ReplyAction="*")]
        UpdateUserAccessResponse UpdateUserAccess(UpdateUserAccessRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/RemoveUserAccess", ReplyAction="*")]
        RemoveUserAccessResponse RemoveUserAccess(RemoveUserAccessRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllowUsers", ReplyAction="*")]
        GetAllowUsersResponse GetAllowUsers(GetAllowUsersRequest request);
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAllowDatabases", ReplyAction="*")]
        GetAllowDatabasesResponse GetAllowDatabases(GetAllowDatabasesRequest request);
    }

    /// <summary>
    /// IsWrapped=false puts the Body member straight into the SOAP body, with no extra wrapper
    /// element. The element name given to Body therefore has to be the operation name itself, which
    /// gives the document/literal wrapped shape the ASMX service expects.
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class HelloWorldRequest {
        /// <summary>
        /// The element is in the tempuri namespace and named after the operation. A reply body must
        /// be named after the operation with "Response" appended, as in HelloWorldResponse below.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorld", Namespace="http://tempuri.org/", Order=0)]
        public HelloWorldRequestBody Body;
        public HelloWorldRequest() { }
        public HelloWorldRequest(HelloWorldRequestBody Body) { this.Body = Body; }
    }

    /// <summary>
    /// The data contract namespace also puts every child element in the tempuri namespace. With
    /// another namespace the service would not bind the parameters.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class HelloWorldRequestBody {
        /// <summary>
        /// With no members, the request still sends an empty HelloWorld element, and the service
        /// needs it to identify the call.
        /// </summary>
        public HelloWorldRequestBody() { }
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
        /// EmitDefaultValue=false leaves a null string out of the message entirely, instead of
        /// sending it as nil. A reply without the element leaves the field null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string HelloWorldResult;
        public HelloWorldResponseBody() { }
        public HelloWorldResponseBody(string HelloWorldResult) {
            this.HelloWorldResult = HelloWorldResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetClientIpRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetClientIp", Namespace="http://tempuri.org/", Order=0)]
        public GetClientIpRequestBody Body;
        public GetClientIpRequest() { }
        public GetClientIpRequest(GetClientIpRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetClientIpRequestBody {
        public GetClientIpRequestBody() { }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetClientIpResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetClientIpResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetClientIpResponseBody Body;
        public GetClientIpResponse() { }
        public GetClientIpResponse(GetClientIpResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetClientIpResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetClientIpResult;
        public GetClientIpResponseBody() { }
        public GetClientIpResponseBody(string GetClientIpResult) {
            this.GetClientIpResult = GetClientIpResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendDatabasePupilStatusRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendDatabasePupilStatus", Namespace="http://tempuri.org/", Order=0)]
        public SendDatabasePupilStatusRequestBody Body;
        public SendDatabasePupilStatusRequest() { }
        public SendDatabasePupilStatusRequest(SendDatabasePupilStatusRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SendDatabasePupilStatusRequestBody {
        /// <summary>
        /// A data member takes its field name as its element name, so renaming a field here renames
        /// it on the wire. Value types have no EmitDefaultValue=false, so they are always sent: a
        /// customerId of 0 still goes out as 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long customerId;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string databaseKey;
        /// <summary>
        /// The date is always sent, written with the offset that matches its Kind. Local carries an
        /// offset, Utc ends in Z, and Unspecified carries neither.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.DateTime date;
        /// <summary>
        /// The Order values fix the sequence of the elements, which the deserializer reads in
        /// order. Reordering members or changing an Order value changes the message.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int quantity;
        public SendDatabasePupilStatusRequestBody() { }
        public SendDatabasePupilStatusRequestBody(long customerId, string databaseKey, System.DateTime date, int quantity) {
            this.customerId = customerId;
            this.databaseKey = databaseKey;
            this.date = date;
            this.quantity = quantity;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendDatabasePupilStatusResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendDatabasePupilStatusResponse", Namespace="http://tempuri.org/", Order=0)]
        public SendDatabasePupilStatusResponseBody Body;
        public SendDatabasePupilStatusResponse() { }
        public SendDatabasePupilStatusResponse(SendDatabasePupilStatusResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SendDatabasePupilStatusResponseBody {
        /// <summary>
        /// A bool result has no nullable form. A reply without the element leaves it false, so a
        /// missing result reads the same as a refusal.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SendDatabasePupilStatusResult;
        public SendDatabasePupilStatusResponseBody() { }
        public SendDatabasePupilStatusResponseBody(bool SendDatabasePupilStatusResult) {
            this.SendDatabasePupilStatusResult = SendDatabasePupilStatusResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDatabaseInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDatabaseInfo", Namespace="http://tempuri.org/", Order=0)]
        public GetDatabaseInfoRequestBody Body;
        public GetDatabaseInfoRequest() { }
        public GetDatabaseInfoRequest(GetDatabaseInfoRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetDatabaseInfoRequestBody {
        /// <summary>
        /// Parameter names and their order must match the service method: internetIp first, then
        /// licenseId.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string internetIp;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long licenseId;
        public GetDatabaseInfoRequestBody() { }
        public GetDatabaseInfoRequestBody(string internetIp, long licenseId) {
            this.internetIp = internetIp;
            this.licenseId = licenseId;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetDatabaseInfoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetDatabaseInfoResponse", Namespace="http://tempuri.org/", Order=0)]
        public GetDatabaseInfoResponseBody Body;
        public GetDatabaseInfoResponse() { }
        public GetDatabaseInfoResponse(GetDatabaseInfoResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetDatabaseInfoResponseBody {
        /// <summary>
        /// The result is null when the reply has no element for it, so callers must expect null as
        /// well as an instance.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DatabaseInfo GetDatabaseInfoResult;
        public GetDatabaseInfoResponseBody() { }
        public GetDatabaseInfoResponseBody(DatabaseInfo GetDatabaseInfoResult) {
            this.GetDatabaseInfoResult = GetDatabaseInfoResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendDatabaseAddressRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendDatabaseAddress", Namespace="http://tempuri.org/", Order=0)]
        public SendDatabaseAddressRequestBody Body;
        public SendDatabaseAddressRequest() { }
        public SendDatabaseAddressRequest(SendDatabaseAddressRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SendDatabaseAddressRequestBody {
        /// <summary>
        /// The three strings are left out when null, but customerId below is always sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string internetIp;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string databasePath;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string localIp;
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long customerId;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string databaseKey;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string description;
        public SendDatabaseAddressRequestBody() { }
        public SendDatabaseAddressRequestBody(string internetIp, string databasePath, string localIp, long customerId, string databaseKey, string description) {
            this.internetIp = internetIp;
            this.databasePath = databasePath;
            this.localIp = localIp;
            this.customerId = customerId;
            this.databaseKey = databaseKey;
            this.description = description;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendDatabaseAddressResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendDatabaseAddressResponse", Namespace="http://tempuri.org/", Order=0)]
        public SendDatabaseAddressResponseBody Body;
        public SendDatabaseAddressResponse() { }
        public SendDatabaseAddressResponse(SendDatabaseAddressResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SendDatabaseAddressResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SendDatabaseAddressResult;
        public SendDatabaseAddressResponseBody() { }
        public SendDatabaseAddressResponseBody(bool SendDatabaseAddressResult) {
            this.SendDatabaseAddressResult = SendDatabaseAddressResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendDatabaseInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendDatabaseInfo", Namespace="http://tempuri.org/", Order=0)]
        public SendDatabaseInfoRequestBody Body;
        public SendDatabaseInfoRequest() { }
        public SendDatabaseInfoRequest(SendDatabaseInfoRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SendDatabaseInfoRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string internetIp;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string databasePath;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string localIp;
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long customerId;
        /// <summary>
        /// licenseId sits between customerId and databaseKey. Orders 0 to 6 follow the
        /// constructor's argument order, so a new member needs a new Order that does not collide
        /// with these.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public long licenseId;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string databaseKey;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string description;
        public SendDatabaseInfoRequestBody() { }
        public SendDatabaseInfoRequestBody(string internetIp, string databasePath, string localIp, long customerId, long licenseId, string databaseKey, string description) {
            this.internetIp = internetIp;
            this.databasePath = databasePath;
            this.localIp = localIp;
            this.customerId = customerId;
            this.licenseId = licenseId;
            this.databaseKey = databaseKey;
            this.description = description;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SendDatabaseInfoResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SendDatabaseInfoResponse", Namespace="http://tempuri.org/", Order=0)]
        public SendDatabaseInfoResponseBody Body;
        public SendDatabaseInfoResponse() { }
        public SendDatabaseInfoResponse(SendDatabaseInfoResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SendDatabaseInfoResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SendDatabaseInfoResult;
        public SendDatabaseInfoResponseBody() { }
        public SendDatabaseInfoResponseBody(bool SendDatabaseInfoResult) {
            this.SendDatabaseInfoResult = SendDatabaseInfoResult;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class UpdateUserAccessRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="UpdateUserAccess", Namespace="http://tempuri.org/", Order=0)]
        public UpdateUserAccessRequestBody Body;
        public UpdateUserAccessRequest() { }
        public UpdateUserAccessRequest(UpdateUserAccessRequestBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateUserAccessRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string email;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long customerId;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string databaseKey;
        /// <summary>
        /// The password travels as an ordinary element of the message body and is left out only
        /// when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string password;
        public UpdateUserAccessRequestBody() { }
        public UpdateUserAccessRequestBody(string email, long customerId, string databaseKey, string password) {
            this.email = email;
            this.customerId = customerId;
            this.databaseKey = databaseKey;
            this.password = password;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class UpdateUserAccessResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UpdateUserAccessResult;
        public UpdateUserAccessResponseBody() { }
        public UpdateUserAccessResponseBody(bool UpdateUserAccessResult) {
            this.UpdateUserAccessResult = UpdateUserAccessResult;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class RemoveUserAccessRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string email;
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long customerId;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string databaseKey;
        public RemoveUserAccessRequestBody() { }
        public RemoveUserAccessRequestBody(string email, long customerId, string databaseKey) {
            this.email = email;
            this.customerId = customerId;
            this.databaseKey = databaseKey;
        }
    }

    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RemoveUserAccessResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RemoveUserAccessResponse", Namespace="http://tempuri.org/", Order=0)]
        public RemoveUserAccessResponseBody Body;
        public RemoveUserAccessResponse() { }
        public RemoveUserAccessResponse(RemoveUserAccessResponseBody Body) { this.Body = Body; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class RemoveUserAccessResponseBody {
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool RemoveUserAccessResult;
        public RemoveUserAccessResponseBody() { }
        public RemoveUserAccessResponseBody(bool RemoveUserAccessResult) {
            this.RemoveUserAccessResult = RemoveUserAccessResult;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetAllowUsersResponseBody {
        /// <summary>
        /// Array items are written as elements named after the item's data contract, here AlowUser.
        /// Renaming that class renames the items too. A null array is left out, so an absent result
        /// reads as null rather than as an empty array.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public AlowUser[] GetAllowUsersResult;
        public GetAllowUsersResponseBody() { }
        public GetAllowUsersResponseBody(AlowUser[] GetAllowUsersResult) {
            this.GetAllowUsersResult = GetAllowUsersResult;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetAllowDatabasesRequestBody {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string email;
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        public GetAllowDatabasesRequestBody() { }
        public GetAllowDatabasesRequestBody(string email, string password) {
            this.email = email;
            this.password = password;
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetAllowDatabasesResponseBody {
        /// <summary>
        /// An empty array comes back as an empty element and a missing one as null, so callers need
        /// to check for null before iterating.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public DatabaseInfo[] GetAllowDatabasesResult;
        public GetAllowDatabasesResponseBody() { }
        public GetAllowDatabasesResponseBody(DatabaseInfo[] GetAllowDatabasesResult) {
            this.GetAllowDatabasesResult = GetAllowDatabasesResult;
        }
    }

    /// <summary>
    /// Its data contract name is the class name, DatabaseInfo. The array items in
    /// GetAllowDatabasesResult carry that name, so it has to stay the same.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class DatabaseInfo {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string InternetIp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string LocalIp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string DatabaseLocation { get; set; }
        /// <summary>
        /// Port is always sent, so 0 means the element said 0 or nothing was set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int Port { get; set; }
        /// <summary>
        /// LicenseId has no EmitDefaultValue=false, so a null value is sent as a nil element rather
        /// than being left out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public long? LicenseId { get; set; }
    }

    /// <summary>
    /// The class name AlowUser is the contract name on the wire, so it stays spelled as it is.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AlowUser {
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Email { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Password { get; set; }
    }
}
