/*
 * Handles the commands the service pushes back to its caller, forwarding each one to the
 * ManagerTopData singleton. AddInner wraps the received turnstile in a new InnerNitgen before
 * registering it. EnqueueFingerPrint adds to the singleton's shared queue under that queue's lock
 * and writes a timestamped console trace.
 */
using System;
using TalnoZa.Patterns;
using Caldazo.Academy.TopData.TopDataLibVer202.Enumeradores;
using System.Collections;

namespace Caldazo.Academy.TopData.TopDataLibVer202
{
    public class RemoteTopDataCallback : IRemoteTopDataCallback
    {
        /// <summary>
        /// Cap on characters per console line; WriteLine lowers it to 50 after any write failure,
        /// and it stays there.
        /// </summary>
        private int maxMessage = 500;
        private void WriteLine(string strMessage)
        {
            try
            {
                // Example: a 700-character message prints its first 500 characters after a
                // day/month/year timestamp.
                Console.WriteLine("{0:dd/MM/yyyy HH:mm:ss} {1}",
                                        DateTime.Now,
                                        strMessage.Length > maxMessage ? strMessage.Substring(0, maxMessage) : strMessage);
            }
            catch (Exception exc)
            {
                maxMessage = 50;
                Console.WriteLine(exc.Message);
            }
        }

        #region IRemoteTopDataCallback Members

        /// <summary>
        /// Enfileira uma digital para adição ou remoção
        /// </summary>
        /// <param name="fingerPrint"></param>
        public void EnqueueFingerPrint(Caldazo.Academy.Lib.Util.HamsterFingerPrint fingerPrint)
        {
            // Locked on the queue itself while logging and adding, so concurrent callbacks add one
            // at a time.
            lock (SingletonPattern<ManagerTopData>.Instance.FingerPrintQueue)
            {
                this.WriteLine("Enfileirando digital :" + fingerPrint.Id);
                SingletonPattern<ManagerTopData>.Instance.FingerPrintQueue.Enqueue(fingerPrint);
            }
        }

        public void StopMachine()
        {
            // Only clears the flag; nothing here interrupts a drain already running.
            SingletonPattern<ManagerTopData>.Instance.Active = false;
        }

        public void SetInnerState(int numero, Caldazo.Academy.TopData.TopDataLibVer202.Enumeradores.EstadosInner estadosInner, Hashtable specialFields)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("SetInnerState({0}, {1})", numero, estadosInner));
            SingletonPattern<ManagerTopData>.Instance.SetInnerState(numero, estadosInner, specialFields);
        }

        public void SetInnerMessage(int numero, string message)
        {
            SingletonPattern<ManagerTopData>.Instance.SetInnerMessage(numero, message);
        }

        public void DequeueNews()
        {
            SingletonPattern<ManagerTopData>.Instance.DequeueNews();
        }

        public void AddInner(Inner inner)
        {
            // Each call builds a fresh handler; if the number is already registered, the manager
            // keeps the old one and this one is discarded.
            SingletonPattern<ManagerTopData>.Instance.AddInner(new InnerNitgen(inner));
        }

        public void RemoveInner(Inner inner)
        {
            SingletonPattern<ManagerTopData>.Instance.RemoveInner(inner);
        }

        #endregion
    }
}
