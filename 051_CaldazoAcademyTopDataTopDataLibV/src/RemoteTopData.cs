/*
 * Defines the duplex WCF contract between a service and its client, and RemoteTopData, the service
 * side. Each RemoteTopData captures the caller's callback channel and stores it on the
 * ManagerTopData singleton, so the channel held there is the one from the most recently
 * constructed instance. Access checks, tickets, actions and template lookups are forwarded to
 * PersonAccessUtil, AccessTicket, AllDevicesManager, TurnstileManager and FingerPrint.
 * SendMeFingerPrints pushes every ISO template back through the callback as a Load item and then
 * tells the client to run its DequeueNews.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.TopData.TopDataLibVer602
{
    /// <summary>
    /// CallbackContract lets the service call IRemoteTopDataCallback on the connected client, which
    /// needs a duplex binding.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IRemoteTopDataCallback))]
    public interface IRemoteTopData
    {
        [OperationContract]
        Inner[] GetInners();

        [OperationContract]
        bool CodeCanAccess(string code, out long personId, out EnumPersonType personType, out EnumAccessError message, out long productId, ref Hashtable specialFields);

        [OperationContract]
        long CreateAccessTicket(long personId, EnumPersonType personType, DateTime dateTime, int situation, string providerName, long providerId, EnumAccessError message, long productId);

        /// <summary>
        /// One-way operations return to the caller without waiting, and exceptions thrown by the
        /// service are not reported back.
        /// </summary>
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

        [OperationContract(IsOneWay = true)]
        void Enrolled(int innerNumero, byte[] template, short finger);

        [OperationContract(IsOneWay = true)]
        void SendMeFingerPrints();

        [OperationContract(IsOneWay = true)]
        void GetTemplate(int innerNumero, long code, byte[] template, short finger);
    }

    /// <summary>
    /// Implemented on the client by RemoteTopDataCallback; every operation here is one-way.
    /// </summary>
    [ServiceContract]
    public interface IRemoteTopDataCallback
    {
        [OperationContract(IsOneWay = true)]
        void EnqueueFingerPrint(HamsterFingerPrint fingerPrint);

        [OperationContract(IsOneWay = true)]
        void StopMachine();

        [OperationContract(IsOneWay = true)]
        void SetInnerState(int numero, Enumeradores.EstadosInner estadosInner, Hashtable specialFields);

        [OperationContract(IsOneWay = true)]
        void AddInner(Inner inner);
        [OperationContract(IsOneWay = true)]
        void RemoveInner(Inner inner);
        [OperationContract(IsOneWay = true)]
        void SetInnerMessage(int numero, string message);
        [OperationContract(IsOneWay = true)]
        void DequeueNews();
    }

    public class RemoteTopData : IRemoteTopData
    {

        private IRemoteTopDataCallback _callback;
        public RemoteTopData()
        {
            // OperationContext.Current exists only inside a service call, so constructing
            // RemoteTopData anywhere else throws.
            _callback = OperationContext.Current.GetCallbackChannel<IRemoteTopDataCallback>();
            ManagerTopData.Instance.Callback = _callback;
        }

        public bool CodeCanAccess(string code, out long personId, out EnumPersonType personType, out EnumAccessError message, out long productId, ref Hashtable specialFields)
        {
            return PersonAccessUtil.CodeCanAccess(code, out personId, out personType, out message, out productId, specialFields, true, null);
        }

        public long CreateAccessTicket(long personId, EnumPersonType personType, DateTime dateTime, int situation, string providerName, long providerId, EnumAccessError message, long productId)
        {
            return PersonAccessUtil.CreateAccessTicket(personId, personType, dateTime, situation, providerName, providerId, message, productId);
        }

        public void SetTranspassed(long accessTicketId, short transpassed)
        {
            AccessTicket.SetTranspassed(accessTicketId, transpassed);
        }

        public void AddAction(TurnstileAction action)
        {
            AllDevicesManager.Instance.AddAction(action);
        }

        public List<FingerPrint> GetFingerPrints(FingerPrint.EnumTemplateType udtTemplateType)
        {
            // Returns every template of the requested type.
            return FingerPrint.SelectAll(udtTemplateType).ToList();
        }

        public long GetCodeByPersonFingerPrintId(uint personFingerPrintId)
        {
            return PersonAccessUtil.GetCodeByPersonFingerPrintId(personFingerPrintId);
        }

        public Inner[] GetInners()
        {
            return ManagerTopData.Instance.Inners.Values.Select(item => item.Inner).ToArray();
        }

        /// <summary>
        /// Always returns true once the call reaches the service; the ToString result is discarded.
        /// </summary>
        public bool Verify()
        {
            ToString();
            return true;
        }

        /// <summary>
        /// If no inner has the number, First throws and the catch ends the call with no effect;
        /// provider errors are dropped the same way.
        /// </summary>
        public void Enrolled(int innerNumero, byte[] template, short finger)
        {
            try
            {
                var inner = ManagerTopData.Instance.Inners.Where(item => item.Value.Inner.Numero == innerNumero).First();

                TurnstileManager.Instance.GetProvider(inner.Value.Inner.ProviderId).Enrolled(template, finger);
            }
            catch { }
        }

        /// <summary>
        /// Also does nothing when the provider does not implement ITopDataTurnstileProvider,
        /// because the cast throws inside the try.
        /// </summary>
        public void GetTemplate(int innerNumero, long code, byte[] template, short finger)
        {
            try
            {
                var inner = ManagerTopData.Instance.Inners.Where(item => item.Value.Inner.Numero == innerNumero).First();

                ((ITopDataTurnstileProvider)TurnstileManager.Instance.GetProvider(inner.Value.Inner.ProviderId)).GetTemplate(code, template, finger);
            }
            catch { }
        }

        /// <summary>
        /// Returns at once; a new thread does the work, so the one-way call is not held while every
        /// template is sent.
        /// </summary>
        public void SendMeFingerPrints()
        {
            new Thread(() => 
            {
                try
                {
                    var fingerPrints = FingerPrint.SelectAll(FingerPrint.EnumTemplateType.Fmd_ISO);
                    int count = 0;
                    // Each template goes out as a separate callback followed by a 50 ms pause, so
                    // 200 templates take at least 10 s.
                    fingerPrints.ForEach(fingerPrint =>
                    {
                        _callback.EnqueueFingerPrint(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Load });

                        Thread.Sleep(50);

                        // Post-increment compares the old count, so DoEvents runs on items 0, 10,
                        // 20 and so on: three times for 25 templates.
                        if (count++ % 10 == 0)
                            Application.DoEvents();
                    });
                    // Sent after the last template; an exception anywhere stops the sending and
                    // skips this call.
                    _callback.DequeueNews();
                }
                catch { }
            }).Start();
        }
    }
}
