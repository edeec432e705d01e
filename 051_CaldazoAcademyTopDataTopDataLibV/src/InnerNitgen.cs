/*
 * Wraps one turnstile's fingerprint index built on the NBioBSP SDK. StartNitgen must run first,
 * because it creates the SDK objects, sets _isRunning and asks the remote controller to send the
 * stored templates. Loads and removals are buffered in a per-instance queue through Enqueue and
 * applied to the index by DequeueNews, which IdentifyFingerPrint also runs before each lookup.
 * Index work by every instance is serialized on one static lock, while the queue's own lock guards
 * enqueuing against draining. A match yields an index id that the remote controller turns into a
 * person code; Verify compares two templates directly without the index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Caldazo.Academy.Lib.Util;
using NITGEN.SDK.NBioBSP;

namespace Caldazo.Academy.TopData.TopDataLibVer602
{
    public class InnerNitgen
    {
        private NBioAPI m_NBioAPI;
        private NBioAPI.Type.WINDOW_OPTION m_WinOption;
        private NBioAPI.IndexSearch m_IndexSearch;
        private NBioAPI.Export m_Export;
        /// <summary>
        /// Set only by InitializeSearchIndex; until then DequeueNews leaves every queued item in
        /// place.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// Fixed source format passed to every FDxToNBioBSPEx conversion in this class.
        /// </summary>
        private const NBioAPI.Type.MINCONV_DATA_TYPE _importType = (NBioAPI.Type.MINCONV_DATA_TYPE)7;
        /// <summary>
        /// Created in InitializeSearchIndex with myCallback as its function, and passed to each
        /// IdentifyData call.
        /// </summary>
        private NBioAPI.IndexSearch.CALLBACK_INFO_0 _cbInfo0;
        /// <summary>
        /// Assigned by StartNitgen before the index is built; used to request templates at start-up
        /// and to map matched index ids to person codes.
        /// </summary>
        public IRemoteTopData _RemoteTopDataController;
        public DateTime _lastDequeueTime = DateTime.MinValue;
        /// <summary>
        /// Pending Load and Remove items; the queue object is also the lock that guards it.
        /// </summary>
        private Queue<HamsterFingerPrint> _fingerPrintQueue = new Queue<HamsterFingerPrint>();
        /// <summary>
        /// Static, so index work by one InnerNitgen blocks index work by every other instance, not
        /// just its own.
        /// </summary>
        private static readonly object GlobalLock = new object();

        public InnerNitgen(Inner inner)
        {
            Inner = inner;
        }

        public Inner Inner
        {
            get;
            set;
        }

        public Hashtable SpecialFields
        {
            get;
            set;
        }

        public bool LiberaEntrada
        {
            get;
            set;
        }

        public bool LiberaEntradaInvertida
        {
            get;
            set;
        }

        public bool LiberaSaida
        {
            get;
            set;
        }

        public bool LiberaSaidaInvertida
        {
            get;
            set;
        }

        public bool CadastroDeDigitaisNaCatraca
        {
            get;
            set;
        }

        public int Timeout
        {
            get;
            set;
        }

        public int InnerAcessoBio
        {
            get;
            set;
        }

        /// <summary>
        /// Applies queued inserts and deletes to the index. It stops early when the queue is empty,
        /// when _isRunning is false, or when AddFIR fails or an insert throws.
        /// </summary>
        public void DequeueNews()
        {
            // Lock order is queue first, then GlobalLock; IdentifyFingerPrint takes GlobalLock
            // only after DequeueNews has released both.
            lock (_fingerPrintQueue)
            {
                lock (GlobalLock)
                {
                    while (_fingerPrintQueue.Count > 0 && _isRunning)
                    {
                        HamsterFingerPrint fingerPrint = _fingerPrintQueue.Dequeue();
                        if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Load)
                        {
                            // Kept so the catch can put the previous index reference back.
                            NBioAPI.IndexSearch previousIndexSearch = m_IndexSearch;
                            try
                            {
                                NBioAPI.Type.HFIR hFir;
                                // If conversion does not return NONE, the item has already been
                                // dequeued and is dropped without being re-queued.
                                if (m_Export.FDxToNBioBSPEx(fingerPrint.Template, (uint)fingerPrint.Template.Length, _importType, NBioAPI.Type.FIR_PURPOSE.VERIFY, out hFir) == NBioAPI.Error.NONE)
                                {
                                    // Removing the id first makes a Load replace any template
                                    // already indexed under that id instead of adding a second
                                    // one.
                                    m_IndexSearch.RemoveUser(Convert.ToUInt32(fingerPrint.Id));
                                    NBioAPI.IndexSearch.FP_INFO[] fpInfo;
                                    if (m_IndexSearch.AddFIR(hFir, Convert.ToUInt32(fingerPrint.Id), out fpInfo) != NBioAPI.Error.NONE)
                                    {
                                        // Leaves the loop with this item and the remaining items still
                                        // queued, and _lastDequeueTime is not updated.
                                        _fingerPrintQueue.Enqueue(fingerPrint);
                                        return;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                m_IndexSearch = previousIndexSearch;
                                // The failed item goes to the back of the queue and is retried
                                // on a later drain.
                                _fingerPrintQueue.Enqueue(fingerPrint);
                                return;
                            }
                        }
                        else if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Remove)
                        {
                            // Remove needs no conversion, and its result is not checked.
                            m_IndexSearch.RemoveUser(Convert.ToUInt32(fingerPrint.Id));
                        }
                    }
                }
            }
            // Also reached when the loop ends because _isRunning is false, in which case items
            // stay queued.
            _lastDequeueTime = DateTime.Now;
        }

        /// <summary>
        /// Returns the person code for the index match, or -1 when IdentifyData reports no match or
        /// any step throws. Pending queue items are applied first so recent loads and removals take
        /// part in the search.
        /// </summary>
        public long IdentifyFingerPrint(byte[] template)
        {
            try
            {
                DequeueNews();
                Thread.Sleep(20);
                lock (GlobalLock)
                {
                    NBioAPI.Type.HFIR hFir;
                    m_Export.FDxToNBioBSPEx(template, (uint)template.Length, _importType, NBioAPI.Type.FIR_PURPOSE.VERIFY, out hFir);
                    NBioAPI.IndexSearch.FP_INFO fpInfo;
                    if (m_IndexSearch.IdentifyData(hFir, Inner.SecurityLevel, out fpInfo, _cbInfo0) != NBioAPI.Error.NONE)
                    {
                        return -1;
                    }
                    // fpInfo.ID is the id given to AddFIR, that is the HamsterFingerPrint.Id,
                    // which the remote side maps to a person code.
                    return _RemoteTopDataController.GetCodeByPersonFingerPrintId(fpInfo.ID);
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Until this runs, DequeueNews does nothing, IdentifyFingerPrint returns -1 and Verify
        /// returns false, since the SDK objects do not exist yet. The controller is stored first
        /// because InitializeSearchIndex uses it to request templates.
        /// </summary>
        public void StartNitgen(IRemoteTopData remoteTopDataController)
        {
            _RemoteTopDataController = remoteTopDataController;
            InitializeSearchIndex();
        }

        private void InitializeSearchIndex()
        {
            // Set first so the DequeueNews at the end of this method can drain.
            _isRunning = true;
            m_NBioAPI = new NBioAPI();
            NBioAPI.Type.INIT_INFO_0 initInfo;
            if (m_NBioAPI.GetInitInfo(out initInfo) == NBioAPI.Error.NONE)
            {
                // A failure reading the Inner's settings is ignored, and SetInitInfo still
                // receives the values copied up to that point.
                try
                {
                    initInfo.EnrollImageQuality = Inner.EnrollImageQuality;
                    initInfo.IdentifyImageQuality = Inner.IdentifyImageQuality;
                    initInfo.VerifyImageQuality = Inner.VerifyImageQuality;
                    initInfo.SecurityLevel = Inner.SecurityLevel;
                }
                catch { }
                m_NBioAPI.SetInitInfo(initInfo);
            }
            m_WinOption = new NBioAPI.Type.WINDOW_OPTION();
            m_WinOption.Option2 = new NBioAPI.Type.WINDOW_OPTION_2();
            m_IndexSearch = new NBioAPI.IndexSearch(m_NBioAPI);
            m_Export = new NBioAPI.Export(m_NBioAPI);
            _cbInfo0 = new NBioAPI.IndexSearch.CALLBACK_INFO_0();
            _cbInfo0.CallBackFunction = new NBioAPI.IndexSearch.INDEXSEARCH_CALLBACK(myCallback);
            m_IndexSearch.InitEngine();
            if (m_IndexSearch != null)
            {
                // The request is one-way, so this call does not wait for any template to be sent.
                LoadFirToMemory();
            }
            DequeueNews();
        }

        public void FinalizeSearchIndex()
        {
            if (m_IndexSearch != null)
            {
                m_IndexSearch.TerminateEngine();
            }
        }

        private void LoadFirToMemory()
        {
            _RemoteTopDataController.SendMeFingerPrints();
        }

        public uint myCallback(ref NBioAPI.IndexSearch.CALLBACK_PARAM_0 cbParam0, IntPtr userParam)
        {
            return 0;
        }

        /// <summary>
        /// Returns true only when VerifyMatch succeeds and reports a match; an SDK error or
        /// exception gives false. Unlike IdentifyFingerPrint it neither takes GlobalLock nor uses
        /// the index.
        /// </summary>
        public bool Verify(byte[] template1, byte[] template2)
        {
            try
            {
                NBioAPI.Type.HFIR hFir1;
                m_Export.FDxToNBioBSPEx(template1, (uint)template1.Length, _importType, NBioAPI.Type.FIR_PURPOSE.VERIFY, out hFir1);
                NBioAPI.Type.HFIR hFir2;
                m_Export.FDxToNBioBSPEx(template2, (uint)template2.Length, _importType, NBioAPI.Type.FIR_PURPOSE.VERIFY, out hFir2);
                bool matched;
                NBioAPI.Type.FIR_PAYLOAD payload = new NBioAPI.Type.FIR_PAYLOAD();
                if (m_NBioAPI.VerifyMatch(hFir1, hFir2, out matched, payload) == NBioAPI.Error.NONE)
                {
                    return matched;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Only queues the item; it reaches the index on a later DequeueNews.
        /// </summary>
        public void Enqueue(HamsterFingerPrint fingerPrint)
        {
            lock (_fingerPrintQueue)
            {
                _fingerPrintQueue.Enqueue(fingerPrint);
            }
        }

        public void HabilitaLadoCatraca()
        {
        }
    }
}
