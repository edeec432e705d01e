/*
 * Service side of the duplex contract. Operations forward to access, ticket, fingerprint and
 * device helpers, and the caller's callback channel is kept for pushing fingerprints back. The
 * constructor captures that channel and publishes it on the ManagerTopData singleton.
 * SendMeFingerPrints streams every normal template to the caller as Load items on a background
 * thread, then asks the caller to drain them. Enrolled and GetTemplate find their turnstile among
 * the singleton's registered inners by number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile.Actions;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.TopData.TopDataLibVer202
{
    /// <summary>
    /// Objeto remoto que implementa a interface.
    /// </summary>
    public class RemoteTopData : IRemoteTopData
    {
        /// <summary>
        /// Instância da callback.
        /// </summary>
        private IRemoteTopDataCallback _callback;

        /// <summary>
        /// Construtor que instancia a callback.
        /// </summary>
        public RemoteTopData()
        {
            // Needs a current service operation context; the channel of the most recently
            // constructed instance replaces the one stored on the singleton.
            this._callback = System.ServiceModel.OperationContext.Current.GetCallbackChannel<IRemoteTopDataCallback>();
            ManagerTopData.Instance.Callback = this._callback;
        }

        #region IRemoteTopData Members

        public bool CodeCanAccess(string code, out long personId, out EnumPersonType personType, out EnumAccessError message, out long productId, ref System.Collections.Hashtable specialFields)
        {
            return PersonAccessUtil.CodeCanAccess(code, out personId, out personType, out message, out productId, specialFields, true, null);
        }

        public long CreateAccessTicket(long personId, EnumPersonType personType, DateTime dateTime, int situation, string providerName, long providerId, EnumAccessError message,
            long productId)
        {
            return PersonAccessUtil.CreateAccessTicket(personId, personType, dateTime, situation, providerName, providerId, message,
                    productId);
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
            List<FingerPrint> fps = FingerPrint.SelectAll(udtTemplateType);
            // Returns every print of the requested type.
            return fps;
        }

        public long GetCodeByPersonFingerPrintId(uint personFingerPrintId)
        {
            return PersonAccessUtil.GetCodeByPersonFingerPrintId(personFingerPrintId);
        }

        public Inner[] GetInners()
        {
            return (from item in ManagerTopData.Instance.Inners.Values
                    select item.Inner).ToArray();
        }

        /// <summary>
        /// Returns true whenever the call reaches the service, without any other check.
        /// </summary>
        public bool Verify()
        {
            ToString();
            return true;
        }

        public void Enrolled(int innerNumero, byte[] template, short finger)
        {
            try
            {
                // First throws when no registered inner has this number; the empty catch then
                // drops the enrollment without any report.
                var item = (from a in ManagerTopData.Instance.Inners
                            where a.Value.Inner.Numero == innerNumero
                            select a).First();
                TurnstileManager.Instance.GetProvider(item.Value.Inner.ProviderId).Enrolled(template, finger);
            }
            catch
            {
            }
        }

        public void GetTemplate(int innerNumero, long code, byte[] template, short finger)
        {
            try
            {
                // Same lookup as Enrolled. A missing inner, or a provider that does not implement
                // ITopDataTurnstileProvider, ends in the empty catch, so nothing reaches the
                // caller.
                var item = (from a in ManagerTopData.Instance.Inners
                            where a.Value.Inner.Numero == innerNumero
                            select a).First();
                ((ITopDataTurnstileProvider)TurnstileManager.Instance.GetProvider(item.Value.Inner.ProviderId)).GetTemplate(code, template, finger);
            }
            catch
            {
            }
        }

        public void SendMeFingerPrints()
        {
            // Runs on a new thread, so this one-way call returns at once.
            new Thread(new ThreadStart(() =>
            {
                try
                {
                    // Only Normal templates are sent.
                    List<FingerPrint> fingerPrints = FingerPrint.SelectAll(FingerPrint.EnumTemplateType.Normal);
                    int count = 0;
                    fingerPrints.ForEach(fingerPrint =>
                    {
                        _callback.EnqueueFingerPrint(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Load });
                        // Each item is followed by a 50 ms pause, so 200 prints take about 10
                        // seconds. The modulo test uses count before the increment, so DoEvents
                        // runs on the 1st, 11th, 21st item and so on.
                        Thread.Sleep(50);
                        if (count++ % 10 == 0) Application.DoEvents();
                    });
                    // Sent once after the whole list. An exception part-way through skips it and
                    // leaves the prints already sent queued on the caller's side.
                    _callback.DequeueNews();
                }
                catch
                {
                }
            })).Start();
        }

        #endregion
    }
}
