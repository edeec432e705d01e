/*
 * Copies records from a remote web-based gym management system into the local data objects. It
 * posts HTTP form requests, scrapes the HTML and JSON that come back, and inserts or updates local
 * rows. Sincronize is the entry point: it reads credentials and per-step flags from the config
 * form, logs in, then runs each enabled import in a fixed order. Every loop checks the shared
 * _isRunning flag, so Stop can end a run between items. Later steps read what earlier ones stored:
 * schemes, payments and training records walk the local pupils, and exercises resolve their muscle
 * group by name. Every request goes through one shared HttpMethods instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;

using HtmlAgilityPack;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using ControlsLib.WebControls;

using Jurassic;

using Newtonsoft.Json;

using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

namespace DALRIRA
{
    /// <summary>
    /// Singleton importer. Its state (running flag, observer, credentials, config form) is shared
    /// by every import method and by Stop, so only one run at a time is meaningful per process.
    /// </summary>
    public class EvoWeb : SingletonPattern<EvoWeb>, Caldazo.Academy.Lib.Util.IImporterInterface
    {
        /// <summary>
        /// The one HTTP helper used by both Post overloads and by the JSON call in ImportFiches.
        /// Post hands it a new empty cookie string on every attempt.
        /// </summary>
        private HttpMethods webMethods = new HttpMethods();
        private string _evoIP = "www.w12evo.com.br/";
        private string _user;
        private string _password;
        private bool _isRunning;
        /// <summary>
        /// Offset added to a remote professor code to form the local Person or Employee code,
        /// keeping professors apart from pupils, who keep the raw remote number. For example,
        /// professor 7 is stored under code 200007.
        /// </summary>
        private long TEACHER_ADD_CODE = 200000;
        /// <summary>
        /// Offset for collaborator codes in ImportEmployees. For example, remote collaborator 12 is
        /// looked up and saved as person code 300012.
        /// </summary>
        private long EMPLOYEE_ADD_CODE = 300000;
        private long VISITOR_ADD_CODE = 300000;
        /// <summary>
        /// Never assigned here, so it stays 0. ImportTemplates adds it when looking up pupils,
        /// which makes that lookup use the raw code.
        /// </summary>
        private long PUPIL_ADD_CODE;
        /// <summary>
        /// Receives progress text and the IsRunning state. Sincronize replaces it on every call,
        /// even while a run is active, so messages and Stop go to the most recent observer.
        /// </summary>
        private IMessageObserver _messageObserver;
        /// <summary>
        /// Settings form that supplies user, password, URL and the per-step import flags. The
        /// ConfigForm property exposes it to the host UI.
        /// </summary>
        private ConfigForm _config = new ConfigForm();
        /// <summary>
        /// When true, a person that already exists locally is reported as ignored and its fields
        /// are not written back. New persons are still inserted, and the linked pupil or employee
        /// row, plus the picture, is still saved.
        /// </summary>
        public bool _ignore;

        #region Interface

        /// <summary>
        /// Runs one full synchronisation on the caller's thread. A second call while one is running
        /// only swaps the observer and returns. The try/finally clears both running flags even when
        /// a step throws, for example when Post gives up after its retries. The exception still
        /// reaches the caller.
        /// </summary>
        public void Sincronize(IMessageObserver messageObserver)
        {
            // Assigned before the running check, so a call that returns early still redirects
            // messages and Stop to the new observer.
            this._messageObserver = messageObserver;
            if (this._isRunning)
                return;

            this._isRunning = true;
            messageObserver.IsRunning = true;
            try
            {

            this._messageObserver = messageObserver;

            // Credentials are read fresh on each run, so edits in the config form apply to the
            // next sync.
            this._user = this._config.User;
            this._password = this._config.Password;

            string domain = this._config.Url.Substring(0, this._config.Url.LastIndexOf(".w12evo.com.br")).ToUpper().Replace("HTTP://", "").Replace("HTTPS://", "");

            // Must run before any import. Its responses are not inspected, so a failed login only
            // shows up later as empty or unexpected pages.
            this.Login(domain);

            // Pupils come first because schemes, payments and training records loop over the
            // pupils stored locally and use Person.Code as the remote client id.
            if (this._config.Pupils && this._isRunning)
            {
                this._messageObserver.SendMessage("Preparando dados");
                this._messageObserver.SendMessage("Importando Alunos");
                this.ImportPupils();
            }
            if (this._config.Employees && this._isRunning)
            {
                this._messageObserver.SendMessage("Importando Funcionários");
                this.ImportEmployees();
            }
            if (this._config.Products && this._isRunning)
            {
                this._messageObserver.SendMessage("Importando Produtos e serviços");
                this.ImportProducts();
            }
            if (this._config.Schemes && this._isRunning)
            {
                this._messageObserver.SendMessage("Importando Panos");
                this.ImportSchemes();
            }
            if (this._config.Payments && this._isRunning)
            {
                this._messageObserver.SendMessage("Importando Pagamentos");
                this.ImportPayments();
            }
            if (this._config.MakePlans && this._isRunning)
            {

                this._messageObserver.SendMessage("Restaurando planos apartir da analise dos dados");
                PupilUtil.PupilsSchemeItemAjustmentByEnrolls(messageObserver);
            }
            // Muscle groups are imported before exercises because ImportExercises resolves each
            // exercise's group by name and indexes the first match.
            if (this._isRunning && this._config.MuscleGroups)
            {
                this._messageObserver.SendMessage("Iniciando importação de Grupos Muculares");
                this.ImportGroupMuscle();
            }
            if (this._isRunning && this._config.Exercises)
            {
                this._messageObserver.SendMessage("Iniciando importação de Exercicios");
                this.ImportExercises();
            }
            if (this._isRunning && this._config.Fiches)
            {
                this._messageObserver.SendMessage("Iniciando importação de Treinos");
                this.ImportFiches();
            }
            // Sent even when Stop was called part-way, because the flag checks only skip the
            // remaining steps.
            this._messageObserver.SendMessage("Sincronização finalizada");
            }
            finally
            {
                // Clearing both flags here lets a later Sincronize call start again after success,
                // Stop or an exception.
                this._isRunning = false;
                this._messageObserver.IsRunning = false;
            }

        }
        #endregion Interface
        #region Private Methods

        /// <summary>
        /// Two-step login. First an empty POST to the customer's entry page, then the user and
        /// password posted to the login action. Both responses are discarded.
        /// </summary>
        private void Login(string clienteEvo)
        {
            Uri uri = new Uri(string.Format("https://{0}/EVO_WEB/{1}", this._evoIP, clienteEvo));
            string resultado;
            NameValueCollection login = new NameValueCollection();
            resultado = Post(uri, login);

            login["strUsuario"] = this._user;
            login["strSenha"] = this._password;
            uri = new Uri(string.Format("https://{0}/EVO_WEB/Login/Logar", this._evoIP));
            resultado = Post(uri, login);
        }
        /// <summary>
        /// Sends a form POST and returns the body as text, making up to maxRetries attempts with no
        /// delay between them. Any exception in an attempt is traced and swallowed. When every
        /// attempt fails, a generic "connection lost" exception is thrown. With maxRetries 0 it
        /// throws immediately.
        /// </summary>
        private string Post(int maxRetries, Uri uri, NameValueCollection keyValues)
        {
            DateTime startAt = DateTime.Now;
            TimeSpan ts = TimeSpan.MaxValue;

            for (int i = 0; i < maxRetries; i++)
            {
                // A fresh copy per attempt, because the helper takes the Uri by ref and may
                // replace it. Each retry therefore starts from the original address.
                Uri cloneUri = new Uri(uri.AbsoluteUri);
                try
                {
                    string cookie = string.Empty;
                    Trace.WriteLine("-> " + cloneUri.ToString());
                    Stream resultado = this.webMethods.Post(ref cloneUri, ref cookie, keyValues);
                    // Elapsed time is measured from before the first attempt, so a success on the
                    // third try includes the time spent on the two failures.
                    ts = DateTime.Now - startAt;
                    // The body is always decoded as UTF-8, whatever the server declares. Disposing
                    // the reader also closes the response stream.
                    using (StreamReader sr = new StreamReader(resultado, Encoding.UTF8))
                    {
                        string resultString = sr.ReadToEnd();
                        Trace.WriteLine(ts.ToString() + " - " + cloneUri.ToString());
                        return resultString;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }

            throw new Exception("A conexão foi perdida");
        }

        /// <summary>
        /// Convenience overload with 3 attempts. A null form becomes an empty one, so plain page
        /// fetches are also sent as POSTs.
        /// </summary>
        private string Post(Uri uri, NameValueCollection keyValues = null)
        {
            if (keyValues == null)
                keyValues = new NameValueCollection();
            return Post(3, uri, keyValues);
        }


        /// <summary>
        /// Attaches fingerprint templates from a list of rows to existing persons. For each row,
        /// the text of "codusuario" loses its first three characters and the rest is parsed as a
        /// number. Only rows where that number is 15 go on. The person is looked up by that number
        /// (plus the zero pupil offset), then by the number plus the professor offset. A template
        /// is inserted only if the person has none. Any exception in a row is swallowed and the
        /// next row is processed.
        /// </summary>
        private void ImportTemplates(List<DataObjectRow> TBLBIOMETRICA)
        {
            foreach (DataObjectRow TBL_BIOMETRICA in TBLBIOMETRICA)
            {
                if (!this._isRunning)
                {
                    break;
                }
                try
                {
                    Int64 codigoAluno = DataConvert.ToInt64(TBL_BIOMETRICA["codusuario"], 0);
                    // Rows whose code does not parse to a positive number are skipped before any
                    // string slicing.
                    if(codigoAluno>0)
                    {
                        string TIPO = DataConvert.ToString(TBL_BIOMETRICA["codusuario"], "");

                        Int64 resultado = 0;
                        Person person = new Person();
                        // Worked example: "100015" becomes "015" and parses to 15. A code shorter
                        // than three characters makes Substring throw, and the empty catch absorbs
                        // that.
                        resultado = DataConvert.ToInt64(TBL_BIOMETRICA["codusuario"].ToString().Substring(3, TBL_BIOMETRICA["codusuario"].ToString().Length - 3), 0);
                        if(resultado != 15)
                        {
                            continue;
                        }
                        person = Caldazo.Academy.Lib.DataObjects.Person.SelectByCode(resultado + this.PUPIL_ADD_CODE);
                        // An Id of 0 means no pupil-coded person was found, so the professor-coded
                        // range is tried next.
                        if (person.Id == 0)
                        {
                            person = Caldazo.Academy.Lib.DataObjects.Person.SelectByCode(resultado + this.TEACHER_ADD_CODE);
                        }
                        if (person.Id == 0)
                        {
                            continue;
                        }
                        // Keeps at most one inserted template per person: anyone who already has a
                        // fingerprint is left untouched.
                        if (Caldazo.Academy.Lib.DataObjects.PersonFingerPrint.SelectByPerson(person.Id).Count == 0)
                        {
                            new PersonFingerPrint
                            {
                                // The byte cast yields null when the column does not hold a byte
                                // array. The finger index defaults to 0 when it cannot be
                                // converted.
                                PersonId = person.Id,
                                Template = TBL_BIOMETRICA["biofeatures"] as Byte[],
                                Finger = DataConvert.ToInt16(TBL_BIOMETRICA["indicededo"], 0),
                                TemplateType = 5
                            }.Insert();
                        }
                    }
                }
                catch (Exception)
                {
                }
                if (!this._isRunning)
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Moves every scheme relation of the person's pupil forward to nexPayment, never
        /// backwards. A Pay earlier than nexPayment is raised and saved. An equal or later one is
        /// left alone. A null personId, or a person with no pupil (Id not above 0), changes
        /// nothing.
        /// </summary>
        private void UpdateRelPupilSchemePay(DateTime nexPayment, Int64? personId)
        {
            if (personId.HasValue)
            {
                Pupil pupil = Pupil.GetByPersonId(personId.Value);
                if (pupil.Id > 0)
                {
                    List<RelPupilScheme> rels = RelPupilScheme.GetByPupil(pupil.Id);
                    rels.ForEach((item) =>
                                     {
                                         if (item.Pay < nexPayment)
                                         {
                                             item.Pay = nexPayment;
                                             item.Update();
                                         }
                                     });



                }

            }
        }

        /// <summary>
        /// Imports sales as paid deals. For each local pupil, it requests page 1 of up to 100 sales
        /// of products, services and contracts from the remote financial list, using the person
        /// code as the remote client id. Each sale becomes a Deal plus an Income, unless a deal
        /// with the same person, date and amount already exists. Only the first page is read, so at
        /// most 100 sales per pupil are seen.
        /// </summary>
        private void ImportPayments()
        {
            HtmlDocument doc = new HtmlDocument();
            // Every imported deal gets the first payment method returned by SelectAll. An empty
            // list makes the index throw before any pupil is processed.
            Int64 paymentMethod = PaymentMethod.SelectAll()[0].Id;
            foreach (Pupil pupil in Pupil.SelectAll())
            {
                if (!this._isRunning)
                    break;
                // The person code is the remote client number stored by ImportPupils, which is why
                // it can be sent as the remote id.
                Person personAssociate = Person.GetFromPupilId(pupil.Id);

                NameValueCollection args = new NameValueCollection();
                args["id"] = personAssociate.Code.ToString();
                args["Tipo"] = "Cliente";
                args["bProdutos"] = "true";
                args["bServicos"] = "true";
                args["bContratos"] = "true";
                args["page"] = "1";
                args["pageSize"] = "100";
                args["aggregate"] = "VALOR_VENDA-sum";

                string returnStr = this.Post(new Uri(string.Format("https://{0}/EVO_WEB/Financeiro/Vendas/listarVendas", this._evoIP)), args);
                var serializer = new JavaScriptSerializer();
                // JavaScriptSerializer turns the JSON object into a dictionary, so result["Data"]
                // is the array of sale objects and each item is indexed by column name.
                dynamic result = serializer.Deserialize<dynamic>(returnStr);
                if (result != null)
                {
                    foreach (dynamic item in result["Data"])
                    {
                        Deal deal = new Deal();
                        // Deal, payment and creation dates are all set to the remote sale date,
                        // since only that one date is available.
                        deal.DealDate = deal.PayDate = deal.CreateDate = DataConvert.ToDateTime(item["DT_VENDA"]);
                        deal.PersonId = personAssociate.Id;
                        deal.Description = DataConvert.ToString(item["DESCRICAO"]);
                        deal.Amount = DataConvert.ToDecimal(item["VALOR_VENDA"]);
                        deal.PaymentMethodId = paymentMethod;
                        deal.Paid = Constants.PayStatus.Paid;
                        // Duplicate check by person, date and amount. Two genuine sales on the
                        // same date with the same amount count as one, and the second is reported
                        // as ignored.
                        List<Deal> deals = Deal.Select(deal.PersonId, deal.DealDate, deal.Amount);
                        if (deals.Count == 0)
                        {
                            deal.Insert();
                            // The income row points at the deal's Id as it stands after the insert
                            // just above.
                            Income income = new Income() { DealId = deal.Id };
                            income.Insert();
                            this._messageObserver.SendMessage(string.Format("Importando  o pagamento de  {0}", personAssociate.Name));
                        }
                        else
                        {
                            this._messageObserver.SendMessage(string.Format("Ignorando  o pagamento de  {0}", personAssociate.Name));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds plans in two stages. First it probes contract detail ids 1 to 999, collecting
        /// each contract's description in raw and default-formatted form. Then, for each local
        /// pupil, it reads the contract page text with regexes, creates a Scheme and a
        /// RelPupilScheme, and links a SchemeItem to a product with the matching description.
        /// Pupils that already have any scheme relation are skipped, so repeated runs do not
        /// duplicate plans.
        /// </summary>
        private void ImportSchemes()
        {
            HtmlDocument doc = new HtmlDocument();
            //pega catalogo de descrições
            List<object> modalidades = new List<object>();
            List<object> unidades = new List<object>();
            // Counts consecutive contract ids with no description. It resets on each hit.
            int x = 0;
            string respStr = Post(new Uri(string.Format("https://{0}//EVO_WEB/Administrativo/Contratos/Contratos", this._evoIP)));
            doc.LoadHtml(respStr);
            // Procura os botões
            foreach (HtmlNode item in doc.DocumentNode.SelectNodes("//tbody/tr/td/span"))
            {
                var value = new
                                {
                                    descricao = item.InnerHtml,
                                    id = item.Attributes["id"].Value
                                };
                unidades.Add(value);
            }
            // Stops at id 999 or on a long run of empty ids. Because x++ compares the old value,
            // the loop breaks on the 52nd consecutive empty id (when x was 51).
            for (int numUnidade = 1; numUnidade < 1000; numUnidade++)
            {
                string returnStr = this.Post(new Uri(string.Format("https://{0}/EVO_WEB/Administrativo/Contratos/ContratosDetalhes?IdContrato={1}", this._evoIP, numUnidade)));
                doc.LoadHtml(returnStr);
                string descricao = this.GetFromHtml("txtDescricao", doc);
                string modalidade = this.GetFromHtml("cmbModalidade", doc);
                if (!string.IsNullOrEmpty(descricao))
                {
                    // Keeps the raw description for the later product lookup, and the formatted
                    // one for matching against a pupil's contract name.
                    var value = new
                                    {
                                        product = descricao,
                                        descricao = Caldazo.Academy.Lib.DataObjects.Scheme.GetStringDefaultFormat(descricao)
                                    };
                    modalidades.Add(value);
                    x = 0;
                }
                else if (x++ > 50) { break; }
            }

            // Obtém os planos que pertencem a cada aluno
            foreach (Pupil pupil in Pupil.SelectAll())
            {
                if (!this._isRunning)
                {
                    break;
                }
                Person personAssociate = Person.GetFromPupilId(pupil.Id);
                string schemeName = string.Empty;
                decimal value = 0;
                bool planoAtivo = false;
                DateTime dataInicio = DateTime.MinValue;
                DateTime dataFim = DateTime.MinValue;
                string returnStr = this.Post(new Uri(string.Format("https://{0}/EVO_WEB/Clientes/Contratos/Contratos/{1}?Tipo=Cliente", this._evoIP, personAssociate.Code)));
                // Matches only "key":"value" pairs whose value is a quoted string without embedded
                // quotes. Numeric fields are invisible to it, which is why VALOR_VENDA gets its
                // own pattern below. FirstOrDefault takes the first occurrence in the whole
                // response, so when a pupil has several contracts the first one listed supplies
                // each field.
                Regex regex = new Regex("\"(?<key>[^\"]+)\"\\:\"(?<value>[^\"]+)\"");
                List<Match> matchCollection = regex.Matches(returnStr).Cast<Match>().ToList();
                Match resultado = matchCollection.FirstOrDefault((Match item) => { return item.Groups["key"].Value == "DS_CONTRATO"; });
                if (resultado != null)
                {
                    schemeName = resultado.Groups["value"].Value;
                }
                // Number pattern for the sale value: digits and dots, with no sign or exponent.
                regex = new Regex("\"(?<key>VALOR_VENDA)\"\\:(?<value>[0-9\\.]+)");
                resultado = regex.Matches(returnStr).Cast<Match>().ToList().FirstOrDefault((Match item) => { return item.Groups["key"].Value == "VALOR_VENDA"; });
                if (resultado != null)
                {
                    // Turns the JSON decimal point into a comma before converting, so "99.90" is
                    // passed as "99,90".
                    value = DataConvert.ToDecimal(resultado.Groups["value"].Value.Replace(".", ","));
                }
                resultado = matchCollection.FirstOrDefault((Match item) => { return item.Groups["key"].Value == "STATUS"; });
                // Only the exact text "Ativo" marks the plan active. Anything else, or no STATUS,
                // leads to Blocked below.
                if (resultado != null && resultado.Groups["value"].Value == "Ativo")
                {
                    planoAtivo = true;
                }

                // Jurassic evaluates JSON dates of the form "\/Date(ms)\/". Removing backslashes
                // and slashes leaves "Date(ms)", and "new Date(ms)" is run as JavaScript. The
                // DateInstance's Value is the DateTime. A missing field leaves DateTime.MinValue.
                ScriptEngine je = new ScriptEngine();
                resultado = matchCollection.FirstOrDefault((Match item) => { return item.Groups["key"].Value == "INICIO"; });
                if (resultado != null)
                {
                    string stDate = resultado.Groups["value"].Value.Replace("\\", "").Replace("/", "");
                    dataInicio = je.Evaluate<Jurassic.Library.DateInstance>(string.Format("new {0}", stDate)).Value;
                }

                resultado = matchCollection.FirstOrDefault((Match item) => { return item.Groups["key"].Value == "FIM"; });
                if (resultado != null)
                {
                    string stDate = resultado.Groups["value"].Value.Replace("\\", "").Replace("/", "");
                    dataFim = je.Evaluate<Jurassic.Library.DateInstance>(string.Format("new {0}", stDate)).Value;
                }

                // Any existing relation, active or not, makes the pupil count as already imported.
                if (RelPupilScheme.GetByPupil(pupil.Id).Count == 0)
                {
                    this._messageObserver.SendMessage(string.Format("Importanto  o plano de  {0}", personAssociate.Name));
                    Caldazo.Academy.Lib.DataObjects.Scheme scheme = new Caldazo.Academy.Lib.DataObjects.Scheme();
                    scheme.Description = schemeName;
                    // The sale value serves as both gross value and cost, with no discount.
                    scheme.BruteValue = scheme.Cost = value;
                    scheme.Discount = 0;
                    // The month count is guessed from keywords in the contract name; see
                    // GetPeriod.
                    scheme.MonthPeriod = this.GetPeriod(schemeName);
                    scheme.Insert();

                    RelPupilScheme rel = new RelPupilScheme();
                    rel.PupilId = pupil.Id;
                    rel.SchemeId = scheme.Id;
                    rel.InitialDate = dataInicio;
                    // The contract end date becomes the paid-until date.
                    rel.Pay = dataFim;
                    if (planoAtivo)
                    {
                        rel.Status = Constants.Status.Enable;
                    }
                    else
                    {
                        rel.Status = Constants.Status.Blocked;
                    }
                    rel.Insert();
                    // Dynamic access works here because the anonymous objects were created in this
                    // assembly. The catalogue's formatted description is compared with the
                    // contract name exactly as received. A pupil's contract with no catalogue
                    // entry gets a scheme with no item.
                    dynamic modalidade = modalidades.Cast<dynamic>().FirstOrDefault((item) => item.descricao == schemeName);
                    if (modalidade != null)
                    {
                        // The raw catalogue text is formatted again for the product lookup. When
                        // several products match, the first one is used.
                        var products = Caldazo.Academy.Lib.DataObjects.Product.SelectByDescription(DataObjectRow.GetStringDefaultFormat(modalidade.product));
                        if (products.Count > 0)
                        {
                            SchemeItem item = new SchemeItem();
                            item.ProductId = products[0].Id;
                            item.SchemeId = scheme.Id;
                            item.Insert();
                        }
                    }
                }
                else
                {
                    this._messageObserver.SendMessage(string.Format("Ignorando  o plano de  {0}", personAssociate.Name));
                }
            }
        }
        /// <summary>
        /// Estimates a plan's length in months from upper-case keywords: 1 by default, 3 for
        /// trimester words, 6 for semester words, 12 for year words. Checks run in order and a
        /// later match overrides an earlier one, so a name containing both "TRIMESTRAL" and "ANUAL"
        /// gives 12. Each matched word is blanked so that its shorter prefixes checked later cannot
        /// match it again. Matching is case-sensitive.
        /// </summary>
        private int GetPeriod(string description)
        {
            int retorno = 1;
            if (description.IndexOf("TRIMESTRE") >= 0)
            {
                retorno = 3;
                description = description.Replace("TRIMESTRE", " ");
            }
            if (description.IndexOf("TRIMESTRAL") >= 0)
            {
                retorno = 3;
                description = description.Replace("TRIMESTRAL", " ");
            }
            if (description.IndexOf("TRIM") >= 0)
            {
                retorno = 3;
                description = description.Replace("TRIM", " ");
            }
            if (description.IndexOf("SEMESTRE") >= 0)
            {
                retorno = 6;
                description = description.Replace("SEMESTRE", " ");
            }
            if (description.IndexOf("SEMESTRAL") >= 0)
            {
                retorno = 6;
                description = description.Replace("SEMESTRAL", " ");
            }
            // "SEMANA" is blanked before the year checks, whatever the result so far.
            description = description.Replace("SEMANA", " ");
            if (description.IndexOf("SEMEST") >= 0)
            {
                retorno = 6;
                description = description.Replace("SEMEST", " ");
            }
            // The leading space keeps words that merely end in "ANO", such as "PLANO", from
            // counting as yearly. For example, "PLANO SEMESTRAL" gives 6, not 12.
            if (description.IndexOf(" ANO") >= 0)
            {
                retorno = 12;
                description = description.Replace(" ANO", " ");
            }
            if (description.IndexOf("ANUAL") >= 0)
            {
                retorno = 12;
                description = description.Replace("ANUAL", " ");
            }
            return retorno;
        }

        /// <summary>
        /// Creates products in two stages. First, each contract name on the remote contract list
        /// becomes a monthly-service Product, unless one with the same formatted description
        /// exists. Its activity comes from the leading words, its weekly frequency from an "n X"
        /// pattern, and its category from promotional or light keywords. Second, every local class
        /// whose activity has no product gets a product named after the activity. Product values
        /// are always 0 here.
        /// </summary>
        private void ImportProducts()
        {
            //pega catalogo de descrições
            Uri uri = new Uri(string.Format("https://{0}/EVO_WEB/Administrativo/Contratos/Contratos", this._evoIP));
            string respStr = Post(uri);
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(respStr);
            // Procura os botões
            foreach (HtmlNode item in doc.DocumentNode.SelectNodes("//tbody/tr/td/span"))
            {
                if (!this._isRunning)
                    break;
                string description = item.InnerHtml;
                // The activity is resolved from the untouched text, before GetCategory upper-cases
                // it and blanks keywords.
                Activity activity = GetActivity(description);
                // Matches a single digit, optional spaces, then X, with whitespace on both sides.
                // For example, "MUSCULACAO 3X SEMANA" yields 3. "12X" does not match, because the
                // 2 is not preceded by whitespace.
                Regex regex = new Regex(@"(?<frequency>\s[0-9][\s]*X\s)");
                Int32 frequency = 0;
                // The appended space lets a trailing "3X" at the end of the name still match.
                Match resultado = regex.Match(description.ToUpper() + " ");
                if (resultado.Success)
                {
                    string v = resultado.Groups["frequency"].ToString().Replace("X", "").Trim();
                    frequency = Convert.ToInt32(v);
                }
                string categoria = string.Empty;
                // Passed by ref: afterwards description is upper-case and has the category keyword
                // replaced by a space. That altered text becomes the product description.
                Category category = this.GetCategory(ref description);
                if (category != null)
                    categoria = category.Description;

                string productDescription = description;
                productDescription = Caldazo.Academy.Lib.DataObjects.Product.GetStringDefaultFormat(productDescription);
                if (Caldazo.Academy.Lib.DataObjects.Product.SelectByDescription(productDescription).Count == 0)
                {
                    Caldazo.Academy.Lib.DataObjects.Product product = new Caldazo.Academy.Lib.DataObjects.Product();
                    product.ActivityId = activity.Id;
                    if (category != null)
                    {
                        product.CategoryId = category.Id;
                    }
                    else
                    {
                        // -1 is stored as the category id when no keyword matched.
                        product.CategoryId = -1;
                    }
                    product.Description = productDescription.Trim();
                    // 30 is used when no frequency was found in the name.
                    product.Frequency = frequency > 0 ? frequency : 30;
                    product.FrequencyType = Constants.FrequencyType.Weekly;
                    product.ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule;
                    product.ProductType = Constants.ProductType.MonthlyService;
                    product.ProductValue = Convert.ToDecimal(0);
                    product.Insert();
                    this._messageObserver.SendMessage(string.Format("Importanto  o produto {0}", productDescription));
                }
                else
                {
                    this._messageObserver.SendMessage(string.Format("Ignorando o produto {0}", productDescription));
                }
            }
            // segunda etapa

            foreach (PupilClass item in PupilClass.SelectAll(-1))
            {
                // Stage two uses the activity of every class returned by SelectAll(-1), so
                // activities created for classes also get a product.
                List<Product> products = Product.SelectByActivity(item.ActivityId);
                if (products.Count == 0)
                {
                    Caldazo.Academy.Lib.DataObjects.Product product = new Caldazo.Academy.Lib.DataObjects.Product();
                    product.ActivityId = item.ActivityId;
                    Activity activity = new Activity(item.ActivityId);
                    string description = activity.Name;
                    Category category = this.GetCategory(ref description);
                    if (category != null)
                    {
                        product.CategoryId = category.Id;
                    }
                    else
                    {
                        product.CategoryId = -1;
                    }
                    product.Description = description;
                    product.Frequency = 30;
                    product.FrequencyType = Constants.FrequencyType.Weekly;
                    product.ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule;
                    product.ProductType = Constants.ProductType.MonthlyService;
                    product.ProductValue = 0;
                    product.Insert();
                    this._messageObserver.SendMessage(string.Format("Importanto  o produto {0}", description));
                }
            }
        }

        /// <summary>
        /// Finds or creates the category named by a keyword in the text. Side effect: description
        /// is upper-cased, and each keyword found is replaced by a space. Longer keywords are
        /// tested first so "PROMOCIONAL" is removed whole before "PROMOC", "PROMO" and "PROM" are
        /// tried. "LIGHT" is tested last and wins if both kinds appear. The test is IndexOf &gt; 0,
        /// so a keyword at the very start is not counted. For example, "PLANO PROMOCIONAL" gives
        /// the "Promocional" category and leaves "PLANO  ". Returns null when no keyword is found.
        /// </summary>
        private Category GetCategory(ref string description)
        {
            string category = string.Empty;
            description = description.ToUpper();
            if (description.IndexOf("PROMOCIONAL") > 0)
            {
                category = "Promocional";
                description = description.Replace("PROMOCIONAL", " ");
            }
            if (description.IndexOf("PROMOC") > 0)
            {
                category = "Promocional";
                description = description.Replace("PROMOC", " ");
            }
            if (description.IndexOf("PROMO") > 0)
            {
                category = "Promocional";
                description = description.Replace("PROMO", " ");
            }
            if (description.IndexOf("PROM") > 0)
            {
                category = "Promocional";
                description = description.Replace("PROM", " ");
            }
            if (description.IndexOf("LIGHT") > 0)
            {
                category = "Light";
                description = description.Replace("LIGHT", " ");
            }
            Category resultado = null;
            if (category != string.Empty)
            {
                if (Category.SelectByDescription(category).Count > 0)
                {
                    resultado = Category.SelectByDescription(category)[0];
                }
                else
                {
                    resultado = new Caldazo.Academy.Lib.DataObjects.Category() { Description = category };
                    resultado.Insert();
                }
            }
            return resultado;
        }

        /// <summary>
        /// Enrols pupils in classes from a list of rows. Each row's CodTurma selects the local
        /// classes carrying it in IntelliReserved, and CodAluno selects the pupil by code. An
        /// enrolment is made only when SelectByPupilAndClass returns no relation (Id not above 0).
        /// Any exception in a row sends "Erro" and moves on to the next row.
        /// </summary>
        private void ImportRelPupilClassesFromBlue(List<DataRow> blueTurmAluno)
        {

            foreach (DataRow item in blueTurmAluno)
            {
                if (!this._isRunning)
                {
                    break;
                }
                try
                {
                    foreach (PupilClass pupilClass in Caldazo.Academy.Lib.DataObjects.PupilClass.SelectPupilClassByIntelliReserved(DataConvert.ToString(item["CodTurma"], "")))
                    {
                        //Busca Pupilo pelo Id
                        Pupil pupil = Caldazo.Academy.Lib.DataObjects.Pupil.GetByCode(DataConvert.ToInt64(item["CodAluno"], 0));
                        if (Caldazo.Academy.Lib.DataObjects.RelPupilClass.SelectByPupilAndClass(pupil.Id, pupilClass.Id, -1000, null).Id <= 0)
                        {
                            Caldazo.Academy.Lib.Util.PupilUtil.EnrollPupil(pupil.Id, pupilClass.Id, -10);
                            this._messageObserver.SendMessage(string.Format("Importando Matricula Aluno  {0} ", new Person(pupil.PersonId).Name));
                        }
                        else
                        {
                            this._messageObserver.SendMessage(string.Format("Ignorando Matricula Aluno  {0} ", new Person(pupil.PersonId).Name));
                        }
                    }
                }
                catch (Exception)
                {
                    this._messageObserver.SendMessage(string.Format("Erro "));
                }
            }

        }
        /// <summary>
        /// Maps a description to an activity. It tries growing word prefixes and returns the first
        /// one that names an existing activity: "NATACAO ADULTO 2X" tries "NATACAO", then "NATACAO
        /// ADULTO", and so on. If none match, a new activity is inserted, named after the whole
        /// description, except that text starting with horario, horário or plano becomes
        /// "Musculação". On any exception it returns the first existing activity named
        /// "Musculação", and throws if there is none.
        /// </summary>
        private Caldazo.Academy.Lib.DataObjects.Activity GetActivity(string description)
        {
            Caldazo.Academy.Lib.DataObjects.Activity activity;
            try
            {
                activity = null;
                string[] activityDescription = description.Split(' ');
                string nameComplete = string.Empty;
                foreach (string partialName in activityDescription)
                {
                    nameComplete = nameComplete + " " + partialName;
                    nameComplete = nameComplete.Trim();
                    activity = Caldazo.Academy.Lib.DataObjects.Activity.GetByName(nameComplete);
                    if (activity.Id > 0)
                    {
                        return activity;
                    }
                }
                if (description.ToLower().IndexOf("horario") == 0 || description.ToLower().IndexOf("horário") == 0 || description.ToLower().IndexOf("plano") == 0)
                {
                    description = "Musculação";
                }
                activity = new Caldazo.Academy.Lib.DataObjects.Activity();
                activity.Name = DataObject.GetStringDefaultFormat(description);
                activity.Insert();
                return activity;
            }
            catch
            {
            }
            return (Caldazo.Academy.Lib.DataObjects.Activity.SelectAll().Where(item => item.Name == "Musculação").ToList())[0];
        }
        /// <summary>
        /// Derives a class level from the modality row whose CodMod matches. Walking the words of
        /// DescMod, each prefix that names an activity resets the level, and the words after the
        /// last such prefix build up the level text. For "NATACAO INFANTIL B", where only "NATACAO"
        /// is an activity, the level is "INFANTIL B". No trailing words gives "Não Especificado".
        /// The level is fetched or created. Returns null when no row matches.
        /// </summary>
        private Caldazo.Academy.Lib.DataObjects.ClassLevel GetLevel(object modalidadeCodigo, List<DataObjectRow> zimModalidades)
        {
            try
            {

                List<DataObjectRow> rows = zimModalidades.Where(item => item["CodMod"].ToString() == modalidadeCodigo.ToString()).ToList();
                Activity activity = null;
                if (rows.Count > 0)
                {
                    string modalidade = rows[0]["DescMod"].ToString().ToUpper();
                    string[] modalidadeText = modalidade.Split(' ');
                    string nameComplete = string.Empty;
                    string level = string.Empty;
                    bool encontrouNivel = false;

                    foreach (string partialName in modalidadeText)
                    {
                        nameComplete = nameComplete + " " + partialName;
                        nameComplete = nameComplete.Trim();
                        activity = Caldazo.Academy.Lib.DataObjects.Activity.GetByName(nameComplete);
                        if (activity.Id > 0)
                        {
                            encontrouNivel = true;
                            level = string.Empty;
                        }
                        else if (encontrouNivel)
                        {
                            level = level + " " + partialName;
                            level = level.Trim();
                        }
                    }
                    if (level == string.Empty)
                    {
                        level = "Não Especificado";
                    }
                    ClassLevel classLevel = Caldazo.Academy.Lib.DataObjects.ClassLevel.GetByDescription(level);
                    if (classLevel.Id > 0)
                    {
                        return classLevel;
                    }
                    else
                    {
                        classLevel = new Caldazo.Academy.Lib.DataObjects.ClassLevel();
                        classLevel.Description = DataObject.GetStringDefaultFormat(level);
                        classLevel.Insert();
                        return classLevel;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }

        /// <summary>
        /// Creates classes from schedule rows. A row whose CodTurma already appears as
        /// IntelliReserved on any class is skipped. Otherwise, one PupilClass is filled in with
        /// level, room, teacher, capacity and times, and inserted once for each character of Dia.
        /// Each character is one day digit, stored minus 1, so Dia "246" inserts the same settings
        /// with DayOfWeek 1, 3 and 5. A non-digit character makes Convert throw, which is not
        /// caught here.
        /// </summary>
        private void ImportPupilClassesFromBlue(List<DataObjectRow> blueHorarios, List<DataObjectRow> blueModalidades)
        {

            foreach (DataObjectRow item in blueHorarios)
            {
                if (!this._isRunning)
                {
                    break;
                }

                List<PupilClass> pupilClasses = PupilClass.SelectPupilClassByIntelliReserved(DataConvert.ToString(item["CodTurma"], ""));
                if (pupilClasses.Count > 0)
                {
                    this._messageObserver.SendMessage(string.Format("Ignorando Turma  {0} ", item["CodTurma"]));
                    continue;
                }
                this._messageObserver.SendMessage(string.Format("Importando Turma {0} ", item["CodTurma"]));

                PupilClass pupilClass = new Caldazo.Academy.Lib.DataObjects.PupilClass();
                // Called with empty text, so the activity comes from GetActivity's handling of an
                // empty description, not from the row.
                Caldazo.Academy.Lib.DataObjects.Activity activity = GetActivity("");
                Caldazo.Academy.Lib.DataObjects.ClassLevel level = GetLevel(item["CodMod"], blueModalidades);
                Caldazo.Academy.Lib.DataObjects.Room room = GetRoom(item["Local"]);
                Caldazo.Academy.Lib.DataObjects.Employee teacher = this.GetTeacherEmployee(item["Prof1"]);
                pupilClass.ActivityId = activity.Id;
                pupilClass.LevelId = level.Id;
                pupilClass.RoomId = room.Id;
                pupilClass.TeacherId = teacher.Id;
                pupilClass.AdditionalMinutesTolerance = 30;
                pupilClass.AutomaticAbsences = 0;
                // Only these two activity names get automatic absences set to 1.
                if (activity.Name.ToUpper() == "NATAÇÃO" || activity.Name.ToUpper() == "HIDROGINÁSTICA")
                {
                    pupilClass.AutomaticAbsences = 1;
                }
                pupilClass.Commission = 0;
                pupilClass.ExtraClassStatus = 1;
                pupilClass.Occupancy = 0;
                pupilClass.ReplacementVacancies = 3;
                pupilClass.Status = Constants.Status.Enable;
                pupilClass.Vacancies = DataConvert.ToInt32(item["VagasMax"], 0);
                // Only the time of day matters: a start of 08:30 is stored as the minimum date
                // plus 8 h 30 min.
                pupilClass.InitialTimetable = DateTime.MinValue + Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToTimeSpan(item["Inicio"]);
                pupilClass.FinalTimetable = DateTime.MinValue + Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToTimeSpan(item["Termino"]);
                pupilClass.Code = DataConvert.ToString(item["CodTurma"], "");
                pupilClass.IntelliReserved = DataConvert.ToString(item["CodTurma"], "");
                // Overrides the Enable set above. Any activity whose name contains "musc" is
                // created disabled.
                if (activity.Name.ToLower().IndexOf("musc") >= 0)
                {
                    pupilClass.Status = Constants.Status.Disable;
                }
                else
                {
                    pupilClass.Status = Constants.Status.Enable;
                }
                string dias = DataConvert.ToString(item["Dia"], "");
                for (int i = 0; i < dias.Length; i++)
                {
                    char dia = dias[i];
                    pupilClass.DayOfWeek = Convert.ToInt16(dia.ToString()) - 1;
                    pupilClass.Insert();
                }

            }
        }

        /// <summary>
        /// Keeps only the hour and minute of the input, placed on the minimum date with seconds
        /// dropped. For example, 14:45:30 becomes 14:45:00.
        /// </summary>
        private DateTime GetRightDateTime(DateTime dateTime)
        {
            return new DateTime(DateTime.MinValue.Year, DateTime.MinValue.Month, DateTime.MinValue.Day, dateTime.Hour, dateTime.Minute, 0);
        }

        /// <summary>
        /// Resolves a professor code to an employee using the same numeric conversion and offset as
        /// ImportTeachersFromblue. If no employee is found, the first employee returned by
        /// SelectAll is used instead, and an empty list throws.
        /// </summary>
        private Caldazo.Academy.Lib.DataObjects.Employee GetTeacherEmployee(object codProf)
        {
            Caldazo.Academy.Lib.DataObjects.Employee employee = Caldazo.Academy.Lib.DataObjects.Employee.GetByCode(DataConvert.ToInt64(this.ReplaceToNumber(codProf), 0) + this.TEACHER_ADD_CODE);
            if (employee.Id > 0)
            {
                return employee;
            }
            return Caldazo.Academy.Lib.DataObjects.Employee.SelectAll()[0];
        }

        /// <summary>
        /// Fetches a room by description, creating it when missing. An empty or null location is
        /// stored under "Nenhum", so all such classes share one room. The object returned by the
        /// failed lookup is filled in and inserted.
        /// </summary>
        private Caldazo.Academy.Lib.DataObjects.Room GetRoom(object local)
        {
            string description = DataConvert.ToString(local, "");
            if (description == string.Empty)
            {
                description = "Nenhum";

            }
            Room classRoom = Caldazo.Academy.Lib.DataObjects.Room.GetByDescription(description);
            if (classRoom.Id > 0)
            {
                return classRoom;
            }

            classRoom.Description = description;
            classRoom.Insert();

            return classRoom;
        }

        /// <summary>
        /// Registers modalities as activities. An activity with the same name is stamped with the
        /// row's code in IntelliReserved. If any activity now carries that code, including the one
        /// just stamped, the row is reported as ignored. Otherwise a new activity is inserted.
        /// Exceptions in a row are swallowed.
        /// </summary>
        private void ImportActivitiesFromBlue(List<DataObjectRow> blueModalidades)
        {
            foreach (DataObjectRow item in blueModalidades)
            {
                if (!this._isRunning)
                {
                    break;
                }
                try
                {
                    Caldazo.Academy.Lib.DataObjects.Activity activity = Caldazo.Academy.Lib.DataObjects.Activity.GetByName(DataConvert.ToString(item["Descmod"], ""));
                    if (activity.Id > 0)
                    {
                        activity.IntelliReserved = DataConvert.ToString(item["Codmod"], "");
                        activity.Update();
                    }
                    List<Caldazo.Academy.Lib.DataObjects.Activity> activities = Caldazo.Academy.Lib.DataObjects.Activity.SelectPupilClassByIntelliReserved(DataConvert.ToString(item["Codmod"], ""));
                    if (activities.Count > 0)
                    {
                        this._messageObserver.SendMessage(string.Format("Ignorando Atividade {0} ", activities[0].Name));
                        continue;

                    }
                    activity = new Caldazo.Academy.Lib.DataObjects.Activity();
                    activity.Name = DataConvert.ToString(item["Descmod"], "");
                    activity.IntelliReserved = DataConvert.ToString(item["Codmod"], "");
                    activity.Insert();
                    this._messageObserver.SendMessage(string.Format("Importando Atividade {0} ", activity.Name));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Inserts an occupation for each description not yet known. Existing ones are reported as
        /// updated but are not written. Row errors are swallowed, and a full garbage collection is
        /// forced after the loop.
        /// </summary>
        private void ImportOccupationsFromBlue(List<DataObjectRow> blueProfissoes)
        {
            foreach (DataObjectRow item in blueProfissoes)
            {
                if (!this._isRunning)
                {
                    break;
                }
                try
                {
                    Caldazo.Academy.Lib.DataObjects.Occupation occupation = Caldazo.Academy.Lib.DataObjects.Occupation.GetOccupationFromDescription(DataConvert.ToString(item["Profissao"], ""));
                    if (occupation.Id <= 0)
                    {
                        occupation.Description = DataConvert.ToString(item["Profissao"], "");
                        occupation.Insert();
                        this._messageObserver.SendMessage(string.Format("Importando profissão {0} ", occupation.Description));
                    }
                    else
                    {
                        this._messageObserver.SendMessage(string.Format("Atualizando profissão {0} ", occupation.Description));
                    }
                }
                catch
                {
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Imports professors. Each row's code is made numeric by ReplaceToNumber and offset by
        /// TEACHER_ADD_CODE, then the person and employee found under that code are overwritten
        /// with the row's fields. The person is inserted when new, or updated unless _ignore is
        /// set. The employee is always saved with the professor office and zero commission. A row
        /// that throws part-way is skipped silently and may leave only some of its writes done.
        /// </summary>
        private void ImportTeachersFromblue(List<DataObjectRow> blueProfessores)
        {
            // Looked up once for the whole loop and assigned to every professor.
            Int64 professorId = Caldazo.Academy.Lib.DataObjects.Office.GetByName("Professor").Id;
            foreach (DataObjectRow item in blueProfessores)
            {
                if (!this._isRunning)
                {
                    break;
                }
                try
                {
                    Int64 code = -1;
                    code = DataConvert.ToInt64((this.ReplaceToNumber(item["CodProf"])), 0) + this.TEACHER_ADD_CODE;
                    Caldazo.Academy.Lib.DataObjects.Person person = Caldazo.Academy.Lib.DataObjects.Person.SelectByCode(code);
                    Caldazo.Academy.Lib.DataObjects.Employee employee = Caldazo.Academy.Lib.DataObjects.Employee.GetByPersonId(person.Id);
                    person.Code = code;
                    person.Address = DataConvert.ToString(item["EndProf"], "");
                    person.BirthDate = DataConvert.ToDateTime(item["DtNascProf"]);
                    person.Cep = DataConvert.ToString(item["CepProf"], "");
                    person.City = DataConvert.ToString(item["CidadeProf"], "");
                    person.Gender = DataConvert.ToString(item["SexoProf"], "");
                    person.Mail = DataConvert.ToString(item["EmailProf"], "");
                    person.Name = DataConvert.ToString(item["NomeProf"], "");
                    person.Phone = PersonUtil.GetCorrectPhoneNumber(DataConvert.ToString(item["FoneProf"], ""));
                    person.CellPhone = PersonUtil.GetCorrectPhoneNumber(DataConvert.ToString(item["CelularProf"], ""));
                    person.State = DataConvert.ToString(item["UfProf"], "");
                    employee.OfficeId = professorId;
                    employee.PersonId = person.Id;
                    employee.Commission = 0;
                    if (person.Id > 0)
                    {
                        if (this._ignore)
                        {
                            this._messageObserver.SendMessage(string.Format("Ignorando professor {0} {1}", person.Code, person.Name));
                        }
                        else
                        {
                            this._messageObserver.SendMessage(string.Format("Atualizando professor {0} {1}", person.Code, person.Name));
                            person.Update();
                        }
                    }
                    else
                    {
                        this._messageObserver.SendMessage(string.Format("Importando professor {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }
                    // Set again after the person write because a newly inserted person only has
                    // its Id at this point.
                    employee.PersonId = person.Id;
                    if (employee.Id > 0)
                    {
                        employee.Update();
                    }
                    else
                    {
                        employee.Insert();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Turns any value into a digit string. Digits are kept, and every other character is
        /// replaced by its character code written in decimal, so "A12" becomes "6512". A character
        /// code above 255 makes Convert.ToByte throw OverflowException, and a null value throws on
        /// ToString.
        /// </summary>
        private string ReplaceToNumber(object value)
        {
            string allowedChars = "1234567890";
            string resultado = string.Empty;
            char atual;
            string texto = value.ToString();
            for (int x = 0; x < texto.Length; x++)
            {
                atual = texto[x];
                if (allowedChars.IndexOf(atual) >= 0)
                {
                    resultado += atual;
                }
                else
                {
                    resultado += Convert.ToByte(atual).ToString();
                }
            }
            return resultado;
        }
        #region Pupils
        /// <summary>
        /// Imports clients by probing remote ids 1 to 9999, since there is no list to page through.
        /// For each id it searches the client list. Then it loads the detail page, used only to
        /// find a photo link, and the data page, whose inputs fill the person. The remote number
        /// becomes the person code unchanged. A shared counter of consecutive misses (no data, or
        /// an empty name) ends the import on the 51st miss in a row. Each successful client resets
        /// it.
        /// </summary>
        private void ImportPupils()
        {
            long alunosImportados = 0;
            Uri uri = new Uri(string.Format("https://{0}/EVO_WEB/Clientes/Cadastro/ListaClientes", this._evoIP));
            int contErroConsecutivo = 0;
            NameValueCollection postRequest = new NameValueCollection();
            HtmlDocument doc = new HtmlDocument();
            for (int numCliente = 1; numCliente < 10000; numCliente++)
            {
                if (!this._isRunning)
                    return;
                postRequest["txpPesquisa"] = numCliente.ToString();
                postRequest["Todos"] = "true";
                string returnStr = Post(uri, postRequest);
                // A fixed English marker in the list page signals that no client matched this id.
                if (returnStr.IndexOf("No data available in table") >= 0)
                {
                    if (contErroConsecutivo++ >= 50)
                    {
                        return;
                    }
                    else
                    {
                        continue;
                    }
                }
                string detalhes = Post(new Uri(string.Format("https://{0}/EVO_WEB/Clientes/Cadastro/CadastroDetalhes?IdCliente={1}", this._evoIP, numCliente)));
                returnStr = Post(new Uri(string.Format("https://{0}/EVO_WEB/Clientes/Cadastro/Dados?IdCliente={1}", this._evoIP, numCliente)));
                // Pupils keep the raw remote number as their code. This is what later steps send
                // back as the remote client id.
                Int64 code = numCliente;
                Caldazo.Academy.Lib.DataObjects.Person person = Caldazo.Academy.Lib.DataObjects.Person.SelectByCode(code);
                person.Code = code;
                Caldazo.Academy.Lib.DataObjects.Pupil pupil = Caldazo.Academy.Lib.DataObjects.Pupil.GetByPersonId(person.Id);
                // Every imported pupil is set to Normal, including ones that already existed.
                pupil.Status = Constants.PupilStatus.Normal;
                doc.LoadHtml(returnStr);
                person.Name = Caldazo.Academy.Lib.DataObjects.Person.GetStringDefaultFormat(this.GetFromHtml("txtNome", doc));
                if (person.Name == string.Empty)
                {
                    if (contErroConsecutivo++ >= 50)
                    {
                        return;
                    }
                    continue;
                }
                // Reached only with a non-empty name, so a gap of missing ids in between does not
                // add up toward the stop limit.
                contErroConsecutivo = 0;

                person.Address = (this.GetFromHtml("txtEndereco", doc) + " " + this.GetFromHtml("txtNumero", doc) + " " + this.GetFromHtml("txtComplemento", doc)).Trim();
                person.BirthDate = DataConvert.ToDateTime(this.GetFromHtml("dtNascimento", doc));
                person.Cep = this.GetFromHtml("txtCEP", doc);
                string district = this.GetFromHtml("txtBairro", doc);
                Caldazo.Academy.Lib.DataObjects.District districtObj = Caldazo.Academy.Lib.DataObjects.District.GetDistrictFromDescription(district);
                // Unknown non-empty districts are created on the fly. An empty district leaves
                // DistrictId untouched.
                if (districtObj.Id <= 0 && district != string.Empty)
                {
                    districtObj.Description = district;
                    districtObj.Insert();
                }
                if (districtObj.Id > 0)
                {
                    person.DistrictId = districtObj.Id;
                }
                // GetMonth ignores its argument, so every imported person gets the state "PR".
                person.State = this.GetMonth(this.GetFromHtml("cmbEstados", doc));
                person.City = this.GetFromHtml("txtCidade", doc);
                person.Cpf = this.GetFromHtml("txtCPF", doc);
                person.Rg = this.GetFromHtml("txtRG", doc);
                string occupation = this.GetFromHtml("txtProfissao", doc);
                Caldazo.Academy.Lib.DataObjects.Occupation occupationObj = Caldazo.Academy.Lib.DataObjects.Occupation.GetOccupationFromDescription(occupation);
                if (occupationObj.Id <= 0 && occupation != string.Empty)
                {
                    occupationObj.Description = occupation;
                    occupationObj.Insert();
                }
                if (occupationObj.Id > 0)
                {
                    pupil.OccupationId = occupationObj.Id;
                }
                person.Comments = this.GetFromHtml("txtObservacoes", doc);
                person.FatherName = this.GetFromHtml("txtPai", doc);
                person.MotherName = this.GetFromHtml("txtMae", doc);
                person.Gender = this.GetFromHtml("cmbSexo", doc);
                // Both dates are set to DateTime.MinValue instead of being read from the page.
                person.InitialDate = person.LastUpdateDate = DateTime.MinValue;
                person.MaritalStatus = this.GetFromHtml("cmbEstadosCivil", doc);

                HtmlNodeCollection returnHtml = new HtmlNodeCollection(null);

                // Scans every table row on the data page. The first span in a cell names the field
                // and the second cell holds its value. Only Telefone, Celular and E-mail are used.
                // A row without a span leaves campo null, and the exception is not caught here.
                returnHtml = doc.DocumentNode.SelectNodes(string.Format("//tbody/tr"));
                if (returnHtml != null)
                {
                    foreach (HtmlNode item in returnHtml)
                    {
                        HtmlNodeCollection campo = item.SelectNodes(string.Format("td/span"));
                        HtmlNodeCollection valor = item.SelectNodes(string.Format("td"));
                        if (campo[0].InnerHtml == "Telefone")
                        {
                            person.Phone = PersonUtil.GetCorrectPhoneNumber(valor[1].InnerHtml);
                        }
                        else
                        if (campo[0].InnerHtml == "Celular")
                        {
                            person.CellPhone = PersonUtil.GetCorrectPhoneNumber(valor[1].InnerHtml);
                        }
                        else
                        if (campo[0].InnerHtml == "E-mail")
                        {
                            person.Mail = valor[1].InnerHtml;
                        }
                    }
                }
                // The format string has no placeholder, so the host is not inserted. The pattern
                // matches a plain-http photo link on any host whose path is Fotos, a number,
                // Alunos, then a number with the .jpeg extension.
                Regex regex = new Regex(string.Format(@"http\:\/\/[^\/]+?\/Fotos\/([0-9]+)\/Alunos\/([0-9]+)\.jpeg", this._evoIP));
                Match resultado = regex.Match(detalhes);
                Image img = null;
                if (resultado.Success)
                {
                    // A failed download or an unreadable image is swallowed and leaves img null.
                    try
                    {
                        Uri fotoUrl = new Uri(resultado.ToString());
                        string cookie = string.Empty;
                        var client = new WebClient();
                        var dataStream = new MemoryStream(client.DownloadData(fotoUrl));
                        img = Image.FromStream(dataStream);
                    }
                    catch
                    {

                    }
                }

                if (person.Id > 0)
                {
                    if (this._ignore)
                    {
                        this._messageObserver.SendMessage(string.Format("{0:d4} Ignorando aluno {1} {2}", alunosImportados++, person.Code, person.Name));
                    }
                    else
                    {
                        this._messageObserver.SendMessage(string.Format("{0:d4} Atualizando aluno {1} {2}", alunosImportados++, person.Code, person.Name));
                        person.Update();
                    }
                }
                else
                {
                    this._messageObserver.SendMessage(string.Format("{0:d4} Importando aluno {1} {2}", alunosImportados++, person.Code, person.Name));
                    person.Insert();
                }
                // Called even when img is null and when _ignore skipped the person update.
                Caldazo.Academy.Lib.DataObjects.PersonPicture.SetPicture(person.Id, img);
                // Linked only after the person write, so a new person's Id is the one stored on
                // the pupil.
                pupil.PersonId = person.Id;
                if (pupil.Id > 0)
                {
                    pupil.Update();
                }
                else
                {
                    pupil.Insert();
                }
            }
        }
        #endregion Pupils
        #region Employees

        /// <summary>
        /// Same probing scheme as ImportPupils, but over the collaborator list. Codes are offset by
        /// EMPLOYEE_ADD_CODE and the fields come from the collaborator detail page. The
        /// consecutive-miss counter ends the loop on the 51st miss. Each employee is set to enabled
        /// and given the first office returned. The photo link is found by searching the
        /// collaborator list by the person's name.
        /// </summary>
        private void ImportEmployees()
        {
            long Imported = 0;
            Uri uri = new Uri(string.Format("https://{0}/EVO_WEB/Administrativo/Colaboradores/Colaboradores", this._evoIP));
            int contErroConsecutivo = 0;
            NameValueCollection postRequest = new NameValueCollection();
            HtmlDocument doc = new HtmlDocument();
            for (int numCliente = 1; numCliente < 10000; numCliente++)
            {
                if (!this._isRunning)
                    return;
                postRequest["txpPesquisa"] = numCliente.ToString();
                postRequest["Todos"] = "true";
                string returnStr = Post(uri, postRequest);
                if (returnStr.IndexOf("No data available in table") >= 0)
                {
                    if (contErroConsecutivo++ >= 50)
                    {
                        return;
                    }
                    else
                    {
                        continue;
                    }
                }
                string detalhes = Post(new Uri(string.Format("https://{0}/EVO_WEB/Administrativo/Colaboradores/ColaboradoresDetalhes?IdFuncionario={1}", this._evoIP, numCliente)));
                Int64 code = numCliente;
                // The offset code is used both for the lookup and as the stored code, so repeated
                // runs find the same person again.
                Caldazo.Academy.Lib.DataObjects.Person person = Caldazo.Academy.Lib.DataObjects.Person.SelectByCode(code + this.EMPLOYEE_ADD_CODE);
                person.Code = code + this.EMPLOYEE_ADD_CODE;
                Caldazo.Academy.Lib.DataObjects.Employee employee = Caldazo.Academy.Lib.DataObjects.Employee.GetByPersonId(person.Id);
                employee.Status = Constants.Status.Enable;
                doc.LoadHtml(detalhes);
                person.Name = Caldazo.Academy.Lib.DataObjects.Person.GetStringDefaultFormat(this.GetFromHtml("txtNome", doc));
                if (person.Name == string.Empty)
                {
                    if (contErroConsecutivo++ >= 50)
                    {
                        return;
                    }
                    continue;
                }
                contErroConsecutivo = 0;

                person.Address = (this.GetFromHtml("txtEndereco", doc) + " " + this.GetFromHtml("txtNumero", doc) + " " + this.GetFromHtml("txtComplemento", doc)).Trim();
                person.BirthDate = DataConvert.ToDateTime(this.GetFromHtml("dtNascimento", doc));
                person.Cep = this.GetFromHtml("txtCEP", doc);
                string district = this.GetFromHtml("txtBairro", doc);
                Caldazo.Academy.Lib.DataObjects.District districtObj = Caldazo.Academy.Lib.DataObjects.District.GetDistrictFromDescription(district);
                if (districtObj.Id <= 0 && district != string.Empty)
                {
                    districtObj.Description = district;
                    districtObj.Insert();
                }
                if (districtObj.Id > 0)
                {
                    person.DistrictId = districtObj.Id;
                }
                person.State = this.GetMonth(this.GetFromHtml("cmbEstados", doc));
                person.City = this.GetFromHtml("txtCidade", doc);
                person.Cpf = this.GetFromHtml("txtCPF", doc);
                person.Rg = this.GetFromHtml("txtRG", doc);
                person.Comments = this.GetFromHtml("txtObservacoes", doc);
                person.Gender = this.GetFromHtml("cmbSexo", doc);
                person.InitialDate = person.LastUpdateDate = DateTime.MinValue;
                person.MaritalStatus = this.GetFromHtml("cmbEstadosCivil", doc);

                person.CellPhone = PersonUtil.GetCorrectPhoneNumber(this.GetFromHtml("txtCelular", doc));
                person.Phone = PersonUtil.GetCorrectPhoneNumber(this.GetFromHtml("txtTelefone", doc));
                person.Mail = this.GetFromHtml("txtEmailProfessional", doc);
                // The first office returned by SelectAll, whatever the collaborator's actual role.
                // An empty list throws.
                employee.OfficeId = Caldazo.Academy.Lib.DataObjects.Office.SelectAll()[0].Id;
                // A new collection for the name search. The loop's next iteration sets both keys
                // again on this object before posting.
                postRequest = new NameValueCollection();
                postRequest["txpPesquisa"] = person.Name;
                postRequest["Todos"] = "true";
                returnStr = Post(new Uri(string.Format("https://{0}/EVO_WEB/Administrativo/Colaboradores/Colaboradores", this._evoIP)), postRequest);

                // As in ImportPupils the host is not inserted. The pattern matches a plain-http
                // Funcionarios photo link on any host.
                Regex regex = new Regex(string.Format(@"http\:\/\/[^\/]+?\/Fotos\/([0-9]+)\/Funcionarios\/([0-9]+)\.jpeg", this._evoIP));
                Match resultado = regex.Match(returnStr);
                Image img = null;
                if (resultado.Success)
                {
                    try
                    {
                        Uri fotoUrl = new Uri(resultado.ToString());
                        string cookie = string.Empty;
                        var client = new WebClient();
                        var dataStream = new MemoryStream(client.DownloadData(fotoUrl));
                        img = Image.FromStream(dataStream);
                    }
                    catch
                    {

                    }
                }
                if (person.Id > 0)
                {
                    if (this._ignore)
                    {
                        this._messageObserver.SendMessage(string.Format("{0:d4} Ignorando Funconario {1} {2}", Imported++, person.Code, person.Name));
                    }
                    else
                    {
                        this._messageObserver.SendMessage(string.Format("{0:d4} Atualizando Funcionario {1} {2}", Imported++, person.Code, person.Name));
                        person.Update();
                    }
                }
                else
                {
                    this._messageObserver.SendMessage(string.Format("{0:d4} Importando Funcionario {1} {2}", Imported++, person.Code, person.Name));
                    person.Insert();
                }
                Caldazo.Academy.Lib.DataObjects.PersonPicture.SetPicture(person.Id, img);
                employee.PersonId = person.Id;
                if (employee.Id > 0)
                {
                    employee.Update();
                }
                else
                {
                    employee.Insert();
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns "PR" for any input. Callers use it to fill the state field.
        /// </summary>
        private string GetMonth(string codigo)
        {
            return "PR";
        }

        /// <summary>
        /// Reads a form value by element id. An input with that id wins, returning its value
        /// attribute, or empty text when the attribute is absent. Next comes the value of the
        /// option marked selected="selected" inside a select with that id. Anything else gives
        /// empty text. With duplicate ids the first node in document order is used. SelectNodes
        /// returns null when nothing matches, which is what the null checks rely on.
        /// </summary>
        private string GetFromHtml(string strId, HtmlDocument doc)
        {
            HtmlNodeCollection returnHtml = new HtmlNodeCollection(null);

            returnHtml = doc.DocumentNode.SelectNodes(string.Format("//input[@id='{0}']", strId));
            if (returnHtml != null)
            {
                if (returnHtml[0].Attributes["value"] == null)
                    return string.Empty;
                return returnHtml[0].Attributes["value"].Value;
            }

            returnHtml = doc.DocumentNode.SelectNodes(string.Format("//select[@id='{0}']/option[@selected='selected']", strId));
            if (returnHtml != null)
            {
                // Unlike the input branch, a selected option without a value attribute throws
                // here.
                return returnHtml[0].Attributes["value"].Value;
            }
            return string.Empty;
        }

        #endregion Private Methods

        /// <summary>
        /// Only clears the flags. Import loops see this before their next item, so the request in
        /// progress finishes first. The observer check allows calling Stop before any run.
        /// </summary>
        public void Stop()
        {
            this._isRunning = false;
            if (this._messageObserver != null)
            {
                this._messageObserver.IsRunning = false;
            }

        }

        public Form ConfigForm
        {
            get
            {
                return this._config;
            }
        }

        /// <summary>
        /// Returns a new bitmap stretched to exactly the given size, ignoring aspect ratio. The
        /// caller owns and disposes both images.
        /// </summary>
        public static Image resizeImage(Image imgToResize, Size size)
        {
            return (Image)(new Bitmap(imgToResize, size));
        }
        #region ExcecicioTreinos

        /// <summary>
        /// Each span in the remote group table becomes a muscle group, unless one with the same
        /// formatted name exists. If the page has no such spans, SelectNodes returns null and the
        /// foreach throws.
        /// </summary>
        private void ImportGroupMuscle()
        {
            string resultado = Post(new Uri(string.Format("https://{0}/EVO_WEB/Treinos/GruposExercicios/GruposExercicios", this._evoIP)));
            HtmlAgilityPack.HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(resultado);
            // Procura os botões
            foreach (HtmlAgilityPack.HtmlNode item in doc.DocumentNode.SelectNodes("//tbody/tr/td/span"))
            {
                if (!this._isRunning)
                {
                    break;
                }
                string descricao = Caldazo.Academy.Lib.DataObjects.GroupMuscle.GetStringDefaultFormat(item.InnerHtml);
                if (Caldazo.Academy.Lib.DataObjects.GroupMuscle.SelectByName(descricao).Count == 0)
                {
                    GroupMuscle grupoMuscular = new GroupMuscle();
                    grupoMuscular.Name = descricao;
                    grupoMuscular.Insert();
                    this._messageObserver.SendMessage("Importando Grupo Muscular :" + descricao);
                }
                else
                {
                    this._messageObserver.SendMessage("Ignorando Grupo Muscular :" + descricao);

                }
            }

        }
        /// <summary>
        /// Imports exercises. It first maps each remote group id to its formatted name from the
        /// groups page, then walks the exercise table. For each exercise it fetches the detail page
        /// to learn its group id, and resolves the local group by name. Both lookups throw if the
        /// group id is unknown or the group was not imported, which is why groups are imported
        /// first. An exercise is inserted only when no exercise of that name exists.
        /// </summary>
        private void ImportExercises()
        {
            string resultado = Post(new Uri(string.Format("https://{0}/EVO_WEB/Treinos/GruposExercicios/GruposExercicios", this._evoIP)));
            HtmlAgilityPack.HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(resultado);
            // Procura os botões
            Dictionary<string, string> grupos = new Dictionary<string, string>();

            foreach (HtmlAgilityPack.HtmlNode item in doc.DocumentNode.SelectNodes("//tbody/tr/td/span"))
            {
                if (!this._isRunning)
                {
                    break;
                }
                string nome = Caldazo.Academy.Lib.DataObjects.GroupMuscle.GetStringDefaultFormat(item.InnerHtml);
                string id = item.Attributes["id"].Value;
                grupos[id] = nome;
            }
            resultado = Post(new Uri(string.Format("https://{0}/EVO_WEB/Treinos/Exercicios/Exercicios", this._evoIP)));
            doc.LoadHtml(resultado);
            foreach (HtmlAgilityPack.HtmlNode item in doc.DocumentNode.SelectNodes("//tbody/tr/td/span"))
            {
                if (!this._isRunning)
                {
                    break;
                }
                string nome = Caldazo.Academy.Lib.DataObjects.GroupMuscle.GetStringDefaultFormat(item.InnerHtml);
                string id = item.Attributes["id"].Value;
                string detalhes = Post(new Uri(string.Format("https://{0}/EVO_WEB/Treinos/Exercicios/ExerciciosDetalhes?ID_EXERCICIO={1}", this._evoIP, id)));
                HtmlAgilityPack.HtmlDocument detalhesDoc = new HtmlDocument();
                detalhesDoc.LoadHtml(detalhes);

                // The group id comes from an input or the selected option with this id, via
                // GetFromHtml.
                string grupoId = this.GetFromHtml("ID_GRUPO_EXERCICIO", detalhesDoc);
                Int64 grupoMuscularId = Caldazo.Academy.Lib.DataObjects.GroupMuscle.SelectByName(grupos[grupoId])[0].Id;
                if (Caldazo.Academy.Lib.DataObjects.Exercise.SelectByName(nome).Count == 0)
                {
                    Caldazo.Academy.Lib.DataObjects.Exercise ex = new Caldazo.Academy.Lib.DataObjects.Exercise();
                    ex.Name = nome;
                    ex.GroupMuscleID = grupoMuscularId;
                    ex.Status = (Int64)Constants.Status.Enable;
                    ex.Insert();
                    this._messageObserver.SendMessage("Importando Exercicio :" + nome);
                }
                else
                {
                    this._messageObserver.SendMessage("Ignorando Exercicio :" + nome);

                }
            }
        }
        /// <summary>
        /// Adds every row's "descricao" as an exercise under the "Aeróbicos" group, creating that
        /// group the first time it is needed. Names that already exist are reported and skipped.
        /// </summary>
        private void ImportExercisesLocais(List<DataObjectRow> locaisRows, List<DataObjectRow> gruposMuscularesRows, List<DataObjectRow> relExeciciosGruposMuscularesRows)
        {
            foreach (DataObjectRow item in locaisRows)
            {

                if (!this._isRunning)
                {
                    break;
                }
                string descricao = Caldazo.Academy.Lib.DataObjects.GroupMuscle.GetStringDefaultFormat((item["descricao"]).ToString());
                if (Caldazo.Academy.Lib.DataObjects.Exercise.SelectByName(descricao).Count == 0)
                {
                    List<Caldazo.Academy.Lib.DataObjects.GroupMuscle> grupo = Caldazo.Academy.Lib.DataObjects.GroupMuscle.SelectByName("Aeróbicos");

                    Caldazo.Academy.Lib.DataObjects.GroupMuscle grupoMuscular = null;

                    if (grupo.Count == 0)
                    {
                        grupoMuscular = new Caldazo.Academy.Lib.DataObjects.GroupMuscle();
                        grupoMuscular.Name = "Aeróbicos";
                        grupoMuscular.Insert();
                    }
                    else
                    {
                        grupoMuscular = grupo[0];
                    }
                    Caldazo.Academy.Lib.DataObjects.Exercise ex = new Caldazo.Academy.Lib.DataObjects.Exercise();
                    ex.GroupMuscleID = grupoMuscular.Id;
                    ex.Name = descricao;
                    ex.Insert();
                    this._messageObserver.SendMessage("Importando Exercicio :" + descricao);
                }
                else
                {
                    this._messageObserver.SendMessage("Ignorando Exercicio :" + descricao);

                }
            }

        }



        /// <summary>
        /// Finds the row whose "codigo" equals the id, formats its "grupo" text, and returns the
        /// group with that name, inserting it if missing. No matching row makes rows[0] throw.
        /// </summary>
        private Caldazo.Academy.Lib.DataObjects.GroupMuscle GetGroupMuscle(string grupoMuscularId, List<DataObjectRow> gruposMuscularesRows)
        {
            List<DataObjectRow> rows = gruposMuscularesRows.Where(x => x["codigo"].ToString() == grupoMuscularId.ToString()).ToList();
            string descricao = Caldazo.Academy.Lib.DataObjects.GroupMuscle.GetStringDefaultFormat((rows[0]["grupo"]).ToString());
            if (Caldazo.Academy.Lib.DataObjects.GroupMuscle.SelectByName(descricao).Count == 0)
            {
                Caldazo.Academy.Lib.DataObjects.GroupMuscle gp = new Caldazo.Academy.Lib.DataObjects.GroupMuscle();
                gp.Name = descricao;
                gp.Insert();

                return gp;
            }
            else
            {
                return Caldazo.Academy.Lib.DataObjects.GroupMuscle.SelectByName(descricao)[0];
            }
        }
        /// <summary>
        /// Imports one training record (a Fiche) per pupil. The first ID_TREINO number in the
        /// client's training page identifies it. The details posted back fill dates, session count
        /// and name. A pupil that already has any fiche is skipped. For a new fiche, the
        /// prescription is fetched as JSON. Each option of the series dropdown becomes a Training,
        /// and each item of that series whose exercise name exists locally becomes a
        /// RelExerciseTraining. Items with unknown exercises are dropped silently.
        /// </summary>
        private void ImportFiches()
        {
            HtmlAgilityPack.HtmlDocument doc = new HtmlDocument();

            foreach (Pupil pupil in Pupil.SelectAll())
            {
                if (!this._isRunning)
                    break;
                Person person = Person.GetFromPupilId(pupil.Id);
                string returnStr = this.Post(new Uri(string.Format("https://{0}/EVO_WEB/Treinos/Treinos/TreinoDetalhe?IdCliente={1}", this._evoIP, person.Code)));
                // Takes the first match only, so when several ID_TREINO values appear, the first
                // in the text is used.
                var regex = new Regex(@"""ID_TREINO"":(?<numero>[0-9]+),");
                var match = regex.Match(returnStr);
                if (match.Success)
                {
                    Int64 treinoId = DataConvert.ToInt64(match.Groups["numero"].Value, 0);
                    NameValueCollection args = new NameValueCollection();
                    args["ID_TREINO"] = treinoId.ToString();
                    args["ID_CLIENTE"] = person.Code.ToString();
                    args["ID_FUNCIONARIO_TREINO"] = "0";
                    returnStr = this.Post(new Uri(string.Format("https://{0}/EVO_WEB/Treinos/Treinos/TreinoIdDetalhe", this._evoIP, person.Code)), args);
                    Fiche fiche = new Fiche() { PupilId = pupil.Id };
                    doc.LoadHtml(returnStr);
                    fiche.InitialDate = DataConvert.ToDateTime(this.GetFromHtml("DT_PRESCRICAO", doc));
                    fiche.ExpirationDate = DataConvert.ToDateTime(this.GetFromHtml("txtDtValidade", doc));
                    fiche.SessionCount = DataConvert.ToInt32(this.GetFromHtml("txtQtdeSessoes", doc), 0);
                    fiche.Name = DataConvert.ToString(this.GetFromHtml("txtNomeTreino", doc), "");
                    if(Fiche.SelectByPupil(pupil.Id).Count==0)
                    {
                        fiche.Insert();
                        this._messageObserver.SendMessage("Importando TReino de  :" + person.Name);
                        // The prescription call expects a JSON body of the form {"id": n},
                        // serialized here with Newtonsoft.
                        var value = new { id = treinoId };
                        var t = new JsonSerializer();
                        var sw = new StringBuilder();
                        var writer = new StringWriter(sw);
                        t.Serialize(writer, value);
                        string json = sw.ToString();
                        Uri u = new Uri(string.Format("https://{0}/EVO_WEB/Treinos/Treinos/TreinosPrescricao", this._evoIP));
                        returnStr = webMethods.JsonCall(u, json);
                        // Changes a static, process-wide HtmlAgilityPack setting before parsing,
                        // so that option elements keep their text as children. Only then does
                        // InnerHtml below return each series label. It also applies to every
                        // document parsed afterwards, including later GetFromHtml calls.
                        HtmlAgilityPack.HtmlNode.ElementsFlags.Remove("option");
                        doc.LoadHtml(returnStr);
                        HtmlNodeCollection returnHtml = new HtmlNodeCollection(null);
                        returnHtml = doc.DocumentNode.SelectNodes("//select[@id='cmbSeries']/option");
                        if (returnHtml != null)
                        {
                            foreach (HtmlNode item in returnHtml)
                            {
                                string id = item.Attributes["value"].Value;
                                string itemDescr = item.InnerHtml;
                                // The fiche's Id as it stands after its insert above is what links
                                // each training to it.
                                Training training = new Training() { Name=itemDescr,FicheId=fiche.Id,TrainingType= Constants.TraningType.Training};
                                training.Insert();
                                args = new NameValueCollection();
                                args["ID_SERIE"] = id;

                                u = new Uri(string.Format("https://{0}/EVO_WEB/Treinos/Treinos/ListarSerieItens", this._evoIP));
                                returnStr = this.Post(u, args);
                                JavaScriptSerializer serializer = new JavaScriptSerializer();
                                dynamic result = serializer.Deserialize<dynamic>(returnStr);
                                foreach (dynamic resultado in result["Data"])
                                {
                                    var exercises = Caldazo.Academy.Lib.DataObjects.Exercise.SelectByName(DataObjectRow.GetStringDefaultFormat(resultado["EXERCICIO"].ToString()));
                                    if(exercises.Count>0)
                                    {
                                        // Repetitions are stored as "sets x reps", for example "3
                                        // x 12".
                                        var repeat = DataConvert.ToString(resultado["VEZES"]) + " x " + DataConvert.ToString(resultado["REPETICAO"]);
                                        var observacao = (DataConvert.ToString(resultado["POSICAO"]) + " " + DataConvert.ToString(resultado["OBSERVACAO"])).Trim();
                                        var repeatBroken = Caldazo.Academy.Lib.Util.StringUtil.BreakString(repeat, 20, true, false);
                                        // When BreakString with a limit of 20 returns different
                                        // text, the full text is appended to the observation with
                                        // no separator, and the returned text is stored as the
                                        // repetition.
                                        if (repeatBroken != repeat)
                                        {
                                            observacao += repeat;
                                            repeat = repeatBroken;
                                        }
                                        var load = Caldazo.Academy.Lib.Util.StringUtil.BreakString(DataConvert.ToString(resultado["CARGA"]), 20, true, false);
                                        // The observation, now possibly carrying the appended
                                        // repetition, goes through BreakString with a limit of 50.
                                        // The load uses a limit of 20.
                                        observacao = Caldazo.Academy.Lib.Util.StringUtil.BreakString(observacao, 50, true, false);
                                        RelExerciseTraining relExerciseTraining = new Caldazo.Academy.Lib.DataObjects.RelExerciseTraining();
                                        relExerciseTraining.TrainingId = training.Id;
                                        relExerciseTraining.ExerciseId = exercises[0].Id;
                                        relExerciseTraining.ExerciseLoad = load;
                                        relExerciseTraining.ExerciseOrder = DataConvert.ToInt32(resultado["ORDEM"]);
                                        relExerciseTraining.ExerciseRepeat = repeat;
                                        relExerciseTraining.Observations = observacao;
                                        relExerciseTraining.EquipmentId = 0;
                                        relExerciseTraining.Insert();

                                    }
                                }
                            }
                        }
                    } else
                    {
                        this._messageObserver.SendMessage("Ignorando Treino de  :" + person.Name);

                    }
                }
                else
                {
                    this._messageObserver.SendMessage("Sem Treino de  :" + person.Name);

                }
            }
        }
        /// <summary>
        /// Maps "1" to "6" to the letters "A" to "F". Any other text, including "7" or an empty
        /// string, gives "X".
        /// </summary>
        private string TrainningNumberToChar(string number)
        {
            switch (number)
            {
                case "1":
                    return "A";
                case "2":
                    return "B";
                case "3":
                    return "C";
                case "4":
                    return "D";
                case "5":
                    return "E";
                case "6":
                    return "F";
                default:
                    return "X";
            }
        }

        #endregion
    }
}
