/*
 * Process-wide registry of turnstile fingerprint handlers, keyed by turnstile number and reached
 * through the singleton Instance. Incoming state and message commands find their handler here by
 * number and update the wrapped Inner. DequeueNews fans out to the queue drain of every registered
 * handler. The class also holds a shared fingerprint queue and an Active flag that OnCreate
 * switches on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.TopData.TopDataLibVer202
{
    public class ManagerTopData : SingletonPattern<ManagerTopData>
    {
        /// <summary>
        /// Shared queue that RemoteTopDataCallback.EnqueueFingerPrint locks and adds to; it is a
        /// separate object from each InnerNitgen's own queue.
        /// </summary>
        public Queue<HamsterFingerPrint> FingerPrintQueue = new Queue<HamsterFingerPrint>();

        /// <summary>
        /// Inicialize-o após a primeira inicialização (inicializa ordinária auxiliada pelo Singleton)
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();

            this.Active = true;
        }

        public Dictionary<int, InnerNitgen> Inners
        {
            get { return this._inners; }
        }

        public IRemoteTopDataCallback Callback { get; set; }

        private Dictionary<int, InnerNitgen> _inners = new Dictionary<int, InnerNitgen>();

        public bool Active { get; set; }

        /// <summary>
        /// Unknown numbers are ignored. The release flags are refreshed first, then current and
        /// previous state both get the new value, so no earlier state is kept.
        /// </summary>
        internal void SetInnerState(int numero, Caldazo.Academy.TopData.TopDataLibVer202.Enumeradores.EstadosInner estadosInner, System.Collections.Hashtable specialFields)
        {
            if (this._inners.ContainsKey(numero))
            {
                this._inners[numero].HabilitaLadoCatraca();
                this._inners[numero].Inner.EstadoAtual = estadosInner;
                this._inners[numero].Inner.EstadoAnterior = estadosInner;
                this._inners[numero].SpecialFields = specialFields;

                System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString() + "Estado Atual: " + estadosInner.ToString());
            }
        }

        internal void AddInner(InnerNitgen inner)
        {
            lock (_inners)
            {
                // Keyed by Inner.Numero; a second handler with a number already present is ignored
                // and the first one stays registered.
                if (!_inners.ContainsKey(inner.Inner.Numero))
                {
                    _inners.Add(inner.Inner.Numero, inner);
                }
            }
        }

        internal void RemoveInner(Inner inner)
        {
            lock (_inners)
            {
                if (_inners.ContainsKey(inner.Numero))
                {
                    _inners.Remove(inner.Numero);
                }
            }
        }

        /// <summary>
        /// Envia mensagem para o display da catraca
        /// </summary>
        /// <param name="numero">Número da catraca</param>
        /// <param name="message">Mensagem a ser enviada</param>
        internal void SetInnerMessage(int numero, string message)
        {
            if (this._inners.ContainsKey(numero))
            {
                // The state in force before the message is kept in EstadoAnterior, and the text is
                // stored before the state switches to sending it.
                this._inners[numero].Inner.EstadoAnterior = this._inners[numero].Inner.EstadoAtual;
                this._inners[numero].Inner.MessageToSend = message;
                this._inners[numero].Inner.EstadoAtual = Caldazo.Academy.TopData.TopDataLibVer202.Enumeradores.EstadosInner.ESTADO_ENVIA_MENSAGEM;                

                System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString() + "Estado Atual: ESTADO_ENVIA_MENSAGEM");
            }
        }

        public void DequeueNews()
        {
            // ToList copies the entries before any drain runs, so the loop works on a snapshot of
            // the registered inners.
            _inners.ToList().ForEach(inner =>
            {
                inner.Value.DequeueNews();
            });
        }
    }
}
