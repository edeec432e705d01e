/*
 * Builds, validates, submits and publishes electronic invoice XML for purchases, and renders
 * authorized ones as PDF. CreateFromPurchase clamps the issue date and calls CreateTicketSaleXML,
 * which fills an NfeProc from the purchase plus registry, ZIP and IBGE lookups and signs it.
 * SendTicketSale then moves the model's Status through schema check, send, polling and publishing,
 * raising an event after each step. Schema messages pass through a static list and flag shared by
 * all instances, while per-purchase failures collect in ProcessErros. Nested models, enums and
 * delegates carry the data; static helpers build names, folders, backups, uploads and report
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Bridevan.Biblioteca.DatabaseLib;

using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

using System.Diagnostics;

using System.Web;
using System.Web.UI;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using NfeLib.Models;

using System.IO;

using iTextSharp.text.pdf;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using BarcodeLib;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text;
using Image = System.Drawing.Image;
using HTMLWorker = iTextSharp.text.html.simpleparser.HtmlWorker;
using NfeLib.Extensions;
using Bridevan.Biblioteca.DatabaseLib.Util;
using ControlsLib.Security;
using NfeLib.Models.NfeXml;
using ControlsLib.Formatters;
using ControlsLib.ZipCode;
using ControlsLib.Text;
namespace NfeLib
{
    /// <summary>
    /// Each instance holds only the mode, the certificate, the event handlers and the per-purchase
    /// error dictionary; the schema error list and its flag are static, so every instance and
    /// thread shares them.
    /// </summary>
    public class TicketSaleMaker
    {
        private bool mblnSenEmailCustomerIncompleteData = false;
        /// <summary>
        /// Starts as an empty certificate and is replaced by the constructor argument or by
        /// SelectCertificate; every NfeService created in this class receives it before any call.
        /// </summary>
        private X509Certificate2 mobjX509Certificate2 = new X509Certificate2();
        /// <summary>
        /// Keyed by purchase Id, or by 0 when SendTicketSale runs without a purchase; AddError
        /// appends repeated failures for the same key instead of overwriting them.
        /// </summary>
        private Dictionary<long, string> _processErrors = new Dictionary<long, string>();
        /// <summary>
        /// Set to false at the start of each Validar run and to true by the validation handler on
        /// any schema message; Validar returns its negation.
        /// </summary>
        private static bool erro = true;
        /// <summary>
        /// Holds the messages of the latest Validar run plus anything SendTicketSale appends after
        /// sending or polling; SendTicketSale reads element 0 as the validation error it records.
        /// </summary>
        private static List<string> mstrErrorList = new List<string>();
     
        /// <summary>
        /// Raised with the customer whenever CreateTicketSaleXML rewrites customer data, such as
        /// normalizing the state name or copying IE and address from the registry lookup, so a
        /// handler can persist the change.
        /// </summary>
        public event CustomerModelChangeDelegate OnCustomerModelUpdated;
        /// <summary>
        /// Fired only for a validated model whose Id is still 0 or less, with status already
        /// AGUARDANDO_ENVIO; the assert that follows expects the handler to have given the model a
        /// positive Id. Without a handler a new model keeps AGUARDANDO_CRIACAO and no later step
        /// runs.
        /// </summary>
        public event TicketSaleChangeDelegate OnTicketSaleXmlCreated;
        /// <summary>
        /// Fired once the send step has moved the status to EM_PROCESSAMENTO.
        /// </summary>
        public event TicketSaleChangeDelegate OnTicketSaleXmlSended;
        /// <summary>
        /// Fired after polling with whatever status resulted, including NAO_AUTORIZADA or a model
        /// still left at EM_PROCESSAMENTO.
        /// </summary>
        public event TicketSaleChangeDelegate OnTicketSaleXmlValidated;
        /// <summary>
        /// Fired after the publish step for AUTORIZADA or DENEGADA, even when an upload, backup or
        /// PDF step inside it threw.
        /// </summary>
        public event TicketSaleChangeDelegate OnTicketSaleXmlPublished;
        /// <summary>
        /// Receives the whole error list when polling ends neither authorized nor denied.
        /// </summary>
        public event TicketSaleErrorDelegate OnTicketSaleXmlError;

        /// <summary>
        /// Returns the live dictionary itself, so callers see errors added by later calls and can
        /// clear it between batches.
        /// </summary>
        public Dictionary<long, string> ProcessErros
        {
            get
            {
                return _processErrors;
            }
        }

        /// <summary>
        /// The mode chooses the schema path, the tpAmb value, the recipient override and the
        /// "homologacao" folder prefix; the certificate is handed to every NfeService this class
        /// creates.
        /// </summary>
        public TicketSaleMaker(EnumMode mode, X509Certificate2 certificate)
        {
            mobjX509Certificate2 = certificate;
            this._mode = mode;
        }

        #region InternalVar
        private EnumMode _mode;
        /// <summary>
        /// Index order fixes the rows and columns of _INTEREST_ALIQ_MATRIZ and is not fully
        /// alphabetical (MT before MS, RS before RJ, SP before SE), so an entry must never be
        /// inserted or moved without reordering the matrix rows and columns in step.
        /// </summary>
        private static readonly string[] _UF_INDEX = { "AC", "AL", "AM", "AP", "BA", "CE", "DF", "ES", "GO", "MA", "MT", "MS", "MG", "PA", "PB", "PR", "PE", "PI", "RN", "RS", "RJ", "RO", "RR", "SC", "SP", "SE", "TO" };
        /// <summary>
        /// A 27 × 27 table read by CalcICMSInterest as [emitter index, destination index], both
        /// taken from _UF_INDEX. Example: emitter PR is index 15 and destination SP is index 24,
        /// and row 15 column 24 holds 12.00; PR to PR on the diagonal gives 18.00 and PR to BA
        /// (index 4) gives 7.00.
        /// </summary>
        private static decimal[,] _INTEREST_ALIQ_MATRIZ = new decimal[27, 27] {
            { 17.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,17.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,17.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,17.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,17.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,17.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,17.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,17.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,17.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 17.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,17.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,17.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M, 7.00M,7.00M,7.00M,18.00M,7.00M,7.00M,12.00M,7.00M,7.00M, 7.00M,12.00M,12.00M,7.00M,7.00M,12.00M,12.00M,7.00M,7.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,17.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,17.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M, 7.00M,7.00M,7.00M,12.00M,7.00M,7.00M,18.00M,7.00M,7.00M, 7.00M,12.00M,12.00M,7.00M,7.00M,12.00M,12.00M,7.00M,7.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,17.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,17.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 17.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M, 7.00M,7.00M,7.00M,12.00M,7.00M,7.00M,12.00M,7.00M,7.00M, 7.00M,17.00M,12.00M,7.00M,7.00M,12.00M,12.00M,7.00M,7.00M },
            { 7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M, 7.00M,7.00M,7.00M,12.00M,7.00M,7.00M,12.00M,7.00M,7.00M, 7.00M,12.00M,19.00M,7.00M,7.00M,12.00M,12.00M,7.00M,7.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,17.00M,12.00M,12.00M,12.00M,12.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,17.00M,12.00M,12.00M,12.00M,12.00M },
            { 7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M, 7.00M,7.00M,7.00M,12.00M,7.00M,7.00M,12.00M,7.00M,7.00M, 7.00M,12.00M,12.00M,7.00M,7.00M,17.00M,12.00M,7.00M,7.00M },
            { 7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M,7.00M, 7.00M,7.00M,7.00M,12.00M,7.00M,7.00M,12.00M,7.00M,7.00M, 7.00M,12.00M,12.00M,7.00M,7.00M,12.00M,18.00M,7.00M,7.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,17.00M,12.00M },
            { 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M, 12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,12.00M,17.00M }
        };
        #endregion

        
        /// <summary>
        /// Handles one purchase: a missing model starts as AGUARDANDO_CRIACAO and gets its XML
        /// built, while a model passed in with any later status skips building and resumes inside
        /// SendTicketSale. If building throws, the message is stored under the purchase Id and the
        /// model returns still at AGUARDANDO_CRIACAO, so nothing is sent.
        /// </summary>
        public TicketSaleModel CreateFromPurchase(PurchaseModel purchaseModel, string workDir, int intSerie, long lngNumber, DateTime previousTicketDate, TicketSaleModel ticketSaleModel = null)
        {
            if (ticketSaleModel == null)
            {
                ticketSaleModel = new TicketSaleModel();
                ticketSaleModel.Status = EnumTicketSaleStatus.AGUARDANDO_CRIACAO;
            }
            // i is never incremented before the call below, so the forceIsento argument is false
            // on this path.
            int i = 0;
            if (ticketSaleModel.Status == EnumTicketSaleStatus.AGUARDANDO_CRIACAO)
            {
                try
                {
                    DateTime dtTicktSaleDate = purchaseModel.Date;
                    // The issue date is clamped twice and the second clamp wins: first no earlier
                    // than four days before now, then no earlier than previousTicketDate. Example:
                    // a purchase ten days old with the previous ticket two days ago ends at two
                    // days ago; the same purchase with the previous ticket six days ago ends at
                    // four days ago.
                    if (dtTicktSaleDate < DateTime.Now.AddDays(-4))
                    {
                        dtTicktSaleDate = DateTime.Now.AddDays(-4);
                    }
                    if (dtTicktSaleDate < previousTicketDate)
                    {
                        dtTicktSaleDate = previousTicketDate;
                    }
                    ticketSaleModel = CreateTicketSaleXML(purchaseModel, intSerie, lngNumber, dtTicktSaleDate, i > 0, ticketSaleModel);
                }
                catch (Exception ex)
                {
                    AddError(purchaseModel.Id, ex.Message);
                    return ticketSaleModel;
                }
            }
            return SendTicketSale(ticketSaleModel, workDir, purchaseModel);
        }

        /// <summary>
        /// Drives the model through its status steps in one call; each block runs only when Status
        /// matches and moves it on, so a model returned at any step can be passed in again later to
        /// continue from there. booOk carries failure across blocks, and the same model comes back
        /// with Status, Xml, XmlReceiveProtocol or XmlPath updated.
        /// </summary>
        public TicketSaleModel SendTicketSale(TicketSaleModel ticketSaleModel, string workDir, PurchaseModel purchaseModel = null)
        {
            bool booOk = true;
            string strError = string.Empty;
            // Creation step: the stored XML is reparsed and checked against the XSD before
            // anything is sent.
            if (ticketSaleModel.Status == EnumTicketSaleStatus.AGUARDANDO_CRIACAO)
            {
                var xmlLoad = new XmlDocument();

                xmlLoad.LoadXml(ticketSaleModel.Xml);

                // validar
                string strSchemaFile = "schemasNfe\\PL_008h2\\nfe_v3.10.xsd";
                // Producao uses the PL_008f schema and every other mode the PL_008h2 one; both are
                // relative paths, so the schemasNfe folder must be reachable from the process.
                if (_mode == EnumMode.Producao)
                {
                    strSchemaFile = "schemasNfe\\PL_008f\\nfe_v3.10.xsd";
                }
                
                // On a schema failure NfeService.TryFixNfeXml may rewrite xmlLoad using the
                // collected messages, and the result is checked once more; either failure records
                // the first message of the latest list under the purchase Id, or under 0 when no
                // purchase was given, and leaves the status unchanged.
                if (booOk && !Validar(xmlLoad, strSchemaFile))
                {
                    var ns = new NfeService();
                    ns.Certificate = mobjX509Certificate2;
                    if (ns.TryFixNfeXml(ref xmlLoad, mstrErrorList, _mode))
                    {
                        if (!Validar(xmlLoad, strSchemaFile))
                        {
                            booOk = false;
                            AddError((purchaseModel == null ? default(long) : purchaseModel.Id), mstrErrorList[0]);
                        }
                    }
                    else
                    {
                        booOk = false;
                        AddError((purchaseModel == null ? default(long) : purchaseModel.Id), mstrErrorList[0]);
                    }
                }

                if (booOk)
                {
                    // A model with Id 0 or less goes to the Created handler already marked
                    // AGUARDANDO_ENVIO, while a model that has an Id simply moves to that status.
                    // BuildXmlName and UploadFile later embed the Id, which is what the assert
                    // checks for.
                    if (OnTicketSaleXmlCreated != null && ticketSaleModel.Id <= 0)
                    {
                        ticketSaleModel.Status = EnumTicketSaleStatus.AGUARDANDO_ENVIO;
                        OnTicketSaleXmlCreated(ticketSaleModel, purchaseModel);
                    }
                    if (ticketSaleModel.Id > 0)
                    {
                        ticketSaleModel.Status = EnumTicketSaleStatus.AGUARDANDO_ENVIO;
                    }
                    Debug.Assert(ticketSaleModel.Id > 0, "Ainda não foi atribuido um ID de banco de dados ao modelo");
                }
            }

            if (ticketSaleModel.Status == EnumTicketSaleStatus.AGUARDANDO_ENVIO)
            {
                // A successful send stores the receipt in XmlReceiveProtocol, which polling needs;
                // a failed send adds its message to the shared list and leaves the status at
                // AGUARDANDO_ENVIO, so the later blocks are skipped and the next call retries from
                // here.
                if (booOk && !this.SendXML(ticketSaleModel, ref strError))
                {
                    mstrErrorList.Add(strError);

                    booOk = false;
                }
                else
                {
                    ticketSaleModel.Status = EnumTicketSaleStatus.EM_PROCESSAMENTO;
                    if (OnTicketSaleXmlSended != null)
                    {
                        OnTicketSaleXmlSended(ticketSaleModel, purchaseModel);
                    }
                }
            }

            if (ticketSaleModel.Status == EnumTicketSaleStatus.EM_PROCESSAMENTO)
            {
                // Polling waits one second, then retries every three seconds while the error text
                // contains "lote em processamento", at most ten retries; a batch that stays in
                // processing therefore costs eleven queries and about 31 seconds of sleep.
                Thread.Sleep(1000);
                bool result = this.VerifyAuthorizationXML(ticketSaleModel, ref strError);
                int tryFix = 0;
                while (!result && strError.ToLower().IndexOf("lote em processamento") > -1
                    && tryFix++ < 10)
                {
                    Thread.Sleep(3000);
                    result = this.VerifyAuthorizationXML(ticketSaleModel, ref strError);
                }

                // The failure text decides the outcome by lower-cased substring: "denegada" or
                // "denegado" gives DENEGADA and counts as success so the document is still
                // published, a batch still processing stays EM_PROCESSAMENTO for a later call, and
                // anything else becomes NAO_AUTORIZADA.
                if (booOk && !result)
                {
                    mstrErrorList.Add(strError);
                    booOk = false;
                    if (strError.ToLower().IndexOf("denegada") > -1
                        || strError.ToLower().IndexOf("denegado") > -1)
                    {
                        ticketSaleModel.Status = EnumTicketSaleStatus.DENEGADA;
                        booOk = true;
                    }
                    else if (strError.ToLower().IndexOf("lote em processamento") > -1)
                    {
                        ticketSaleModel.Status = EnumTicketSaleStatus.EM_PROCESSAMENTO;
                    }
                    else
                    {
                        ticketSaleModel.Status = EnumTicketSaleStatus.NAO_AUTORIZADA;
                    }
                }
                else
                {
                    ticketSaleModel.Status = EnumTicketSaleStatus.AUTORIZADA;
                }
                if (this.OnTicketSaleXmlValidated != null)
                {
                    this.OnTicketSaleXmlValidated(ticketSaleModel, purchaseModel);
                }
                
                // On failure the error handler gets the full list, each message is also appended
                // to ProcessErros under the purchase Id, and the method returns before the publish
                // step.
                if (!booOk)
                {
                    if (this.OnTicketSaleXmlError != null)
                    {
                        this.OnTicketSaleXmlError(ticketSaleModel, mstrErrorList.ToArray());
                    }
                    
                    foreach (var strErr in mstrErrorList)
                    {
                        AddError((purchaseModel == null ? default(long) : purchaseModel.Id), strErr);
                    }
                    return ticketSaleModel;
                }
            }
            // Publishing: the XML goes to a temp file and is uploaded under the built folder and
            // name, XmlPath receives that path, and a copy is written under workDir; only
            // AUTORIZADA also produces a PDF from that copy and uploads it under the same name
            // ending in .pdf. Exceptions in this block are discarded, so XmlPath may or may not be
            // set when the Published event fires.
            if (ticketSaleModel.Status == EnumTicketSaleStatus.AUTORIZADA
                       || ticketSaleModel.Status == EnumTicketSaleStatus.DENEGADA)
            {
                string strXmlName = BuildXmlName(ticketSaleModel);
                string strXmlFolderName = BuildXmlFolderName(ticketSaleModel, _mode);
                string strXmlFullName = strXmlFolderName + @"\" + strXmlName;

                // Path.GetTempFileName creates an empty file, which receives the XML so UploadFile
                // can send it from disk.
                string filePath = Path.GetTempFileName();
                File.WriteAllText(filePath, ticketSaleModel.Xml);
                try
                {
                    UploadFile(strXmlFullName, filePath, ticketSaleModel.Id, _mode);
                    // Stored with forward slashes, while the upload name, the folder and the
                    // backup path keep backslashes.
                    ticketSaleModel.XmlPath = strXmlFullName.Replace(@"\", "/");

                    // workDir is concatenated directly, so it must end with a path separator; the
                    // copy lands in workDir\Backup\<folder>\Produtos\.
                    string strBackupFiolder=workDir + "Backup\\" + strXmlFolderName + "\\Produtos\\";
                    SaveLocalBackup(strBackupFiolder, strXmlName, ticketSaleModel.Xml);

                    if (ticketSaleModel.Status == EnumTicketSaleStatus.AUTORIZADA)
                    {
                        // CreateNfeDanfe writes the PDF beside the backup XML and returns its
                        // path, which is uploaded next.
                        var path2 = CreateNfeDanfe(strBackupFiolder + strXmlName);
                        File.Delete(filePath);
                        UploadFile(strXmlFullName.Replace(".xml", ".pdf"), path2, ticketSaleModel.Id, _mode);
                    }
                }
                catch (System.Exception)
                {
                }

                if (this.OnTicketSaleXmlPublished != null)
                {
                    this.OnTicketSaleXmlPublished(ticketSaleModel, purchaseModel);
                }
            }
           
            return ticketSaleModel;
        }

        /// <summary>
        /// Example: failures "A" then "B" for purchase 7 leave entry 7 as "A\r\nB"; failures
        /// without a purchase all collect under key 0.
        /// </summary>
        private void AddError(long id, string strValue)
        {
            if (_processErrors.ContainsKey(id))
            {
                _processErrors[id] += "\r\n" + strValue;
            }
            else
            {
                _processErrors.Add(id, strValue);
            }
        }

        /// <summary>
        /// RetNFeAutorizacao receives the receipt from SendXML and a copy of Xml by reference; only
        /// on success is the returned XML stored on the model, so a failed or still-processing poll
        /// leaves Xml untouched. The asserts list the fields that must already be filled.
        /// </summary>
        private bool VerifyAuthorizationXML(TicketSaleModel ticketSaleModel, ref string error)
        {
            Debug.Assert(!string.IsNullOrEmpty(ticketSaleModel.Xml));
            Debug.Assert(!string.IsNullOrEmpty(ticketSaleModel.State));
            Debug.Assert(!string.IsNullOrEmpty(ticketSaleModel.Cnpj));
            Debug.Assert(!string.IsNullOrEmpty(ticketSaleModel.XmlReceiveProtocol));

            string strXml = ticketSaleModel.Xml;
            var result = new NfeService { Certificate = mobjX509Certificate2 }.RetNFeAutorizacao(ticketSaleModel.XmlReceiveProtocol, ticketSaleModel.State, ticketSaleModel.Cnpj, this._mode, ref strXml, ref error);
            if (result)
            {
                ticketSaleModel.Xml = strXml;
            }
            return result;
        }

        /// <summary>
        /// Submits the signed XML with the emitter state and the CNPJ reduced to digits; success
        /// depends only on getting a non-empty receipt back, which is stored for
        /// VerifyAuthorizationXML.
        /// </summary>
        private bool SendXML(TicketSaleModel ticketSaleModel, ref string error)
        {
            Debug.Assert(!string.IsNullOrEmpty(ticketSaleModel.Xml));
            Debug.Assert(!string.IsNullOrEmpty(ticketSaleModel.State));
            Debug.Assert(!string.IsNullOrEmpty(ticketSaleModel.Cnpj));

            var ns = new NfeService();
            ns.Certificate = mobjX509Certificate2;
            string recibo = string.Empty;
            recibo = ns.NFeAutorizacao(ticketSaleModel.Xml, ticketSaleModel.State, LimparNumero(ticketSaleModel.Cnpj), this._mode, ref error);

            if (!string.IsNullOrEmpty(recibo))
            {
                ticketSaleModel.XmlReceiveProtocol = recibo;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes straight to NfeService.DisableRange with this instance's certificate and mode;
        /// the CNPJ is forwarded as given, not reduced to digits.
        /// </summary>
        public bool DisableRange(string cnpj, long startNumber, long endNumber, string motive, ref string error)
        {
            var ns = new NfeService();
            ns.Certificate = mobjX509Certificate2;
            return ns.DisableRange(cnpj, startNumber, endNumber, motive, this._mode, ref error);
        }

        /// <summary>
        /// Fills the model header, resolves customer identity, state, IE, address and IBGE codes,
        /// builds the access key, the ide, emit and dest sections, one Detalhamento per item and
        /// the totals, then stores the signed XML in ticketSaleModel.Xml. It mutates
        /// purchaseModel.Customer along the way, reporting through OnCustomerModelUpdated, and any
        /// missing required data ends in an exception that CreateFromPurchase turns into a
        /// ProcessErros entry.
        /// </summary>
        public TicketSaleModel CreateTicketSaleXML(PurchaseModel purchaseModel, int serial, long number, DateTime dtTicktSaleDate, bool forceIsento, TicketSaleModel ticketSaleModel)
        {
            ticketSaleModel.Cnpj = LimparNumero(purchaseModel.Company.Cnpj);
            ticketSaleModel.Date = dtTicktSaleDate;
            ticketSaleModel.Number = number;
            ticketSaleModel.Serial = serial;
            ticketSaleModel.State = purchaseModel.Company.State;
            ticketSaleModel.Status = EnumTicketSaleStatus.AGUARDANDO_CRIACAO;
            Debug.Assert(purchaseModel.Customer != null, "Não foram carregados os dados do cliente no modelo");
            Debug.Assert(purchaseModel.Company != null, "Não foram carregados os dados da empresa emissora no modelo");

            // An empty customer state defaults to "PR" before any lookup uses it.
            if (string.IsNullOrEmpty(purchaseModel.Customer.State))
            {
                purchaseModel.Customer.State = "PR";
            }
            // Rejects a customer whose CPF and CNPJ, reduced to digits, both convert to 1000 or
            // less, when the foreign-id condition also holds.
            if (DataConvert.ToInt64(LimparNumero(purchaseModel.Customer.Cpf), 0) <= 1000 && DataConvert.ToInt64(LimparNumero(purchaseModel.Customer.Cnpj), 0) <= 1000 
                && LimparNumero(purchaseModel.Customer.IdEstrangeiro)==null)
            {
                throw new Exception("Cliente sem CNPJ ou CPF cadastrado.");
            }
            // Accents are removed and case lowered before comparing, so "Paraná" and "PARANA" both
            // become "PR" and the change is reported through OnCustomerModelUpdated.
            if (StringUtil.RemoveAccents(purchaseModel.Customer.State.ToLower()) == "parana")
            {
                purchaseModel.Customer.State = "PR";
                if (this.OnCustomerModelUpdated != null)
                {
                    this.OnCustomerModelUpdated(purchaseModel.Customer);
                }
            }
            string strCnpjString = string.Empty, strCpfString = string.Empty, strIeString = string.Empty;
            strCpfString = LimparNumero(purchaseModel.Customer.Cpf);
            strCnpjString = LimparNumero(purchaseModel.Customer.Cnpj);

            var ns = new NfeService();
            ns.Certificate = mobjX509Certificate2;
            var customerCity = purchaseModel.Customer.City;
            var customerState = purchaseModel.Customer.State;
            long customerCityIbge = 0;
            long customerStateIbge = 0;

            bool inRegime = false;
            var ret_country_name = "Brasil";
            var ws_ret_country = "1058";
            // Only the local copy is cut to two characters, e.g. "PR - Parana" gives "PR" for the
            // lookups and the dest UF, while purchaseModel.Customer.State keeps the longer text.
            if (customerState.Trim().Length > 2)
            {
                customerState = customerState.Trim().Substring(0, 2);
            }

            // Starts as the stored name; the registry lookup below may replace it.
            string strCustomerName = purchaseModel.Customer.Name.Trim();
            retConsCad retConsNfe = null;
            InfCad infCad = null;
            // Domestic customers are looked up in the state registry by CNPJ or CPF; the active
            // entry drives name, IE and address, and the first entry's name is the fallback.
            if (!IsForeign(purchaseModel.Customer))
            {
                retConsNfe = ns.CadConsultaCadastro2(customerState, strCnpjString, string.Empty, strCpfString, 1, ref strIeString);

                
                infCad = null;

                if (retConsNfe != null && retConsNfe.infCons.infCad != null)
                {
                    // Only entries with cSit equal to 1 qualify; if none does, infCad stays null
                    // and the IE and address copy below is skipped.
                    infCad = retConsNfe.infCons.infCad.Where(x=>x.cSit==1).FirstOrDefault();
                }
                if (infCad != null && !string.IsNullOrEmpty(infCad.xNome))
                {
                    strCustomerName = infCad.xNome;
                }
                else if (retConsNfe != null && retConsNfe.infCons != null && retConsNfe.infCons.infCad != null && retConsNfe.infCons.infCad.Count>0 && !string.IsNullOrEmpty(retConsNfe.infCons.infCad[0].xNome))
                {
                    strCustomerName = retConsNfe.infCons.infCad[0].xNome;
                }

                if (retConsNfe != null && retConsNfe.infCons != null && retConsNfe.infCons.xMotivo != null)
                {
                    // This registry message marks the customer with an IE text containing "isent",
                    // which the dest section later maps to indIEDest 9.
                    if (retConsNfe.infCons.xMotivo.Contains("CNPJ da consulta nao cadastrado como contribuinte na UF"))
                    {
                        purchaseModel.Customer.Ie = "isento (não contribuinte)";
                    }
                }

                // An active registry entry overwrites the stored IE unless it is exactly "isento",
                // copies ZIP, street and number, and sets inRegime, which later lets an IE fail
                // local validation without throwing.
                if (infCad !=null)
                {
                    
                    if (purchaseModel.Customer.Ie != "isento")
                    {
                        purchaseModel.Customer.Ie = infCad.IE;
                    }
                    
                    inRegime = true;
                    if (infCad.ender != null)
                    {
                        purchaseModel.Customer.ZipCode = infCad.ender.CEP;
                        purchaseModel.Customer.Address = infCad.ender.xLgr;
                        purchaseModel.Customer.AddressNumber = DataConvert.ToInt32(infCad.ender.nro, 0);
                    }
                    if (this.OnCustomerModelUpdated != null)
                    {
                        this.OnCustomerModelUpdated(purchaseModel.Customer);
                    }
                }
                // A customer with a CNPJ for whom the lookup came back without any entry, and
                // without "falha" in the motive, is marked "isento" unless already so.
                if (!String.IsNullOrEmpty(purchaseModel.Customer.Cnpj) && retConsNfe != null && retConsNfe.infCons.infCad == null 
                    && !retConsNfe.infCons.xMotivo.ToLower().Contains("falha")
                    )
                {
                    if (purchaseModel.Customer.Ie.EmptyIfNull().ToLower() != "isento")
                    {
                        purchaseModel.Customer.Ie = "isento";
                    }
                }

                // A registry city code longer than five characters is used directly, with state
                // code × 100000 added when the value is below it. Example: cMun "006902" with a
                // state code of 41 converts to 6902, which is below 4100000, so the result is
                // 4106902.
                if ((infCad != null && infCad.ender != null && infCad.ender.cMun != null
                            && infCad.ender.cMun.Length > 5))
                {
                    customerCityIbge = DataConvert.ToInt64(infCad.ender.cMun, 0);
                    customerStateIbge = DataConvert.ToInt64(NfeService.GetUfIbgeCode(customerState), 0);
                    if (customerCityIbge < (customerStateIbge * 100000))
                    {
                        customerCityIbge += customerStateIbge * 100000;
                    }
                }
                else
                {
                    // Without a registry city code, a missing ZIP is searched by city, state and
                    // address, or, when the ZIP exists but city or state is missing, those two are
                    // filled from the ZIP; LoadIbgeCodes must then find codes or creation aborts.
                    if (string.IsNullOrEmpty(purchaseModel.Customer.ZipCode))
                    {
                        var zipCodeFinder = new ZipCodeFinder();
                        zipCodeFinder.City = customerCity;
                        zipCodeFinder.Uf = customerState;
                        zipCodeFinder.Address = purchaseModel.Customer.Address + ", " + purchaseModel.Customer.AddressNumber;
                        zipCodeFinder.LoadByAddress();

                        purchaseModel.Customer.ZipCode = FindNextZipCode(zipCodeFinder.ZipCode);
                    }
                    else if (string.IsNullOrEmpty(customerCity) || string.IsNullOrEmpty(customerState))
                    {
                        var zipCodeFinder = new ZipCodeFinder();
                        zipCodeFinder.ZipCode = purchaseModel.Customer.ZipCode;
                        zipCodeFinder.LoadByZipCode();
                        // Both the model and the locals are updated, so the document and the later
                        // lookups use the ZIP-derived city and state.
                        purchaseModel.Customer.City = customerCity = zipCodeFinder.City;
                        purchaseModel.Customer.State = customerState = zipCodeFinder.Uf;
                    }
                    if (!LoadIbgeCodes(FindNextZipCode(purchaseModel.Customer.ZipCode), ref customerCity, ref customerState, ref customerCityIbge, ref customerStateIbge))
                    {
                        throw new Exception("Não foi possivel identificar os codigos ibge do destinatário");
                    }
                }

                // Runs when the registry path supplied no ZIP either, using the same address
                // search as above.
                if (string.IsNullOrEmpty(purchaseModel.Customer.ZipCode))
                {
                    var zipCodeFinder = new ZipCodeFinder();
                    zipCodeFinder.City = customerCity;
                    zipCodeFinder.Uf = customerState;
                    zipCodeFinder.Address = purchaseModel.Customer.Address + ", " + purchaseModel.Customer.AddressNumber;
                    zipCodeFinder.LoadByAddress();
                    purchaseModel.Customer.ZipCode = FindNextZipCode(zipCodeFinder.ZipCode);

                }
                // A whitespace-only ZIP also counts as missing here.
                if (IsEmpty(purchaseModel.Customer.ZipCode))
                {
                    throw new Exception("CEP do cliente não foi encontrado.");
                }
                ret_country_name = "Brasil";
                ws_ret_country = "1058";
            }
            else
            {
                // Foreign customers skip every lookup and get fixed city text, city code 9999999,
                // the alternate country code and the customer's own country name.
                customerCity = "Exterior";
                customerCityIbge = 9999999;

                ws_ret_country = "1600";
                ret_country_name = purchaseModel.Customer.Country;
            }
            var companyCity = purchaseModel.Company.City;
            var companyUf = purchaseModel.Company.State;
            long companyCityIbge = 0;
            long companyStateIbge = 0;
            // The emitter's codes come only from its ZIP lookup; companyCity and companyUf are
            // passed by reference but LoadIbgeCodes never writes them, so the stored company
            // values go into the document.
            if (!LoadIbgeCodes(FindNextZipCode(purchaseModel.Company.ZipCode), ref companyCity, ref companyUf, ref companyCityIbge, ref companyStateIbge))
            {
                throw new Exception("Não foi possivel identificar os codigos ibge do emitente");
            }

            // The access key concatenates cUF (2) + yyMM (4) + CNPJ + model "55" + series (3) +
            // number (9) + emission type "1" + cNF (8), e.g. series 1 and number 42 contribute
            // "001" and "000000042"; with a 14-digit CNPJ that is 43 digits before the digit from
            // DigitChecker.DVModulo11 is appended.
            var ws_cUF = string.Format("{0:D2}", companyStateIbge);
            var ws_cMUF = string.Format("{0:D7}", companyCityIbge);
            var ws_aaMM = dtTicktSaleDate.ToString("yyMM");
            var ws_CNPJ = LimparNumero(purchaseModel.Company.Cnpj);
            var ws_mod = "55";
            var ws_serie = serial;
            var ws_nNF = number;
            var ws_tpEmis = "1";
            // cNF is the purchase Id padded to eight digits, e.g. Id 1234 gives "00001234"; an Id
            // longer than eight digits lengthens the key.
            var ws_cNF = string.Format("{0:D8}", purchaseModel.Id);
            string chave = string.Format("{0}{1}{2}{3}{4:D3}{5:D9}{6}{7}"
                , ws_cUF
                , ws_aaMM
                , ws_CNPJ
                , ws_mod
                , ws_serie
                , ws_nNF
                , ws_tpEmis
                , ws_cNF);
            int digito = DigitChecker.DVModulo11(chave);
            var strFileName = chave + digito.ToString() + "-nfe.xml";

            // The Id attribute carries the "NFe" prefix; the printing code strips it again for the
            // barcode and the displayed key.
            chave = "NFe" + chave + digito.ToString();

            NfeProc objNfe = new NfeProc();
            objNfe.NFe.infNFe.versao = "3.10";
            objNfe.NFe.infNFe.Id = chave;
            objNfe.NFe.infNFe.ide.cUF = ws_cUF;

            objNfe.NFe.infNFe.ide.cNF = ws_cNF;
            // natOp, indFinal and indPres depend only on whether IdEstrangeiro is set.
            if (IsForeign(purchaseModel.Customer))
            {
                objNfe.NFe.infNFe.ide.natOp = "IMPORTAÇÃO";
            }
            else
            {
                objNfe.NFe.infNFe.ide.natOp = "VENDA";
            }
            objNfe.NFe.infNFe.ide.indPag = "0";
            objNfe.NFe.infNFe.ide.mod = "55";
            objNfe.NFe.infNFe.ide.serie = ws_serie;
            objNfe.NFe.infNFe.ide.nNF = ws_nNF;
            objNfe.NFe.infNFe.ide.dhEmi = dtTicktSaleDate;
            objNfe.NFe.infNFe.ide.dhSaiEnt = dtTicktSaleDate;

            // EnumNFType.In gives 0 and every other value 1.
            if (purchaseModel.NFType == EnumNFType.In)
            { //entrada
                objNfe.NFe.infNFe.ide.tpNF = 0;
            }
            else
            { //saída
                objNfe.NFe.infNFe.ide.tpNF = 1;
            }
            objNfe.NFe.infNFe.ide.cMunFG = ws_cMUF;
            objNfe.NFe.infNFe.ide.tpImp = "1";

            objNfe.NFe.infNFe.ide.tpEmis = ws_tpEmis;
            objNfe.NFe.infNFe.ide.cDV = digito;
            // EnumMode values are cast directly, so Producao writes 1 and Homologacao 2;
            // renumbering the enum changes this field.
            objNfe.NFe.infNFe.ide.tpAmb = (int)this._mode;
            objNfe.NFe.infNFe.ide.finNFe = 1;
            if (IsForeign(purchaseModel.Customer))
            {
                objNfe.NFe.infNFe.ide.indFinal = 0;
                objNfe.NFe.infNFe.ide.indPres = 2; // Presença do Comprador no Estabelecimento Comercial: 2=NAO PRESENCIAL, INTERNET
            }
            else
            {
                objNfe.NFe.infNFe.ide.indFinal = 1; // cliente final
                objNfe.NFe.infNFe.ide.indPres = 9; // Presença do Comprador no Estabelecimento Comercial: 9=NAO PRESENCIAL, OUTROS
            }
            objNfe.NFe.infNFe.ide.procEmi = 3;
            objNfe.NFe.infNFe.ide.verProc = "3.10.82";

            objNfe.NFe.infNFe.emit.CNPJ = ws_CNPJ;
            // Company text fields pass through LimitTo(60) before trimming; address fields also
            // lose the characters CleanSpecialCaracters replaces.
            objNfe.NFe.infNFe.emit.xFant = purchaseModel.Company.AssumedName.LimitTo(60).Trim();
            objNfe.NFe.infNFe.emit.xNome = purchaseModel.Company.Name.LimitTo(60).Trim();
            objNfe.NFe.infNFe.emit.IE = LimparNumero(purchaseModel.Company.Ie);
            objNfe.NFe.infNFe.emit.enderEmit.xLgr = CleanSpecialCaracters(purchaseModel.Company.Address.LimitTo(60));
            objNfe.NFe.infNFe.emit.enderEmit.nro = purchaseModel.Company.AddressNumber;
            if (purchaseModel.Company.AdditionalAddress != string.Empty)
            {
                objNfe.NFe.infNFe.emit.enderEmit.xCpl = CleanSpecialCaracters(purchaseModel.Company.AdditionalAddress.LimitTo(60));
            }
            objNfe.NFe.infNFe.emit.enderEmit.xMun = companyCity;
            objNfe.NFe.infNFe.emit.enderEmit.cMun = string.Format("{0:D7}", companyCityIbge);
            objNfe.NFe.infNFe.emit.enderEmit.xBairro = purchaseModel.Company.Neighborhood;
            objNfe.NFe.infNFe.emit.enderEmit.UF = companyUf;
            // Spaces become zeros before non-digits are dropped, e.g. " 2345-678" turns into
            // "02345-678" and then "02345678".
            objNfe.NFe.infNFe.emit.enderEmit.CEP = LimparNumero(purchaseModel.Company.ZipCode.Replace(" ", "0"));
            objNfe.NFe.infNFe.emit.enderEmit.xPais = "Brasil";
            objNfe.NFe.infNFe.emit.enderEmit.cPais = "1058";
            objNfe.NFe.infNFe.emit.enderEmit.fone = LimparNumero(purchaseModel.Company.Telephone);
            objNfe.NFe.infNFe.emit.CRT = "1";

            if (strCustomerName.Length > 60)
            {
                strCustomerName = strCustomerName.Substring(0, 60);
            }
            // In Homologacao the real name is replaced by the fixed test text, a customer without
            // CPF gets the fixed test CNPJ, and the IE indicator is always 9, whatever was
            // resolved above.
            if (_mode == EnumMode.Homologacao)
            {
                objNfe.NFe.infNFe.dest.xNome = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
                if (IsEmpty(purchaseModel.Customer.Cpf))
                {
                    objNfe.NFe.infNFe.dest.CNPJ = "99999999000191";
                }
                else
                {
                    objNfe.NFe.infNFe.dest.CPF = LimparNumero(purchaseModel.Customer.Cpf);
                }
                objNfe.NFe.infNFe.dest.indIEDest = "9"; // nao contribuinte
            }
            else
            {
                objNfe.NFe.infNFe.dest.xNome = strCustomerName.LimitTo(60).Trim();
                // In production a foreign id takes precedence, then a CPF, then the CNPJ;
                // Validator.IsValidCPFCNPJ receives both numbers in either branch and only the
                // error text differs.
                if (IsForeign(purchaseModel.Customer))
                {
                    objNfe.NFe.infNFe.dest.idEstrangeiro = purchaseModel.Customer.IdEstrangeiro;
                    objNfe.NFe.infNFe.dest.indIEDest = "9"; // nao contribuinte
                }
                else if (!string.IsNullOrEmpty(purchaseModel.Customer.Cpf))
                {
                    if (!Validator.IsValidCPFCNPJ(purchaseModel.Customer.Cnpj, purchaseModel.Customer.Cpf))
                    {
                        throw new Exception("CPF Inválido");
                    }
                    objNfe.NFe.infNFe.dest.CPF = LimparNumero(purchaseModel.Customer.Cpf);
                    objNfe.NFe.infNFe.dest.indIEDest = "9"; // nao contribuinte
                }
                else
                {
                    if (!Validator.IsValidCPFCNPJ(purchaseModel.Customer.Cnpj, purchaseModel.Customer.Cpf))
                    {
                        throw new Exception("CNPJ Inválido");
                    }
                    objNfe.NFe.infNFe.dest.CNPJ = LimparNumero(purchaseModel.Customer.Cnpj);


                    string ie = string.Empty;

                    // A null IE counts as "isento"; an IE containing "isent" in any case, an empty
                    // IE or forceIsento gives indIEDest 9 and leaves dest.IE unset. Otherwise the
                    // digits are validated for the customer state (the validator may rewrite ie),
                    // and an invalid IE only throws when no active registry entry was found.
                    if ((purchaseModel.Customer.Ie ?? "isento").ToLower().IndexOf("isent") >= 0 || purchaseModel.Customer.Ie == ""
                        || forceIsento)
                    {
                        objNfe.NFe.infNFe.dest.indIEDest = "9"; // isento

                    }
                    else
                    {

                        objNfe.NFe.infNFe.dest.indIEDest = "1"; // contribuinte
                        ie = LimparNumero(purchaseModel.Customer.Ie) ?? "isento";

                        if (objNfe.NFe.infNFe.dest.indIEDest == "1")
                        {
                            if (!Validator.IsValidIE(customerState, ref ie) && !inRegime)
                            {
                                throw new Exception("Inscrição estadual inválida");
                            }
                        }
                        objNfe.NFe.infNFe.dest.IE = ie;
                    }
                }
            }

            // An empty street falls back to the city name, and a house number of zero or less is
            // written as 1.
            if (IsEmpty(purchaseModel.Customer.Address)) purchaseModel.Customer.Address = customerCity;
            objNfe.NFe.infNFe.dest.enderDest.xLgr = CleanSpecialCaracters(purchaseModel.Customer.Address.LimitTo(60));
            objNfe.NFe.infNFe.dest.enderDest.nro = purchaseModel.Customer.AddressNumber>0? purchaseModel.Customer.AddressNumber:1;
            if (!string.IsNullOrEmpty(purchaseModel.Customer.AdditionalAddress))
            {
                // An empty complement after cleaning and trimming is set to null rather than to an
                // empty string.
                objNfe.NFe.infNFe.dest.enderDest.xCpl = CleanSpecialCaracters(purchaseModel.Customer.AdditionalAddress.LimitTo(60)).Trim();
                if (objNfe.NFe.infNFe.dest.enderDest.xCpl == string.Empty)
                {
                    objNfe.NFe.infNFe.dest.enderDest.xCpl = null;
                }
            }
            objNfe.NFe.infNFe.dest.enderDest.xMun = CleanSpecialCaracters(customerCity);
            objNfe.NFe.infNFe.dest.enderDest.cMun = string.Format("{0:D7}", customerCityIbge);
            // CleanSpecialCaracters returns "" for null, so Trim cannot fail here; an empty
            // neighborhood falls back to the city.
            purchaseModel.Customer.Neighborhood = CleanSpecialCaracters(purchaseModel.Customer.Neighborhood).Trim();
            if (!IsEmpty(purchaseModel.Customer.Neighborhood))
            {
                objNfe.NFe.infNFe.dest.enderDest.xBairro = purchaseModel.Customer.Neighborhood;
            }
            else
            {
                objNfe.NFe.infNFe.dest.enderDest.xBairro = customerCity.Trim();
            }
            objNfe.NFe.infNFe.dest.enderDest.UF = customerState;
            // Foreign customers never get a CEP, even when one is stored.
            if (!String.IsNullOrEmpty(purchaseModel.Customer.ZipCode) && !IsForeign(purchaseModel.Customer))
            {
                objNfe.NFe.infNFe.dest.enderDest.CEP = LimparNumero(purchaseModel.Customer.ZipCode.Replace(" ", "0"));
            }
            objNfe.NFe.infNFe.dest.enderDest.xPais = ret_country_name;
            objNfe.NFe.infNFe.dest.enderDest.cPais = ws_ret_country;

            objNfe.NFe.infNFe.dest.enderDest.fone = LimparNumero(purchaseModel.Customer.Telephone);

            // idDest is 1 when both UFs match, otherwise 3 for a foreign customer and 2 for any
            // other; the same UF comparison picks InternalCFOP or ExternalCFOP for each item.
            if (objNfe.NFe.infNFe.dest.enderDest.UF == objNfe.NFe.infNFe.emit.enderEmit.UF)
            {
                objNfe.NFe.infNFe.ide.idDest = 1;
            }
            else
            {
                if (IsForeign(purchaseModel.Customer))
                {
                    objNfe.NFe.infNFe.ide.idDest = 3;
                }
                else
                {
                    objNfe.NFe.infNFe.ide.idDest = 2;
                }
            }

            // produtos
            decimal totalDiscount = purchaseModel.Discount;
            int item = 1;
            decimal vII = 0.0000m;
            decimal vIPI = 0.0000m;
            decimal vPIS = 0.0000m;
            decimal vCOFINS = 0.0000m;
            decimal vOutro = 0.0000m;
            decimal vICMS = 0.0000m;
            decimal vBC = 0.0000m;
            decimal totProd = 0.0000m;
            // Freight and insurance are split evenly per item and rounded, so an empty Items list
            // throws DivideByZeroException; e.g. 10.00 over 3 items gives 3.33 per item, and the
            // total vFrete rebuilt below is 9.99.
            decimal vFrete = Round((purchaseModel.ShippingCost / (decimal)purchaseModel.Items.Count), 2);
            decimal vSeg = Round((purchaseModel.ShippingSafe / (decimal)purchaseModel.Items.Count), 2);
            
            // Each item gets its CFOP, product data and tax groups; running sums of the tax values
            // feed ICMSTot after the loop.
            foreach (PurchaseItemModel modRecord in purchaseModel.Items)
            {
                Detalhamento detalhamento = new Detalhamento();
                // nItem counts from 1 in list order.
                detalhamento.nItem = item++;
                if (objNfe.NFe.infNFe.dest.enderDest.UF == objNfe.NFe.infNFe.emit.enderEmit.UF)
                {
                    if (modRecord.InternalCFOP == null)
                    {
                        // A missing CFOP for the needed direction aborts the whole document, so
                        // every item needs the CFOP matching the customer's state relation.
                        throw new Exception("O CFOP do produto para transações no mesmo estado precisa ser preenchido");
                    }
                    detalhamento.prod.CFOP = modRecord.InternalCFOP;
                }
                else
                {
                    if (modRecord.ExternalCFOP == null)
                    {
                        throw new Exception("O CFOP do produto para transações fora do estado precisa ser preenchido");
                    }
                    detalhamento.prod.CFOP = modRecord.ExternalCFOP;
                }
                Debug.Assert(true, "É necessario que todos os productos da nota tenham código");
                Debug.Assert(modRecord.ProductTaxName != null, "É necessario que todos os productos da nota tenham nome fiscal");
                    detalhamento.prod.cProd = modRecord.ProductCode;
                    
                    detalhamento.prod.xProd = modRecord.ProductTaxName.Trim();
                    detalhamento.prod.NCM = modRecord.NCM ?? "00000000";
                    detalhamento.prod.cEAN = string.Empty;
                    detalhamento.prod.uCom = "UND";
                    // Length is used as both commercial and taxable quantity and Price as both
                    // unit values, each rounded to four places.
                    detalhamento.prod.qCom = Round(modRecord.Length, 4);
                    detalhamento.prod.vUnCom = Round(modRecord.Price, 4);
                    totProd += detalhamento.prod.vUnCom * detalhamento.prod.qCom;
                    detalhamento.prod.uTrib = "UND";
                    detalhamento.prod.qTrib = Round(modRecord.Length, 4);
                    detalhamento.prod.vUnTrib = Round(modRecord.Price, 4);
                    if (vFrete > 0)
                    {
                        detalhamento.prod.vFrete = vFrete;
                    }
                    if (vSeg > 0)
                    {
                        detalhamento.prod.vSeg = vSeg;
                    }
                    detalhamento.prod.cEANTrib = string.Empty;
                    // Only a non-zero OthersValues sets vOutro; items without it add 0 to the sum.
                    if (modRecord.OthersValues != 0) detalhamento.prod.vOutro = Round(modRecord.OthersValues, 2);
                    vOutro += (detalhamento.prod.vOutro ?? 0);
                    if (modRecord.DiModel != null)
                    {
                        LoadDI(detalhamento, modRecord.DiModel);
                    }

                    // vProd comes from the rounded unit price and quantity, e.g. 3 × 1.3333 =
                    // 3.9999, stored as 4.00.
                    decimal totalItem = detalhamento.prod.vUnCom * detalhamento.prod.qCom;
                    detalhamento.prod.vProd = Round(totalItem, 2);
              
                    // Two simple-national groups are cleared before the one matching the item's
                    // ICMS object is set; an object of any other type leaves the group empty, and
                    // only Icmssn900 adds to vBC and vICMS.
                    detalhamento.imposto.ICMS.ICMSSN102 = null;
                    detalhamento.imposto.ICMS.ICMSSN500 = null;

                    if (modRecord.ICMS == null)
                    {
                        throw new Exception("É obrigatorio preencher o objeto de enquadramento de icms do produto");
                    }
                    
                    if (modRecord.ICMS is Icmssn102)
                    {//simples
                        detalhamento.imposto.ICMS.ICMSSN102 = modRecord.ICMS as Icmssn102;
                    }
                    else if (modRecord.ICMS is Icmssn500)
                    {//meeira cobra substituicao
                        detalhamento.imposto.ICMS.ICMSSN500 = modRecord.ICMS as Icmssn500;
                    }
                    else if (modRecord.ICMS is Icmssn900)
                    {//simples nacional tributacao diferenciada
                        detalhamento.imposto.ICMS.ICMSSN900 = modRecord.ICMS as Icmssn900;
                        detalhamento.imposto.ICMS.ICMSSN900.vICMS = Round(detalhamento.imposto.ICMS.ICMSSN900.vICMS, 2);
                        detalhamento.imposto.ICMS.ICMSSN900.vBC = Round(detalhamento.imposto.ICMS.ICMSSN900.vBC, 2);
                        vICMS += detalhamento.imposto.ICMS.ICMSSN900.vICMS;
                        vBC += detalhamento.imposto.ICMS.ICMSSN900.vBC;
                    }
                    
                    // IPI and II are optional; each is rounded per item before being summed.
                    if (modRecord.IPI != null)
                    {
                        detalhamento.imposto.IPI = (modRecord.IPI as Ipi);
                        detalhamento.imposto.IPI.IPITrib.vIPI = Round(detalhamento.imposto.IPI.IPITrib.vIPI, 2);
                        vIPI += detalhamento.imposto.IPI.IPITrib.vIPI;
                    }
                    if (modRecord.II != null)
                    {
                        detalhamento.imposto.II = modRecord.II as Ii;
                        detalhamento.imposto.II.vII = Round(detalhamento.imposto.II.vII, 2);
                        vII += detalhamento.imposto.II.vII;
                    }

                    
                    if (modRecord.PIS == null)
                    {
                        throw new Exception("É obrigatorio preencher o objeto de enquadramento de PIS do produto");
                    }
                    // PIS and COFINS are required; only the Aliq variants add to vPIS and vCOFINS,
                    // where the raw value is summed before the item value is rounded, so those
                    // totals are rounded once from unrounded sums.
                    if (modRecord.PIS is PisOutros)
                    {
                        detalhamento.imposto.PIS.PISOutr = (modRecord.PIS as PisOutros);
                    }
                    else if(modRecord.PIS is PisNt)
                    {
                        detalhamento.imposto.PIS.PISNT = (modRecord.PIS as PisNt);
                    }
                    else if (modRecord.PIS is PisAliq)
                    {
                        detalhamento.imposto.PIS.PISAliq = (modRecord.PIS as PisAliq);
                        vPIS += detalhamento.imposto.PIS.PISAliq.vPIS;
                        detalhamento.imposto.PIS.PISAliq.vPIS = Round(detalhamento.imposto.PIS.PISAliq.vPIS, 2);
                    }
                    
                    if (modRecord.COFINS == null)
                    {
                        throw new Exception("É obrigatorio preencher o objeto de enquadramento de PIS do produto");
                    }
                    if (modRecord.COFINS is CofinsOutros)
                    {
                        detalhamento.imposto.COFINS.COFINSOutr = (modRecord.COFINS as CofinsOutros);
                    }
                    else if (modRecord.COFINS is CofinsNt)
                    {
                        detalhamento.imposto.COFINS.COFINSNT = (modRecord.COFINS as CofinsNt);
                    }
                    else if (modRecord.COFINS is CofinsAliq)
                    {
                        detalhamento.imposto.COFINS.COFINSAliq = (modRecord.COFINS as CofinsAliq);
                        vCOFINS += detalhamento.imposto.COFINS.COFINSAliq.vCOFINS;
                        detalhamento.imposto.COFINS.COFINSAliq.vCOFINS = Round(detalhamento.imposto.COFINS.COFINSAliq.vCOFINS, 2);
                    }

                    // The destination-state group is written with zeros except pICMSInter and a
                    // fixed pICMSInterPart of 40.00.
                    detalhamento.imposto.ICMSUFDest.vBCUFDest = 0.00m;
                    detalhamento.imposto.ICMSUFDest.pFCPUFDest = 0.00m;
                    detalhamento.imposto.ICMSUFDest.pICMSUFDest = 0.00m;
                    // The destination is passed first and the emitter second; an unknown state
                    // throws and aborts creation, while "EX" gives 0.
                    detalhamento.imposto.ICMSUFDest.pICMSInter = CalcICMSInterest(objNfe.NFe.infNFe.dest.enderDest.UF,objNfe.NFe.infNFe.emit.enderEmit.UF);
                    detalhamento.imposto.ICMSUFDest.pICMSInterPart = 40.00m;
                    detalhamento.imposto.ICMSUFDest.vFCPUFDest = 0.00m;
                    detalhamento.imposto.ICMSUFDest.vICMSUFDest = 0.00m;
                    detalhamento.imposto.ICMSUFDest.vICMSUFRemet = 0.00m;
                    

                    // The purchase discount is handed out item by item in list order and written
                    // as text; n2 followed by removing "." and turning "," into "." yields a dot
                    // decimal only in a culture that groups with "." and separates decimals with
                    // ",", e.g. "1.234,50" becomes "1234.50".
                    decimal valueWithoutDiscount = (System.Convert.ToDecimal(modRecord.Length) * System.Convert.ToDecimal(modRecord.Price));
                    if (totalDiscount > 0)
                    {
                        if (valueWithoutDiscount > totalDiscount)
                        {
                            // Example: a discount of 30.00 and a first item worth 100.00 gives
                            // that item vDesc "30.00" and leaves nothing for later items.
                            detalhamento.prod.vDesc = string.Format("{0:n2}", totalDiscount).Replace(".","").Replace(",",".");
                            totalDiscount = 0;
                        }
                        else
                        {
                            totalDiscount -= valueWithoutDiscount;
                            detalhamento.prod.vDesc = string.Format("{0:n2}", totalDiscount).Replace(".", "").Replace(",", ".");
                        }
                    }

                    detalhamento.prod.indTot = 1;
                    // Only outgoing documents, the default NFType, carry this per-item notice.
                    if (purchaseModel.NFType == EnumNFType.Out)
                    {
                        detalhamento.infAdProd = "DOCUMENTO EMITIDO POR ME OU EPP OPTANTE PELO SIMPLES NACIONAL . NAO GERA DIREITO A CREDITO FISCAL DE IPI";
                    }
                    objNfe.NFe.infNFe.Detalhamentos.Add(detalhamento);
            }
            // Totals reuse the running sums; vProd is re-summed from the rounded item values, and
            // vDesc is the rounded purchase discount rather than a sum of the item vDesc strings.
            objNfe.NFe.infNFe.total.ICMSTot.vBC = Round(vBC, 2);// BC calculo do icms
            objNfe.NFe.infNFe.total.ICMSTot.vICMS = Round(vICMS, 2); // valor total do icms
            objNfe.NFe.infNFe.total.ICMSTot.vICMSDeson = 0.00m;
            objNfe.NFe.infNFe.total.ICMSTot.vFCPUFDest = 0.00m;
            objNfe.NFe.infNFe.total.ICMSTot.vICMSUFDest = 0.00m;
            objNfe.NFe.infNFe.total.ICMSTot.vICMSUFRemet = 0.00m;

            // diversos servicos
            objNfe.NFe.infNFe.total.ICMSTot.vBCST = 0.00m;
            objNfe.NFe.infNFe.total.ICMSTot.vST = 0.00m;
            objNfe.NFe.infNFe.total.ICMSTot.vProd = Round(objNfe.NFe.infNFe.Detalhamentos.Sum(x => x.prod.vProd), 2);
            objNfe.NFe.infNFe.total.ICMSTot.vFrete = Round(vFrete * purchaseModel.Items.Count, 2);
            objNfe.NFe.infNFe.total.ICMSTot.vSeg = Round(vSeg * purchaseModel.Items.Count, 2);
            objNfe.NFe.infNFe.total.ICMSTot.vDesc = Round(purchaseModel.Discount, 2);
            objNfe.NFe.infNFe.total.ICMSTot.vII = Round(vII, 2);
            objNfe.NFe.infNFe.total.ICMSTot.vIPI = Round(vIPI, 2);
            objNfe.NFe.infNFe.total.ICMSTot.vPIS = Round(vPIS, 2);
            objNfe.NFe.infNFe.total.ICMSTot.vCOFINS = Round(vCOFINS, 2);
            objNfe.NFe.infNFe.total.ICMSTot.vOutro = Round(vOutro, 2);
            // vNF = TotalValue − Discount + ShippingCost + vSeg + vIPI + vOutro + vICMS, e.g.
            // 100.00 − 10.00 + 10.00 + 0 + 5.00 + 0 + 0 gives 105.00; it adds ShippingCost
            // directly, not the rebuilt vFrete.
            objNfe.NFe.infNFe.total.ICMSTot.vNF = Round(purchaseModel.TotalValue - purchaseModel.Discount + purchaseModel.ShippingCost + objNfe.NFe.infNFe.total.ICMSTot.vSeg+ vIPI+ vOutro+vICMS, 2);
            objNfe.NFe.infNFe.total.ICMSTot.vTotTrib = 0.00m;

            // informacoes adicionais
            objNfe.NFe.infNFe.infAdic.infAdFisco = purchaseModel.FiscoInfo;
            // Frete 0=por conta do emitente; 1=por conta do destinatário/remetente; 2=por conta de terceiros; 9=sem frete.
            objNfe.NFe.infNFe.transp.modFrete = purchaseModel.ShippingType;
            // Weights are multiplied by 1.000m and rounded so they carry three decimal places.
            if (purchaseModel.Shipping != null)
            {
                objNfe.NFe.infNFe.transp.vol = new Vol();
                objNfe.NFe.infNFe.transp.vol.qVol = purchaseModel.Shipping.Volumes;
                objNfe.NFe.infNFe.transp.vol.esp = purchaseModel.Shipping.Specie;
                objNfe.NFe.infNFe.transp.vol.pesoL =  Round(((1.000m) * purchaseModel.Shipping.NetWeight), 3);
                objNfe.NFe.infNFe.transp.vol.pesoB = Round(((1.000m) * purchaseModel.Shipping.GrossWeight), 3);
            }

            // infCpl always starts with "PEDIDO " and the purchase Id; AddInfo follows after ";"
            // and the credit statement after "; ".
            objNfe.NFe.infNFe.infAdic.infCpl = "PEDIDO " + purchaseModel.Id;
            if (!string.IsNullOrEmpty(purchaseModel.AddInfo))
            {
                objNfe.NFe.infNFe.infAdic.infCpl += ";" + purchaseModel.AddInfo;
            }

            // The credit statement is appended only when IcmsQuote is at least 2.56 and the
            // customer has a CNPJ; its amount is vNF × IcmsQuote × 0.01, e.g. vNF 1000.00 at 3.00
            // gives 30.00, formatted with "n" in the current culture.
            decimal taxRateSN = System.Convert.ToDecimal(2.56);
            if (purchaseModel.Company.IcmsQuote >= taxRateSN)
            {
                if (!String.IsNullOrEmpty(purchaseModel.Customer.Cnpj))
                {
                    var strpTotSN = string.Format("PERMITE O APROVEITAMENTO DO CRÉDITO DE ICMS NO VALOR DE R$ {0}; CORRESPONDENTE À ALÍQUOTA DE {1}%, NOS TERMOS DO ART. 23 DA LC 123/2006", (objNfe.NFe.infNFe.total.ICMSTot.vNF * purchaseModel.Company.IcmsQuote * Convert.ToDecimal(0.01)).ToString("n"), purchaseModel.Company.IcmsQuote.ToString("n"));
                    objNfe.NFe.infNFe.infAdic.infCpl += "; " + strpTotSN; 
                }
            }
            // The signed NFe element from NfeService.SignXml becomes Xml; SendTicketSale reparses
            // this string for schema validation.
            ticketSaleModel.Xml = ns.SignXml(objNfe.NFe, _mode).OuterXml;
            return ticketSaleModel;
        }

        /// <summary>
        /// Multiplying by the long 1.000…m literal raises the decimal's scale, so the result keeps
        /// exactly precision places, e.g. Round(5m, 2) gives 5.00; midpoints go away from zero, so
        /// 2.345 becomes 2.35 where the default rounding would give 2.34.
        /// </summary>
        static decimal Round(decimal value, int precision)
        {
            return Math.Round((value * 1.000000000000000000000m), precision, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Copies the import declaration into a new Di with a single addition; tpIntermedio is
        /// fixed at 1, vAFRMM is set only when positive, and the addition's manufacturer code
        /// reuses CodigoExportador.
        /// </summary>
        private void LoadDI(Detalhamento det, DiModel di)
        {
            det.prod.DI = new Di();
            det.prod.DI.nDI = di.Number;
            det.prod.DI.dDI = di.Date;
            det.prod.DI.xLocDesemb = di.Desembaraco.Local;
            det.prod.DI.UFDesemb = di.Desembaraco.UF;
            det.prod.DI.dDesemb = di.Desembaraco.Date;
            det.prod.DI.tpViaTransp = di.Transport;
            if (di.DiAfrmm > 0)
            {
                det.prod.DI.vAFRMM = Round(di.DiAfrmm, 2);
            }
            det.prod.DI.tpIntermedio = 1;
            det.prod.DI.CNPJ = LimparNumero(di.CNPJ);
            det.prod.DI.UFTerceiro = di.UFTerceiro;
            det.prod.DI.cExportador = di.CodigoExportador;
            Adi objAdi = new Adi();
            objAdi.nAdicao = di.NumeroAdicao;
            objAdi.nSeqAdic = di.SeqAdic;
            objAdi.cFabricante = di.CodigoExportador;
            det.prod.DI.AdiList.Add(objAdi);
        }

        /// <summary>
        /// Foreign status depends only on IdEstrangeiro being non-null; country, CPF and CNPJ are
        /// not consulted.
        /// </summary>
        private bool IsForeign(CustomerModel customer)
        {
            if (customer.IdEstrangeiro != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null, empty and whitespace-only strings all count as empty.
        /// </summary>
        private bool IsEmpty(string input)
        {
            if (string.IsNullOrEmpty(input) || string.IsNullOrWhiteSpace(input))
                return true;

            return false;
        }

        /// <summary>
        /// Returns the matrix rate for the pair; both codes are upper-cased so "pr" matches "PR",
        /// and a code not in _UF_INDEX throws InvalidOperationException naming both states.
        /// </summary>
        private decimal CalcICMSInterest(string ufDest, string ufEmit)
        {
            // The "EX" check runs before upper-casing, so lower-case "ex" reaches the lookup and
            // throws.
            if (ufDest == "EX") return 0;

            int indexDest = Array.IndexOf(_UF_INDEX, ufDest.ToUpper());
            int indexEmit = Array.IndexOf(_UF_INDEX, ufEmit.ToUpper());
            if (indexDest == -1 || indexEmit == -1)
                throw new InvalidOperationException(string.Format("Não foi possível encontrar a aliquota dos estados dest: {0} e emit: {1}", ufDest, ufEmit));

            // Row is the emitter and column the destination, e.g. emitter SP (24) and destination
            // PR (15) read row 24 column 15, which holds 12.00.
            var aliq = _INTEREST_ALIQ_MATRIZ[indexEmit, indexDest];

            return aliq;
        }

        /// <summary>
        /// Looks up IBGE codes for a ZIP and city: text inside parentheses replaces the city for
        /// the search, e.g. "Bairro (Cidade)" searches "Cidade". city and uf are read but never
        /// written back, only the two codes are, and a null city throws in Regex.Match.
        /// </summary>
        private bool LoadIbgeCodes(string zipCode, ref string city, ref string uf, ref long cityIbgeCode, ref long ufIbgeCode)
        {
            var zipCodeFinder = new ZipCodeFinder();
            zipCodeFinder.City = city;
            // Captures everything after the first "(" up to ")" or the end of the text.
            var regex = new Regex(@"\((?<city>[^\)]+)");
            var match = regex.Match(zipCodeFinder.City);
            if (match.Success)
            {
                zipCodeFinder.City = match.Groups["city"].Value;
            }
            zipCodeFinder.Uf = uf;
            zipCodeFinder.ZipCode = zipCode;
            // Each of two passes asks for codes, reloads by ZIP and asks again, then reloads by
            // ZIP once more; the first non-empty city code wins and both codes are converted, and
            // after both passes fail the method returns false.
            for (int i = 0; i < 2; i++)
            {
                zipCodeFinder.LoadIbgeCode();
                if (!string.IsNullOrEmpty(zipCodeFinder.IbgeCodeCity))
                {
                    ufIbgeCode = DataConvert.ToInt32(zipCodeFinder.IbgeCodeUf, 0);
                    cityIbgeCode = DataConvert.ToInt32(zipCodeFinder.IbgeCodeCity, 0); 
                    return true;
                }
                zipCodeFinder.LoadByZipCode();
                zipCodeFinder.LoadIbgeCode();
                if (!string.IsNullOrEmpty(zipCodeFinder.IbgeCodeCity))
                {
                    ufIbgeCode = DataConvert.ToInt32(zipCodeFinder.IbgeCodeUf, 0);
                    cityIbgeCode = DataConvert.ToInt32(zipCodeFinder.IbgeCodeCity, 0); 
                    return true;
                }
                zipCodeFinder.LoadByZipCode();
            }
            return false;
        }

        /// <summary>
        /// Replaces the constructor's certificate with the one Certificado.BuscaNome returns; later
        /// NfeService calls use it.
        /// </summary>
        public void SelectCertificate()
        {
            var certificado = new Certificado();
            mobjX509Certificate2 = certificado.BuscaNome("");
        }

        /// <summary>
        /// Delegates to Certificado and leaves the stored certificate unchanged.
        /// </summary>
        public X509Certificate2[] GetValidCertifitates()
        {
            var certificado = new Certificado();
            return certificado.GetValidCertificates();
        }

        /// <summary>
        /// Null becomes "", and trimming happens before the replacements, so a trailing "º" leaves
        /// a trailing space, e.g. "Sala 3º" becomes "Sala 3 "; callers that need a trimmed result
        /// trim again.
        /// </summary>
        private string CleanSpecialCaracters(string strValue)
        {
            if (string.IsNullOrEmpty(strValue))
                return strValue ?? string.Empty;
            return strValue.Trim()
                .Replace("º", " ")
                .Replace("°", " ")
                .Replace("ª", " ")
                .Replace("'", " ")
                .Replace(":", " ");

        }

        /// <summary>
        /// Only strings shorter than eight characters change: spaces become zeros, anything
        /// containing "-999" comes back as given, and otherwise the digits are parsed, incremented
        /// by one and reformatted as five digits, a dash and three digits. Example: "8001000" gives
        /// 8001001 and then "08001-001". A null ZIP throws at the Length check.
        /// </summary>
        private string FindNextZipCode(string strZip)
        {
            if (strZip.Length < 8)
            {
                var strZip2 = strZip.Replace(" ", "0");
                if (strZip2.IndexOf("-999") > -1) return strZip;
                strZip2 = strZip2.Replace("-", "");
                long zip = Convert.ToInt64(strZip2) + 1;
                return string.Format("{0:D5}-{1:D3}", (long)(zip / 1000.0f), zip % 1000);
            }
            return strZip;
        }

        /// <summary>
        /// For each infNFe, reads an embedded XML resource into a scratch element and inserts that
        /// element's third child right after infNFe; the resource must exist and yield at least
        /// three child nodes.
        /// </summary>
        public void AssinarNotaChunchado(XmlDocument objXmlDoc)
        {
            XmlNodeList objArrayOfNodes = objXmlDoc.GetElementsByTagName("infNFe");
            foreach (XmlElement objElement in objArrayOfNodes)
            {
                // The resource name is fixed; if it is not embedded in this assembly the stream is
                // null and the StreamReader constructor throws.
                Stream objStream = this.GetType().Assembly.GetManifestResourceStream("TicketSaleControl.TickSaleXml.AssinaturaProvisoria.xml");
                StreamReader objStreamReader = new StreamReader(objStream);
                XmlElement objXmlElement = objXmlDoc.CreateElement("elementoX");                
                objXmlElement.InnerXml = objStreamReader.ReadToEnd();
                // Inserting moves the node out of the scratch element; both belong to objXmlDoc,
                // so no import is needed.
                objElement.ParentNode.InsertAfter(objXmlElement.ChildNodes[2], objElement);
         
            }
        }
        /// <summary>
        /// Signs each infNFe on its own and places the Signature as the next sibling of infNFe,
        /// outside the signed element. If EscolherCertificado finds no certificate it returns null
        /// and reading PrivateKey throws.
        /// </summary>
        public void AssinarNota(XmlDocument objXmlDoc)
        {
            X509Certificate2 objX509Certificate2 = EscolherCertificado();
            XmlNodeList objArrayOfNodes = objXmlDoc.GetElementsByTagName("infNFe");
            

            foreach (XmlElement objElement in objArrayOfNodes)
            {
                // Every infNFe must carry an Id attribute, or GetNamedItem returns null and
                // reading Value throws.
                string strAttrValue = objElement.Attributes.GetNamedItem("Id").Value;
                XmlDocument objXmlDocument = new XmlDocument();

                // The element is copied into a standalone document so the "#Id" reference resolves
                // within that copy, and the computed signature is then grafted back into the
                // original.
                objXmlDocument.LoadXml(objElement.OuterXml);

                SignedXml objSignedXml = new SignedXml(objXmlDocument);
                objSignedXml.SigningKey = objX509Certificate2.PrivateKey;

                Reference objReference = new Reference("#" + strAttrValue);
                objReference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                objReference.AddTransform(new XmlDsigC14NTransform());
                objSignedXml.AddReference(objReference);

                KeyInfo objKeyInfo = new KeyInfo();
                objKeyInfo.AddClause(new KeyInfoX509Data(objX509Certificate2));
                objSignedXml.KeyInfo = objKeyInfo;

                objSignedXml.ComputeSignature();

                // Built in the original document under the XML-DSig namespace; SignedInfo and
                // KeyInfo come from the signer's own document, so they are imported rather than
                // appended directly.
                XmlElement objSignature = objXmlDoc.CreateElement("Signature", "http://www.w3.org/2000/09/xmldsig#");

                XmlElement objSignedInfo = objSignedXml.SignedInfo.GetXml();

                XmlElement objKeyInfoElement = objSignedXml.KeyInfo.GetXml();

                XmlElement objSignatureValue = objXmlDoc.CreateElement("SignatureValue", objSignature.NamespaceURI);
                string lstrSignatureValue = Convert.ToBase64String(objSignedXml.Signature.SignatureValue);
                XmlText objXmlText = objXmlDoc.CreateTextNode(lstrSignatureValue);
                objSignatureValue.AppendChild(objXmlText);

                objSignature.AppendChild(objXmlDoc.ImportNode(objSignedInfo, true));
                objSignature.AppendChild(objSignatureValue);
                objSignature.AppendChild(objXmlDoc.ImportNode(objKeyInfoElement, true));
                objElement.ParentNode.InsertAfter(objSignature, objElement);
            }
        }

        /// <summary>
        /// Requires exactly one Signature element anywhere in the document and throws otherwise; a
        /// signature without KeyInfo clauses returns false, and otherwise CheckSignature verifies
        /// with the key carried in KeyInfo.
        /// </summary>
        public static bool VerifyXml(XmlDocument Doc)
        {
            // Check arguments.
            if (Doc == null)
                throw new ArgumentException("Empty XML Document Object ?");


            // Create a new SignedXml object.
            SignedXml signedXml = new SignedXml(Doc);

            // Find the "Signature" node and create a new XmlNodeList object.
            XmlNodeList nodeList = Doc.GetElementsByTagName("Signature");
            // Counts Signature elements anywhere in the tree, so a document carrying several
            // signatures is rejected.
            if (nodeList.Count <= 0)
            {
                throw new CryptographicException("Failed: No Sig was found in the document.");
            }
            else if (nodeList.Count >= 2)
            {
                throw new CryptographicException("Failed: More that one sig was found for the document.");
            }
            // Load the signature node.
            signedXml.LoadXml((XmlElement)nodeList[0]);

            KeyInfo KeyInfo = signedXml.KeyInfo;

            if (KeyInfo.Count == 0)
                return false;

            return (signedXml.CheckSignature());
        }

        /// <summary>
        /// Scans the current user's personal store for the first certificate that has a private
        /// key, lies inside its validity window and has a subject containing a fixed upper-case
        /// name fragment; returns null when none matches.
        /// </summary>
        public X509Certificate2 EscolherCertificado()
        {
            X509Certificate2 certificate = null;
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection collection = store.Certificates;

            int index = 0;
            int selecteditem = -1;
            foreach (X509Certificate2 x509 in collection)
            {
                // Both validity bounds are strict and compared with local time.
                if (x509.HasPrivateKey && x509.NotAfter > DateTime.Now && x509.NotBefore < DateTime.Now)
                {
                    if (x509.SubjectName.Name.IndexOf("BRIDEVAN") > -1)
                    {
                        selecteditem = index;
                        break;
                    }
                }
                index++;
            }
            // The collection stays usable after Close, and selecteditem indexes into it.
            store.Close();
            if (selecteditem == -1)
            {
                return null;
            }

            return collection[selecteditem];
        }

        #region Utilidades

        /// <summary>
        /// Keeps only the ASCII digits 0–9 and returns "" for null, e.g. "12.345-678" gives
        /// "12345678".
        /// </summary>
        private string LimparNumero(string strValue)
        {
            string strFinal = string.Empty;
            if (strValue == null) return strFinal;
            string letras = "1234567890";
            foreach (char l in strValue)
            {
                if (letras.IndexOf(l) > -1)
                {
                    strFinal += l;
                }
            }
            return strFinal;
        }
        #endregion Utilidades

        internal void ImportAuthorizedTicketSale(string strWorkDirectory, int ambiente)
        {

        }
        internal void ImportToOreAuthorizedTicketSale(string strWorkDirectory)
        {

        }

        #region print functions
        /// <summary>
        /// Deserializes the XML, fills the report parameters, renders the HTML template, draws the
        /// barcode next to the XML, then writes an A4 PDF with 10-point margins at the same path
        /// ending in .pdf, deletes the barcode image and returns the PDF path.
        /// </summary>
        public static string CreateNfeDanfe(string xmlPath)
        {
            // Uses the same namespace as ExtractTaxs, so both read the file as an NfeProc root.
            XmlSerializer mserializer = new XmlSerializer(typeof(NfeProc), "http://www.portalfiscal.inf.br/nfe");
            StringReader srdr = new StringReader(File.ReadAllText(xmlPath));
            NfeProc objNfeProc = new NfeProc();
            objNfeProc = (NfeProc)mserializer.Deserialize(srdr);

            // LoadNFe fills the parameters on the same ReportTransformer instance that renders the
            // template next, so it must run before GetHTML.
            LoadNFe(objNfeProc, xmlPath);
            string template = LoadTemplateFromResource("NfeLib.res.Reports.Danfe.html");
            var rt = NfeLib.Reports.ReportTransformer.Instance;
            
            String html = rt.GetHTML(template);
            
            // gera barcode
            var localPath = Path.Combine(Path.GetDirectoryName(xmlPath), objNfeProc.NFe.infNFe.Id + ".jpg");
                BarcodeLib.Barcode bc = new BarcodeLib.Barcode();
            
                // The barcode holds the key digits without the "NFe" prefix, in Code 128 set B at
                // 280 by 25; its path matches the Danfe.BarcodePath parameter, and it is written
                // before the HTML is parsed into the PDF.
                Image img = bc.Encode(BarcodeLib.TYPE.CODE128B, objNfeProc.NFe.infNFe.Id.Replace("NFe",""), 280, 25);
                img.Save(localPath, ImageFormat.Jpeg);

            // gera pdf
            string pdfPath = xmlPath.Replace(".xml", ".pdf");
            // File.Delete does nothing when the PDF is absent, and it has to run first because
            // FileMode.CreateNew throws on an existing file.
            File.Delete(pdfPath);
            FileStream fs = new FileStream(pdfPath, FileMode.CreateNew);

            Document doc2 = new Document(PageSize.A4, 10f, 10f, 10f, 10f);
            PdfWriter writer1 = PdfWriter.GetInstance(doc2, fs);
            doc2.Open();
            
            HTMLWorker worker = new HTMLWorker(doc2);

            StringReader sr = new StringReader(html);
            worker.Parse(sr);
            doc2.Close();
            sr.Close();
            fs.Close();
            // Only the barcode JPEG is removed; the PDF stays beside the XML for upload.
            File.Delete(localPath);
            return pdfPath;
        }

        /// <summary>
        /// Reads an embedded resource from the assembly that defines ReportTransformer; a wrong
        /// name yields a null stream and the StreamReader constructor throws.
        /// </summary>
        protected static string LoadTemplateFromResource(string templateNamespace)
        {
            Stream stream = NfeLib.Reports.ReportTransformer.Instance
                .GetType()
                .Assembly
                .GetManifestResourceStream(templateNamespace);

            using (StreamReader sr = new StreamReader(stream))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Inserts the separator after every intDist characters except at the very end, e.g.
        /// "000001234" with 3 and "." gives "000.001.234", and a 44-character key with 4 and a
        /// space gives eleven groups.
        /// </summary>
        private static string Separe(string strContent, int intDist, string strSeparator)
        {
            string strReturn = string.Empty;
            int count = 0;
            foreach (char c in strContent)
            {
                count++;
                strReturn += c;
                if ((count % intDist) == 0 && count < strContent.Length)
                {
                    strReturn += strSeparator;
                }
            }
            return strReturn;
        }
        /// <summary>
        /// Writes every printed value into the shared ReportTransformer singleton, so each call
        /// overwrites the previous document's parameters and the render must follow before another
        /// call. protNFe must be present, so only an XML that carries the authorization protocol
        /// can be printed.
        /// </summary>
        public static void LoadNFe(NfeProc objNfeProc, string strXMLfullPath)
        {
            var rt = NfeLib.Reports.ReportTransformer.Instance;
            rt.ReportParameters["Danfe.XMLPath"] = strXMLfullPath;
            // e.g. nNF 1234 is padded to "000001234" and shown as "000.001.234".
            rt.ReportParameters["Danfe.ide.nNF"] = Separe(string.Format("{0:D9}", objNfeProc.NFe.infNFe.ide.nNF), 3, ".");
            rt.ReportParameters["Danfe.ide.serie"] = objNfeProc.NFe.infNFe.ide.serie.ToString();
            rt.ReportParameters["Danfe.ide.tpNF"] = objNfeProc.NFe.infNFe.ide.tpNF.ToString();
            rt.ReportParameters["Danfe.ide.natOp"] = objNfeProc.NFe.infNFe.ide.natOp;
            rt.ReportParameters["Danfe.ide.dEmit"] = objNfeProc.NFe.infNFe.ide.dhEmi.ToString("dd/MM/yyyy");
            rt.ReportParameters["Danfe.ide.dSaiEnt"] = objNfeProc.NFe.infNFe.ide.dhSaiEnt.ToString("dd/MM/yyyy");
            rt.ReportParameters["Danfe.ide.horaSaiEnt"] = objNfeProc.NFe.infNFe.ide.dhSaiEnt.ToString("HH:mm");
            rt.ReportParameters["Danfe.BarcodePath"] = Path.Combine(Path.GetDirectoryName(strXMLfullPath), objNfeProc.NFe.infNFe.Id + ".jpg");
            rt.ReportParameters["Danfe.ChaveDeAcesso"] = Separe(objNfeProc.NFe.infNFe.Id.Replace("NFe",""), 4, " ");

            rt.ReportParameters["Danfe.emit.xNome"] = objNfeProc.NFe.infNFe.emit.xNome;
            rt.ReportParameters["Danfe.emit.IE"] = objNfeProc.NFe.infNFe.emit.IE;
            rt.ReportParameters["Danfe.emit.CNPJ"] = objNfeProc.NFe.infNFe.emit.CNPJ;
            rt.ReportParameters["Danfe.emit.enderEmit.xLgr"] = objNfeProc.NFe.infNFe.emit.enderEmit.xLgr;
            rt.ReportParameters["Danfe.emit.enderEmit.nro"] = objNfeProc.NFe.infNFe.emit.enderEmit.nro.ToString();
            rt.ReportParameters["Danfe.emit.enderEmit.xMun"] = objNfeProc.NFe.infNFe.emit.enderEmit.xMun;
            rt.ReportParameters["Danfe.emit.enderEmit.UF"] = objNfeProc.NFe.infNFe.emit.enderEmit.UF;
            rt.ReportParameters["Danfe.emit.enderEmit.CEP"] = objNfeProc.NFe.infNFe.emit.enderEmit.CEP;
            rt.ReportParameters["Danfe.emit.enderEmit.fone"] = objNfeProc.NFe.infNFe.emit.enderEmit.fone;

            rt.ReportParameters["Danfe.dest.xNome"] = objNfeProc.NFe.infNFe.dest.xNome;
            // The document builder sets at most one of CPF and CNPJ on dest, so concatenating them
            // prints whichever exists.
            rt.ReportParameters["Danfe.dest.CPFCNPJ"] = objNfeProc.NFe.infNFe.dest.CPF + objNfeProc.NFe.infNFe.dest.CNPJ;
            rt.ReportParameters["Danfe.dest.IE"] = objNfeProc.NFe.infNFe.dest.IE;
            rt.ReportParameters["Danfe.dest.enderDest.xLgr"] = objNfeProc.NFe.infNFe.dest.enderDest.xLgr;
            rt.ReportParameters["Danfe.dest.enderDest.nro"] = objNfeProc.NFe.infNFe.dest.enderDest.nro.ToString();
            rt.ReportParameters["Danfe.dest.enderDest.xMun"] = objNfeProc.NFe.infNFe.dest.enderDest.xMun;
            rt.ReportParameters["Danfe.dest.enderDest.UF"] = objNfeProc.NFe.infNFe.dest.enderDest.UF;
            rt.ReportParameters["Danfe.dest.enderDest.CEP"] = objNfeProc.NFe.infNFe.dest.enderDest.CEP;
            rt.ReportParameters["Danfe.dest.enderDest.fone"] = objNfeProc.NFe.infNFe.dest.enderDest.fone;
            rt.ReportParameters["Danfe.dest.enderDest.xBairro"] = objNfeProc.NFe.infNFe.dest.enderDest.xBairro;
            // Compared only with string.Empty, so a null CNPJ also shows the IE, and only an empty
            // one prints a blank cell.
            if (objNfeProc.NFe.infNFe.dest.CNPJ != string.Empty)
            {
                rt.ReportParameters["Danfe.dest.IE"] = objNfeProc.NFe.infNFe.dest.IE;
            }
            else
            {
                rt.ReportParameters["Danfe.dest.IE"] = "&nbsp;";
            }

            rt.ReportParameters["Danfe.total.ICMSTot.vBC"] = objNfeProc.NFe.infNFe.total.ICMSTot.vBC.ToString("n");
            rt.ReportParameters["Danfe.total.ICMSTot.vBCST"] = objNfeProc.NFe.infNFe.total.ICMSTot.vBCST.ToString("n");
            rt.ReportParameters["Danfe.total.ICMSTot.vICMS"] = objNfeProc.NFe.infNFe.total.ICMSTot.vICMS.ToString("n");
            rt.ReportParameters["Danfe.total.ICMSTot.vST"] = objNfeProc.NFe.infNFe.total.ICMSTot.vST.ToString("n");
            rt.ReportParameters["Danfe.total.ICMSTot.vNF"] = objNfeProc.NFe.infNFe.total.ICMSTot.vNF.ToString("n");
            rt.ReportParameters["Danfe.total.ICMSTot.vProd"] = objNfeProc.NFe.infNFe.total.ICMSTot.vProd.ToString("n");
            rt.ReportParameters["Danfe.total.ICMSTot.vFrete"] = objNfeProc.NFe.infNFe.total.ICMSTot.vFrete.ToString("n");
            
            rt.ReportParameters["Danfe.total.ICMSTot.vSeg"] = objNfeProc.NFe.infNFe.total.ICMSTot.vSeg.ToString("n");
            rt.ReportParameters["Danfe.total.ICMSTot.vDesc"] = objNfeProc.NFe.infNFe.total.ICMSTot.vDesc.ToString("n");
            rt.ReportParameters["Danfe.total.ICMSTot.vOutro"] = objNfeProc.NFe.infNFe.total.ICMSTot.vOutro.ToString("n");
            rt.ReportParameters["Danfe.total.ICMSTot.vIPI"] = objNfeProc.NFe.infNFe.total.ICMSTot.vIPI.ToString("n");
         

            rt.ReportParameters["Danfe.transp.modFrete"] = objNfeProc.NFe.infNFe.transp.modFrete.ToString();
            // Both texts are HTML-encoded before being wrapped in a table row, so markup
            // characters in AddInfo or FiscoInfo print literally.
            string strInfCpl = System.Web.HttpUtility.HtmlEncode(objNfeProc.NFe.infNFe.infAdic.infCpl)+"&nbsp;";
            if (!string.IsNullOrEmpty(objNfeProc.NFe.infNFe.infAdic.infAdFisco))
            {
                strInfCpl += "<br>Informações Adicionais de Interesse do Fisco: " + System.Web.HttpUtility.HtmlEncode(objNfeProc.NFe.infNFe.infAdic.infAdFisco) + "";
            }
            string strHtml = "<tr>"
                                    + "<td class=\"valores-texto-6\">" + strInfCpl + "</td>"
                                + "</tr>";
            rt.ReportParameters["Danfe.infAdic.infCpl"] = strHtml;

            rt.ReportParameters["Danfe.protNFe.infProt.nProt"] = objNfeProc.protNFe.infProt.nProt;
            // The receipt time is printed with seconds, unlike the issue and exit dates.
            rt.ReportParameters["Danfe.protNFe.infProt.dhRecbto"] = objNfeProc.protNFe.infProt.dhRecbto.ToString("dd/MM/yyyy HH:mm:ss");
        }
        #endregion

        #region Sincronizar
        /// <summary>
        /// Creates the folder if needed and overwrites the file; the directory and name are
        /// concatenated, so the directory must end with a separator.
        /// </summary>
        public static void SaveLocalBackup(string strBackupDirectory, string strXmlName, string xmlData)
        {
            if (!Directory.Exists(strBackupDirectory))
            {
                Directory.CreateDirectory(strBackupDirectory);
            }
            File.Delete(strBackupDirectory + strXmlName);
            File.WriteAllText(strBackupDirectory + strXmlName, xmlData);
        }

        /// <summary>
        /// Posts the file to a fixed web-service address with the ticket Id and the URL-encoded
        /// relative name as query parameters.
        /// </summary>
        public static void UploadFile(string strXmlFullName, string filePath, long ticketSaleId, EnumMode mode)
        {
            var httpMethod = new ControlsLib.WebControls.HttpMethods();
            var uri = string.Format("http://files.example/control/webservice/TicketSaleCatcher.aspx?TicketsaleID={0}&FileName={1}", ticketSaleId, HttpUtility.UrlEncode(strXmlFullName));
            httpMethod.UploadFile(filePath, uri, null);
        }

        /// <summary>
        /// Groups files by issue year-month and emitter CNPJ as "yyyy-MM\&lt;cnpj&gt;", with
        /// "homologacao\" in front in Homologacao so test documents never share a folder with
        /// production ones; Date and Cnpj must be set first.
        /// </summary>
        public static string BuildXmlFolderName(TicketSaleModel objTicketSale, EnumMode mode)
        {
            var strFolder = string.Format(@"{0}\{1}", objTicketSale.Date.ToString("yyyy-MM"), objTicketSale.Cnpj);
            if (mode == EnumMode.Homologacao)
            {
                strFolder = @"homologacao\" + strFolder;
            }
            return strFolder;
        }

        /// <summary>
        /// The status enum's name leads the file name, so the same ticket gets a different name per
        /// status; e.g. serial 1, number 42, CNPJ 12345678000190, Id 7 and AUTORIZADA give
        /// "AUTORIZADA_12345678000190_001000000042_000000007.xml".
        /// </summary>
        public static string BuildXmlName(TicketSaleModel objTicketSale)
        {
            var strFileName = string.Format(@"{4}_{2}_{0:D3}{1:D9}_{3:D9}.xml", objTicketSale.Serial, objTicketSale.Number, objTicketSale.Cnpj, objTicketSale.Id, objTicketSale.Status);
            return strFileName;
        }

        public void UpdateProgress(long currentBytes, long maximumBytes)
        {
        }

        /// <summary>
        /// Clears the shared list and flag, validates by reading the document through a
        /// schema-validating XmlReader to the end, and returns false when the handler received any
        /// message.
        /// </summary>
        private static bool Validar(XmlDocument xmlDocument, string _schema)
        {
            erro = false;
            mstrErrorList.Clear();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            // A null target namespace lets the schema file supply its own.
            schemaSet.Add(null, _schema);
            settings.Schemas.Add(schemaSet);
            settings.ValidationEventHandler += new ValidationEventHandler(reader_ValidationEventHandler);
            MemoryStream stream = new MemoryStream();
            xmlDocument.Save(stream);
            // The stream is rewound after saving; otherwise the reader would start at the end and
            // validate nothing.
            stream.Position = 0;
            // Reading every node is what drives validation; the loop body has nothing to do.
            XmlReader reader = XmlReader.Create(stream, settings);
            while (reader.Read())
            {
            }
            if (erro)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects each schema message and sets the shared failure flag for the running Validar.
        /// </summary>
        private static void reader_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            mstrErrorList.Add(e.Exception.Message);
            erro = true;
        }

        /// <summary>
        /// Status drives SendTicketSale; Xml holds the signed document and, after a successful
        /// poll, the document returned by the authorization service; XmlReceiveProtocol is the
        /// receipt from SendXML that polling needs; Id, Serial, Number, Cnpj and Status form the
        /// published file name.
        /// </summary>
        public class TicketSaleModel
        {
            private string mstrXml;
            public string Xml
            {
                get { return mstrXml; }
                set { mstrXml = value; }
            }

            private string mstrXmlReceiveProtocol;
            public string XmlReceiveProtocol
            {
                get { return mstrXmlReceiveProtocol; }
                set { mstrXmlReceiveProtocol = value; }
            }

            private string mstrState;
            public string State
            {
                get { return mstrState; }
                set { mstrState = value; }
            }

            private string mstrCnpj;
            public string Cnpj
            {
                get { return mstrCnpj; }
                set { mstrCnpj = value; }
            }

            private int mintSerial;
            public int Serial
            {
                get { return mintSerial; }
                set { mintSerial = value; }
            }

            private DateTime mdtDate;
            public DateTime Date
            {
                get { return mdtDate; }
                set { mdtDate = value; }
            }

            private long mlngId;
            public long Id
            {
                get { return mlngId; }
                set { mlngId = value; }
            }

            private string mstrXmlPath;
            public string XmlPath
            {
                get { return mstrXmlPath; }
                set { mstrXmlPath = value; }
            }

            private EnumTicketSaleStatus mblnStatus;
            public EnumTicketSaleStatus Status
            {
                get { return mblnStatus; }
                set { mblnStatus = value; }
            }

            private long mlngNumber;
            public long Number
            {
                get { return mlngNumber; }
                set { mlngNumber = value; }
            }
        }

        /// <summary>
        /// Items must be non-empty because freight and insurance are divided by their count;
        /// Discount is spread over items in order; TotalValue, ShippingCost and Discount enter vNF
        /// directly; Id becomes cNF in the access key and the "PEDIDO" text.
        /// </summary>
        public class PurchaseModel
        {
            private long mlngId;
            public long Id
            {
                get { return mlngId; }
                set { mlngId = value; }
            }

            private CustomerModel mobjCustomer;
            public CustomerModel Customer
            {
                get { return mobjCustomer; }
                set { mobjCustomer = value; }
            }

            private CompanyModel mobjCompany;
            public CompanyModel Company
            {
                get { return mobjCompany; }
                set { mobjCompany = value; }
            }

            private decimal mdblDiscount;
            public decimal Discount
            {
                get { return mdblDiscount; }
                set { mdblDiscount = value; }
            }

            private List<PurchaseItemModel> mobjArrayPurchaseItemModel;
            public List<PurchaseItemModel> Items
            {
                get { return mobjArrayPurchaseItemModel; }
                set { mobjArrayPurchaseItemModel = value; }
            }

            private decimal mdblTotalValue;
            public decimal TotalValue
            {
                get { return mdblTotalValue; }
                set { mdblTotalValue = value; }
            }

            private DateTime mdtDate;
            public DateTime Date
            {
                get { return mdtDate; }
                set { mdtDate = value; }
            }

            private int mintShippingType;
            public int ShippingType
            {
                get { return mintShippingType; }
                set { mintShippingType = value; }
            }

            private decimal mintShippingCost;
            public decimal ShippingCost
            {
                get { return mintShippingCost; }
                set { mintShippingCost = value; }
            }
            private string mstrAddInfo;
            public string AddInfo
            {
                get { return mstrAddInfo; }
                set { mstrAddInfo = value; }
            }

            private decimal mstnSisComex;
            public decimal SisComex
            {
                get { return mstnSisComex; }
                set { mstnSisComex = value; }
            }
            private string strFiscoInfo;
            public string FiscoInfo
            {
                get { return strFiscoInfo; }
                set { strFiscoInfo = value; }
            }
            /// <summary>
            /// Defaults to Out, which writes tpNF 1 and the per-item notice.
            /// </summary>
            public EnumNFType NFType = EnumNFType.Out;

            private Shipping mobjShipping;
            public Shipping Shipping
            {
                get { return mobjShipping; }
                set { mobjShipping = value; }
            }

            /// <summary>
            /// Divided across items the same way as ShippingCost and summed back into vSeg.
            /// </summary>
            private decimal mintShippingSafe;
            public decimal ShippingSafe
            {
                get { return mintShippingSafe; }
                set { mintShippingSafe = value; }
            }
        }

        /// <summary>
        /// ICMS, PIS, COFINS, IPI and II are typed object: CreateTicketSaleXML tests them against
        /// specific tax classes, and IPI and II are cast with "as", so an object of another type
        /// there becomes null and fails when its value is rounded.
        /// </summary>
        public class PurchaseItemModel
        {
            /// <summary>
            /// InternalCFOP is used when customer and emitter UFs match and ExternalCFOP otherwise;
            /// the one needed must not be null.
            /// </summary>
            public string InternalCFOP;
            public string ExternalCFOP;
            public object ICMS;// sit trib do icms
            public object COFINS;
            public object II;
            public Di DI;
            private long mlngProductCode;
            public long ProductCode
            {
                get { return mlngProductCode; }
                set { mlngProductCode = value; }
            }
           

            private string mstrProductName;
            public string ProductTaxName
            {
                get { return mstrProductName; }
                set { mstrProductName = value; }
            }

            private decimal mlngPrice;
            public decimal Price
            {
                get { return mlngPrice; }
                set { mlngPrice = value; }
            }

            /// <summary>
            /// Item quantity, written as both qCom and qTrib with four decimals.
            /// </summary>
            private decimal mintLength;
            public decimal Length
            {
                get { return mintLength; }
                set { mintLength = value; }
            }

            /// <summary>
            /// A null NCM is written as "00000000".
            /// </summary>
            private string mlngNCM;
            public string NCM
            {
                get { return mlngNCM; }
                set { mlngNCM = value; }
            }

            private object mobjPIS;
            public object PIS
            {
                get { return mobjPIS; }
                set { mobjPIS = value; }
            }

            private object mobjIPI;
            public object IPI
            {
                get { return mobjIPI; }
                set { mobjIPI = value; }
            }

            private decimal mintOthersValues;
            public decimal OthersValues
            {
                get { return mintOthersValues; }
                set { mintOthersValues = value; }
            }
          
            /// <summary>
            /// When set, LoadDI attaches the import declaration to the item.
            /// </summary>
            private DiModel moDiModel;
            public DiModel DiModel
            {
                get { return moDiModel; }
                set { moDiModel = value; }
            }
        }

        /// <summary>
        /// Shared by issuer and customer; State is matched against _UF_INDEX for the rate lookup,
        /// and ZipCode drives the IBGE lookups.
        /// </summary>
        public class PersonOrCompanyBaseModel
        {
            private string mstrCnpj;
            public string Cnpj
            {
                get { return mstrCnpj; }
                set { mstrCnpj = value; }
            }

            private string mstrCity;
            public string City
            {
                get { return mstrCity; }
                set { mstrCity = value; }
            }

            private string mstrState;
            public string State
            {
                get { return mstrState; }
                set { mstrState = value; }
            }

            private string mstrZipCode;
            public string ZipCode
            {
                get { return mstrZipCode; }
                set { mstrZipCode = value; }
            }

            private string mstrAssumedName;
            public string AssumedName
            {
                get { return mstrAssumedName; }
                set { mstrAssumedName = value; }
            }

            private string mstrName;
            public string Name
            {
                get { return mstrName; }
                set { mstrName = value; }
            }

            private string mstrIe;
            public string Ie
            {
                get { return mstrIe; }
                set { mstrIe = value; }
            }

            private string mstrAddress;
            public string Address
            {
                get { return mstrAddress; }
                set { mstrAddress = value; }
            }

            private int mintAddressNumber;
            public int AddressNumber
            {
                get { return mintAddressNumber; }
                set { mintAddressNumber = value; }
            }

            private string mstrAdditionalAddress;
            public string AdditionalAddress
            {
                get { return mstrAdditionalAddress; }
                set { mstrAdditionalAddress = value; }
            }

            private string mstrNeighborhood;
            public string Neighborhood
            {
                get { return mstrNeighborhood; }
                set { mstrNeighborhood = value; }
            }

            private string mstrTelephone;
            public string Telephone
            {
                get { return mstrTelephone; }
                set { mstrTelephone = value; }
            }
        }

        public class CompanyModel : PersonOrCompanyBaseModel
        {
            // aliquota do icms para calculo de creditos
            private decimal mdblIcmsQuote;
            /// <summary>
            /// Compared with 2.56 to decide whether the credit statement is appended, and used as
            /// the percentage inside it.
            /// </summary>
            public decimal IcmsQuote
            {
                get { return mdblIcmsQuote; }
                set { mdblIcmsQuote = value; }
            }

            private long mstrEmitId;
            public long Id
            {
                get { return mstrEmitId; }
                set { mstrEmitId = value; }
            }
        }

        public delegate void CustomerModelChangeDelegate(CustomerModel model);

        /// <summary>
        /// A non-null IdEstrangeiro switches every foreign branch, and Cpf is checked before Cnpj
        /// when choosing the dest identifier.
        /// </summary>
        public class CustomerModel : PersonOrCompanyBaseModel
        {
            private string mstrCpf;
            public string Cpf
            {
                get { return mstrCpf; }
                set { mstrCpf = value; }
            }

            private long mlngCustomerId;
            public long Id
            {
                get { return mlngCustomerId; }
                set { mlngCustomerId = value; }
            }

            private string mstrCountry;
            public string Country
            {
                get { return mstrCountry; }
                set { mstrCountry = value; }
            }
            private string mIdEstrangeiro;
            public string IdEstrangeiro
            {
                get { return mIdEstrangeiro; }
                set { mIdEstrangeiro = value; }
            }
        }

        /// <summary>
        /// The numeric values are written to tpAmb; Producao also selects the PL_008f schema, and
        /// Homologacao the test recipient and the folder prefix.
        /// </summary>
        public enum EnumMode
        {
            Producao = 1,
            Homologacao = 2
        }
        /// <summary>
        /// SendTicketSale moves forward through 100, 101 and 103 to 104, 203 or 205 and can stop at
        /// any of them; IsNumberValid returns true for 104, 204 and 205, and the names appear in
        /// published file names.
        /// </summary>
        public enum EnumTicketSaleStatus
        {
            AGUARDANDO_CRIACAO = 100,
            AGUARDANDO_ENVIO = 101,
            EM_PROCESSAMENTO = 103,
            AUTORIZADA = 104,
            NAO_AUTORIZADA = 203,
            CANCELADA = 204,
            DENEGADA = 205

        }

        public delegate void TicketSaleChangeDelegate(TicketSaleModel model, PurchaseModel purchaseModel);
        public delegate void TicketSaleErrorDelegate(TicketSaleModel model, string[] errors);

        /// <summary>
        /// Signs with a store certificate found by the subject of the one passed in and appends the
        /// signature inside the root element; results come back as a numeric code and a message,
        /// and the signed document through the properties.
        /// </summary>
        public class AssinaturaDigital2
        {
            //Obtem o resultado da assinatura do documento XML.
            private string msgResultado;


            //Documento XML que foi assinado.
            private XmlDocument XMLDoc;

            /// <summary>
            /// Return codes: 0 signed, 1 exception while opening the store or reading the
            /// certificate, 2 no store certificate with that subject, 3 XML that fails to load, 4
            /// RefUri tag absent, 5 RefUri tag present more than once, 7 signing failed; only code
            /// 0 sets XMLDoc.
            /// </summary>
            public int Assinar(string XMLString, string RefUri, X509Certificate2 X509Cert)
            {
                int retorno = 0;
                msgResultado = "Assinatura realizada com sucesso";
                try
                {
                    //Obtem o CN do certificado.
                    String CN = "";
                    if (X509Cert != null)
                    {
                        // Only the subject of the passed certificate is used; signing uses the
                        // first store certificate matching that distinguished name.
                        CN = X509Cert.Subject.ToString(); ;
                    }

                    //Aponta para o certificado.
                    X509Certificate2 oX509Cert = new X509Certificate2();

                    //Acesso o Store para acessar o certificado.
                    X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
                    // OpenExistingOnly fails instead of creating a missing store, which ends in
                    // code 1.
                    store.Open(OpenFlags.OpenExistingOnly);
                    //Obtem os certificados contidos no Store.
                    X509Certificate2Collection collection = store.Certificates;
                    //Filtra o certificado a partir do nome do seu titular.
                    X509Certificate2Collection collection1 = collection.Find(X509FindType.FindBySubjectDistinguishedName, CN, false);

                    //Se não foi localizado - acabou.
                    if (collection1.Count == 0)
                    {
                        retorno = 2;
                        msgResultado = "Problemas no certificado digital";
                    }
                    else
                    {
                        //Obtem o certificado a ser utilizado.
                        oX509Cert = collection1[0];

                        string ChavePrivada = oX509Cert.GetKeyAlgorithm().ToString();

                        //Cria o objeto XMLDcoument que recebera o documento a ser assinado.
                        XmlDocument doc = new XmlDocument();
                        // Insignificant whitespace is dropped on load, and external resources are
                        // not resolved while parsing.
                        doc.PreserveWhitespace = false;
                        doc.XmlResolver = null;
                        //Carrega o documento a ser assinado.
                        try
                        {
                            doc.LoadXml(XMLString);

                            // RefUri is a tag name, not an id, and exactly one element with that
                            // name must exist.
                            int qtdeRefUri = doc.GetElementsByTagName(RefUri).Count;
                            if (qtdeRefUri == 0)
                            {
                                retorno = 4;
                                msgResultado = "A tag de assinatura " + RefUri.Trim() + " inexiste";
                            }
                            else if (qtdeRefUri > 1)
                            {
                                retorno = 5;
                                msgResultado = "A tag de assinatura " + RefUri.Trim() + " não é unica";
                            }
                            else
                            {
                                //Assinando o documento...
                                try
                                {
                                    // Cria o objeto SignedXML.
                                    SignedXml signedXml = new SignedXml(doc);

                                    //Adiciona a chave privada - SigningKey.
                                    signedXml.SigningKey = oX509Cert.PrivateKey;

                                    //Cria a referencia para a Assinatura.
                                    Reference reference = new Reference();

                                    //Pega o uri que deve ser assinada
                                    XmlAttributeCollection _Uri = doc.GetElementsByTagName(RefUri).Item(0).Attributes;

                                    // Caso TAG Reference for em branco,
                                    // a Assinatura é feita do documento inteiro, 
                                    // com alerta de violação do Schema.

                                    foreach (XmlAttribute _atributo in _Uri)
                                    {
                                        // Only an attribute named exactly "Id" sets the reference
                                        // URI.
                                        if (_atributo.Name == "Id")
                                        {
                                            reference.Uri = "#" + _atributo.InnerText;
                                        }
                                    }

                                    XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
                                    reference.AddTransform(env);
                                    XmlDsigC14NTransform c14 = new XmlDsigC14NTransform();
                                    reference.AddTransform(c14);
                                    signedXml.AddReference(reference);

                                    //Cria um objeto keyInfo
                                    KeyInfo keyInfo = new KeyInfo();

                                    //Adiciona a cláusula do tipo chave X509
                                    keyInfo.AddClause(new KeyInfoX509Data(oX509Cert));
                                    signedXml.KeyInfo = keyInfo;
                                    // Uses the found certificate's private key; any failure while
                                    // reading the key or computing ends in code 7.
                                    signedXml.ComputeSignature();

                                    //Obtem a representação XML da assinatura e armazena-a em um objeto XMLNode.
                                    XmlElement xmlDigitalSignature = signedXml.GetXml();
                                    // Unlike AssinarNota, the Signature is appended as the last
                                    // child of the document root.
                                    doc.DocumentElement.AppendChild(doc.ImportNode(xmlDigitalSignature, true));

                                    //Cria um objeto XMLDocumento.
                                    XMLDoc = new XmlDocument();
                                    //Carrega o Documento
                                    XMLDoc.PreserveWhitespace = false;
                                    XMLDoc = doc;
                                }
                                catch (Exception ex)
                                {
                                    //Erro durante a assinatura.
                                    retorno = 7;
                                    msgResultado = "Erro: Ao assinar o documento - " + ex.Message;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            retorno = 3;
                            msgResultado = "Erro: XML mal formado - " + ex.Message;
                        }

                    }
                }
                catch (Exception ex)
                {
                    //Erro no certificado.
                    retorno = 1;
                    msgResultado = "Erro: Problema ao acessar o certificado digital" + ex.Message;
                }

                return retorno;
            }

            //propriedade que retorna o documento XML assinado
            public XmlDocument XMLDocAssinado
            {
                get { return XMLDoc; }
            }

            //propriedade que retorna o documento XML assinado
            public string XMLStringAssinado
            {
                // XMLDoc is only assigned on success, so reading this after a failed Assinar
                // throws NullReferenceException.
                get { return XMLDoc.OuterXml; }
            }

            //propriedade que retorna o resultado do processo de assinatura
            public string mensagemResultado
            {
                get { return msgResultado; }
            }
        }
        /// <summary>
        /// Returns true for AUTORIZADA, DENEGADA and CANCELADA and false for every other status.
        /// </summary>
        public static bool IsNumberValid(EnumTicketSaleStatus status)
        {
            if (status == EnumTicketSaleStatus.AUTORIZADA || status == EnumTicketSaleStatus.DENEGADA
                 || status == EnumTicketSaleStatus.CANCELADA
                 )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deserializes an NfeProc and returns, per item, the product code and vUnTrib × 0.0754,
        /// e.g. a unit value of 100.00 gives 7.54.
        /// </summary>
        public static List<ItemTax> ExtractTaxs(string xml)
        {
          XmlSerializer mserializer = new XmlSerializer(typeof(NfeProc), "http://www.portalfiscal.inf.br/nfe");
            StringReader srdr = new StringReader(xml);
            NfeProc objNfeProc = new NfeProc();
            objNfeProc = (NfeProc)mserializer.Deserialize(srdr);

            // The rate is divided as a double and then converted to decimal.
            var tax = Convert.ToDecimal(7.54 / 100);

            return objNfeProc.NFe.infNFe.Detalhamentos.Select(x => new ItemTax()
                        {
                            Code = x.prod.cProd,
                            Tax = x.prod.vUnTrib * tax
                        }).ToList();
        }

        /// <summary>
        /// Applies the same rate to a single price, e.g. 50.00 gives 3.77.
        /// </summary>
        public static decimal ExtractTaxs(decimal price)
        {
            var tax = Convert.ToDecimal(7.54 / 100);
            return price * tax;
        }
        #endregion
    }
}
