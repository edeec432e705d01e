/*
 * Copies people, products, services and received payments from a source SQL Server database into
 * the target academy database, then optionally builds plans and merges duplicate people.
 * Sincronize does all the work in one pass. It points the factory at the source, loads every
 * source row set into memory, switches to the target, and then runs the import steps that the
 * config enables, in a fixed order. The steps share _isRunning as a cancel flag and
 * _messageObserver as the progress channel. Later steps find earlier results by IntelliReserved
 * keys: the source person id, or "P"/"S" plus the source product or service id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Windows.Forms;
using System.IO;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using System.Drawing;
using TeldaRex;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib;
using System.Text.RegularExpressions;

namespace ZalteRia
{
    /// <summary>
    /// Single shared importer, reached through the SingletonPattern base. Callers show ConfigForm,
    /// call Sincronize to run an import, and may call Stop from elsewhere to end the running loops
    /// early.
    /// </summary>
    public class AcademiaNet : SingletonPattern<AcademiaNet>, IImporterInterface
    {
        /// <summary>
        /// Offsets added to source codes so each kind of person lands in its own code range. For
        /// example, teacher codigo 15 becomes code 200015 and employee codigo 15 becomes 300015.
        /// Pupils keep their own code because their offset is 0.
        /// </summary>
        long TEACHER_ADD_CODE = 200000;
        long EMPLOYEE_ADD_CODE = 300000;
        long VISITOR_ADD_CODE = 400000;
        long PUPIL_ADD_CODE = 0;


        /// <summary>
        /// When true, a pupil class is stored once per marked weekday, and
        /// GetPosfixPupilClassIntelliReserved adds a suffix to its IntelliReserved.
        /// ImportPupilClass and ImportRelPupilClass both read this flag, so they build and look up
        /// the same keys.
        /// </summary>
        bool _breakPupilClassesByDaysOfWeek = true;

        /// <summary>
        /// Holds the source server settings and the switches for each step, all read at the start
        /// of each Sincronize run.
        /// </summary>
        private ConfigForm _config = new ConfigForm("GalneliaAcademiaNet");
        /// <summary>
        /// Set by Sincronize and used by every import method for progress messages, so those
        /// methods expect Sincronize to have run first.
        /// </summary>
        private IMessageObserver _messageObserver;

        /// <summary>
        /// Cancel flag shared by the import loops. Sincronize sets it, Stop clears it, and each
        /// loop checks it before it processes the next row.
        /// </summary>
        bool _isRunning = false;
        /// <summary>
        /// Invoked once at the end of every Sincronize run that got past the re-entry guard,
        /// whether the run ended normally, early, or after an error. The sender is this importer
        /// and the event args are null.
        /// </summary>
        public EventHandler OnFinish;

        public Form ConfigForm { get { return _config; } }
        /// <summary>
        /// Runs one full import. A call made while a run is already active returns at once and does
        /// nothing.
        /// </summary>
        public void Sincronize(IMessageObserver messageObserver)
        {
            // Re-entry guard. A second call while a run is active does not run and does not raise
            // OnFinish.
            if (_isRunning)
                return;

            _isRunning = true;
            _messageObserver = messageObserver;
            messageObserver.IsRunning = _isRunning;

            // All settings are read once here, so changes made in the config form during a run
            // take effect only on the next run.
            String password = _config.Password;
            String server = _config.Server;
            String user = _config.User;
            String database = _config.DatabaseName;

            try
            {
                // Cached connections are dropped before the factory is pointed at the source, so
                // the source queries below go through the new factory.
                IntelliConnection.ClearAllConnection();


                // The argument order differs from the placeholder order: {0} is the password, {1}
                // the server, {2} the user and {3} the database.
                String strConnection =
                      String.Format("Provider=sqloledb.1;Data Source={1};Initial Catalog={3};User Id={2};Password={0};", password, server, user, database);

                // With Windows logon the string is replaced by one that uses integrated security,
                // so the user and password are not used.
                if (_config.WindowsLogon)
                    strConnection = String.Format("Provider=SQLOLEDB.1;Data Source={0};Initial Catalog={1};Integrated Security=SSPI;", server, database);

                // Every DataObjectRow.Select call after this point reads from the source, until
                // the target is set up below.
                FactoryManager.Instance.InstallFactory(strConnection);
                  
                _messageObserver.SendMessage("Carregando alunos");
                // All four source row sets are loaded into memory before the switch to the target,
                // because the import steps after the switch can no longer query the source.
                List<DataObjectRow> pessoas_RowSet = SelectInternal("select *  FROM pessoas", strConnection);

                _messageObserver.SendMessage("Carregando produtos");
                List<DataObjectRow> produtos_RowSet = SelectInternal("select *  FROM produtos", strConnection);

                _messageObserver.SendMessage("Carregando servicos");
                List<DataObjectRow> servicos_RowSet = SelectInternal("select *  FROM servicos", strConnection);
              
                _messageObserver.SendMessage("Carregando Pagamentos");
                // The inner join gives one row per payment of a receivable, and drops receivables
                // that have no payment. The left joins add the product and service descriptions,
                // which are null when the receivable has no product or service.
                List<DataObjectRow> payments_RowSet = SelectInternal(@"select cr.*,crp.*,p.descricao as produto_descricao,s.descricao as servico_descricao  FROM contas_receber cr 
                             inner join contas_receber_pagtos crp on cr.id=crp.conta_receber_id 
                             left join servicos s on s.id=cr.servico_id 
                              left join produtos p  on p.id=cr.produto_id", strConnection);

                // A fixed local host and install path are used only when no target path is
                // configured yet.
                if (AllThingsManager.Instance.DatabasePath == String.Empty)
                {
                    AllThingsManager.Instance.DatabaseHost = "localhost";
                    AllThingsManager.Instance.DatabasePath = "C:\\Program Files\\Caldazo\\IntelliBody\\";
                }

                // Clears the source connections again and opens the target database, which all
                // steps below read and write.
                IntelliConnection.ClearAllConnection();
                AllThingsManager.Instance.InitializeRemoteDatabase();

                // The order of the steps matters. Incomes find people through the IntelliReserved
                // set by ImportPupil, and find products through the "P"/"S" keys set by
                // ImportProducts. MakePlans reads the deals and product links that ImportIncomes
                // creates.
                if (_isRunning && _config.Pupils)
                {
                    _messageObserver.SendMessage("Iniciando importação de alunos");
                    ImportPupil(pessoas_RowSet, _config.PicturePath);
                }
                // Each step also checks _isRunning, so after Stop no further step starts.
                if (_isRunning && _config.Products)
                {
                    _messageObserver.SendMessage("Iniciando importação de Produtos E Serviços");
                    ImportProducts(produtos_RowSet, servicos_RowSet);
                }
                // Payments become deals, incomes and product links in the target.
                if (_isRunning && _config.Payments)
                {
                    _messageObserver.SendMessage("Iniciando importação de movimentos financeiros");
                    ImportIncomes(payments_RowSet);
                }
                // Plans are built from the newest matching payment of each pupil who has no plan
                // yet.
                if (_isRunning && _config.MakePlans)
                {
                    _messageObserver.SendMessage("Criando planos apartir dos pagamentos");
                    MakePlans(_messageObserver);
                }

                // Runs last, so that it also merges the people created by this run.
                if (_isRunning && _config.FixData)
                {
                    _messageObserver.SendMessage("Corrigindo Dados em duplicidade");
                    FixData();
                }

                // This message is sent even when Stop ended the run early. It is not sent when an
                // exception ends the run.
                _messageObserver.SendMessage("Sincronização finalizada");
            }
            catch (Exception ex)
            {
                // Any exception that reaches this point ends the remaining steps. The user sees
                // only the exception message, and the run still finishes normally below.
                MessageBox.Show(ex.Message);
            }

            // Reset after the try/catch, so a failed run still allows the next call to Sincronize.
            _isRunning = false;

            if (OnFinish != null)
                OnFinish(this, null);
        }

        /// <summary>
        /// Merges people who share the same name and CPF, keeping the one with the newest deal. It
        /// then gives a fresh code to every person whose code is zero or negative.
        /// </summary>
        private void FixData()
        {
            // The list() aggregate puts the ids of each duplicate group into one comma-separated
            // string, and the having clause keeps only groups with more than one person.
            string sql = @"select list(p.id) as ids  from person p 
                         group  by p.name,p.cpf
                         having count(p.id) > 1 ";

            List<DataObjectRow> rows = DataObjectRow.Select(sql);
            long personId = 0;
            var intelliContext = AllThingsManager.Instance.GetIntelliContext();
            var context = intelliContext.Context;
            
            foreach (DataObjectRow row in rows)
            {
                
                // A value such as "12,40,57" becomes [12, 40, 57]. Any piece that fails to convert
                // becomes 0.
                var ids = DataConvert.ToString(row["ids"], "").Split(',').Select(item => DataConvert.ToInt64(item, 0)).ToList();

                // The deals of all ids in the group, newest pay date first, so the first deal
                // belongs to the person who paid most recently.
                var deals = context.Deals.Where(item => ids.Any(y => y == item.PersonId)).OrderByDescending(item => item.PayDate).ToList();

                if (deals.Any())
                {
                    // The survivor is the person on the most recent deal. If ids 12 and 40 both
                    // have deals and 40 paid last, 40 is kept.
                    personId = DataConvert.ToInt64(deals.First().PersonId, 0);
                }
                else
                {
                    // With no deals at all, the first id in the aggregated list is kept.
                    personId = ids[0];
                }

                // Every other id in the group is merged into the survivor through
                // PersonUtil.Union.
                ids.ForEach(id =>
                {
                    if (id != personId)
                    {
                        PersonUtil.Union(personId, id);
                        _messageObserver.SendMessage(string.Format("Unindo cadastro duplicado : {0}", new Person(personId).Name));
                    }
                });
            }


            // People left without a valid code after the import and the merges.
            var perons = context.Persons.Where(person => person.Code <= 0).ToList();
            // Taken once, so each person after it gets the next number. If the largest code is
            // 500, two people without a code get 501 and 502.
            long? newCode =  context.Persons.Max(person => person.Code);
            
            perons.ForEach(item => {

                var person = item;
                // Pre-increment, so the first assigned code is one above the current maximum.
                person.Code = ++newCode;
                // The entity is attached and marked Modified, so SaveChanges writes the new code.
                context.Persons.Attach(item);
                context.Entry(item).State = System.Data.Entity.EntityState.Modified;                
            });

            // One SaveChanges writes all the codes, after which the context is released.
            context.SaveChanges();
            intelliContext.Free();
        }
        /// <summary>
        /// For each pupil with no plan yet, builds a scheme from their newest payment whose first
        /// product gives a nonzero period. Afterwards it tries to delete every product.
        /// </summary>
        private void MakePlans(IMessageObserver  messageObserver)
        {
            List<Person> pessoas = Person.SelectAll();
           
            // The messageObserver parameter is not used. Messages go through the _messageObserver
            // field, which Sincronize set.
            _messageObserver.SendMessage("Pessoas :  " + pessoas.Count);

            foreach (Person person in pessoas)
            {
                _messageObserver.SendMessage("Importando de   " + person.Name);
                try
                {


                    // People who are not pupils are skipped.
                    Pupil aluno = Pupil.GetByPersonId(person.Id);
                    if (aluno.Id <= 0)
                    {
                        _messageObserver.SendMessage("Não é Aluno :  " + person.Name);
                        continue;
                    }

                    // A pupil who already has any scheme link is left unchanged, so running this
                    // step again does not add more plans.
                    if (RelPupilScheme.GetByPupil(aluno.Id).Count > 0)
                    {
                        _messageObserver.SendMessage("Ignorando  planos de " + person.Name);
                        continue;
                    }
                    // The cancel check comes after the skip checks, so skipped people never end
                    // the loop early.
                    if (!_isRunning)
                        break;

                    // The pupil's deals are read from the first table of the DataSet.
                    var cds = (from System.Data.DataRow item in Deal.SelectToGridViewByPersonId(person.Id).Tables[0].Rows
                               select item).AsEnumerable();

                    if (cds.Any())
                    {
                        bool teveImportada = false;
                        // Newest pay date first. teveImportada stops the loop once one plan has
                        // been made, so at most one plan is created per pupil.
                        foreach (System.Data.DataRow cd in cds.OrderByDescending(item => Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(item["pay_date"])))
                        {
                            if (teveImportada)
                                break;

                            Int64 contadereceber_id = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(cd["id"], 0);

                            Deal deal = new Deal(contadereceber_id);

                            // The income-product links of this deal. Only the first link is used.
                            var listproducts = new List<System.Data.DataRow>((from System.Data.DataRow item in RelIncomeProduct.SelectByDealId(contadereceber_id).Tables[0].Rows
                                                                               select item).AsEnumerable());

                            if (listproducts.Any())
                            {
                                // The plan period comes from the description of the first linked
                                // product.
                                Product productthing = new Product(Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(listproducts[0]["product_id"], 0));

                                int period = ImporterUtil.GetPeriod(productthing.Description);

                                // A period of 0 means the product gives no plan, and the loop
                                // moves on to the next older deal.
                                if (period != 0)
                                {
                                    // The scheme's gross value and cost are both the deal amount,
                                    // and its description is the deal description.
                                    Scheme scheme = new Scheme();
                                    scheme.BruteValue = deal.Amount;
                                    scheme.Cost = deal.Amount;
                                    scheme.Description = deal.Description;
                                    scheme.MonthPeriod = period;
                                    scheme.Insert();

                                    new SchemeItem
                                    {
                                        SchemeId = scheme.Id,
                                        ProductId = productthing.Id,
                                        Cost = deal.Amount
                                    }.Insert();


                                    // The plan runs from the deal's pay date, and its Pay date is
                                    // the pay date plus the period in months. With a period of 3,
                                    // Pay is three months after the payment.
                                    new RelPupilScheme
                                    {
                                        SchemeId = scheme.Id,
                                        PupilId = aluno.Id,
                                        InitialDate = deal.PayDate,
                                        Pay = deal.PayDate.AddMonths(period),
                                        Status = (int)Constants.PupilStatus.Normal
                                    }.Insert();

                                    teveImportada = true;

                                    _messageObserver.SendMessage("Importando  planos de " + person.Name);
                                }
                            }
                            else
                            {
                                _messageObserver.SendMessage("Não encontrou productos no pagamento");
                            }
                        }

                    }
                    else
                    {
                        _messageObserver.SendMessage("Nenhum pagamento de  " + person.Name);

                    }
                }
                catch (Exception exc)
                {

                    // A failure for one person only sends a generic message, and the loop
                    // continues with the next person.
                    _messageObserver.SendMessage("Erro   ");
                }

            }


            // Attempts to delete every product in the target. Any product whose Delete throws is
            // kept, and the error is ignored.
            foreach (Product produto in Product.SelectAll())
            {
                try
                {
                    produto.Delete();
                }
                catch
                {

                }
            }

        }

        /// <summary>
        /// Adds a money-account entry for each credit or debit in the rows, matching pupils by
        /// source code plus PUPIL_ADD_CODE.
        /// </summary>
        private void ImportPersonMoneyAccount(List<DataObjectRow> ccorrenteRows)
        {

            foreach (DataObjectRow row in ccorrenteRows)
            {
                Pupil pupil = Pupil.GetByCode(DataConvert.ToInt64(row["codigo"], 0) + PUPIL_ADD_CODE);

                if (pupil.Id > 0)
                {


                    // Credit and debit are checked separately, so one row can add both a positive
                    // and a negative entry.
                    if (DataConvert.ToDecimal(row["CREDITO"], 0) > 0)
                    {
                        DateTime data = DataConvert.ToDateTime(row["data"]);

                        // An entry with the same person, date and value counts as already imported
                        // and is not added again.
                        if (PersonMoneyAccount.SelectBy(pupil.PersonId, data, DataConvert.ToDecimal(row["CREDITO"], 0)).Count == 0)
                        {
                            new PersonMoneyAccount
                            {
                                PersonId = pupil.PersonId,
                                Description = "Credito importado",
                                MoneyValue = DataConvert.ToDecimal(row["CREDITO"], 0),
                                OperationDate = data

                            }.Insert();
                        }


                    }if ( DataConvert.ToDecimal(row["debito"], 0) > 0)
                    {

                        DateTime data = DataConvert.ToDateTime(row["data"]);

                        // Debits are stored as negative values, so a debito of 50 is saved and
                        // matched as -50.
                        if (PersonMoneyAccount.SelectBy(pupil.PersonId, data, -DataConvert.ToDecimal(row["debito"], 0)).Count == 0)
                        {
                            new PersonMoneyAccount
                            {
                                PersonId = pupil.PersonId,
                                Description = "Debito importado",
                                MoneyValue = -DataConvert.ToDecimal(row["debito"], 0),
                                OperationDate = data
                            }.Insert();
                        }


                    }

                }
            }

        }

        /// <summary>
        /// Creates or updates an accord for each source row, matched by its description.
        /// </summary>
        private void ImportConvenios(List<DataObjectRow> zimConvenios)
        {
            foreach (DataObjectRow item in zimConvenios)
            {
                if (!_isRunning)
                    break;

                string name = item["descricao"].ToString();
                decimal discount = Convert.ToDecimal(item["percentual"]);

                // When the percentage column is zero, the discount is taken from a number followed
                // by "%" in the description. For example, "ACCORD 15 %" gives 15, since decimal
                // conversion accepts the trailing space captured by the group.
                if (discount == 0)
                {
                    Regex regEx = new Regex(@"(?<discount>[0-9]+[\s]*)\%");

                    Match mth = regEx.Match(name);

                    if (mth.Success)
                    {
                        discount = Convert.ToDecimal(mth.Groups["discount"].Value);
                    }
                }




                // If accords with the same name already exist, only the first is updated.
                // Otherwise a new accord is inserted.
                var accords = Accord.SelectByName(name);
                if (accords.Count > 0)
                {
                    accords[0].Discount = discount;
                    accords[0].Update();
                }
                else
                {

                    new Accord
                    {
                        Name = name,
                        Discount = discount
                    }.Insert();
                }
            }

        }

        /// <summary>
        /// Applies source expiry rows to the pupils' existing schemes: it moves their Pay date
        /// forward and links them to an accord.
        /// </summary>
        private void ImportSchemeDetails(List<DataObjectRow> vencimentos, List<DataObjectRow> zimConvenios)
        {
            foreach (var item in vencimentos)
            {
                if (!_isRunning)
                    break;

                // The pupil is looked up by the raw source code, with no offset added.
                Pupil pupil = Pupil.GetByCode(Convert.ToInt64(item["codigo"]));

                if (pupil.Id > 0)
                {
                    foreach (RelPupilScheme pupilScheme in RelPupilScheme.GetByPupil(pupil.Id))
                    {

                        // Archived scheme links keep their Pay date, but their scheme is still
                        // updated below.
                        if (pupilScheme.Status != (int)Constants.PupilStatus.Arquived)
                        {
                            // Parsed with the current culture. A later source date replaces Pay
                            // with that date plus one day.
                            DateTime pay = DateTime.Parse(item["data_fimori"].ToString());
                            if (pay > pupilScheme.Pay)
                            {
                                pupilScheme.Pay = pay.AddDays(1);
                                pupilScheme.Update();
                            }
                        }

                        Scheme scheme = new Scheme(pupilScheme.SchemeId);

                        scheme.MonthPeriod = ImporterUtil.GetPeriod(item["descricao"].ToString());
                        if (scheme.MonthPeriod >= 0)
                            scheme.MonthPeriod = 1;

                        // The accord is found by the description of the source row whose codigo
                        // matches this row's convenio. With no match, AccordId is left unchanged.
                        var convenios = zimConvenios.Where(x => x["codigo"].ToString() == item["convenio"].ToString()).ToList();
                        if (convenios.Count > 0)
                        {
                            var accords = Accord.SelectByName(convenios[0]["descricao"].ToString());

                            if (accords.Count > 0)
                            {
                                scheme.AccordId = accords[0].Id;
                            }
                        }

                        _messageObserver.SendMessage(String.Format("Importando vencimento de plano de : {0}", Person.GetFromPupilId(pupil.Id).Name));
                        scheme.Update();
                    }
                }
            }
        }
        /// <summary>
        /// Imports source services as monthly-service products and source goods as simple products,
        /// skipping any whose formatted description already exists.
        /// </summary>
        private void ImportProducts(List<DataObjectRow> produtos, List<DataObjectRow> servicos)
        {


            // Trims the descriptions of existing products first, so the description lookups below
            // match regardless of spaces at either end.
            foreach (Product item in Product.SelectAll())
            {
                item.Description = item.Description.Trim();
                item.Update();
            }
            // Services are processed before goods.
            foreach (var item in servicos)
            {
                if (!_isRunning)
                    break;

                // Upper-cased before formatting, so matching by description sees the service name
                // in capitals.
                String act = item["descricao"].ToString().ToUpper();
                String category = String.Empty;


                Category cat = null;

                if (category != String.Empty)
                {
                    if (Category.SelectByDescription(category).Count > 0)
                    {
                        cat = Category.SelectByDescription(category)[0];
                    }
                    else
                    {
                        cat = new Category
                        {
                            Description = category
                        };

                        cat.Insert();
                    }
                }


                String produtoDescricao = act;
                produtoDescricao = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.GetStringDefaultFormat(produtoDescricao).Trim();

                // Matching is done on the formatted, trimmed description only, not on the source
                // id.
                List<Product> produtos_Rowsets = Product.SelectByDescription(produtoDescricao);

                if (produtos_Rowsets.Count == 0)
                {
                    Product product = new Product();

                    if (cat != null)
                    {
                        product.CategoryId = cat.Id;
                    }
                    else
                    {
                        // No category was resolved, so -1 is stored.
                        product.CategoryId = -1;

                    }

                    product.Description = produtoDescricao;
                    product.FrequencyType = Caldazo.Academy.Lib.Util.Constants.FrequencyType.Weekly;
                    product.ProductReleaseRule = Caldazo.Academy.Lib.Util.Constants.ProductReleaseRule.PupilClassSchedule;
                    product.ProductType = Caldazo.Academy.Lib.Util.Constants.ProductType.MonthlyService;
                    product.ProductValue = Convert.ToDecimal(item["valor"]);
                    // "S" plus the source service id. ImportIncomes uses this key to link payments
                    // to the product.
                    product.IntelliReserved = "S" + Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["id"], "");
                    product.Insert();
                    _messageObserver.SendMessage(String.Format("Importanto  o produto {0}", produtoDescricao));
                }
                else
                {
                    // When several products share the description, one is kept and the rest are
                    // removed together with their history and scheme items.
                    if (produtos_Rowsets.Count > 1)
                    {
                        // The kept product is the one with the lowest value. On a tie the earliest
                        // in the list wins: for values 120, 90 and 90, the first 90 is kept.
                        Product produtoManter = new Product();

                        foreach (Product produto in produtos_Rowsets)
                        {
                            if (produtoManter.Id == 0)
                            {
                                produtoManter = produto;
                            }
                            else
                            {
                                if(produto.ProductValue < produtoManter.ProductValue)
                                {
                                    produtoManter = produto;
                                }
                            }
                        }

                        // The history and scheme items of each removed product are deleted before
                        // the product itself.
                        foreach (Product produtoRemover in produtos_Rowsets.Where(p => p.Id != produtoManter.Id))
                        {
                            var historicos = HistoryProduct.SelectByProduct(produtoRemover.Id);

                            foreach(HistoryProduct historico in historicos)
                            {
                                historico.Delete();
                            }

                            var schemeItens = SchemeItem.GetFromProduct(produtoRemover.Id);

                            foreach(SchemeItem schemeItem in schemeItens)
                            {
                                schemeItem.Delete();
                            }

                            produtoRemover.Delete();
                        }
                    }
                    // The "ignoring" message is sent whenever a matching product exists, including
                    // after duplicates are removed.
                    _messageObserver.SendMessage(String.Format("Ignorando o produto {0}", produtoDescricao));
                }
            }

            // Source goods are not checked against _isRunning, so this loop runs to the end even
            // after Stop.
            foreach (var item in produtos)
            {
                String produtoDescricao = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.GetStringDefaultFormat(item["DESCRICAO"].ToString()).Trim();
                List<Product> produtos_Rowsets = Product.SelectByDescription(produtoDescricao);

                if (produtos_Rowsets.Count == 0)
                {
                    // A simple product with no activity or category, keyed "P" plus the source id
                    // for ImportIncomes.
                    new Product
                    {
                        ActivityId = -1,
                        CategoryId = -1,
                        Description = produtoDescricao,
                        Frequency = 0,
                        FrequencyType = Constants.FrequencyType.Weekly,
                        ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule,
                        ProductType = Constants.ProductType.SimpleProduct,
                        ProductValue = Convert.ToDecimal(item["valor"]),
                        IntelliReserved = "P" + Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["id"], "")
                    }.Insert();
                    _messageObserver.SendMessage(String.Format("Importanto  o produto {0}", produtoDescricao));
                }
                else
                {
                    _messageObserver.SendMessage(String.Format("Ignorando o produto {0}", produtoDescricao));
                }

            }
        }


        /// <summary>
        /// Imports fingerprint templates, adding one for each person who has none yet.
        /// </summary>
        private void ImportTemplates(List<DataObjectRow> TBLBIOMETRICA)
        {
            foreach (var item in TBLBIOMETRICA)
            {
                if (!_isRunning)
                    break;

                try
                {
                    // Rows whose codusuario does not convert to a positive number are skipped.
                    if (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(item["codusuario"], 0) > 0)
                    {
                        String Code = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["codusuario"], "");
                        Int64 PersonCode = 0;

                        Person pessoa = new Person();

                        // The first three characters are a type number and the rest is the
                        // person's source code. For example, "0100007" gives type 10 and code 7,
                        // which is looked up as 300007.
                        PersonCode = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(item["codusuario"].ToString().Substring(3), 0);
                        int PersonType = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(item["codusuario"].ToString().Substring(0, 3), 0);

                        // Only types 10, 11 and 13 choose an offset. Any other type, or a type
                        // whose lookup found nobody, falls through to the teacher offset.
                        if (PersonType == 11)
                            pessoa = Person.SelectByCode(PersonCode + PUPIL_ADD_CODE);
                        if (PersonType == 10)
                            pessoa = Person.SelectByCode(PersonCode + EMPLOYEE_ADD_CODE);
                        if (PersonType == 13)
                            pessoa = Person.SelectByCode(PersonCode + VISITOR_ADD_CODE);
                        if (pessoa.Id == 0)
                            pessoa = Person.SelectByCode(PersonCode + TEACHER_ADD_CODE);

                        // Rows that match no person are skipped.
                        if (pessoa.Id == 0)
                        {
                            continue;
                        }

                        // A person who already has any fingerprint gets no new one, so only the
                        // first row for each person is stored.
                        if (PersonFingerPrint.SelectByPerson(pessoa.Id).Count == 0)
                        {
                            new PersonFingerPrint
                            {
                                PersonId = pessoa.Id,
                                Template = item["biofeatures"] as byte[],
                                Finger = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt16(item["indicededo"], 0),
                                TemplateType = 5
                            }.Insert();
                        }

                    }
                }
                catch
                {
                }

                // The second cancel check lets Stop end the loop right after the current row
                // finishes.
                if (!_isRunning)
                    break;
            }
        }


        /// <summary>
        /// Turns each source payment row into a deal with an income record and, when possible, a
        /// link to an imported product.
        /// </summary>
        private void ImportIncomes(List<DataObjectRow> movimentos)
        {
            // Payments are recorded with the "cheque" method when it exists. Otherwise the first
            // method in the list is used. If there are no methods at all, indexing fails outside
            // the row loop and the exception ends the run in Sincronize.
            PaymentMethod method = PaymentMethod.Select("cheque");
            if (method.Id <= 0)
            {
                method = PaymentMethod.SelectAll()[0];
            }

            foreach (var item in movimentos)
            {
                if (!_isRunning)
                    break;

                try
                {
                    // Rows without a positive person id are skipped.
                    if (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(item["pessoa_id"], 0)  > 0)
                    {

                        Int64 pessoaId = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(item["pessoa_id"], 0);

                        // The person is found by the source id that ImportPupil stored in
                        // IntelliReserved. If no person matches, the deal gets that lookup's Id.
                        Person person = Person.SelectByIntelliReserved(pessoaId.ToString());

                       

                        Deal d = new Deal();

                        d.PersonId = person.Id;
                        d.DealDate = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(item["vencimento"]);
                        d.Amount = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDecimal(item["pagto_valor"], 0);
                        d.Description = "Pagamento Importado: " + Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["produto_descricao"], "") + " " +  Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["servico_descricao"], "");
                        d.Description = d.Description.Trim();
                        d.Discount = 0;


                        // A positive paid amount marks the deal as paid. Otherwise the
                        // receivable's value is used with the scheduled status. In both cases the
                        // pay date is the due date.
                        if (d.Amount > 0)
                        {
                            d.Paid = Constants.PayStatus.Paid;
                            d.PayDate = d.DealDate;
                        }
                        else
                        {
                            
                            d.Amount  = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDecimal(item["valor"], 0);
                            d.Paid = Constants.PayStatus.PaidSchedule;
                            d.PayDate = d.DealDate;
                        }
                        d.PaymentMethodId = method.Id;
                        d.OperationType = Constants.Deal.OperationType.Income;

                        // A deal with the same person, date and amount counts as already imported,
                        // so running the import again does not duplicate payments.
                        if (Deal.Select(d.PersonId, d.DealDate, d.Amount).Count == 0)
                        {

                            d.Insert();

                            // The income must be inserted after the deal, because it needs the
                            // deal's new Id.
                            Income income = new Income();
                            income.DealId = d.Id;
                            income.Insert();



                            // The goods key "P" plus produto_id is tried first, then the service
                            // key "S" plus servico_id. A missing id converts to 0.
                            List<Product> products = Product.SelectByIntelliReserved("P" + Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(item["produto_id"], 0) );
                            if(products.Count == 0)    
                            {
                                products = Product.SelectByIntelliReserved("S" + Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(item["servico_id"],0));
                            }

                            // The product link stores the whole deal amount as the product value.
                            if (products.Count > 0)
                            {
                                RelIncomeProduct relIncomeProduct = new RelIncomeProduct();
                                relIncomeProduct.IncomeId = income.Id;
                                relIncomeProduct.ProductId = products[0].Id;
                                relIncomeProduct.ProductValue = d.Amount;
                                relIncomeProduct.Insert();
                            }



                            // The code in the message comes from the "aluno" column. Exceptions
                            // for a single row are swallowed, so that row is skipped without a
                            // message.
                            _messageObserver.SendMessage(String.Format("Importando pagamento código:{0} de {1} no valor de {2:n}", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(item["aluno"], 0), d.DealDate, d.Amount));

                        }
                        else
                        {
                            _messageObserver.SendMessage(String.Format("Ignorando pagamento código:{0} de {1} no valor de {2:n}", Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(item["aluno"], 0), d.DealDate, d.Amount));
                        }
                    }
                }
                catch (Exception exc)
                {

                }


            }
        }

        /// <summary>
        /// Enrols each pupil in the class of every weekday marked in the source row.
        /// </summary>
        private void ImportRelPupilClass(List<DataObjectRow> relPupilClassRows)
        {
            foreach (var item in relPupilClassRows)
            {
                if (!_isRunning)
                    break;
                try
                {
                    Pupil pupil = Pupil.GetByCode(Convert.ToInt64(item["codigo"]) + PUPIL_ADD_CODE);

                    if (pupil.Id <= 0)
                    {
                        continue;
                    }

                    // Index 0 to 6 of dias_semana is the weekday. A string shorter than seven
                    // characters throws, and the exception skips the rest of that row.
                    for (int i = 0; i < 7; i++)
                    {

                        // The key is built again for each day. With the split on, source class
                        // "T5" on day 2 is looked up as "T5 TQ".
                        string aulaId = item["turma"].ToString();

                        if (_breakPupilClassesByDaysOfWeek)
                            aulaId += GetPosfixPupilClassIntelliReserved(i);


                        var pts = PupilClass.SelectPupilClassByIntelliReserved(aulaId);

                        // Only days marked with an uppercase "X" take part. "-X-X-X-" marks days
                        // 1, 3 and 5.
                        if (item["dias_semana"].ToString().ElementAt(i).ToString().Equals("X"))
                        {
                            
                            // Several classes can share a suffix key, so the one for this exact
                            // weekday is chosen. If none exists, the day is skipped.
                            var rows = pts.Where(x => x.DayOfWeek == i).ToList();

                            if (rows.Count == 0)
                                continue;

                            PupilClass pupilClass = rows[0];

                            // Pupils already enrolled in that class are skipped, so running the
                            // import again adds no duplicate enrolments.
                            if (RelPupilClass.SelectByPupilAndClass(pupil.Id, pupilClass.Id).Id > 0)
                            {
                                _messageObserver.SendMessage(String.Format("Ignorando ensalamento do aluno {0} para turma : {1}", Convert.ToInt64(item["codigo"]), pupilClass.IntelliReserved));
                            }
                            else
                            {
                                PupilUtil.EnrollPupil(pupil.Id, pupilClass.Id, -10);
                                _messageObserver.SendMessage(String.Format("Importando ensalamento do aluno {0} para turma : {1}", Convert.ToInt64(item["codigo"]), pupilClass.IntelliReserved));
                            }

                        }
                    }
                }
                catch (Exception exc)
                {


                }
            }
        }

        /// <summary>
        /// Creates pupil classes from source classes, resolving teacher, activity, room and level,
        /// and inserts one class per marked weekday.
        /// </summary>
        private void ImportPupilClass(List<DataObjectRow> zimTurmas, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos, List<DataObjectRow> zimSalas, List<DataObjectRow> zimNiveis)
        {
            foreach (var item in zimTurmas)
            {
                if (!_isRunning)
                    break;

                try
                {
                    List<PupilClass> pts = new List<PupilClass>();


                    // Without the split, only the plain code counts as existing.
                    if (!_breakPupilClassesByDaysOfWeek)
                    {
                        pts = PupilClass.SelectPupilClassByIntelliReserved(item["codigo"].ToString());
                        if (pts.Count > 0)
                        {
                            _messageObserver.SendMessage(String.Format("Ignorando turma de {0}", item["codigo"]));
                            continue;
                        }
                    }
                    else
                    {
                        // With the split, a class counts as existing if its plain code or any
                        // suffixed code is found. The first hit skips the source row.
                        pts = PupilClass.SelectPupilClassByIntelliReserved(item["codigo"].ToString());
                        if (pts.Count > 0)
                        {
                            _messageObserver.SendMessage(String.Format("Ignorando turma de {0}", item["codigo"]));
                            continue;
                        }
                        pts = PupilClass.SelectPupilClassByIntelliReserved(item["codigo"].ToString() + " TQ");
                        if (pts.Count > 0)
                        {
                            _messageObserver.SendMessage(String.Format("Ignorando turma de {0}", item["codigo"]));
                            continue;
                        }
                        pts = PupilClass.SelectPupilClassByIntelliReserved(item["codigo"].ToString() + " SQS");
                        if (pts.Count > 0)
                        {
                            _messageObserver.SendMessage(String.Format("Ignorando turma de {0}", item["codigo"]));
                            continue;
                        }
                        pts = PupilClass.SelectPupilClassByIntelliReserved(item["codigo"].ToString() + " S");
                        if (pts.Count > 0)
                        {
                            _messageObserver.SendMessage(String.Format("Ignorando turma de {0}", item["codigo"]));
                            continue;
                        }
                    }

                    if (pts.Count <= 0)
                    {

                        PupilClass pupilClass = new PupilClass();
                        // Three-digit times get a leading zero: "830" becomes "0830", and after
                        // the colon is inserted below it becomes "08:30".
                        if (item["hora_ini"].ToString().Length == 3)
                        {
                            item["hora_ini"] = "0" + item["hora_ini"].ToString();
                        }


                        if (item["hora_fim"].ToString().Length == 3)
                        {
                            item["hora_fim"] = "0" + item["hora_fim"].ToString();
                        }

                        // The teacher is found by the source code plus TEACHER_ADD_CODE.
                        Employee professor = Employee.GetByCode(Convert.ToInt64(item["professor"]) + TEACHER_ADD_CODE);

                        // Returns null for names that look like fees. Reading modalidade.Id below
                        // then throws, and the catch skips the class.
                        Activity modalidade = GetActivity(item["modalidade"], zimModalidades, zimModalidadesGrupos);

                        String roomDescription = GetRoomDescription(item["sala"], zimSalas);

                        Room sala = Room.GetByDescription(roomDescription);

                        // A room or level that is not found is created with the formatted
                        // description.
                        if (sala.Id <= 0)
                        {
                            sala.Description = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.GetStringDefaultFormat(roomDescription);
                            sala.Insert();
                        }

                        String roomLevel = GetLevelDescription(item["nivel"], zimNiveis);

                        ClassLevel nivel = ClassLevel.GetByDescription(roomLevel);

                        if (nivel.Id <= 0)
                        {
                            nivel.Description =  Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.GetStringDefaultFormat(roomLevel);
                            nivel.Insert();
                        }

                        String code = item["codigo"].ToString();


                        pupilClass.ActivityId = modalidade.Id;
                        pupilClass.TeacherId = professor.Id;
                        // "0830" becomes "08:30" and is then parsed as a time of day.
                        pupilClass.InitialTimetable = Convert.ToDateTime(item["hora_ini"].ToString().Insert(2, ":"));

                        pupilClass.FinalTimetable = Convert.ToDateTime(item["hora_fim"].ToString().Insert(2, ":"));
                        pupilClass.RoomId = sala.Id;
                        pupilClass.LevelId = nivel.Id;
                        pupilClass.Vacancies = Convert.ToInt16(item["qtde"]);
                        // Replacement vacancies are a fixed 4. Vacancies come from the source
                        // quantity.
                        pupilClass.ReplacementVacancies = 4;
                        pupilClass.ExtraClassStatus = (int)Constants.ExtraClassStatus.NotEnabled;
                        // Classes whose activity name contains "muscu" are stored as disabled. All
                        // others are enabled.
                        if (modalidade.Name.ToLower().IndexOf("muscu") >= 0)
                        {
                            pupilClass.Status = Constants.Status.Disable;
                        }
                        else
                        {
                            pupilClass.Status = Constants.Status.Enable;
                        }

                        // Maps each weekday suffix to the Id of the first class inserted with that
                        // suffix.
                        Dictionary<string, long> lista = new Dictionary<string, long>();

                        // The same object is filled and saved for each marked day, with its
                        // IntelliReserved and DayOfWeek set again each time.
                        for (int i = 0; i < 7; i++)
                        {
                            if (item["dias_semana"].ToString().ElementAt(i).ToString().Equals("X"))
                            {
                                pupilClass.IntelliReserved = code;

                                if (_breakPupilClassesByDaysOfWeek)
                                    pupilClass.IntelliReserved += GetPosfixPupilClassIntelliReserved(i);

                                pupilClass.DayOfWeek = i;
                                pupilClass.Insert();

                                // Days sharing a suffix share a Code. For "-X-X-X-", days 1, 3 and
                                // 5 all get the Id recorded for day 1 as their Code.
                                if (!lista.ContainsKey(GetPosfixPupilClassIntelliReserved(i)))
                                {
                                    lista.Add(GetPosfixPupilClassIntelliReserved( i), pupilClass.Id);
                                    pupilClass.Code = lista[GetPosfixPupilClassIntelliReserved(i)].ToString();
                                }
                                else
                                {
                                    pupilClass.Code = lista[GetPosfixPupilClassIntelliReserved(i)].ToString();
                                }

                                // The update stores the Code, which is only known once the first
                                // insert has given an Id.
                                pupilClass.Update();
                            }
                        }


                        _messageObserver.SendMessage(String.Format("Importanto turma de {0} Horário: {1}", modalidade.Name, pupilClass.InitialTimetable.ToString("HH:mm")));
                    }
                }
                catch (Exception exc)
                {

                    // Errors for a single class are swallowed, and the loop moves on to the next
                    // source class.
                    string s = exc.ToString();
                }
            }
        }

        /// <summary>
        /// Maps a weekday index to a key suffix: 1, 3 and 5 give " SQS", 2 and 4 give " TQ", and
        /// any other index, such as 0 or 6, gives an empty string.
        /// </summary>
        private string GetPosfixPupilClassIntelliReserved(int i)
        {
            switch (i)
            {
                case 1:
                case 3:
                case 5:
                    return " SQS";
                    
                case 2:
                case 4:
                    return " TQ";

             
                default:
                    return "";


            }


        }


        /// <summary>
        /// Returns the description of the first source room whose trimmed code matches, or an empty
        /// string if none matches.
        /// </summary>
        private string GetRoomDescription(object salaCodigo, List<DataObjectRow> zimSalas)
        {

            List<DataObjectRow> salasl = (from item in zimSalas where item["coditemtbl"].ToString().Trim() == salaCodigo.ToString() select item).ToList();
            if (salasl.Count > 0)
                return salasl[0]["descricao"].ToString();

            return String.Empty;
        }

        /// <summary>
        /// Same lookup for levels: the first match's description, or an empty string.
        /// </summary>
        private string GetLevelDescription(object salaCodigo, List<DataObjectRow> zimNiveis)
        {

            List<DataObjectRow> salasl = (from item in zimNiveis where item["coditemtbl"].ToString().Trim() == salaCodigo.ToString() select item).ToList();
            if (salasl.Count > 0)
                return salasl[0]["descricao"].ToString();

            return String.Empty;
        }

        /// <summary>
        /// Maps a source activity code to a target activity. It drops fee-like names, strips
        /// frequency and duration words from the rest, and creates the activity if the cleaned name
        /// is new.
        /// </summary>
        private Activity GetActivity(object modalidadeCodigo, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos)
        {


            try
            {
                List<DataObjectRow> modalidades;
                
                modalidades = (from item in zimModalidades where item["codigo"].ToString() == modalidadeCodigo.ToString() select item).ToList();

                Activity act = null;

                if (modalidades.Count > 0)
                {
                    string name = modalidades[0]["descricao"].ToString().ToUpper();

                    // Names containing any of these fee, enrolment, exam or session words give no
                    // activity, so they return null.
                    if (name.IndexOf("TAXA ") > -1 || name.IndexOf("MAT ") > -1 || name.IndexOf("TX ") > -1 ||
                        name.IndexOf("ARMARIO ") > -1 || name.IndexOf("CONSULTA ") > -1 || name.IndexOf("EXAME ") > -1 ||
                        name.IndexOf("MATRICULA") > -1 || name.IndexOf("MATRÍCULA") > -1 || name.IndexOf("AVULSA") > -1 ||
                        name.IndexOf("MONTAGEM") > -1 || name.IndexOf("AVALIACAO") > -1 || name.IndexOf("AVALIAÇÃO") > -1 ||
                        name.IndexOf("MEDICO") > -1 || name.IndexOf("MÉDICO") > -1 || name.IndexOf("NUTRICIONISTA") > -1 || 
                        name.IndexOf("SECOS") > -1 || name.IndexOf("MOLHADOS") > -1 || name.IndexOf("SESSÃO") > -1 || name.IndexOf("EX.") > -1 || name.IndexOf("MATRÍCULA ") > -1 )


                    {
                        return null;
                    }


                    // Runs before the " 3 " removal below, so "HIDRO 3 IDADE" keeps its age part
                    // as "HIDRO 3º IDADE".
                    name = name.Replace("3 IDADE", "3º IDADE");

                    // The order of replacements matters. "SEMANA" goes before " SEM", and "
                    // TRIMESTRAL" before " TRIM", so whole words are removed before their
                    // prefixes. "NATACAO 2X SEMANA" ends up as "NATACAO" with extra spaces.
                    name = name.Replace("SEMANA", " ").Replace(" TRIMESTRAL", " ").Replace(" TRIMESTRE", " ").Replace(" TRIM", " ")
                        .Replace(" SEMESTRAL", " ").Replace(" SEMESTRE", " ").Replace(" SEM", " ").Replace(" ANO", " ").Replace(" ANUAL", " ")
                        .Replace(" 1X", " ").Replace(" 2X", " ").Replace(" 3X", " ").Replace(" 4X", " ").Replace(" 5X", " ").Replace(" 6X", " ").Replace(" 7X", " ")
                        .Replace(" 1 ", " ").Replace(" 2 ", " ").Replace(" 3 ", " ").Replace(" 4 ", " ").Replace(" 5 ", " ").Replace(" 6 ", " ")
                        .Replace(" X", " ").Replace(" MEIA HORA"," ").Replace(" MEIA HR", " ").Replace(" MEIA-HORA", " ").Replace("PROMOCIONAL", " ").Replace("PROMOC", " ")
                        .Replace("ACOMPANHAMENTO", " ").Replace(" POR", " ").Replace("LIGHT"," ");

                    // Collapses runs of spaces left by the replacements, until only single spaces
                    // remain.
                    while (name.IndexOf("  ") > -1)
                    {
                        name = name.Replace("  ", " ");
                    }

                    name = name.Trim();

                    // Short forms left alone after cleaning are expanded, so "HIDRO 2X" resolves
                    // to the same activity as the full name.
                    if (name == "HIDRO")
                    {
                        name = "HIDROGINÁSTICA";
                    }

                    if (name == "NAT")
                    {
                        name = "NATAÇÃO";
                    }


                    // An existing activity with the cleaned name is reused. Otherwise a new one is
                    // inserted with the formatted name.
                    act = Activity.GetByName(name);
                    if (act.Id > 0)
                        return act;

                    act = new Activity();
                    act.Name = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.GetStringDefaultFormat(name);
                    act.Insert();
                    
                      

                    return act;
                }

            }
            catch (Exception exc)
            {

                throw exc;
            }

            return null;

        }
        

        /// <summary>
        /// Alternative mapping that uses the source activity group: fee names look up an activity
        /// by their own name, and multi-word names look up one by the group's description.
        /// </summary>
        private Activity GetActivityByGroup(object modalidadeCodigo, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos)
        {

            Activity act = null;
            {
                List<DataObjectRow> modalidades = (from item in zimModalidades where item["codigo"].ToString() == modalidadeCodigo.ToString() select item).ToList();

                if (modalidades.Count > 0)
                {
                    string name = modalidades[0]["descricao"].ToString();

                    // This check is case-sensitive, because the name is not upper-cased here as it
                    // is in GetActivity.
                    if (name.IndexOf("TAXA") > -1 || name.IndexOf("TX") > -1 || name.IndexOf("ARMARIO") > -1 || name.IndexOf("TAXA") > -1)   
                    {
                        act = Activity.GetByName(name);
                    }

                    if (act != null)
                        return act;

                    // The group row is the one whose trimmed coditemtbl equals the activity's
                    // GRUPO_MOD.
                    List<DataObjectRow> grupo =
                        (from item in zimModalidadesGrupos where item["coditemtbl"].ToString().Trim() == modalidades[0]["GRUPO_MOD"].ToString().Trim() select item).ToList();

                    if (grupo.Count > 0)
                    {
                        // Only names of more than one word are resolved through the group. The
                        // insert below runs only when the group lookup yields null.
                        if (name.Trim().Split(' ').Length > 1)
                        {
                            act = Activity.GetByName(grupo[0]["descricao"].ToString());
                            if (act != null)
                                return act;

                            act = new Activity();
                            act.Name = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.GetStringDefaultFormat(grupo[0]["descricao"].ToString());
                            act.Insert();

                            return act;
                        }
                        
                    }

                    // Single-word names, or names with no group row, get an activity with their
                    // own formatted name.
                    act = new Activity();
                    act.Name = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.GetStringDefaultFormat(name);
                    act.Insert();
                    return act;
                }
            }
            return null;
        }

        /// <summary>
        /// Inserts or updates a person and pupil for each source row, matching people by the source
        /// id stored in IntelliReserved. It also fills in the address from the zip lookup and loads
        /// an optional photo.
        /// </summary>
        private void ImportPupil(List<DataObjectRow> pupilRows, string picturePath)
        {
            foreach (var item in pupilRows)
            {
                if (!_isRunning)
                    break;

                long id = Convert.ToInt64(item["id"]);

                long n_ident = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt64(item["n_identificador"], 0);

                Pupil row = new Pupil();

                // If no person has this source id, the lookup's Id stays non-positive and the
                // person is inserted below.
                Person personRow = Person.SelectByIntelliReserved(id.ToString());
                row = Pupil.GetByPersonId(personRow.Id);
                // Every imported pupil gets Normal status, including existing ones.
                row.Status = Constants.PupilStatus.Normal;

                personRow.IntelliReserved = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["id"], "");
                personRow.Name = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject.GetStringDefaultFormat(item["nome"].ToString());

                // The source identifier becomes the code. When it is 0, a code is requested from
                // Person.GetFreeCode with 1000.
                personRow.Code = n_ident;
                if (personRow.Code == 0)
                {
                    personRow.Code = Person.GetFreeCode(1000);
                }


                // A missing or unreadable flag gives "F".
                personRow.Gender = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToBoolean(item["sexo_masculino"], false) ? "M" : "F";

                personRow.Address = item["endereco" ].ToString().Trim();

                personRow.BirthDate = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(item["nascimento"]);
                
                personRow.Latitude = null;
                personRow.Longitude = null;
                personRow.Cep = item["cep"].ToString().Trim();

                personRow.City = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["cidade"], ""); ;
                // The state defaults to "PR", and only the zip-code-only branch below replaces it.
                personRow.State = "PR";

               
                Image personImage = null;

                // Zip lookup and photo failures are swallowed, so the person is still saved with
                // the raw source values.
                try
                {

                    ControlsLib.ZipCode.ZipCodeFinder cep = new ControlsLib.ZipCode.ZipCodeFinder();

                    // With a city, the zip is looked up from the address and then reloaded from
                    // that zip. With only a zip, the city and state come from the lookup.
                    if (personRow.City != String.Empty)
                    {
                        cep.Address = personRow.Address;
                        cep.City = personRow.City;
                        cep.Uf = personRow.State;
                        cep.LoadByAddress();
                        personRow.Cep = cep.ZipCode;
                        cep.LoadByZipCode();
                    }
                    else if (personRow.Cep != String.Empty)
                    {
                        cep.ZipCode = personRow.Cep;
                        cep.LoadByZipCode();
                        personRow.City = cep.City;
                        personRow.State = cep.Uf;
                    }

                    // The district is found by the description from the lookup, and inserted when
                    // new.
                    District bairro = District.GetDistrictFromDescription(cep.District);

                    if (bairro.Id <= 0)
                    {
                        bairro.Description = cep.District;
                        bairro.Insert();
                    }

                    personRow.DistrictId = bairro.Id;

                  

                    try
                    {
                        // The photo is expected at picturePath\<source id>-1.jpg. For example,
                        // source id 42 gives "42-1.jpg".
                        string path = String.Format("{0}\\{1}-1.jpg", picturePath, personRow.IntelliReserved);

                        if (File.Exists(path))
                        {
                            Image img = Image.FromFile(path);


                            if (img != null)
                            {
                                personImage = resizeImage(img, new Size(320,240));
                            }

                            // For a person not yet saved this call gets an Id that is not
                            // positive. The call after saving below stores the photo under the
                            // real Id.
                            PersonPicture.SetPicture(personRow.Id, personImage);
                        }

                    }
                    catch (Exception exc)
                    {

                    }

                    cep = null;



                }catch(Exception exc)
                {

                }



                // Each phone number is trimmed and passed through
                // PersonUtil.GetCorrectPhoneNumber.
                personRow.Phone = PersonUtil.GetCorrectPhoneNumber(item["telefone"].ToString().Trim());
                personRow.CellPhone = PersonUtil.GetCorrectPhoneNumber(item["celular"].ToString().Trim());
                personRow.BusinessPhone = PersonUtil.GetCorrectPhoneNumber(item["empresafone"].ToString().Trim());

                personRow.InitialDate = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToDateTime(item["criaca_data"]);

                personRow.Rg = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["rg"], "").Trim();
                personRow.Cpf = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["cpf"], "").Trim();

                personRow.Mail = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["email"], "").Trim();
                personRow.Comments = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["obs"], "").Trim(); 
                personRow.FatherName = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["nome_pai"], "").Trim();
                personRow.MotherName = Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToString(item["nome_mae"], "").Trim();

                


                // Update or insert depends on whether the IntelliReserved lookup found a person.
                if (personRow.Id > 0)
                {
                    _messageObserver.SendMessage(String.Format("Atualizando aluno {0} {1}", personRow.Code, personRow.Name));
                    personRow.Update();
                }
                else
                {
                    _messageObserver.SendMessage(String.Format("Importando aluno {0} {1}", personRow.Code, personRow.Name));
                    personRow.Insert();

                }

                // Set after the person is saved, so a new pupil points to the new person's Id.
                row.PersonId = personRow.Id;

                if (row.Id > 0)
                {
                    row.Update();
                }
                else
                {
                    row.Insert();
                }



                // Runs after the person is saved, so a new person also gets the photo. personImage
                // is null when no photo was found.
                if (personRow.Id > 0)
                {
                    PersonPicture.SetPicture(personRow.Id, personImage);

                }
            }
        }

        /// <summary>
        /// Scales the image to exactly the given size without keeping its aspect ratio. 320x240 is
        /// used for all photos.
        /// </summary>
        public static Image resizeImage(Image imgToResize, Size size)
        {
            return (Image)(new Bitmap(imgToResize, size));
        }

        /// <summary>
        /// Creates a person and employee for each source employee not yet imported, keyed by the
        /// source code plus EMPLOYEE_ADD_CODE.
        /// </summary>
        private void ImportEmployee(List<DataObjectRow> employeeRows)
        {
            foreach (var item in employeeRows)
            {
                if (!_isRunning)
                    break;

                long code = Convert.ToInt64(item["codigo"]) + EMPLOYEE_ADD_CODE;

                Person personRow = Person.SelectByCode(Convert.ToInt64(item["codigo"]) + EMPLOYEE_ADD_CODE);

                // A person who already has this code is skipped, so existing employees are never
                // updated here.
                if (personRow.Id > 0)
                {
                    _messageObserver.SendMessage(String.Format("Ignorando funcionario {0} {1}", personRow.Code, personRow.Name));
                    continue;
                }

                personRow.InitialDate = DateTime.MinValue;
                personRow.Name = item["nome_completo"].ToString();
                personRow.Gender = item["sexo"].ToString();
                personRow.Address = item["endereco"].ToString();



                // Overwrites the gender and address set just above with trimmed values, and
                // upper-cases the gender.
                personRow.Gender = item["sexo"].ToString().Trim().ToUpper();

                personRow.Address = item["endereco"].ToString().Trim();

                // An unparsable birth date leaves BirthDate unchanged.
                try
                {
                    personRow.BirthDate = Convert.ToDateTime(item["nascimento"]);
                }
                catch
                {
                }

                personRow.Latitude = null;
                personRow.Longitude = null;
                personRow.Cep= item["cep"].ToString().Trim();



                // The city, state and district come only from the zip lookup. An exception there
                // is not caught in this method.
                ControlsLib.ZipCode.ZipCodeFinder cep = new ControlsLib.ZipCode.ZipCodeFinder();

                cep.ZipCode = personRow.Cep;
                cep.LoadByZipCode();



                personRow.City = cep.City;
                personRow.State = cep.Uf;
                District bairro = District.GetDistrictFromDescription(cep.District);

                if (bairro.Id <= 0)
                {
                    bairro.Description = cep.District;
                    bairro.Insert();
                }
                personRow.DistrictId = bairro.Id;

                cep = null;



                // The two numbers are sorted in descending order. The first becomes the cell phone
                // and the second the phone. With one number empty, the non-empty one becomes the
                // cell phone.
                string[] numbers = new string[2];

                numbers[0] = PersonUtil.GetCorrectPhoneNumber(item["telefone1"].ToString().Trim());
                numbers[1] = PersonUtil.GetCorrectPhoneNumber(item["telefone2"].ToString().Trim());

                numbers = numbers.OrderByDescending(x => x).ToArray();


                personRow.Phone = numbers[1];
                personRow.CellPhone = numbers[0];



                try
                {
                    personRow.InitialDate = Convert.ToDateTime(item["admissao"]);
                }
                catch
                {
                    personRow.InitialDate = DateTime.MinValue;
                }

                personRow.Rg = item["identidade"].ToString();
                personRow.Cpf = item["cpf"].ToString();


                personRow.Code = code;


                Image personPicture = null;

                try
                {

                    // The code is zero-padded to eight digits: codigo 42 looks for "00000042.jpg"
                    // in the fixed employee photo folder.
                    string path = String.Format("C:\\bramevio\\FOTOS\\func\\{0:d8}.jpg", Convert.ToInt64(item["codigo"]));

                    if (File.Exists(path))
                    {
                        Image img = Image.FromFile(path);


                        if (img != null)
                        {
                            personPicture = resizeImage(img, new Size(320, 240));
                        }
                    }

                }
                catch (Exception exc)
                {

                }


                if (personRow.Id > 0)
                {
                    _messageObserver.SendMessage(String.Format("Atualizando funcionário {0} {1}", personRow.Code, personRow.Name));
                    personRow.Update();
                }
                else
                {
                    _messageObserver.SendMessage(String.Format("Importando funcionário {0} {1}", personRow.Code, personRow.Name));
                    personRow.Insert();
                }

                // Runs after saving, so the photo is stored under the new person's Id. It is null
                // when no file was found.
                PersonPicture.SetPicture(personRow.Id, personPicture);


                // The employee is enabled. An existing employee only causes the person to be saved
                // again, and a new one is linked to the person.
                Employee employeeRow = Employee.GetByPersonId(personRow.Id);
                employeeRow.Status = Constants.Status.Enable;

                if (employeeRow.Id > 0)
                {
                    personRow.Update();
                }
                else
                {


                    // New employees get office 3. If that office has no description, it is created
                    // as "Secretário" before use.
                    Office officeRow = new Office(3);
                    if (officeRow.Description == String.Empty)
                    {
                        officeRow.Description = "Secretário";
                        officeRow.Insert();
                    }

                    employeeRow.PersonId = personRow.Id;
                    employeeRow.OfficeId = 3;

                    employeeRow.Insert();
                }


            }
        }


        /// <summary>
        /// Same flow as ImportEmployee, for visitors keyed by the source code plus
        /// VISITOR_ADD_CODE, creating a visitor record for each new person.
        /// </summary>
        private void ImportVisitor(List<DataObjectRow> visitorRows)
        {
            foreach (var item in visitorRows)
            {

                if (!_isRunning)
                    break;

                long code = Convert.ToInt64(item["codigo"]) + VISITOR_ADD_CODE;

                Person personRow = Person.SelectByCode(Convert.ToInt64(item["codigo"]) + VISITOR_ADD_CODE);


                if (personRow.Id > 0)
                {
                    _messageObserver.SendMessage(String.Format("Ignorando visitante {0} {1}", personRow.Code, personRow.Name));
                    continue;
                }

                personRow.InitialDate = DateTime.MinValue;
                personRow.Name = item["nome_completo"].ToString();
                personRow.Gender = item["sexo"].ToString();
                personRow.Address = item["endereco"].ToString();



                personRow.Gender = item["sexo"].ToString().Trim().ToUpper();
                personRow.Address = item["endereco"].ToString().Trim();

                try
                {
                    personRow.BirthDate = Convert.ToDateTime(item["nascimento"]);
                }
                catch 
                {
                }

                personRow.Latitude = null;
                personRow.Longitude = null;
                personRow.Cep= item["cep"].ToString().Trim();



                ControlsLib.ZipCode.ZipCodeFinder cep = new ControlsLib.ZipCode.ZipCodeFinder();

                cep.ZipCode = personRow.Cep;
                cep.LoadByZipCode();



                personRow.City = cep.City;
                personRow.State = cep.Uf;
                District bairro = District.GetDistrictFromDescription(cep.District);

                if (bairro.Id <= 0)
                {
                    bairro.Description = cep.District;
                    bairro.Insert();
                }
                personRow.DistrictId = bairro.Id;

                cep = null;



                string[] numbers = new string[2];

                numbers[0] = PersonUtil.GetCorrectPhoneNumber(item["telefone1"].ToString().Trim());
                numbers[1] = PersonUtil.GetCorrectPhoneNumber(item["telefone2"].ToString().Trim());

                numbers = numbers.OrderByDescending(x => x).ToArray();


                personRow.Phone = numbers[1];
                personRow.CellPhone = numbers[0];



                try
                {
                    personRow.InitialDate = Convert.ToDateTime(item["admissao"]);
                }
                catch
                {
                    personRow.InitialDate = DateTime.MinValue;
                }

                personRow.Rg = item["identidade"].ToString();

                personRow.Cpf = item["cpf"].ToString();


                personRow.Code = code;


                Image personPicture = null;

                try
                {

                    // Visitor photos are read from their own folder, using the same eight-digit
                    // file name.
                    string path = String.Format("C:\\bramevio\\FOTOS\\visit\\{0:d8}.jpg", Convert.ToInt64(item["codigo"]));

                    if (File.Exists(path))
                    {
                        Image img = Image.FromFile(path);


                        if (img != null)
                        {
                            personPicture = resizeImage(img, new Size(320, 240));
                        }
                    }

                }
                catch (Exception exc)
                {

                }


                if (personRow.Id > 0)
                {
                    _messageObserver.SendMessage(String.Format("Atualizando funcionário {0} {1}", personRow.Code, personRow.Name));
                    personRow.Update();
                }
                else
                {
                    _messageObserver.SendMessage(String.Format("Importando funcionário {0} {1}", personRow.Code, personRow.Name));
                    personRow.Insert();
                }

                PersonPicture.SetPicture(personRow.Id, personPicture);


                // An existing visitor only causes the person to be saved again. Otherwise a
                // visitor is inserted and linked to the person.
                Visitor visitorRow = Visitor.GetByPersonId(personRow.Id);

                if (visitorRow.Id > 0)
                {
                    personRow.Update();
                }
                else
                {
                    
                    visitorRow.PersonId = personRow.Id;
                    visitorRow.Insert();
                }


            }
        }

        /// <summary>
        /// Same flow as ImportEmployee, for teachers keyed by the source code plus
        /// TEACHER_ADD_CODE, and the e-mail is also copied.
        /// </summary>
        private void ImportTeacher(List<DataObjectRow> teacherRows)
        {
            foreach (var item in teacherRows)
            {

                if (!_isRunning)
                    break;

                long code = Convert.ToInt64(item["codigo"]) + TEACHER_ADD_CODE;

                Person personRow = Person.SelectByCode(Convert.ToInt64(item["codigo"]) + TEACHER_ADD_CODE);


                if (personRow.Id > 0)
                {
                    _messageObserver.SendMessage(String.Format("Ignorando Professor {0} {1}", personRow.Code, personRow.Name));
                    continue;
                }

                personRow.InitialDate = DateTime.MinValue;
                personRow.Name = item["nome_completo"].ToString();
                personRow.Gender = item["sexo"].ToString().Trim().ToUpper();
                personRow.Address = item["endereco"].ToString().Trim();

                try
                {
                    personRow.BirthDate = Convert.ToDateTime(item["nascimento"]);
                }
                catch
                {
                }

                personRow.Latitude = null;
                personRow.Longitude = null;
                personRow.Cep = item["cep"].ToString().Trim();



                ControlsLib.ZipCode.ZipCodeFinder cep = new ControlsLib.ZipCode.ZipCodeFinder();

                cep.ZipCode = personRow.Cep;
                cep.LoadByZipCode();



                personRow.City = cep.City;
                personRow.State = cep.Uf;
                District bairro = District.GetDistrictFromDescription(cep.District);

                if (bairro.Id <= 0)
                {
                    bairro.Description = cep.District;
                    bairro.Insert();
                }
                personRow.DistrictId = bairro.Id;

                cep = null;



                string[] numbers = new string[2];

                numbers[0] = PersonUtil.GetCorrectPhoneNumber(item["telefone1"].ToString().Trim());
                numbers[1] = PersonUtil.GetCorrectPhoneNumber(item["telefone2"].ToString().Trim());

                numbers = numbers.OrderByDescending(x => x).ToArray();


                personRow.Phone = numbers[1];
                personRow.CellPhone = numbers[0];



                try
                {
                    personRow.InitialDate = Convert.ToDateTime(item["admissao"]);
                }
                catch
                {
                    personRow.InitialDate = DateTime.MinValue;
                }

                personRow.Rg = item["identidade"].ToString();
                personRow.Cpf = item["cpf"].ToString();
                // The e-mail is taken as is, without trimming, unlike in ImportPupil.
                personRow.Mail = item["email"].ToString();


                personRow.Code = code;


                Image personPicture = null;

                try
                {

                    string path = String.Format("C:\\bramevio\\FOTOS\\prof\\{0:d8}.jpg", Convert.ToInt64(item["codigo"]));

                    if (File.Exists(path))
                    {
                        Image img = Image.FromFile(path);


                        if (img != null)
                        {
                            personPicture = resizeImage(img, new Size(320, 240));
                        }
                    }

                }
                catch (Exception exc)
                {

                }


                if (personRow.Id > 0)
                {
                    _messageObserver.SendMessage(String.Format("Atualizando professor {0} {1}", personRow.Code, personRow.Name));
                    personRow.Update();
                }
                else
                {
                    _messageObserver.SendMessage(String.Format("Importando professor {0} {1}", personRow.Code, personRow.Name));
                    personRow.Insert();
                }

                PersonPicture.SetPicture(personRow.Id, personPicture);


                Employee employeeRow = Employee.GetByPersonId(personRow.Id);
                employeeRow.Status = Constants.Status.Enable;

                if (employeeRow.Id > 0)
                {
                    personRow.Update();
                }
                else
                {
                    employeeRow.PersonId = personRow.Id;
                    // New teachers are stored as employees with office 1.
                    employeeRow.OfficeId = 1;


                    
                    employeeRow.Insert();
                }


            }
        }


        /// <summary>
        /// Runs the query with DataObjectRow.Select. Sincronize calls it only between installing
        /// the source factory and opening the target, so the rows come from the source.
        /// </summary>
        protected List<DataObjectRow> SelectInternal(String strSQL, String stringConnection)
        {
            return DataObjectRow.Select(strSQL);
        }

        /// <summary>
        /// Clears the run flag, so each import loop ends before its next row and no further step
        /// starts. It also tells the observer, if one is set, that the run has stopped.
        /// </summary>
        public void Stop()
        {
            _isRunning = false;

            if (_messageObserver != null)
                _messageObserver.IsRunning = false;
        }
    }
}
