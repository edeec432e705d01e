/*
 * Keeps one fingerprint identification index per turnstile in memory and answers identify and
 * one-to-one verify requests against it. StartNitgen configures the SDK from the turnstile's
 * quality and security settings, builds the index engine and asks the remote controller to send
 * the stored prints. Pending load and remove items wait in a private queue filled by Enqueue and
 * applied by DequeueNews. IdentifyFingerPrint runs DequeueNews before each search, so recent
 * changes are searched. A static lock shared by every instance serializes index updates and
 * searches across all turnstiles in the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NITGEN.SDK.NBioBSP;
using System.Threading;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.EnumsUtil;

namespace Caldazo.Academy.TopData.TopDataLibVer202
{
    public class InnerNitgen
    {
        public int Timeout { get; set; }

        public InnerNitgen(Inner inner)
        {
            this.Inner = inner;
        }

        public Inner Inner { get; set; }

        /// <summary>
        /// Pending index changes for this turnstile only; Enqueue and DequeueNews both lock on this
        /// queue object itself.
        /// </summary>
        private Queue<HamsterFingerPrint> _fingerPrintQueue = new Queue<HamsterFingerPrint>();
        public Hashtable SpecialFields { get; set; }

        public bool LiberaEntrada { get; set; }
        public bool LiberaEntradaInvertida { get; set; }
        public bool LiberaSaida { get; set; }
        public bool LiberaSaidaInvertida { get; set; }
        public bool CadastroDeDigitaisNaCatraca { get; set; }

        /// <summary>
        /// Every template conversion in this class (load, identify and verify) reads raw templates
        /// in this one format.
        /// </summary>
        private const NBioAPI.Type.MINCONV_DATA_TYPE _importType = NBioAPI.Type.MINCONV_DATA_TYPE.MINCONV_TYPE_FIM01_HV;

        private NBioAPI m_NBioAPI;
        private NBioAPI.Type.WINDOW_OPTION m_WinOption;
        private NBioAPI.IndexSearch m_IndexSearch;
        private NBioAPI.Export m_Export;
        /// <summary>
        /// InitializeSearchIndex sets this before its final DequeueNews; while it is false,
        /// DequeueNews leaves queued items untouched.
        /// </summary>
        private bool _isRunning = false;

        /// <summary>
        /// Stamped at the end of DequeueNews; the early return after a failed AddFIR leaves the
        /// previous value in place.
        /// </summary>
        public DateTime _lastDequeueTime = DateTime.MinValue;

        NBioAPI.IndexSearch.CALLBACK_INFO_0 _cbInfo0;

        public IRemoteTopData _RemoteTopDataController;

        /// <summary>
        /// Desenfileira as notícias.
        /// </summary>
        public void DequeueNews()
        {
            // The queue lock is taken before GlobalLock here, and IdentifyFingerPrint calls this
            // before taking GlobalLock itself, so the shown code never takes the two locks in the
            // opposite order.
            lock (_fingerPrintQueue)
            {
                lock (GlobalLock)
                {
                    while ((_fingerPrintQueue.Count > 0) &&
                            (_isRunning))
                    {
                        HamsterFingerPrint hamsterFingerPrint = _fingerPrintQueue.Dequeue();
                        if (hamsterFingerPrint.FingerPrintAction == EnumFingerPrintAction.Load)
                        {
                            // Engine reference held before this item, put back in the catch block.
                            NBioAPI.IndexSearch indexSearch = m_IndexSearch;
                            try
                            {
                                uint ret = 0;
                                NBioAPI.Type.HFIR hFIRExport;
                                // A template the conversion rejects (non-zero ret) is dequeued and
                                // not put back.
                                ret = m_Export.FDxToNBioBSPEx(hamsterFingerPrint.Template, (uint)hamsterFingerPrint.Template.Length, _importType, NBioAPI.Type.FIR_PURPOSE.VERIFY, out hFIRExport);
                                if (ret == 0)
                                {
                                    // Existing entries under this id are removed before adding, so
                                    // a Load replaces what the index held for that id.
                                    m_IndexSearch.RemoveUser(Convert.ToUInt32(hamsterFingerPrint.Id));

                                    NBioAPI.IndexSearch.FP_INFO[] fp_info;
                                    ret = m_IndexSearch.AddFIR(hFIRExport, Convert.ToUInt32(hamsterFingerPrint.Id), out fp_info);
                                    if (ret != 0)
                                    {
                                        // A failed AddFIR ends the drain; this item and the remaining
                                        // items stay queued for the next call.
                                        _fingerPrintQueue.Enqueue(hamsterFingerPrint);
                                        return;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                m_IndexSearch = indexSearch;
                                // A thrown item goes back on the tail of the queue and the drain
                                // ends, so it is retried on the next call.
                                _fingerPrintQueue.Enqueue(hamsterFingerPrint);
                                break;
                            }
                        }
                        else if (hamsterFingerPrint.FingerPrintAction == EnumFingerPrintAction.Remove)
                        {
                            // Remove items only drop the id from the index; items with any other
                            // action are dequeued and discarded.
                            m_IndexSearch.RemoveUser(Convert.ToUInt32(hamsterFingerPrint.Id));
                        }
                    }
                }
            }

            _lastDequeueTime = DateTime.Now;
        }

        /// <summary>
        /// Static, so it is shared by every InnerNitgen: one turnstile's drain or search makes the
        /// others wait.
        /// </summary>
        private static readonly object GlobalLock = new object();

        /// <summary>
        /// Identificar a digital. 
        /// </summary>
        /// <param name="template">Template</param>
        public long IdentifyFingerPrint(byte[] template)
        {
            try
            {
                // Applies pending loads and removes first, so a print queued just before this call
                // can already be matched.
                DequeueNews();

                Thread.Sleep(20);

                uint ret = 0;
                lock (GlobalLock)
                {
                    NBioAPI.Type.HFIR capturedHFIR;

                    ret = m_Export.FDxToNBioBSPEx(template, (uint)template.Length, _importType, NBioAPI.Type.FIR_PURPOSE.VERIFY, out capturedHFIR);

                    NBioAPI.IndexSearch.FP_INFO fp_info;
                    // Searches the whole index at the turnstile's security level; fp_info.ID is
                    // the id the print was added under in DequeueNews.
                    ret = m_IndexSearch.IdentifyData(capturedHFIR, Inner.SecurityLevel, out fp_info, _cbInfo0);

                    if (ret != NBioAPI.Error.NONE)
                    {
                        return -1;
                    }

                    // Turns the matched fingerprint id into an access code through the remote
                    // controller set by StartNitgen.
                    return _RemoteTopDataController.GetCodeByPersonFingerPrintId(fp_info.ID);
                }
            }
            catch
            {
                // Any exception, such as a null template or a call made before StartNitgen created
                // the SDK objects, also ends as -1, the same result as a failed search.
                return -1;
            }
        }

        /// <summary>
        /// Must run before IdentifyFingerPrint or Verify: it sets the controller used for code
        /// lookup and print loading, and creates the SDK objects both methods use.
        /// </summary>
        public void StartNitgen(IRemoteTopData remoteTopDataController)
        {
            _RemoteTopDataController = remoteTopDataController;
            InitializeSearchIndex();
        }

        private void InitializeSearchIndex()
        {
            _isRunning = true;
            m_NBioAPI = new NBioAPI();    // Creates NBioBSP object.

            NBioAPI.Type.INIT_INFO_0 info;
            uint ret = m_NBioAPI.GetInitInfo(out info);
            if (ret == 0)
            {
                try
                {
                    // If any of these casts throws, the fields copied before it keep their new
                    // values, the rest keep what GetInitInfo returned, and SetInitInfo still runs.
                    info.EnrollImageQuality = (byte)Inner.EnrollImageQuality;
                    info.IdentifyImageQuality = (byte)Inner.IdentifyImageQuality;
                    info.VerifyImageQuality = (byte)Inner.VerifyImageQuality;
                    info.SecurityLevel = (NBioAPI.Type.FIR_SECURITY_LEVEL)Inner.SecurityLevel;
                }
                catch
                {
                }

                ret = m_NBioAPI.SetInitInfo(info);
            }

            m_WinOption = new NBioAPI.Type.WINDOW_OPTION();
            m_WinOption.Option2 = new NBioAPI.Type.WINDOW_OPTION_2();

            m_IndexSearch = new NBioAPI.IndexSearch(m_NBioAPI);

            m_Export = new NBioAPI.Export(m_NBioAPI);    // Creates Export Object.

            _cbInfo0 = new NBioAPI.IndexSearch.CALLBACK_INFO_0();
            _cbInfo0.CallBackFunction = new NBioAPI.IndexSearch.INDEXSEARCH_CALLBACK(myCallback);

            m_IndexSearch.InitEngine();

            if (m_IndexSearch != null)
            {
                // Only asks the remote side to send prints; SendMeFingerPrints loads them on its
                // own thread, so they arrive after this method returns.
                LoadFirToMemory();
            }

            // Drains whatever is already in this instance's queue at startup.
            DequeueNews();
        }

        public void FinalizeSearchIndex()
        {
            if (m_IndexSearch != null) m_IndexSearch.TerminateEngine();
        }

        private void LoadFirToMemory()
        {
            _RemoteTopDataController.SendMeFingerPrints();
        }

        /// <summary>
        /// Search callback handed to IdentifyData through _cbInfo0; it ignores its arguments and
        /// always returns 0.
        /// </summary>
        public uint myCallback(ref NBioAPI.IndexSearch.CALLBACK_PARAM_0 cbParam0, IntPtr userParam)
        {
            return 0;
        }

        /// <summary>
        /// Matches two raw templates one to one without touching the index. It returns the SDK's
        /// match flag only when VerifyMatch reports no error; any other outcome, including an
        /// exception, gives false.
        /// </summary>
        public bool Verify(byte[] template1, byte[] template2)
        {
            try
            {
                NBioAPI.Type.HFIR hFIR1;
                m_Export.FDxToNBioBSPEx(template1, (uint)template1.Length, _importType, NBioAPI.Type.FIR_PURPOSE.VERIFY, out hFIR1);

                NBioAPI.Type.HFIR hFIR2;
                m_Export.FDxToNBioBSPEx(template2, (uint)template2.Length, _importType, NBioAPI.Type.FIR_PURPOSE.VERIFY, out hFIR2);

                bool match = false;
                NBioAPI.Type.FIR_PAYLOAD payload = new NBioAPI.Type.FIR_PAYLOAD();
                if (m_NBioAPI.VerifyMatch(hFIR1, hFIR2, out match, payload) == NBioAPI.Error.NONE)
                {
                    return match;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Locks the same object DequeueNews locks, so an item added during a drain waits until
        /// that drain ends and is picked up by the next one.
        /// </summary>
        public void Enqueue(HamsterFingerPrint fingerPrint)
        {
            lock (_fingerPrintQueue)
            {
                _fingerPrintQueue.Enqueue(fingerPrint);
            }
        }

        /// <summary>
        /// Sets the release flags from the turnstile's type and mounting side. For entry with
        /// confirmation, Direita true sets LiberaEntrada and clears LiberaEntradaInvertida, and
        /// Direita false does the reverse; exit with confirmation works the same way with the Saida
        /// pair. Other types leave all four flags unchanged. Example: exit type with Direita false
        /// gives LiberaSaidaInvertida true and LiberaSaida false, and the entry flags are
        /// untouched.
        /// </summary>
        public void HabilitaLadoCatraca()
        {
            if (this.Inner.Equipamento == (int)EnumInnerEquipamento.Entrada_com_confirmação)
            {
                if (this.Inner.Direita)
                {
                    this.LiberaEntrada = true;
                    this.LiberaEntradaInvertida = false;
                }
                else
                {
                    this.LiberaEntradaInvertida = true;
                    this.LiberaEntrada = false;
                }
            }

            if (this.Inner.Equipamento == (int)EnumInnerEquipamento.Saída_com_confirmação)
            {
                if (this.Inner.Direita)
                {
                    this.LiberaSaida = true;
                    this.LiberaSaidaInvertida = false;
                }
                else
                {
                    this.LiberaSaidaInvertida = true;
                    this.LiberaSaida = false;
                }
            }
        }
    }
}
