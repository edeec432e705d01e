/*
 * Client-side handler for the service's callbacks, with each handler forwarding to the
 * ManagerTopData singleton. Templates go into its FingerPrintQueue under a lock on that queue,
 * StopMachine clears Active, and inner registration, state, message and drain requests are passed
 * to the matching ManagerTopData method.
 */
using System.ServiceModel;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using System;
using System.Collections;

namespace Caldazo.Academy.TopData.TopDataLibVer602
{
    public class RemoteTopDataCallback : IRemoteTopDataCallback
    {
        int maxMessage = 500;

        private void WriteLine(string strMessage)
        {
            try
            {
                Console.WriteLine("{0:dd/MM/yyyy HH:mm:ss} {1}", DateTime.Now, strMessage.Length > maxMessage ? strMessage.Substring(0, maxMessage) : strMessage);
            }
            catch (Exception ex)
            {
                maxMessage = 50;
                Console.WriteLine(ex.Message);
            }
        }

        public void EnqueueFingerPrint(HamsterFingerPrint fingerPrint)
        {
            lock (ManagerTopData.Instance.FingerPrintQueue)
            {
                ManagerTopData.Instance.FingerPrintQueue.Enqueue(fingerPrint);
            }
        }

        public void StopMachine()
        {
            ManagerTopData.Instance.Active = false;
        }

        public void SetInnerState(int numero, Enumeradores.EstadosInner estadosInner, System.Collections.Hashtable specialFields)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("SetInnerState({0}, {1})", numero, estadosInner));
            ManagerTopData.Instance.SetInnerState(numero, estadosInner, specialFields);
        }

        public void SetInnerMessage(int numero, string message)
        {
            ManagerTopData.Instance.SetInnerMessage(numero, message);
        }

        public void DequeueNews()
        {
            ManagerTopData.Instance.DequeueNews();
        }

        /// <summary>
        /// Wraps the Inner without calling StartNitgen, so no index is set up for it here; a Numero
        /// already registered keeps the existing wrapper.
        /// </summary>
        public void AddInner(Inner inner)
        {
            ManagerTopData.Instance.AddInner(new InnerNitgen(inner));
        }

        /// <summary>
        /// Removes by Inner.Numero only; an unregistered number is ignored.
        /// </summary>
        public void RemoveInner(Inner inner)
        {
            ManagerTopData.Instance.RemoveInner(inner);
        }
    }
}
