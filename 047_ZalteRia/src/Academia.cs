/*
 * Copies records from a source SQL Server database into the academy database: pupils, products and
 * services, payments, and payment-based plans, each step switched on or off by the options in
 * _config. Sincronize reads every source table into memory first, then points AllThingsManager at
 * the target database, and runs the enabled steps in a fixed order. That order matters because
 * later steps find earlier records again. ImportIncomes finds persons by the source id that
 * ImportPupil stores in IntelliReserved, and products by the "P"/"S" prefixes that ImportProducts
 * writes. MakePlans reads the deals ImportIncomes inserted. Every loop checks _isRunning, so Stop
 * ends a run after the current row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using TeldaRex;
using System.IO;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib;
using TalnoZa.Patterns;
using System.Windows.Forms;
using System.Security.Cryptography;
using Caldazo.Academy.Lib.RegistryData;
using IntelliForms.Dialogs;
using System.Drawing;
using ControlsLib.ImageUtil;
using ControlsLib.ZipCode;
using System.Data;
using System.Text.RegularExpressions;
using Caldazo.Lib.Dialogs;

namespace ZalteRia {
    /// <summary>
    /// A single shared importer, reached through the SingletonPattern base. The run state and
    /// observer kept in its fields are shared by every caller, so only one synchronisation can run
    /// at a time.
    /// </summary>
    public class Academia : SingletonPattern<Academia>, IImporterInterface {

        /// <summary>
        /// Offsets added to source codes so each kind of person lands in its own code range.
        /// PUPIL_ADD_CODE is never assigned, so it stays 0 and pupil codes go across unchanged.
        /// EMPLOYEE_ADD_CODE is 300000 and VISITOR_ADD_CODE 400000, so employee 15 and visitor 15
        /// map to codes 300015 and 400015.
        /// </summary>
        private long
            TEACHER_ADD_CODE = 200000,
            PUPIL_ADD_CODE,
            EMPLOYEE_ADD_CODE = 300000,
            VISITOR_ADD_CODE = 400000;

        /// <summary>
        /// When true, each imported class is split into one row per day of the week, and the day's
        /// suffix from GetPosfixPupilClassIntelliReserved is appended to its IntelliReserved.
        /// ImportPupilClass and ImportRelPupilClass both read this flag, so both must see the same
        /// value or enrolments will not find their classes.
        /// </summary>
        private Boolean _breakPupilClassesByDaysOfWeek = true;

        /// <summary>
        /// Holds the source connection settings, the step flags (Pupils, Products, Payments,
        /// MakePlans) and PicturePath, all read by Sincronize and ImportPupil. It is stored under
        /// the key "ac_academia".
        /// </summary>
        private ConfigForm _config = new ConfigForm("ac_academia");

        /// <summary>
        /// Set at the start of each Sincronize call and used by every import method to report
        /// progress. Stop only touches it when it is not null, because Stop can be called before
        /// any run.
        /// </summary>
        private IMessageObserver _messageObserver = null;
        /// <summary>
        /// The run flag shared by Sincronize, Stop and every import loop. It is cleared when a run
        /// ends or when Stop is called.
        /// </summary>
        private Boolean _isRunning = false;

        /// <summary>
        /// Raised with this object as sender and null event args at the end of every run that
        /// passes the re-entrance guard, including runs that ended in an exception. It is not
        /// raised when Sincronize returns early because a run is already in progress.
        /// </summary>
        public EventHandler OnFinish;

        /// <summary>
        /// Exposes the settings form so a host can show it before calling Sincronize.
        /// </summary>
        public Form ConfigForm {
            get { return _config; }
        }

        /// <summary>
        /// Runs one full synchronisation and reports progress through messageObserver. Any
        /// exception from connecting, reading or importing is shown in a message box rather than
        /// thrown to the caller. Work already committed by earlier steps stays in the target
        /// database.
        /// </summary>
        public void Sincronize(IMessageObserver messageObserver) {

            
            // A second call made while a run is active returns at once. That call does not replace
            // the observer and does not raise OnFinish.
            if (_isRunning)
                return;

            _isRunning = true;
            _messageObserver = messageObserver;
            // Tells the observer the run has started. Stop later sets this back to false.
            messageObserver.IsRunning = _isRunning;

            var password = _config.Password;
            var dataSource = _config.Server;
            var userId = _config.User;
            var catalog = _config.DatabaseName;

            // Everything from here is done first against the source database (the reads) and then
            // against the target database (the imports). A failure at any point jumps to the catch
            // below.
            try {
                // Drops cached connections so the factory installed next is built from the current
                // settings.
                IntelliConnection.ClearAllConnection();
                // The placeholders are numbered out of order on purpose: {0} is the password, {1}
                // the server, {2} the user and {3} the catalog. They match the order of the
                // arguments, not the order in the string.
                var connectionString = string.Format("Provider=sqloledb.1;Data Source={1};Initial Catalog={3};User Id={2};Password={0};", password, dataSource, userId, catalog);

                // With Windows logon the connection string is rebuilt with integrated security,
                // and the user and password are left out.
                if (_config.WindowsLogon)
                    connectionString = string.Format("Provider=SQLOLEDB.1;Data Source={0};Initial Catalog={1};Integrated Security=SSPI;", dataSource, catalog);

                FactoryManager.Instance.InstallFactory(connectionString);

                _messageObserver.SendMessage("Carregando alunos");

                // All source rows are loaded before the connection is switched to the target
                // database. They are then passed as in-memory lists to the import steps. pupilRows
                // is also used again by MakePlans.
                List<DataObjectRow>
                    pupilRows = DataObjectRow.Select(String.Format(@"select *  FROM funcionario"));

                _messageObserver.SendMessage("Carregando produtos");

                List<DataObjectRow> 
                    produtosRows = DataObjectRow.Select(@"select *  FROM produto");

                _messageObserver.SendMessage("Carregando servicos");

                List<DataObjectRow>
                    servicosRows = DataObjectRow.Select(@"select *  FROM tipo_pagto");

                _messageObserver.SendMessage("Carregando Pagamentos");

                // Each payment row gets its service description under the alias servico_descricao
                // through the join on tipo_pagto. ImportIncomes puts this text into the deal
                // description.
                List<DataObjectRow>
                    movimentoRows = DataObjectRow.Select(@"select m.*,tp.descricao as servico_descricao  FROM mensalidade m 
                             inner join tipo_pagto tp on m.tipo_pagto=tp.id 
                             ");

                // The target location comes from the application registry.
                AllThingsManager.Instance.DatabaseHost = AppRegistry.Instance.DatabaseServerAddress;
                AllThingsManager.Instance.DatabasePath = AppRegistry.Instance.DatabaseLocation;

                // An empty registry path falls back to localhost and a fixed install folder, so a
                // fresh machine still gets a target.
                if (AllThingsManager.Instance.DatabasePath == string.Empty) {
                    AllThingsManager.Instance.DatabaseHost = "localhost";
                    AllThingsManager.Instance.DatabasePath = @"C:\Program Files\Caldazo\IntelliBody\";
                }

                // The source connections are dropped before the target database is set up, so the
                // import steps write to the target.
                IntelliConnection.ClearAllConnection();
                AllThingsManager.Instance.InitializeRemoteDatabase();

                // Each step runs only if its option is enabled and Stop has not been called. A
                // stop during one step therefore also skips every later step.
                if (_isRunning && _config.Pupils) {
                    _messageObserver.SendMessage("Iniciando importação de alunos");
                    ImportPupil(pupilRows);
                }

                if (_isRunning && _config.Products) {
                    _messageObserver.SendMessage("Iniciando importação de Produtos E Serviços");
                    ImportProducts(produtosRows, servicosRows);
                }

                if (_isRunning && _config.Payments) {
                    _messageObserver.SendMessage("Iniciando importação de movimentos financeiros");
                    ImportIncomes(movimentoRows);
                }

                // Plans are built last because they are made from the deals inserted by
                // ImportIncomes and from the product links it creates.
                if (_isRunning && _config.MakePlans) {
                    _messageObserver.SendMessage("Criando planos apartir dos pagamentos");
                    MakePlans(pupilRows);
                }

                _messageObserver.SendMessage("Sincronização finalizada");
            }
            catch (Exception e) {
                MessageBox.Show(e.Message);
            }

            // The flag is cleared on both normal and failed runs, so Sincronize can be called
            // again. The observer's IsRunning is not touched here.
            _isRunning = false;

            if (OnFinish != null)
                OnFinish(this, null);
        }

        /// <summary>
        /// Gives each pupil that has no plan yet one plan, built from their most recent paid deal
        /// that has a linked product. Pupils who already have a RelPupilScheme are skipped, which
        /// keeps repeat runs from adding plans twice. After that it tries to delete every product.
        /// </summary>
        private void MakePlans(List<DataObjectRow> pupilRows) {
            foreach (var person in Person.SelectAll()) {
                Pupil pupil = Pupil.GetByPersonId(person.Id);

                // A person without a pupil record has Id 0 here and gets no plan.
                if (pupil.Id > 0) {
                    if (RelPupilScheme.GetByPupil(pupil.Id).Count > 0) {
                        _messageObserver.SendMessage("Ignorando  planos de " + person.Name);
                        continue;
                    }


                    if (!_isRunning) break;

                    // Reads the person's deals as DataRows from a grid-view query; -1000 is passed
                    // through as the query's second argument.
                    var deals =
                            from   DataRow a in
                                       Deal.SelectToGridViewByPersonId(person.Id, -1000).Tables[0].Rows
                            select a;

                    if( deals.Any() ) {
                        bool makePlan = false;
                        // Deals are visited newest pay_date first. makePlan stops the loop after
                        // the first deal that produced a plan, so older deals never add a second
                        // plan for the same pupil.
                        foreach (var row in deals.OrderByDescending(item => DataConvert.ToDateTime(item["pay_date"]))) {
                            if (makePlan)
                                break;

                            Int64 idDeal = DataConvert.ToInt64(row["id"],0);
                            Deal deal = new Deal(idDeal);
                            // Only the first linked product of the deal decides the plan. A deal
                            // with no RelIncomeProduct row is passed over, and the next older deal
                            // is tried.
                            List<DataRow> idProduct = Enumerable.ToList(RelIncomeProduct.SelectByDealId(idDeal).Tables[0].Rows.Cast<DataRow>());
                            if ( idProduct.Any() ) {
                                Product product = new Product(DataConvert.ToInt64(idProduct[0]["product_id"], 0));
                                
                                // The period in months comes from the product description. A
                                // result of 0 becomes 1, so every plan lasts at least one month.
                                int period = ImporterUtil.GetPeriod(product.Description );
                                if( period == 0 )
                                    period = 1;

                                // The scheme's gross value and cost both take the deal amount, and
                                // the scheme gets the deal's text.
                                Scheme scheme = new Scheme();
                                scheme.BruteValue = deal.Amount;
                                scheme.Cost = deal.Amount;
                                scheme.Description = deal.Description;
                                scheme.MonthPeriod = period;
                                scheme.Insert();

                                SchemeItem sitem = new SchemeItem();
                                sitem.SchemeId = scheme.Id;
                                sitem.ProductId = product.Id;
                                sitem.Cost = deal.Amount;

                                sitem.Insert();

                                // The pupil's plan starts on the pay date and runs for period
                                // months. For example, a deal paid on 10 March with a 3-month
                                // period gets Pay set to 10 June.
                                RelPupilScheme rps = new RelPupilScheme();
                                rps.SchemeId = scheme.Id;
                                rps.PupilId = pupil.Id;
                                rps.InitialDate = deal.PayDate;
                                rps.Pay = deal.PayDate.AddMonths(period);
                                rps.Status = 0;

                                var rows = pupilRows;
                                // Finds the source pupil row whose id, compared as text, equals
                                // the IntelliReserved value ImportPupil stored on the person.
                                var pupilRow = rows.FirstOrDefault(item => ((Object)item["id"]).ToString() == person.IntelliReserved);

                                // When the source row exists, the plan is widened to that pupil's
                                // own validity range. An earlier VALIDADE_DE moves the start back,
                                // and a later VALIDADE_ate moves the end forward. Neither date is
                                // ever used to shorten the plan.
                                if (pupilRow != null && rps.InitialDate > DataConvert.ToDateTime(pupilRow["VALIDADE_DE"]))
                                    rps.InitialDate = DataConvert.ToDateTime(pupilRow["VALIDADE_DE"]);

                                if (pupilRow != null && rps.Pay < DataConvert.ToDateTime(pupilRow["VALIDADE_ate"]))
                                    rps.Pay = DataConvert.ToDateTime(pupilRow["VALIDADE_ate"]);

                                rps.Insert();
                                makePlan = true;

                                _messageObserver.SendMessage("Importando  planos de " + person.Name);
                            }
                        }

                    }
                }
            }
            // Each product is deleted in its own try. A product whose delete throws is kept, and
            // the loop moves on to the next one.
            foreach (var p in Product.SelectAll() ) {
                try {
                    p.Delete();
                }
                catch {
                }
            }

        }

        /// <summary>
        /// Turns source current-account rows into entries in the pupil's money account. A positive
        /// CREDITO becomes a positive entry and a positive debito becomes a negative one; both can
        /// come from the same row. Pupils are matched by codigo plus PUPIL_ADD_CODE, and rows for
        /// unknown pupils are skipped.
        /// </summary>
        private void ImportPersonMoneyAccount(List<DataObjectRow> ccorrenteRows) {
            foreach (var c in ccorrenteRows ) {
                var pupil = Pupil.GetByCode(DataConvert.ToInt64(c["codigo"], 0) + PUPIL_ADD_CODE);

                if (pupil.Id > 0) {
                    if (DataConvert.ToDecimal(c["CREDITO"], 0, int.MaxValue) > 0) {
                        DateTime operationDate = DataConvert.ToDateTime(c["data"]);

                        // An entry is added only if the person has none yet with the same date and
                        // value, so running the import again does not double the balance.
                        if (PersonMoneyAccount.SelectBy(pupil.PersonId, operationDate, DataConvert.ToDecimal(c["CREDITO"], 0, int.MaxValue)).Count == 0) {
                            new PersonMoneyAccount {
                                PersonId = pupil.PersonId,
                                Description = "Credito importado",
                                MoneyValue = DataConvert.ToDecimal(c["CREDITO"], 0, int.MaxValue),
                                OperationDate = operationDate
                            }.Insert();
                        }
                    }
                    if (DataConvert.ToDecimal(c["debito"], 0, int.MaxValue) > 0) {
                        DateTime operationDate = DataConvert.ToDateTime(c["data"]);

                        // The duplicate check uses the negated amount, the same sign the inserted
                        // debit entry gets.
                        if (PersonMoneyAccount.SelectBy(pupil.PersonId, operationDate, -DataConvert.ToDecimal(c["debito"], 0, int.MaxValue)).Count == 0) {
                            new PersonMoneyAccount {
                                PersonId = pupil.PersonId,
                                Description = "Debito importado",
                                MoneyValue = -DataConvert.ToDecimal(c["debito"], 0, int.MaxValue),
                                OperationDate = operationDate
                            }.Insert();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates or updates one accord per source row, matched by name. The discount comes from
        /// percentual. When percentual is zero, it is read from a number followed by % in the name.
        /// For example, "Empresa 15 %" gives the capture "15 " and a discount of 15.
        /// </summary>
        private void ImportConvenios( List<DataObjectRow> zimConvenios ) {
            foreach (var c in zimConvenios ) {
                if (!_isRunning) break;

                var name = ((Object)c["descricao"]).ToString();
                var discount = Convert.ToDecimal(c["percentual"]);

                if (discount == 0) {
                    var regex = new Regex(@"(?<discount>[0-9]+[\s]*)\%");
                    var match = regex.Match(name);

                    if (match.Success)
                        discount = Convert.ToDecimal(match.Groups["discount"].Value);
                }

                // When several accords share the name, only the first is updated. A new accord is
                // inserted only when none match.
                var accords = Accord.SelectByName(name);
                if (accords.Count > 0) {
                    accords[0].Discount = discount;
                    accords[0].Update();

                } else {
                    new Accord
                                {
                                    Name = name,
                                    Discount = discount
                                }.Insert();
                }
            }

        }

        /// <summary>
        /// Applies source due dates and period text to the plans of pupils that already exist.
        /// Pupils are matched by codigo without an offset. The accord link only works for convenios
        /// whose names were first created by ImportConvenios.
        /// </summary>
        private void ImportSchemeDetails(List<DataObjectRow> vencimentos, List<DataObjectRow> zimConvenios) {
            foreach (var c in vencimentos) {
                if (!_isRunning) break;

                var pupil = Pupil.GetByCode(Convert.ToInt64(c["codigo"]));

                if (pupil.Id > 0) {
                    foreach (var r in RelPupilScheme.GetByPupil(pupil.Id)) {
                        // Blocked plans keep their end date. For the others a later data_fimori
                        // moves Pay to the following day. For example, with Pay on 31 Jan and
                        // data_fimori on 15 Feb, Pay becomes 16 Feb. An earlier data_fimori is
                        // ignored.
                        if( r.Status != (int)Constants.Status.Block ) {
                            var dtFim = DateTime.Parse(((Object)c["data_fimori"]).ToString());
                            if (dtFim > r.Pay) {
                                r.Pay = dtFim.AddDays(1);
                                r.Update();
                            }
                        }

                        // This runs for every relation, blocked ones included, and loads the
                        // scheme behind it.
                        Scheme s = new Scheme(r.SchemeId);
                        // The period comes from the due-date row's description. Zero or a negative
                        // result becomes 1 month.
                        s.MonthPeriod = ImporterUtil.GetPeriod(((Object)c["descricao"]).ToString());
                        if (s.MonthPeriod <= 0)
                            s.MonthPeriod = 1;


                        // The row's convenio code is matched against the convenio list by codigo.
                        // The accord is then found by that convenio's description, because accords
                        // are stored by name.
                        var convenios = zimConvenios.Where(x => ((Object)x["codigo"]).ToString() == ((Object)c["convenio"]).ToString()).ToList();
                        if (convenios.Count > 0) {

                            var accords = Accord.SelectByName(((Object)convenios[0]["descricao"]).ToString());
                            if (accords.Count > 0) {
                                s.AccordId = accords[0].Id;
                            }
                        }

                        _messageObserver.SendMessage(String.Format("Importando vencimento de plano de : {0}", Person.GetFromPupilId(pupil.Id).Name));
                        s.Update();
                    }

                }

            }
        }

        /// <summary>
        /// Imports source services and then source products as Product rows, keyed by normalised
        /// description. Services get the IntelliReserved prefix "S" and products the prefix "P",
        /// each followed by the source id. ImportIncomes depends on those prefixes to link payments
        /// to products. Existing products are left alone, except for the duplicate cleanup done for
        /// services.
        /// </summary>
        private void ImportProducts(List<DataObjectRow> produtos, List<DataObjectRow> servicos) {
            // Trims every existing description first, so the exact-description lookups below match
            // products stored with extra spaces.
            foreach (Caldazo.Academy.Lib.DataObjects.Product p in Product.SelectAll()) {   //elimina espaco em branco devido a problema na importação dos produtos de mensalidade
                p.Description = p.Description.Trim();
                p.Update();
            }
            foreach (var r in servicos ) {
                if (!_isRunning) break;

                var desricao = ((Object)r["descricao"]).ToString().ToUpper();

                // categoryDescription stays empty here, so the category block is skipped and every
                // service gets CategoryId -1.
                string categoryDescription = string.Empty;

                Caldazo.Academy.Lib.DataObjects.Category cat = null;
                if (categoryDescription != string.Empty) {
                    if (Category.SelectByDescription(categoryDescription).Count > 0) {
                        cat = Category.SelectByDescription(categoryDescription)[0];
                    } else {
                        cat = new Category { Description = categoryDescription };
                        cat.Insert();
                    }
                }

                var description2 = desricao;

                // Descriptions are put into the shared default format before lookup and insert, so
                // a later run finds the same product again.
                description2 = DataObject.GetStringDefaultFormat(description2).Trim();


                var productList = Product.SelectByDescription(description2);

                // A new service becomes a weekly monthly-service product released by the class
                // schedule, priced from valor.
                if (productList.Count == 0) {
                    Caldazo.Academy.Lib.DataObjects.Product product = new Caldazo.Academy.Lib.DataObjects.Product();
                    if( cat != null )
                        product.CategoryId = cat.Id;
                    else 
                        product.CategoryId = -1;

                    product.Description = description2;
                    product.FrequencyType = (int)Constants.FrequencyType.Weekly;
                    product.ProductReleaseRule = (int)Constants.ProductReleaseRule.PupilClassSchedule;
                    product.ProductType = (int)Constants.ProductType.MonthlyService;
                    product.ProductValue = Convert.ToDecimal(r["valor"]);
                    product.IntelliReserved = "S" + DataConvert.ToString(r["id"], "");


                    product.Insert();
                    _messageObserver.SendMessage(String.Format("Importanto  o produto {0}", description2));
                } else {

                    // When more than one product has this description, the one with the lowest
                    // ProductValue is removed along with its history and scheme items. For
                    // example, of two matches priced 80 and 100, the 80 one is deleted. With
                    // exactly one match nothing changes.
                    if (productList.Count > 1) {
                        Product productIgnore = new Product();

                        foreach (var item in productList) {
                            // While productIgnore still has Id 0 it takes the first item, and
                            // after that it is only replaced by a cheaper one.
                            if (productIgnore.Id == 0)
                                productIgnore = item;

                            else {
                                if (item.ProductValue < productIgnore.ProductValue)
                                    productIgnore = item;
                            }
                        }

                        foreach (var product in HistoryProduct.SelectByProduct(productIgnore.Id )) {
                            product.Delete();
                        }

                        foreach (var product in SchemeItem.GetFromProduct(productIgnore.Id)) {
                            product.Delete();
                        }

                        productIgnore.Delete();
                    }

                    _messageObserver.SendMessage(String.Format("Ignorando o produto {0}", description2));
                }
            }

            // Source products become simple products with no activity or category, priced from
            // valor. Unlike the service loop, this loop does not check _isRunning.
            foreach (var r in produtos ) {
                var description2 = ((Object)r["DESCRICAO"]).ToString();

                description2 = DataObject.GetStringDefaultFormat(description2).Trim();

                var productList = Product.SelectByDescription(description2);

                if (productList.Count == 0) {
                    new Caldazo.Academy.Lib.DataObjects.Product {ActivityId = -1, CategoryId = -1, Description = description2, Frequency = 0, FrequencyType = (int)Constants.FrequencyType.Weekly, ProductReleaseRule = (int)Constants.ProductReleaseRule.PupilClassSchedule,
                        ProductType = (int)Constants.ProductType.SimpleProduct, ProductValue = Convert.ToDecimal(r["valor"]), IntelliReserved = "P" + DataConvert.ToString(r["id"], "")}.Insert();
                    _messageObserver.SendMessage(String.Format("Importanto  o produto {0}", description2));
                } else {
                    _messageObserver.SendMessage(String.Format("Ignorando o produto {0}", description2));
                }

                
            }

        }

        /// <summary>
        /// Copies fingerprint templates to the matching person. codusuario holds a three-digit
        /// person-type prefix followed by the code. For example, "123045" splits into type 123 and
        /// code 45. A person who already has any fingerprint is skipped. A row that throws, for
        /// example a codusuario shorter than three characters, is skipped silently.
        /// </summary>
        private void ImportTemplates(List<DataObjectRow> TBLBIOMETRICA) {
            foreach (var r in TBLBIOMETRICA) {
                if (!_isRunning) break;

                try {
                    if (DataConvert.ToInt64(r["codusuario"], 0)  > 0) {
                        var s = DataConvert.ToString(r["codusuario"], "");

                        var code = 0L;

                        var person = new Person();
                        code = DataConvert.ToInt64(((Object)r["codusuario"]).ToString().Substring(3), 0);
                        var id1 = DataConvert.ToInt32(((Object)r["codusuario"]).ToString().Substring(0, 3), 0);

                        // The type prefix picks the code offset. If no person is found under that
                        // offset, including an unknown type, the lookup is tried once more with
                        // the teacher offset before the row is dropped.
                        if( id1 == (int)Constants.Person.Pupil)
                            person = Person.SelectByCode(code + PUPIL_ADD_CODE);

                        if (id1 == (int)Constants.Person.Employee)
                            person = Person.SelectByCode(code + EMPLOYEE_ADD_CODE);

                        if (id1 == (int)Constants.Person.Visitor)
                            person = Person.SelectByCode(code + VISITOR_ADD_CODE);

                        if (person.Id == 0)
                            person = Person.SelectByCode(code + TEACHER_ADD_CODE);

                        if (person.Id == 0)
                            continue;

                        if (PersonFingerPrint.SelectByPerson(person.Id).Count == 0) {
                            new PersonFingerPrint {
                                PersonId = person.Id,
                                Template = r["biofeatures"] as byte[],
                                Finger = DataConvert.ToInt16(r["indicededo"], 0),
                                TemplateType = (short)Cryptography.TemplateType.Template9Byte
                                
                            }.Insert();
                        }
                    }
                }
                catch {
                }

                if (!_isRunning) break;
            }
        }

        /// <summary>
        /// Turns source payment rows into paid income deals and links each one to an imported
        /// product. A deal is skipped when the same person, date and amount already exist, so
        /// repeat runs stay idempotent. Errors in a row are swallowed, and the loop moves on to the
        /// next row.
        /// </summary>
        private void ImportIncomes(List<DataObjectRow> movimentos) {
            // Payments use the "cheque" method. If it does not exist, the first method in the
            // table is used, which needs at least one method to be present.
            var pmPaymentMethod = PaymentMethod.Select("cheque");
            if (pmPaymentMethod.Id <= 0)
                pmPaymentMethod = PaymentMethod.SelectAll()[0];

            foreach (var r in movimentos) {

                if (!_isRunning) break;

                try {
                    if (DataConvert.ToInt64(r["pessoa"], 0) > 0) {
                        var idIntellibody = DataConvert.ToInt64(r["pessoa"], 0);

                        // Finds the person through the source id that ImportPupil saved in
                        // IntelliReserved. A payment for a pupil who was never imported is still
                        // looked up the same way.
                        var person = Person.SelectByIntelliReserved(idIntellibody.ToString());

                        var dea = new Deal();
                        dea.PersonId = person.Id;
                        dea.DealDate = DataConvert.ToDateTime(r["data"]);
                        dea.Amount = DataConvert.ToDecimal(r["valor_pago"], 0, int.MaxValue);
                        dea.Description = "Pagamento Importado: " + DataConvert.ToString(r["servico_descricao"], "");
                        dea.Description = dea.Description.Trim();

                        dea.Discount = 0;
                        // Only positive amounts are imported, and they are marked paid on the deal
                        // date. Zero or negative payments are skipped with no message.
                        if (dea.Amount > 0) {
                            dea.Paid = (int) Constants.PayStatus.Paid;
                            dea.PayDate = dea.DealDate;

                        } else 
                            continue;
                        

                        dea.PaymentMethodId = pmPaymentMethod.Id;
                        dea.OperationType = (int)Constants.Deal.OperationType.Income;

                        if (Deal.Select(dea.PersonId, dea.DealDate, (decimal)dea.Amount).Count == 0) {
                            dea.Insert();

                            var income = new Income();
                            income.DealId = dea.Id;
                            income.Insert();

                            // The product is looked up first as "P" plus produto_id, and then as
                            // "S" plus tipo_pagto. For example, a row with no matching product 0
                            // but tipo_pagto 7 links to the service stored as "S7". With no match
                            // the income has no product, and MakePlans will pass over this deal.
                            var products = Product.SelectByIntelliReserved("P" +  DataConvert.ToInt64(r["produto_id"], 0) );

                            if (products.Count == 0)
                                products = Product.SelectByIntelliReserved("S" + DataConvert.ToInt64(r["tipo_pagto"], 0));

                            if (products.Count > 0) {
                                new RelIncomeProduct {
                                    IncomeId = income.Id,
                                    ProductId = products[0].Id,
                                    ProductValue = dea.Amount
                                }.Insert();
                            }

                            _messageObserver.SendMessage(String.Format("Importando pagamento código:{0} de {1} no valor de {2:n}", DataConvert.ToInt64(r["pessoa"], 0), dea.DealDate, dea.Amount));
                        } else {
                            _messageObserver.SendMessage(String.Format("Ignorando pagamento código:{0} de {1} no valor de {2:n}", DataConvert.ToInt64(r["pessoa"], 0), dea.DealDate, dea.Amount));
                        }
                    }
                }
                catch (Exception ex) {
                }
            }
        }

        /// <summary>
        /// Enrols pupils in the classes created by ImportPupilClass. For each day index i from 0 to
        /// 6 whose character in dias_semana is "X", it finds the class with that IntelliReserved
        /// and DayOfWeek i. If the pupil is not already enrolled there, EnrollPupil is called.
        /// </summary>
        private void ImportRelPupilClass(List<DataObjectRow> relPupilClassRows)
        {
            foreach (var r in relPupilClassRows)
            {
                if (!_isRunning) break;

                try {
                    var pupil = Pupil.GetByCode(Convert.ToInt64(r["codigo"]) + PUPIL_ADD_CODE);
                    if (pupil.Id <= 0) continue;

                    // dias_semana is read one character per day, so it needs at least seven
                    // characters. A shorter value throws at the missing index, and the catch
                    // abandons the rest of that row.
                    for (int i = 0; i < 7; i++) {
                        // Builds the same key ImportPupilClass wrote. For example, turma "12" on
                        // day 3 gives "12 SQS" when splitting by day is on.
                        var intelliReserved = ((Object)r["turma"]).ToString();
                        if( _breakPupilClassesByDaysOfWeek )
                            intelliReserved = intelliReserved + GetPosfixPupilClassIntelliReserved(i);

                        var classes = PupilClass.SelectPupilClassByIntelliReserved(intelliReserved);
                        if (((Object)r["dias_semana"]).ToString().ElementAt(i).ToString().Equals("X")) {
                            // A day marked "X" that has no class for that day is skipped rather
                            // than causing a failure.
                            var cc = classes.Where(x => x.DayOfWeek == i).ToList();

                            if (cc.Count == 0)
                                continue;

                            var c = cc[0];


                            if (RelPupilClass.SelectByPupilAndClass(pupil.Id, c.Id, -1000, null).Id <= 0)
                            {
                                PupilUtil.EnrollPupil(pupil.Id, c.Id, -10);
                                _messageObserver.SendMessage(String.Format("Importando ensalamento do aluno {0} para turma : {1}", Convert.ToInt64(r["codigo"]), c.IntelliReserved));
                            }
                            else {
                                _messageObserver.SendMessage(String.Format("Ignorando ensalamento do aluno {0} para turma : {1}", Convert.ToInt64(r["codigo"]), c.IntelliReserved));
                            }
                        }
                    }
                }
                catch (Exception ex) {
                }
            }
        }


        /// <summary>
        /// Creates classes from the source class rows, resolving teacher, activity, room and level
        /// along the way. Rows whose code already exists, either plain or with one of the day
        /// suffixes, are skipped, so repeat runs create nothing new. One class row is inserted for
        /// each day marked "X" in dias_semana.
        /// </summary>
        private void ImportPupilClass(List<DataObjectRow> zimTurmas, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos, List<DataObjectRow> zimSalas, List<DataObjectRow> zimNiveis) 
        {
            foreach (var r in zimTurmas)
            {

                if (!_isRunning) break;

                try {

                    var pupilClass = new List<Caldazo.Academy.Lib.DataObjects.PupilClass>();

                    if (!_breakPupilClassesByDaysOfWeek) {
                        pupilClass = Caldazo.Academy.Lib.DataObjects.PupilClass.SelectPupilClassByIntelliReserved(((Object)r["codigo"]).ToString());
                        if (pupilClass.Count > 0) {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", r["codigo"]));
                            continue;
                        }
                    }
                    else {
                        // With splitting on, the plain code and the suffixed codes are all
                        // checked, because a class imported before may be stored under any of
                        // them.
                        pupilClass = Caldazo.Academy.Lib.DataObjects.PupilClass.SelectPupilClassByIntelliReserved(((Object)r["codigo"]).ToString());
                        if (pupilClass.Count > 0) {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", r["codigo"]));
                            continue;
                        }

                        pupilClass = Caldazo.Academy.Lib.DataObjects.PupilClass.SelectPupilClassByIntelliReserved(((Object)r["codigo"]).ToString() + " TQ");
                        if (pupilClass.Count > 0) {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", r["codigo"]));
                            continue;
                        }

                        pupilClass = Caldazo.Academy.Lib.DataObjects.PupilClass.SelectPupilClassByIntelliReserved(((Object)r["codigo"]).ToString() + " SQS");
                        if (pupilClass.Count > 0) {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", r["codigo"]));
                            continue;
                        }

                        pupilClass = Caldazo.Academy.Lib.DataObjects.PupilClass.SelectPupilClassByIntelliReserved(((Object)r["codigo"]).ToString() + " S");
                        if (pupilClass.Count > 0) {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}", r["codigo"]));
                            continue;
                        }
                    }


                    if (pupilClass.Count <= 0)
                    {
                        Caldazo.Academy.Lib.DataObjects.PupilClass pc = new Caldazo.Academy.Lib.DataObjects.PupilClass();
                        // Times come as digits such as "730". They are padded to four digits
                        // ("0730") and then a colon is inserted ("07:30") before parsing. This
                        // only works for three- or four-digit values.
                        if (((Object)r["hora_ini"]).ToString().Length == 3)
                            r["hora_ini"] = ((Object)r["hora_ini"]).ToString().Insert(0, "0");

                        if (((Object)r["hora_fim"]).ToString().Length == 3)
                            r["hora_fim"] = ((Object)r["hora_fim"]).ToString().Insert(0, "0");

                        var teacher = Employee.GetByCode(Convert.ToInt64(r["professor"]) + TEACHER_ADD_CODE);

                        // GetActivity returns null for fee-like descriptions. Reading activity.Id
                        // below then throws, and the catch skips the whole row, so such classes
                        // are not created.
                        var activity = GetActivity(r["modalidade"], zimModalidades, zimModalidadesGrupos);

                        var roomDescription = GetRoomDescription(r["sala"], zimSalas);

                        // Rooms and levels are looked up by description and created when missing.
                        // A source code with no match gives an empty description.
                        var room = Room.GetByDescription(roomDescription);
                        if (room.Id <= 0) {
                            room.Description = DataObject.GetStringDefaultFormat(roomDescription);
                            room.Insert();
                        }

                        var levelDescription = GetLevelDescription(r["nivel"], zimNiveis);

                        var level = ClassLevel.GetByDescription(levelDescription);
                        if (level.Id <= 0) {
                            level.Description = DataObject.GetStringDefaultFormat(levelDescription);
                            level.Insert();
                        }

                        var intelliCode = ((Object)r["codigo"]).ToString();

                        pc.ActivityId = activity.Id;
                        pc.TeacherId = teacher.Id;
                        pc.InitialTimetable = Convert.ToDateTime(((Object)r["hora_ini"]).ToString().Insert(2, ":"));
                        pc.FinalTimetable = Convert.ToDateTime(((Object)r["hora_fim"]).ToString().Insert(2, ":"));
                        pc.RoomId = room.Id;
                        pc.LevelId = level.Id;
                        pc.Vacancies = (int)Convert.ToInt16(r["qtde"]);
                        // Every class gets 4 replacement places and extra classes enabled,
                        // whatever the source row holds.
                        pc.ReplacementVacancies = 4;
                        pc.ExtraClassStatus = (int) Constants.ExtraClassStatus.Enabled;

                        // Any activity whose name contains "muscu" makes a disabled class.
                        if (activity.Name.ToLower().IndexOf("muscu") >= 0)
                            pc.Status = (int) Constants.Status.Disable;
                        else 
                            pc.Status = (int)Constants.Status.Enable;

                        // Maps a day suffix to the Id that pc carried after the first insert for
                        // that suffix, and that Id is written to Code. Days that share a suffix
                        // therefore share a Code. For example, days 1, 3 and 5 all get the Code of
                        // the day-1 row, and days 0 and 6, which share the empty suffix, share one
                        // Code too.
                        var intellireservedIds = new Dictionary<string, long>();

                        for (int i = 0; i < 7; i++) {
                            if (((Object)r["dias_semana"]).ToString().ElementAt(i).ToString().Equals("X"))
                            {
                                pc.IntelliReserved = intelliCode;
                                if( _breakPupilClassesByDaysOfWeek )
                                    pc.IntelliReserved = pc.IntelliReserved + GetPosfixPupilClassIntelliReserved(i);

                                // The same pc object is reused: each marked day sets
                                // IntelliReserved and DayOfWeek and is inserted again, then
                                // updated with its Code.
                                pc.DayOfWeek = i;
                                pc.Insert();

                                if (!intellireservedIds.ContainsKey(GetPosfixPupilClassIntelliReserved(i))) {
                                    intellireservedIds.Add(GetPosfixPupilClassIntelliReserved(i), pc.Id);
                                    pc.Code = intellireservedIds[GetPosfixPupilClassIntelliReserved(i)].ToString();
                                } else {
                                    pc.Code = intellireservedIds[GetPosfixPupilClassIntelliReserved(i)].ToString();
                                }
                                
                                pc.Update();
                                
                            }
                        }

                        _messageObserver.SendMessage(string.Format("Importanto turma de {0} Horário: {1}", activity.Name, pc.InitialTimetable.ToString("HH:mm")));
                    }

                }
                catch (Exception ex) {
                    // Any failure in a row only drops that row, and the import goes on with the
                    // next class.
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// Gives the suffix that groups day indexes into day-of-week classes: 1, 3 and 5 give "
        /// SQS", 2 and 4 give " TQ", and any other index, such as 0 or 6, gives an empty string.
        /// ImportPupilClass and ImportRelPupilClass both build keys from it, so changing it breaks
        /// the match with classes already stored.
        /// </summary>
        private string GetPosfixPupilClassIntelliReserved(int i) {
            switch (i) {
                case 1:
                case 3:
                case 5:
                    return " SQS";

                case 2:
                case 4:
                    return " TQ";

            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the description of the first room row whose trimmed coditemtbl equals the code
        /// as text, or an empty string when none match.
        /// </summary>
        private string GetRoomDescription(object salaCodigo, List<DataObjectRow> zimSalas)
        {
            var salas = zimSalas.Where(item => ((Object) item["coditemtbl"]).ToString().Trim() == salaCodigo.ToString()).ToList();
            if (salas.Count > 0) {
                return ((Object) salas[0]["descricao"]).ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup as GetRoomDescription, but against the level list.
        /// </summary>
        private string GetLevelDescription(object salaCodigo, List<DataObjectRow> zimNiveis) {
            var salas = zimNiveis.Where(item => ((Object)item["coditemtbl"]).ToString().Trim() == salaCodigo.ToString()).ToList();
            if (salas.Count > 0) {
                return ((Object)salas[0]["descricao"]).ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Finds or creates the activity for a source modality. It returns null when the modality
        /// is not found, or when its upper-cased description contains any of the fee, exam or
        /// enrolment keywords listed below. Otherwise the description is stripped of its frequency,
        /// period and promotion words and matched by name.
        /// </summary>
        private Caldazo.Academy.Lib.DataObjects.Activity GetActivity(object modalidadeCodigo, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos)
        {
            try {
                var modalidades = zimModalidades.Where(item => ((Object)item["codigo"]).ToString() == modalidadeCodigo.ToString()).ToList();

                Caldazo.Academy.Lib.DataObjects.Activity activity = null;
                if (modalidades.Count > 0) {
                    var descricao = ((Object)modalidades[0]["descricao"]).ToString().ToUpper();

                    if (descricao.IndexOf("TAXA ") > -1
                        || descricao.IndexOf("MAT ") > -1
                        || descricao.IndexOf("TX ") > -1
                        || descricao.IndexOf("ARMARIO ") > -1
                        || descricao.IndexOf("CONSULTA ") > -1
                        || descricao.IndexOf("EXAME ") > -1
                        || descricao.IndexOf("MATRICULA") > -1
                        || descricao.IndexOf("MATRÍCULA") > -1
                        || descricao.IndexOf("AVULSA") > -1
                        || descricao.IndexOf("MONTAGEM") > -1
                        || descricao.IndexOf("AVALIACAO") > -1
                        || descricao.IndexOf("AVALIAÇÃO") > -1
                        || descricao.IndexOf("MEDICO") > -1
                        || descricao.IndexOf("MÉDICO") > -1
                        || descricao.IndexOf("NUTRICIONISTA") > -1
                        || descricao.IndexOf("SECOS") > -1
                        || descricao.IndexOf("MOLHADOS") > -1
                        || descricao.IndexOf("SESSÃO") > -1
                        || descricao.IndexOf("EX.") > -1
                        || descricao.IndexOf("MATRÍCULA ") > -1
                        )
                        return null;


                    // Period and frequency words are removed in order. Longer forms such as "
                    // TRIMESTRAL" come before their prefix " TRIM", otherwise leftover letters
                    // would stay behind. For example, "NATACAO 2X SEMESTRAL" becomes "NATACAO  "
                    // and then, after collapsing and trimming, "NATACAO".
                    descricao = descricao.Replace("3 IDADE", "3º IDADE");

                    descricao = descricao.Replace("SEMANA", " ")

                        .Replace(" TRIMESTRAL", " ")
                        .Replace(" TRIMESTRE", " ")
                        .Replace(" TRIM", " ")

                        .Replace(" SEMESTRAL", " ")
                        .Replace(" SEMESTRE", " ")
                        .Replace(" SEM", " ")

                        .Replace(" ANO", " ")
                        .Replace(" ANUAL", " ")

                        .Replace(" 1X", " ")
                        .Replace(" 2X", " ")
                        .Replace(" 3X", " ")
                        .Replace(" 4X", " ")
                        .Replace(" 5X", " ")
                        .Replace(" 6X", " ")
                        .Replace(" 7X", " ")

                        .Replace(" 1 ", " ")
                        .Replace(" 2 ", " ")
                        .Replace(" 3 ", " ")
                        .Replace(" 4 ", " ")
                        .Replace(" 5 ", " ")
                        .Replace(" 6 ", " ")

                        .Replace(" X", " ")
                        .Replace(" MEIA HORA", " ")
                        .Replace(" MEIA HR", " ")
                        .Replace(" MEIA-HORA", " ")

                        .Replace("PROMOCIONAL", " ")
                        .Replace("PROMOC", " ")
                        //remove todos os flags de aula acompanhada, sendo que o unico curso que deve ter isso é "hidroginástica acompanhada"
                        .Replace("ACOMPANHAMENTO", " ")

                        .Replace(" POR", " ")
                        .Replace("LIGHT", " ");

                    // Collapses the runs of spaces that the replacements leave behind, before the
                    // exact-name comparisons below.
                    while (descricao.IndexOf("  ") > -1)
                        descricao = descricao.Replace("  ", " ");

                    descricao = descricao.Trim();

                    // After cleaning, the short forms "HIDRO" and "NAT" are mapped to their full
                    // activity names, so that they merge with the existing activities.
                    if (descricao == "HIDRO")
                        descricao = "HIDROGINÁSTICA";
                    if (descricao == "NAT")
                        descricao = "NATAÇÃO";

                    // An existing activity with this exact name is reused. Otherwise a new one is
                    // inserted with the default-formatted name.
                    activity = Caldazo.Academy.Lib.DataObjects.Activity.GetByName(descricao);
                    if (activity.Id > 0)
                        return activity;

                    activity = new Caldazo.Academy.Lib.DataObjects.Activity {
                        Name = DataObject.GetStringDefaultFormat(descricao)
                    };
                    activity.Insert();
                    return activity;
                }

            }
            catch ( Exception ex) {
                // Any failure is passed on to the caller. In ImportPupilClass that means the class
                // row is skipped.
                throw ex;
            }
            return null;
        }

        /// <summary>
        /// Another way to map a source modality to an activity, this one through its group in
        /// GRUPO_MOD. It uses the description as stored, without upper-casing. It returns null only
        /// when the modality code is not found.
        /// </summary>
        private Caldazo.Academy.Lib.DataObjects.Activity GetActivityByGroup(object modalidadeCodigo, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos) {
            var modalidades = zimModalidades.Where(item => ((Object)item["codigo"]).ToString() == modalidadeCodigo.ToString()).ToList();

            Caldazo.Academy.Lib.DataObjects.Activity activity = null;
            if (modalidades.Count > 0) {
                var descricao = ((Object)modalidades[0]["descricao"]).ToString();
                // A fee-like description is looked up by its own name first. When GetByName
                // returns an object, that object is returned.
                if (descricao.IndexOf("TAXA") > -1 || descricao.IndexOf("TX") > -1 || descricao.IndexOf("ARMARIO") > -1 || descricao.IndexOf("TAXA") > -1) {
                    activity = Caldazo.Academy.Lib.DataObjects.Activity.GetByName(descricao);
                }
                if (activity != null)
                    return activity;

                var grupos = zimModalidadesGrupos.Where(item => ((Object)item["coditemtbl"]).ToString().Trim() == ((Object)modalidades[0]["GRUPO_MOD"]).ToString().Trim()).ToList();
                if (grupos.Count > 0) {
                    //remove o ultimo "flag" da moadalidade
                    if (descricao.Trim().Split(new char[]{' '}).Length > 1) {
                        activity = Caldazo.Academy.Lib.DataObjects.Activity.GetByName(((Object)grupos[0]["descricao"]).ToString());

                        if (activity != null)
                            return activity;

                        activity = new Caldazo.Academy.Lib.DataObjects.Activity {
                            Name = DataObject.GetStringDefaultFormat(((Object)grupos[0]["descricao"]).ToString())
                        };
                        activity.Insert();
                        return activity;
                    }
                }

                activity = new Caldazo.Academy.Lib.DataObjects.Activity {
                    Name = DataObject.GetStringDefaultFormat(descricao)
                };
                activity.Insert();
                return activity;
            }
            return null;
        }



        /// <summary>
        /// Imports source pupils whose id is not yet stored in any person's IntelliReserved, so
        /// pupils already imported are skipped on later runs. Each new pupil gets a Person with
        /// contact data, address data completed from the zip-code service, and an optional resized
        /// photo, plus a Pupil record linked to it. The enrolment number becomes the person's code,
        /// with no offset.
        /// </summary>
        private void ImportPupil(List<DataObjectRow> pupilRows ) {
            foreach (var r in pupilRows) {
                if (!_isRunning) break;

                
                var idIntelli = Convert.ToInt64(r["id"]) ;
                var enrollment = DataConvert.ToInt64(r["matricula"], 0);
                
                
                var pupil = new Pupil();

                var person = Person.SelectByIntelliReserved(idIntelli.ToString());

                pupil = Pupil.GetByPersonId(person.Id);

                if (person.Id > 0) {
                    _messageObserver.SendMessage(String.Format("Ignorando aluno {0} {1}", person.Code, person.Name));
                } else {
                    pupil.Status = (int)Constants.PupilStatus.Normal;

                    person.IntelliReserved = DataConvert.ToString(r["id"], "");
                    person.Name = DataObject.GetStringDefaultFormat(((Object)r["nome"]).ToString());
                    person.Code = enrollment;
                    // A true sexo value gives "M" and anything else gives "F". The state is always
                    // preset to "PR" before the address lookup.
                    person.Gender = DataConvert.ToBoolean(r["sexo"], false) ? "M" : "F";
                    person.Address = ((Object)r["endereco"]).ToString().Trim();

                    person.BirthDate = DataConvert.ToDateTime(r["nascimento"]);

                    person.Latitude = null;
                    person.Longitude = null;

                    person.Cep = ((Object)r["cep"]).ToString().Trim();

                    person.City = DataConvert.ToString(r["cidade"],"" );
                    person.State = "PR";

                    Image imgAvatar = null;
                    try {
                        var gv = new ZipCodeFinder();

                        // With a city, the address is looked up to get the CEP, and the CEP is
                        // then loaded to fill the district. Without a city, a non-empty CEP is
                        // loaded to get the city and state. Any exception in this block leaves the
                        // address as it was read.
                        if (person.City != string.Empty) {
                            gv.Address = person.Address;
                            gv.City = person.City;
                            gv.Uf = person.State;
                            gv.LoadByAddress();
                            person.Cep = gv.ZipCode;
                            gv.LoadByZipCode();
                        } 
                        else if (person.Cep != string.Empty) {
                            gv.ZipCode = person.Cep;
                            gv.LoadByZipCode();
                            person.City = gv.City;
                            person.State = gv.Uf;
                        }

                        // The district returned by the lookup is found by description and created
                        // when missing, and its Id goes on the person.
                        var district = District.GetDistrictFromDescription(gv.District);
                        if (district.Id <= 0) {
                            district.Description = gv.District;
                            district.Insert();
                        }
                        person.DistrictId = district.Id;

                        try {
                            // The photo file is the row's foto name inside the configured
                            // PicturePath folder. A missing or unreadable file leaves the pupil
                            // without a picture.
                            var fName =  string.Format(@"{1}\{0}", r["foto"], _config.PicturePath);
                            if (File.Exists(fName)) {
                                Image img = Image.FromFile(fName);
                                if (img != null) {
                                    imgAvatar = resizeImage(img, new Size(320, 240));
                                    person.Update();
                                }
                            }
                        }
                        catch (Exception ex) {
                        }

                        gv = null;
                    
                    }
                    catch (Exception e) { 
                    }
                    person.Phone = PersonUtil.GetCorrectPhoneNumber(((Object)r["telefone"]).ToString().Trim());
                    person.CellPhone = PersonUtil.GetCorrectPhoneNumber(((Object)r["celular"]).ToString().Trim());
                    person.BusinessPhone = PersonUtil.GetCorrectPhoneNumber(((Object)r["empresafone"]).ToString().Trim());

                    person.InitialDate = DataConvert.ToDateTime(r["criaca_data"]);
                    person.Rg = DataConvert.ToString(r["rg"],"").Trim();
                    person.Cpf = DataConvert.ToString(r["cpf"],"").Trim();

                    person.Mail = DataConvert.ToString(r["email"], "").Trim();
                    person.Comments = DataConvert.ToString(r["obs"], "").Trim();
                    person.FatherName = DataConvert.ToString(r["nome_pai"], "").Trim();
                    person.MotherName = DataConvert.ToString(r["nome_mae"], "").Trim();

                    if (person.Id > 0) {
                        _messageObserver.SendMessage(String.Format("Atualizando aluno {0} {1}", person.Code, person.Name));
                        person.Update();
                    } else {
                        _messageObserver.SendMessage(String.Format("Importando aluno {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }

                    // The picture is stored only after the insert, because it needs the person's
                    // Id.
                    PersonPicture.SetPicture(person.Id, imgAvatar);

                    // The Pupil row is written after the Person so that it can carry the new
                    // PersonId.
                    pupil.PersonId = person.Id;

                    if (pupil.Id > 0) {
                        pupil.Update();
                    } else
                        pupil.Insert();
                }
            }
        }

        /// <summary>
        /// Stretches the image to exactly the given size without keeping its aspect ratio. The
        /// import methods always pass 320 by 240.
        /// </summary>
        public static Image resizeImage(Image imgToResize, Size size) {
            return new Bitmap(imgToResize, size);
        }

        /// <summary>
        /// Imports source employees under codigo plus EMPLOYEE_ADD_CODE. For example, codigo 15
        /// becomes code 300015. A person already found under that code is skipped, so reruns only
        /// add new employees. Each new person gets an Employee record in office 3, and that office
        /// is created when it is missing.
        /// </summary>
        private void ImportEmployee(List<DataObjectRow> employeeRows) {
            foreach (var r in employeeRows) {
                if (!_isRunning) break;


                var code = Convert.ToInt64(r["codigo"]) + EMPLOYEE_ADD_CODE;
                var person = Person.SelectByCode(Convert.ToInt64(r["codigo"]) + EMPLOYEE_ADD_CODE);

                if (person.Id > 0) {
                    _messageObserver.SendMessage(String.Format("Ignorando funcionario {0} {1}", person.Code, person.Name));
                } else {
                    person.InitialDate = DateTime.MinValue;
                    person.Name = ((Object)r["nome_completo"]).ToString();
                    person.Gender = ((Object)r["sexo"]).ToString();
                    person.Address = ((Object)r["endereco"]).ToString();

                    person.Gender = ((Object)r["sexo"]).ToString().Trim().ToUpper();
                    person.Address = ((Object)r["endereco"]).ToString().Trim();

                    // A birth date that cannot be converted is left unset instead of stopping the
                    // row.
                    try {
                        person.BirthDate = Convert.ToDateTime(r["nascimento"]);
                    }
                    catch {
                    }

                    person.Latitude = null;
                    person.Longitude = null;

                    person.Cep = ((Object)r["cep"]).ToString().Trim();

                    // The city, state and district come only from the CEP lookup. Here an
                    // exception is not caught locally, so it goes up to Sincronize and ends the
                    // run.
                    var zipCodeFinder = new ZipCodeFinder();
                    zipCodeFinder.ZipCode = person.Cep;
                    zipCodeFinder.LoadByZipCode();
                    person.City = zipCodeFinder.City;
                    person.State = zipCodeFinder.Uf;

                    var district = District.GetDistrictFromDescription(zipCodeFinder.District);
                    if (district.Id <= 0) {
                        district.Description = zipCodeFinder.District;
                        district.Insert();
                    }
                    person.DistrictId = district.Id;
                    
                    zipCodeFinder = null;

                    var phones = new[] {
                    PersonUtil.GetCorrectPhoneNumber(((Object)r["telefone1"]).ToString().Trim()),
                    PersonUtil.GetCorrectPhoneNumber(((Object)r["telefone2"]).ToString().Trim()),
                };

                    // The two normalised numbers are sorted in descending string order. The
                    // greater one becomes CellPhone and the other Phone. For example, "9..." goes
                    // to CellPhone before "3...".
                    phones = phones.OrderByDescending(x => x).ToArray();

                    person.Phone = phones[1];
                    person.CellPhone = phones[0];
                    // When the admission date cannot be converted, the initial date is reset to
                    // DateTime.MinValue.
                    try {
                        person.InitialDate = Convert.ToDateTime(r["admissao"]);
                    }
                    catch {
                        person.InitialDate = DateTime.MinValue;
                    }
                    person.Rg = ((Object)r["identidade"]).ToString();
                    person.Cpf = ((Object)r["cpf"]).ToString();
                    person.Code = code;

                    Image imgAvatar = null;
                    try {
                        // The photo name is the source code padded to eight digits. For example,
                        // codigo 15 gives "00000015.jpg" in the employees' photo folder.
                        string fName = String.Format(@"C:\bramevio\FOTOS\func\{0:d8}.jpg", Convert.ToInt64(r["codigo"]));
                        if (File.Exists(fName)) {
                            Image img = Image.FromFile(fName);
                            if (img != null) {
                                imgAvatar = resizeImage(img, new Size(320, 240));
                            }
                        }
                    }
                    catch (Exception) {
                    }

                    if (person.Id > 0) {
                        _messageObserver.SendMessage(String.Format("Atualizando funcionário {0} {1}", person.Code, person.Name));
                        person.Update();
                    } else {
                        _messageObserver.SendMessage(String.Format("Importando funcionário {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }

                    PersonPicture.SetPicture(person.Id, imgAvatar);

                    var e = Employee.GetByPersonId(person.Id);
                    e.Status = (int)Constants.Status.Enable;

                    if (e.Id > 0) {
                        person.Update();
                    }
                    else {

                        // Office 3 is loaded, and if it has an empty description it is inserted
                        // under that name. The employee always gets OfficeId 3.
                        Office office = new Office(3);
                        if (office.Description == string.Empty) {
                            office.Description = "Secretário";
                            office.Insert();
                        }

                        e.PersonId = person.Id;
                        e.OfficeId = 3; 
                        e.Insert();
                    }
                }
            }
        }


        /// <summary>
        /// Same flow as ImportEmployee, but it creates Visitor records, with the visitors' own
        /// offset.
        /// </summary>
        private void ImportVisitor(List<DataObjectRow> visitorRows) {
            // Each row is read the same way as in ImportEmployee, but the photo comes from the
            // visitors' folder and no office is involved.
            foreach (var r in visitorRows) {
                if (!_isRunning) break;

                // For example, codigo 15 maps to 400015. That code is both searched for and
                // stored, so later runs skip the visitor.
                var code = Convert.ToInt64(r["codigo"]) + VISITOR_ADD_CODE;
                var person = Person.SelectByCode(Convert.ToInt64(r["codigo"]) + VISITOR_ADD_CODE);

                if (person.Id > 0) {
                    _messageObserver.SendMessage(String.Format("Ignorando visitante {0} {1}", person.Code, person.Name));
                } else {
                    person.InitialDate = DateTime.MinValue;
                    person.Name = ((Object)r["nome_completo"]).ToString();
                    person.Gender = ((Object)r["sexo"]).ToString();
                    person.Address = ((Object)r["endereco"]).ToString();

                    person.Gender = ((Object)r["sexo"]).ToString().Trim().ToUpper();
                    person.Address = ((Object)r["endereco"]).ToString().Trim();

                    try {
                        person.BirthDate = Convert.ToDateTime(r["nascimento"]);
                    }
                    catch {
                    }

                    person.Latitude = null;
                    person.Longitude = null;

                    person.Cep = ((Object)r["cep"]).ToString().Trim();

                    var zipCodeFinder = new ZipCodeFinder();
                    zipCodeFinder.ZipCode = person.Cep;
                    zipCodeFinder.LoadByZipCode();
                    person.City = zipCodeFinder.City;
                    person.State = zipCodeFinder.Uf;

                    var district = District.GetDistrictFromDescription(zipCodeFinder.District);
                    if (district.Id <= 0) {
                        district.Description = zipCodeFinder.District;
                        district.Insert();
                    }
                    person.DistrictId = district.Id;

                    zipCodeFinder = null;

                    var phones = new[] {
                    PersonUtil.GetCorrectPhoneNumber(((Object)r["telefone1"]).ToString().Trim()),
                    PersonUtil.GetCorrectPhoneNumber(((Object)r["telefone2"]).ToString().Trim()),
                };

                    phones = phones.OrderByDescending(x => x).ToArray();

                    person.Phone = phones[1];
                    person.CellPhone = phones[0];
                    try {
                        person.InitialDate = Convert.ToDateTime(r["admissao"]);
                    }
                    catch {
                        person.InitialDate = DateTime.MinValue;
                    }
                    person.Rg = ((Object)r["identidade"]).ToString();
                    person.Cpf = ((Object)r["cpf"]).ToString();
                    person.Code = code;

                    Image imgAvatar = null;
                    try {
                        string fName = String.Format(@"C:\bramevio\FOTOS\visit\{0:d8}.jpg", Convert.ToInt64(r["codigo"]));
                        if (File.Exists(fName)) {
                            Image img = Image.FromFile(fName);
                            if (img != null) {
                                imgAvatar = resizeImage(img, new Size(320, 240));
                            }
                        }
                    }
                    catch (Exception) {
                    }

                    if (person.Id > 0) {
                        _messageObserver.SendMessage(String.Format("Atualizando funcionário {0} {1}", person.Code, person.Name));
                        person.Update();
                    } else {
                        _messageObserver.SendMessage(String.Format("Importando funcionário {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }

                    PersonPicture.SetPicture(person.Id, imgAvatar);

                    // A Visitor record is inserted for a new person. When one already exists for
                    // the person, only the person is saved again.
                    Visitor e = Visitor.GetByPersonId(person.Id);

                    if (e.Id > 0) {
                        person.Update();
                    } else {
                        e.PersonId = person.Id;
                        e.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Imports source teachers under codigo plus TEACHER_ADD_CODE, copying contact and address
        /// data the same way as ImportEmployee, plus the e-mail address. Each new teacher gets an
        /// Employee record in office 1. ImportPupilClass then finds these teachers by the same
        /// offset code.
        /// </summary>
        private void ImportTeacher(List<DataObjectRow> teacherRows)
        {
            foreach (var r in teacherRows)
            {
                if (!_isRunning) break;

                // For example, codigo 7 maps to 200007. Because this offset is also the fallback
                // in ImportTemplates, a fingerprint whose own lookup fails may attach to a teacher
                // with that code.
                var code = Convert.ToInt64(r["codigo"]) + TEACHER_ADD_CODE;
                var person = Person.SelectByCode(Convert.ToInt64(r["codigo"]) + TEACHER_ADD_CODE);

                if (person.Id > 0) {
                    _messageObserver.SendMessage(String.Format("Ignorando Professor {0} {1}", person.Code, person.Name));
                } else {
                    person.InitialDate = DateTime.MinValue;

                    person.Name = ((Object)r["nome_completo"]).ToString();
                    person.Gender = ((Object)r["sexo"]).ToString().Trim().ToUpper();
                    person.Address = ((Object)r["endereco"]).ToString().Trim();

                    try {
                        person.BirthDate = Convert.ToDateTime(r["nascimento"]);
                    }
                    catch {
                    }

                    person.Latitude = null;
                    person.Longitude = null;

                    person.Cep = ((Object)r["cep"]).ToString().Trim();

                    var zipCodeFinder = new ZipCodeFinder();
                    zipCodeFinder.ZipCode = person.Cep;
                    zipCodeFinder.LoadByZipCode();
                    person.City = zipCodeFinder.City;
                    person.State = zipCodeFinder.Uf;

                    var district = District.GetDistrictFromDescription(zipCodeFinder.District);
                    if (district.Id <= 0) {
                        district.Description = zipCodeFinder.District;
                        district.Insert();
                    }
                    person.DistrictId = district.Id;

                    zipCodeFinder = null;

                    var phones = new[] {
                        PersonUtil.GetCorrectPhoneNumber(((Object)r["telefone1"]).ToString().Trim()),
                        PersonUtil.GetCorrectPhoneNumber(((Object)r["telefone2"]).ToString().Trim()),
                    };

                    // As for employees, the greater string in descending order becomes CellPhone.
                    phones = phones.OrderByDescending(x => x).ToArray();

                    person.Phone = phones[1];
                    person.CellPhone = phones[0];
                    try {
                        person.InitialDate = Convert.ToDateTime(r["admissao"]);
                    }
                    catch {
                        person.InitialDate = DateTime.MinValue;
                    }
                    person.Rg = ((Object)r["identidade"]).ToString();
                    person.Cpf = ((Object)r["cpf"]).ToString();
                    person.Mail = ((Object)r["email"]).ToString();
                    person.Code = code;

                    Image imgAvatar = null;
                    try {
                        // The photo name is the code padded to eight digits in the teachers' photo
                        // folder. Any failure reading it leaves the teacher without a picture.
                        string fName = String.Format(@"C:\bramevio\FOTOS\prof\{0:d8}.jpg", Convert.ToInt64(r["codigo"]));
                        if (File.Exists(fName)) {
                            Image img = Image.FromFile(fName);
                            if (img != null) {
                                imgAvatar = resizeImage(img, new Size(320, 240));
                            }
                        }
                    }
                    catch ( Exception ex) {
                    }

                    if (person.Id > 0) {
                        _messageObserver.SendMessage(String.Format("Atualizando professor {0} {1}", person.Code, person.Name));
                        person.Update();
                    } else {
                        _messageObserver.SendMessage(String.Format("Importando professor {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }

                    PersonPicture.SetPicture(person.Id, imgAvatar);
                    // The Employee status is set to enabled, but it is saved only when a new
                    // record is inserted. For an existing employee only the person is updated.
                    var e = Employee.GetByPersonId(person.Id);
                    e.Status = (int) Constants.Status.Enable;

                    if (e.Id > 0) {
                        person.Update();
                    }
                    else {
                        e.PersonId = person.Id;
                        e.OfficeId = 1;                         //TEACHER
                        e.Insert();
                    }

                }
            }
        }

        /// <summary>
        /// Ends a run from outside. Each import loop checks _isRunning at the start of every row
        /// and stops, so the row in progress finishes first. Sincronize then skips the remaining
        /// steps and still raises OnFinish.
        /// </summary>
        public void Stop() {
            _isRunning = false;
            if (_messageObserver != null) {
                _messageObserver.IsRunning = false;
            }
        }

    }
}
