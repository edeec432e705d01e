/*
 * Duplex service contracts for turnstile access. IRemoteTopData holds the operations the caller
 * invokes on the service, and IRemoteTopDataCallback holds what the service invokes back on the
 * caller's channel. Many operations are one-way, so the caller gets no result or fault from them
 * and sees their effects only through later callbacks. SendMeFingerPrints works this way: its
 * results come back as EnqueueFingerPrint calls followed by DequeueNews.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.TopData.TopDataLibVer202.Enumeradores;

namespace Caldazo.Academy.TopData.TopDataLibVer202
{
    /// <summary>
    /// Contrato para operações recebidas pelo servidor que são assinaladas como callbacks.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IRemoteTopDataCallback))]
    public interface IRemoteTopData
    {
        [OperationContract]
        Inner[] GetInners();

        /// <summary>
        /// The out values and the updated specialFields come back in the reply, so this operation
        /// waits for the service.
        /// </summary>
        [OperationContract]
        bool CodeCanAccess(string code, out long personId, out EnumPersonType personType, out EnumAccessError message, out long productId, ref System.Collections.Hashtable specialFields);

        [OperationContract]
        long CreateAccessTicket(long personId, EnumPersonType personType, System.DateTime dateTime, int situation, string providerName, long providerId, EnumAccessError message, long productId);

        [OperationContract(IsOneWay = true)]
        void SetTranspassed(long accessTicketId, short transpassed);

        [OperationContract(IsOneWay = true)]
        void AddAction(TurnstileAction action);

        [OperationContract]
        List<FingerPrint> GetFingerPrints(FingerPrint.EnumTemplateType udtTemplateType);

        [OperationContract]
        long GetCodeByPersonFingerPrintId(uint personFingerPrintId);

        [OperationContract]
        bool Verify();

        /// <summary>
        /// The template goes to the turnstile's provider on the service side; the caller gets no
        /// confirmation.
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void Enrolled(int innerNumero, byte[] template, short finger);
        
        /// <summary>
        /// Returns before any print is read; the prints arrive later as EnqueueFingerPrint
        /// callbacks, followed by one DequeueNews.
        /// </summary>
        [OperationContract(IsOneWay=true)]
        void SendMeFingerPrints();

        [OperationContract(IsOneWay=true)]
        void GetTemplate(int innerNumero, long code, byte[] template, short finger);
    }

    /// <summary>
    /// Callback recebida pelo server (Contrato para notificações recebidas pelo servidor)
    /// </summary>
    [ServiceContract]
    public interface IRemoteTopDataCallback
    {
        [OperationContract(IsOneWay = true)]
        void EnqueueFingerPrint(HamsterFingerPrint fingerPrint);

        [OperationContract(IsOneWay = true)]
        void StopMachine();

        [OperationContract(IsOneWay = true)]
        void SetInnerState(int numero, EstadosInner estadosInner, System.Collections.Hashtable specialFields);

        [OperationContract(IsOneWay = true)]
        void AddInner(Inner inner);

        [OperationContract(IsOneWay = true)]
        void RemoveInner(Inner inner);

        [OperationContract(IsOneWay = true)]
        void SetInnerMessage(int numero, string message);

        [OperationContract(IsOneWay = true)]
        void DequeueNews();
    }

    /// <summary>
    /// RemoteTopData.GetTemplate delivers a template only to providers that implement this; for
    /// other providers, that method's catch skips the call.
    /// </summary>
    public interface ITopDataTurnstileProvider
    {
        void GetTemplate(long code, byte[] template, short finger);
    }
}
