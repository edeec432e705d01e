/*
 * Holds, as a process-wide singleton, the InnerNitgen for each turnstile keyed by Inner.Numero,
 * together with the service callback and an Active flag that starts true and is cleared by
 * StopMachine. The callback handlers forward inner registration, state and message changes here,
 * and DequeueNews fans the drain out to every registered inner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;

namespace Caldazo.Academy.TopData.TopDataLibVer602
{
    public class ManagerTopData : SingletonPattern<ManagerTopData>
    {
        private Dictionary<int, InnerNitgen> _inners = new Dictionary<int, InnerNitgen>();
        /// <summary>
        /// Filled by RemoteTopDataCallback.EnqueueFingerPrint under a lock on the queue itself; it
        /// is separate from each InnerNitgen's own queue.
        /// </summary>
        public Queue<HamsterFingerPrint> FingerPrintQueue = new Queue<HamsterFingerPrint>();

        protected override void OnCreate()
        {
            base.OnCreate();
            Active = true;
        }

        public Dictionary<int, InnerNitgen> Inners
        {
            get
            {
                return _inners;
            }
        }

        public IRemoteTopDataCallback Callback
        {
            get;
            set;
        }


        public bool Active
        {
            get;
            set;
        }

        /// <summary>
        /// Sets current and previous state to the same value and replaces the special fields; an
        /// unregistered number is ignored.
        /// </summary>
        internal void SetInnerState(int numero, Enumeradores.EstadosInner estadosInner, Hashtable specialFields)
        {
            if (_inners.ContainsKey(numero))
            {
                _inners[numero].HabilitaLadoCatraca();
                _inners[numero].Inner.EstadoAtual = estadosInner;
                _inners[numero].Inner.EstadoAnterior = estadosInner;
                _inners[numero].SpecialFields = specialFields;
                System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString() + "Estado Atual: " + estadosInner.ToString());
            }
        }

        /// <summary>
        /// A second inner with an already registered Numero is ignored, so the first wrapper stays.
        /// </summary>
        internal void AddInner(InnerNitgen inner)
        {
            lock (_inners)
            {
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
        /// Saves the current state as previous before switching to ESTADO_ENVIA_MENSAGEM, so the
        /// state before the message is kept; an unregistered number is ignored.
        /// </summary>
        internal void SetInnerMessage(int numero, string message)
        {
            if (_inners.ContainsKey(numero))
            {
                _inners[numero].Inner.EstadoAnterior = _inners[numero].Inner.EstadoAtual;
                _inners[numero].Inner.MessageToSend = message;

                _inners[numero].Inner.EstadoAtual = Enumeradores.EstadosInner.ESTADO_ENVIA_MENSAGEM;
                System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString() + "Estado Atual: ESTADO_ENVIA_MENSAGEM");
            }
        }

        public void DequeueNews()
        {
            // ToList copies the entries, so the loop runs over a snapshot while each inner's
            // DequeueNews waits on that inner's queue lock and on the shared GlobalLock.
            _inners.ToList().ForEach(inner =>
            {
                inner.Value.DequeueNews();
            });
        }
    }
}
