/*
 * Imports data from a Microsoft Access (.mdb) file into the application's own database, through
 * one shared importer driven by a message observer. Sincronize opens the file through an OLE DB
 * Jet connection and reads every source table into memory. It then points connections at the
 * target database and runs each enabled step in a fixed order: pupils, employees, plans, incomes
 * and expenses, then exercises. The order matters because plans and incomes find people by the
 * IntelliReserved value that ImportPupil writes from the pupil's card number. A shared _isRunning
 * flag, cleared by Stop, makes each loop break before its next row and blocks a second start while
 * a run is active.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Util;
using System.Drawing;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

namespace SCA
{   
    /// <summary>
    /// One shared importer instance. The configuration form also serves as the settings source:
    /// Sincronize reads the folder path and the per-step switches from it.
    /// </summary>
    public class SCA : SingletonPattern<SCA>, IImporterInterface
    {
        /// <summary>
        /// Holds SCAPath and the Pupils, Employees, MakePlans, Payments and Exercises switches that
        /// Sincronize checks before each step.
        /// </summary>
        private ConfigForm _config = new ConfigForm();
        public Form ConfigForm { get { return _config; } }

        private long TEACHER_ADD_CODE = 200000;
        private long EMPLOYEE_ADD_CODE = 300000;
        private long PUPIL_ADD_CODE = 0;
        private long VISITOR_ADD_CODE = 300000;

        /// <summary>
        /// Set at the start of Sincronize and cleared at its end or by Stop. Each import loop
        /// checks it once per row, so a stop takes effect between rows, not in the middle of one.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// Kept in a field so that the import methods can report progress and Stop can also reset
        /// the observer's IsRunning.
        /// </summary>
        private IMessageObserver _messageObserver;



        /// <summary>
        /// Returns at once if a run is already active. Every source table is read before the
        /// connection is switched to the target, because after the switch the file can no longer be
        /// queried through the same factory. Exceptions from setup, loading or the import steps end
        /// the run with a message box.
        /// </summary>
        public void Sincronize(IMessageObserver messageObserver)
        {
           if (_isRunning) return;
            _isRunning = true;

            _messageObserver = messageObserver;
            // Tells the observer that a run is active, so the UI can reflect it until Stop or the
            // run ends.
            messageObserver.IsRunning = _isRunning;

            try
            {


                // Lists the full paths of the files in the configured folder. A missing or invalid
                // path throws here, which the outer catch reports.
                string[] dirs = Directory.GetFiles(_config.SCAPath);

               

                //mdb File
                string mdbFile = dirs.Where(item => item.Contains("mdb")).OrderBy(d => d).FirstOrDefault();
                // Connections are cleared before the factory for the Access file is installed, so
                // the loads below do not go through an earlier connection.
                IntelliConnection.ClearAllConnection();
                // The chosen file is the alphabetically first path containing "mdb" (a
                // case-sensitive match anywhere in the path). When no path matches, mdbFile is
                // null and the Data Source part of the string is empty.
                string OleDBConnectionString = string.Format(@"Provider=microsoft.jet.oledb.4.0;Data Source={0};Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;", mdbFile);
                FactoryManager.Instance.InstallFactory(OleDBConnectionString);

                // Each list is replaced by its Select result below, so these empty lists are used
                // only if a step runs with nothing loaded.
                List<DataObjectRow> alunosRows = new List<DataObjectRow>();
                List<DataObjectRow> planosRows = new List<DataObjectRow>();
                List<DataObjectRow> exerciciosRows = new List<DataObjectRow>();
                List<DataObjectRow> funcionarioRows = new List<DataObjectRow>();
                List<DataObjectRow> matriculasRows = new List<DataObjectRow>();
                List<DataObjectRow> movimentosRows = new List<DataObjectRow>();
                List<DataObjectRow> pagamentosRows = new List<DataObjectRow>();

                // Any load failure is passed on, so the import stops before the target is
                // initialised.
                try
                {
                    _messageObserver.SendMessage("Carregando Alunos");
                    alunosRows = DataObjectRow.Select("select * from alunos");

                    

                    _messageObserver.SendMessage("Carregando Funcionários");
                    funcionarioRows = DataObjectRow.Select("select * from Funcionarios");

                    _messageObserver.SendMessage("Carregando Exercicios");
                    exerciciosRows = DataObjectRow.Select("select * from Exercicios");

                    _messageObserver.SendMessage("Carregando Fotos");
                    DataObjectRow.Select("select * from Fotos");
                   

                    _messageObserver.SendMessage("Carregando Movimentos");
                    // Joining with Alunos gives each receipt the pupil's alunoCartao, which
                    // ImportIncomes uses to find the person that ImportPupil created.
                    movimentosRows = DataObjectRow.Select(@"Select * from Recebimentos inner join Alunos on Recebimentos.alunoID = Alunos.alunoID");

                    // The join with PlanodeContas supplies planoDescricao, which ImportExpenses
                    // uses as the chart-of-accounts name.
                    pagamentosRows = DataObjectRow.Select(@"Select * from Pagamentos inner join PlanodeContas on Pagamentos.planoID = PlanodeContas.planoID");

                    _messageObserver.SendMessage("Carregando Planos");
                    // Brings together enrolment, modality name and pupil data in one row. Rows are
                    // sorted by start date, newest first, and ImportPlans processes them in that
                    // order.
                    matriculasRows = DataObjectRow.Select(@"Select * from (Matricula inner join Modalidades on Matricula.ModalidadeID = Modalidades.ModalidadeID)
                                                         inner join Alunos on Matricula.alunoID = Alunos.alunoID order by Matricula.matriculaDtInicio desc");


                }
                catch 
                {
                    throw;
                }

                // The target server and database location come from the registry settings.
                SingletonPattern<AllThingsManager>.Instance.DatabaseHost = 
                    SingletonPattern<AppRegistry>.Instance.DatabaseServerAddress;

                SingletonPattern<AllThingsManager>.Instance.DatabasePath =
                    SingletonPattern<AppRegistry>.Instance.DatabaseLocation;

                // An empty registry location replaces both host and path with localhost and the
                // default install folder, even when the registry held a host.
                if (SingletonPattern<AllThingsManager>.Instance.DatabasePath == string.Empty)
                {
                    SingletonPattern<AllThingsManager>.Instance.DatabaseHost = "localhost";

                    SingletonPattern<AllThingsManager>.Instance.DatabasePath =
                      "C:\\Program Files\\Caldazo\\IntelliBody\\";
                }




                // Cleared again so the writes below open fresh connections to the target and do
                // not reuse the one to the Access file.
                IntelliConnection.ClearAllConnection();
                SingletonPattern<AllThingsManager>.Instance.InitializeRemoteDatabase();
                
               

                // Each step runs only if it is enabled and no stop has been requested. After a
                // stop the remaining steps are skipped, but the final "finalizada" message is
                // still sent.
                if (_isRunning && _config.Pupils)
                {
                    _messageObserver.SendMessage("Iniciando importação de alunos...");
                    ImportPupil(alunosRows);
                }

              

                if (_isRunning && _config.Employees)
                {
                    _messageObserver.SendMessage("Iniciando importação de funcionários...");
                    ImportEmployes(funcionarioRows);
                }

               
                if (_isRunning && _config.MakePlans)
                {
                    _messageObserver.SendMessage("Iniciando importação de planos...");
                    ImportPlans(matriculasRows);
                }

                

                // Both receipts and payments run under the single Payments switch, receipts first.
                if (_isRunning && _config.Payments)
                {
                    _messageObserver.SendMessage("Iniciando importação de movimentos financeiros (Entradas)...");
                    ImportIncomes(movimentosRows);

                    _messageObserver.SendMessage("Iniciando importação de movimentos financeiros (Saídas)...");
                    ImportExpenses(pagamentosRows);
                }

                

                if (_isRunning && _config.Exercises)
                {
                    _messageObserver.SendMessage("Iniciando importação de exercícios...");
                    ImportExercises(exerciciosRows);
                }

                _messageObserver.SendMessage("Sincronização finalizada");

            }
            catch (Exception ex)
            {
                // Errors that reach this point end the run. Rows already written by earlier steps
                // are not undone.
                MessageBox.Show(ex.Message);
            }
            // Placed after the catch, so the flag is cleared after both success and failure, and a
            // new run can start.
            _isRunning = false;
        }

        /// <summary>
        /// Finds the first source row whose modalidadeID text equals the given code and turns its
        /// name into an Activity. It returns null when no row matches or when the name marks a
        /// fee-like item. Otherwise it strips frequency and period words, then returns the stored
        /// activity with that name, inserting a new one if none exists.
        /// </summary>
        private Activity GetActivity(object modalidadeCodigo, List<DataObjectRow> products)
        {

            try
            {


            var activity = products.Where(item => item["modalidadeID"].ToString() ==
                                          modalidadeCodigo.ToString()).ToList();

            Activity firstActivity = null;

            if (activity.Count > 0)
            {
                string activityName = activity[0]["modalidadeNome"].ToString().ToUpper();

                // A name containing any of these markers (fees, enrolment, locker, exams,
                // evaluations, single sessions and similar) yields null, so no activity is made
                // for it.
                if (activityName.IndexOf("TAXA ") > -1 ||
                    activityName.IndexOf("MAT ")  > -1 ||
                    activityName.IndexOf("TX ") > -1 ||
                     activityName.IndexOf("ARMARIO ") > -1 ||
                     activityName.IndexOf("CONSULTA ") > -1 ||
                      activityName.IndexOf("EXAME ") > -1 ||
                      activityName.IndexOf("MATRICULA") > -1 ||
                       activityName.IndexOf("MATRÍCULA") > -1 ||
                       activityName.IndexOf("AVULSA") > -1 ||
                       activityName.IndexOf("MONTAGEM") > -1 ||
                       activityName.IndexOf("AVALIACAO") > -1 ||
                        activityName.IndexOf("AVALIAÇÃO") > -1 ||
                        activityName.IndexOf("MEDICO") > -1 ||
                         activityName.IndexOf("MÉDICO") > -1 ||
                         activityName.IndexOf("NUTRICIONISTA") > -1 ||
                         activityName.IndexOf("SECOS") > -1 ||
                         activityName.IndexOf("MOLHADOS") > -1 ||
                         activityName.IndexOf("SESSÃO") > -1 ||
                        activityName.IndexOf("EX.") > -1 ||
                        activityName.IndexOf("MATRÍCULA ") > -1)
                    return null;

                // Runs before the " 3 " removal below, so "3 IDADE" keeps its number. For example,
                // "HIDRO 3 IDADE 2X" becomes "HIDRO 3º IDADE 2X", then " 2X" is removed, leaving
                // "HIDRO 3º IDADE".
                activityName = activityName.Replace("3 IDADE", "3º IDADE");





                // Each Replace matches a plain substring anywhere in the name, so order matters:
                // "NA SEMANA" goes before "SEMANA", and " TRIMESTRAL" before " TRIM". Trace:
                // "MUSCULACAO 3X NA SEMANA TRIMESTRAL" becomes "MUSCULACAO 3X   TRIMESTRAL", then
                // "MUSCULACAO 3X   ", then "MUSCULACAO    ". The space collapsing and Trim below
                // then leave "MUSCULACAO".
                activityName = activityName.Replace("NA SEMANA", " ")
                                           .Replace("SEMANA", " ")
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
                                           .Replace("ACOMPANHAMENTO", " ")
                                           .Replace(" POR", " ")
                                           .Replace("LIGHT", " ");



                // Each replacement leaves a space behind, so runs of spaces are collapsed until
                // none remain.
                while (activityName.IndexOf("  ") > -1)
                    activityName = activityName.Replace("  ", " ");

                activityName = activityName.Trim();

                // Short forms are expanded only after trimming, so only a name that is exactly the
                // short form is changed.
                if (activityName == "HIDRO")
                    activityName = "HIDROGINÁSTICA";

                if (activityName == "NAT")
                    activityName = "NATAÇÃO";


                // An Id above zero means the name already exists. Otherwise a new activity is
                // inserted under the name formatted by GetStringDefaultFormat.
                firstActivity = Activity.GetByName(activityName);

                if (firstActivity.Id > 0)
                {
                    return firstActivity;
                }
                else
                {
                    firstActivity = new Activity();
                    firstActivity.Name = DataObject.GetStringDefaultFormat(activityName);
                    firstActivity.Insert();
                    return firstActivity;

                }
            }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached when no source row has the given modality code.
            return null;


        }

        /// <summary>
        /// Stores every source exercise under the muscle group named "-". An exercise is inserted
        /// only if no exercise with the same formatted name exists, so a repeated run reports
        /// existing ones as ignored. This method has no per-row catch, so a failing row ends the
        /// whole run.
        /// </summary>
        private void ImportExercises(List<DataObjectRow> exerciciosRows)
        {

            foreach (DataObjectRow item in exerciciosRows)
            {

                if (_isRunning == false)
                    break; 

                // Looked up on every row. The first row creates the group if it is missing, and
                // later rows find it.
                var groups = GroupMuscle.SelectByName("-");

                GroupMuscle group = new GroupMuscle();




                if (groups.Count > 0)
                    group = groups[0];
                else
                {
                    group = new GroupMuscle();
                    group.Name = "-";
                    group.Insert();
                }

                // The name is formatted once and used for both the duplicate check and the insert,
                // so both compare the same form.
                var nomeExer = DataObject.GetStringDefaultFormat(item["exercicioNome"].ToString());

                if (Exercise.SelectByName(nomeExer).Count == 0)
                {
                    Exercise exer = new Exercise();
                    exer.GroupMuscleID = group.Id;
                    exer.Name = nomeExer;
                    exer.Insert();
                    _messageObserver.SendMessage("Importando Exercicio :" + nomeExer);
                }
                else
                    _messageObserver.SendMessage("Ignorando Exercicio :" + nomeExer);



            }
        }

        /// <summary>
        /// Creates or updates one person and pupil per source row, keyed on the card number
        /// alunoCartao. Existing records get the source name, code, CPF, RG, dates and e-mail, and
        /// their status is set to normal. The card number is also stored in IntelliReserved. An
        /// exception skips only the row that raised it.
        /// </summary>
        private void ImportPupil(List<DataObjectRow> pupilRows)
        {

            foreach (DataObjectRow item in pupilRows)
            {

                try
                {

                    if (_isRunning == false)
                        break;
                    // A card value that converts to 0 means the row is skipped by the check below.
                    long pupilCode = DataConvert.ToInt64(item["alunoCartao"], 0);

                    Pupil pupil = new Pupil();

                    if (pupilCode == 0)
                        continue;

                    // The returned Person is used whether or not it was found. Its Id decides
                    // below whether it is updated or inserted.
                    var per =  Person.SelectByCode(pupilCode);

                    // Looked up before the person is saved, so a new person is queried with its
                    // unsaved Id. The pupil's own Id later decides between Update and Insert.
                    pupil = Pupil.GetByPersonId(per.Id);

                    pupil.Status = Constants.PupilStatus.Normal;
                    per.Name = item["alunoNome"].ToString();
                    per.Code = pupilCode;

                    per.Cpf = DataConvert.ToString(item["alunoCpf"], "").Trim();
                    per.Rg = DataConvert.ToString(item["alunoIdentidade"], "").Trim();
                    per.InitialDate = DataConvert.ToDateTime(item["alunoDtCadastro"]);
                    per.BirthDate = DataConvert.ToDateTime(item["alunoDataNascimento"]);

                    // An existing address is kept. A source address replaces an empty one only if
                    // it is longer than three characters, so values such as "-" or "" are ignored.
                    if (string.IsNullOrEmpty(per.Address))
                    {
                        string address = DataConvert.ToString(item["alunoEndereco"], "");

                        if (address.Length  > 3)
                        per.Address =  address;
                    }

                    per.Mail = DataConvert.ToString(item["alunoEmail"], "").Trim();
                    // ImportIncomes and ImportPlans find people by this card-number string, so a
                    // pupil must have been imported before their plans and receipts can be linked.
                    per.IntelliReserved = pupilCode.ToString();


                    if (per.Id > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Atualizando aluno {0} {1}", per.Code, per.Name));

                            per.Update();
                    }
                    else
                    {
                        _messageObserver.SendMessage(string.Format("Importando aluno {0} {1}", per.Code, per.Name));
                        per.Insert();
                        
                    }

                    // Set after the person is written, so the pupil refers to the saved person.
                    pupil.PersonId = per.Id;

                    if (pupil.Id > 0)
                    {
                        pupil.Update();
                    }
                    else
                    {
                        pupil.Insert();
                    }
                }
                catch
                {
                }
            }

        }

        /// <summary>
        /// Returns a new Bitmap drawn from the source image at the given size. The source image is
        /// left as it is, and the caller owns the returned image.
        /// </summary>
        public static Image resizeImage(Image imgToResize, Size size)
        {
            return new Bitmap(imgToResize, size);
        }

        /// <summary>
        /// Turns each source payment with a positive pagamentoID into an expense Deal with no
        /// person (PersonId 0). The Deal is linked to the chart of accounts named by
        /// planoDescricao, which is created if missing. An exception skips only the row that raised
        /// it.
        /// </summary>
        private void ImportExpenses(List<DataObjectRow> movimentos)
        {
            // Uses the method named "cheque" when one exists (Id above zero), otherwise the first
            // method from SelectAll. The choice is made once and applies to every row.
            PaymentMethod payMethod = PaymentMethod.Select("cheque");

            if (payMethod.Id <= 0)
                payMethod = PaymentMethod.SelectAll()[0];

    

            foreach (var item in movimentos)
            {
                if (_isRunning == false)
                    break;

                try
                {
                    if (DataConvert.ToInt64(item["pagamentoID"], 0) > 0)
                    {

                        var planDesc = DataConvert.ToString(item["planoDescricao"],"");

                        var chart = new ChartOfAccounts(planDesc);

                        if (chart.Id <= 0)
                        {
                            chart = new ChartOfAccounts();
                            chart.Name = planDesc;
                            chart.Insert();
                        }


                        var deal = new Deal();
                        deal.PersonId = 0;
                        deal.DealDate = DataConvert.ToDateTime(item["pagamentoDtVencimento"]);
                        deal.Amount = DataConvert.ToDecimal(item["pagamentoValor"], 0, Int32.MaxValue);
                        deal.Description = "Pagamento Importado:  " + DataConvert.ToString(item["pagamentoHistorico"], "");
                        deal.Description = deal.Description.Trim();
                        deal.Discount = 0;

                        // A non-positive amount is stored as PaidSchedule instead of Paid. In both
                        // cases the pay date is the due date.
                        if (deal.Amount > 0)
                        {
                            deal.Paid = Constants.PayStatus.Paid;
                            deal.PayDate = deal.DealDate;
                        }
                        else
                        {
                            deal.Amount = DataConvert.ToDecimal(item["pagamentoValor"], 0, Int32.MaxValue);
                            deal.Paid = Constants.PayStatus.PaidSchedule;
                            deal.PayDate = deal.DealDate;
                        }

                        deal.PaymentMethodId = payMethod.Id;
                        deal.OperationType = Constants.Deal.OperationType.Expense;

                        // A payment counts as already imported when a deal with the same person,
                        // date and amount exists. Because PersonId is 0 for every expense, two
                        // different payments of 150.00 due on the same day count as one, and the
                        // second is reported as ignored.
                        if (Deal.Select(deal.PersonId, deal.DealDate, deal.Amount).Count == 0)
                        {
                            // The deal is inserted first so that its Id is available to the
                            // Expense record that links it to the chart of accounts.
                            deal.Insert();

                            var expense = new Expense();
                            expense.DealId = deal.Id;
                            expense.ChartOfAccountsId = chart.Id;
                            expense.Insert();

                            _messageObserver.SendMessage(
                                string.Format("Importando pagamento código:{0} de {1} no valor de {2:n}",
                                            DataConvert.ToInt64(item["pagamentoID"], 0),
                                            deal.DealDate, deal.Amount));

                        }
                        else
                            _messageObserver.SendMessage(
                                string.Format("Ignorando pagamento código:{0} de {1} no valor de {2:n}",
                                            DataConvert.ToInt64(item["pagamentoID"], 0),
                                            deal.DealDate, deal.Amount));
                    }
                }
                catch (Exception)
                {


                }



            }


        }

        /// <summary>
        /// Turns each receipt that has a pupil into an income Deal for the person whose
        /// IntelliReserved equals the pupil's card number, and adds an Income record. When a
        /// product carries the row's ModalidadeID as IntelliReserved, the first such product is
        /// linked to the income with the full amount. Payment method, paid status and duplicate
        /// rules match ImportExpenses, and a failing row is skipped.
        /// </summary>
        private void ImportIncomes(List<DataObjectRow> movimentos)
        {

            PaymentMethod payMethod = PaymentMethod.Select("cheque");

            if (payMethod.Id <= 0)
                payMethod = PaymentMethod.SelectAll()[0];


           
            foreach (var item in movimentos)
            {
                if (_isRunning == false)
                    break;

                try
                {
                    // The join yields alunoID from both tables, so the column name is qualified
                    // with the table.
                    if (DataConvert.ToInt64(item["Recebimentos.alunoID"], 0) > 0)
                    {



                        long code = DataConvert.ToInt64(item["alunoCartao"], 0);

                        var person = Person.SelectByIntelliReserved(code.ToString());

                        var deal = new Deal();
                        deal.PersonId = person.Id;
                        deal.DealDate = DataConvert.ToDateTime(item["RecebDtVencimento"]);
                        deal.Amount = DataConvert.ToDecimal(item["RecebValor"], 0, Int32.MaxValue);
                        deal.Description = "Pagamento Importado:  " + DataConvert.ToString(item["recebHistorico"], "");
                        deal.Description = deal.Description.Trim();
                        deal.Discount = 0;

                        if (deal.Amount > 0)
                        {
                            deal.Paid = Constants.PayStatus.Paid;
                            deal.PayDate = deal.DealDate;
                        }
                        else
                        {
                            deal.Amount = DataConvert.ToDecimal(item["RecebValor"], 0, Int32.MaxValue);
                            deal.Paid = Constants.PayStatus.PaidSchedule;
                            deal.PayDate = deal.DealDate;
                        }

                        deal.PaymentMethodId = payMethod.Id;
                        deal.OperationType = Constants.Deal.OperationType.Income;

                        // The duplicate key is the person, due date and amount. For example, a
                        // second receipt of 80.00 for the same pupil on the same due date is
                        // reported as ignored, and a repeated run skips receipts it already
                        // imported.
                        if (Deal.Select(deal.PersonId, deal.DealDate, deal.Amount).Count == 0)
                        {
                            deal.Insert();

                            var income = new Income();
                            income.DealId = deal.Id; ;
                            income.Insert();

                            var products = Product.SelectByIntelliReserved(DataConvert.ToString(item["ModalidadeID"],""));

                            if (products.Count > 0)
                            {
                            var incomeProduct = new RelIncomeProduct(null);
                                incomeProduct.IncomeId = income.Id;
                                incomeProduct.ProductId = products[0].Id;
                                incomeProduct.ProductValue = deal.Amount;
                                incomeProduct.Insert();
                            }


                            _messageObserver.SendMessage(
                                string.Format("Importando pagamento código:{0} de {1} no valor de {2:n}",
                                            DataConvert.ToInt64(item["recebID"], 0),
                                            deal.DealDate, deal.Amount));

                        }
                        else
                            _messageObserver.SendMessage(
                                string.Format("Ignorando pagamento código:{0} de {1} no valor de {2:n}",
                                            DataConvert.ToInt64(item["recebID"], 0),
                                            deal.DealDate, deal.Amount));
                    }
                }
                catch (Exception)
                {


                }

               
 
            }
        }

        /// <summary>
        /// First makes sure that each distinct modality name has a monthly-service product. For
        /// each enrolment whose pupil was already imported, it creates a scheme and a pupil-scheme
        /// relation covering the enrolment period, unless one with the same start and due dates
        /// exists. In that case it may only extend the existing relation.
        /// </summary>
        private void ImportPlans(List<DataObjectRow> matriculasRows)
        {
           
            // Groups rows by modality name and keeps one string per name. A null name becomes "".
            var modalidades = matriculasRows.GroupBy(
                 (i) =>
                 {
                     return i["modalidadeNome"];
                 }).Select(i => DataConvert.ToString(i.Key, "")).ToList();



            // New products get value 0, status 0 and no activity (-1). They are stored under the
            // plain modality name, which is the same text used to look them up for each enrolment
            // below.
            modalidades.ForEach(plano =>
            {

                var prod = Product.SelectByDescription(plano);

                if (prod.Count == 0)
                {
                    new Product()
                    {
                        Description = plano,
                        ProductType = Constants.ProductType.MonthlyService,
                        ActivityId = -1,
                        ProductValue = 0,
                        Status = 0
                    }.Insert();

                }

            });

            // This loop has no per-row catch, so an exception on any enrolment ends the whole run
            // through Sincronize's catch.
            foreach (var item in matriculasRows)
            {

                if (_isRunning == false)
                    break;

                var pupilName = DataObject.GetStringDefaultFormat(DataConvert.ToString(item["alunoNome"], ""));
                var iReserved = DataConvert.ToInt64(item["alunoCartao"], 0);

                // Rows whose pupil was not imported are skipped without a message, because no
                // person has that IntelliReserved value.
                var person = Person.SelectByIntelliReserved(iReserved.ToString());

                if (person.Id > 0)
                {
                    var pupil = Pupil.GetByPersonId(person.Id);


                    var rps = RelPupilScheme.GetByPupil(pupil.Id);

                    DateTime iniDate = DataConvert.ToDateTime(item["matriculaDtInicio"]);
                    DateTime pay = DataConvert.ToDateTime(item["matriculaDtFim"]);
                    // The period in months comes from the uppercased matriculaForma, and the first
                    // match in the chain wins. For example, "Trimestre" gives 3 through "TRIM",
                    // "Semestral" gives 6, "Anual" gives 12, and anything else gives 1.
                    int meses = 1;

                    if (item["matriculaForma"].ToString().ToUpper().IndexOf("TRIMESTRAL") >= 0)
                        meses = 3;

                    if (item["matriculaForma"].ToString().ToUpper().IndexOf("TRIM") >= 0)
                        meses = 3;
                    else
                        if (item["matriculaForma"].ToString().ToUpper().IndexOf("SEMESTRAL") >= 0)
                        meses = 6;
                    else
                            if (item["matriculaForma"].ToString().ToUpper().IndexOf("SEME") >= 0)
                        meses = 6;
                    else
                                if (item["matriculaForma"].ToString().ToUpper().IndexOf("ANUAL") >= 0)
                        meses = 12;

                    // When the end date comes back as DateTime.MinValue, it is derived from the
                    // start date. For example, a start of 10 January with 3 months gives a due
                    // date of 10 April.
                    if (pay == DateTime.MinValue)
                        pay = iniDate.AddMonths(meses);


                    // An existing relation matches only on an exact start date and due date, which
                    // is how a repeated run recognises plans it already created.
                    var listPlan = rps.Where(rps1 => rps1.InitialDate == iniDate && rps1.Pay == pay).ToList();

                    if (listPlan.Count == 0)
                    {
                        var schme = new Scheme(null);
                        schme.MonthPeriod = meses;
                        schme.Insert();

                        // The relation ties the new scheme to the pupil and carries the enrolment
                        // dates.
                        var RPS = new RelPupilScheme(null);
                        RPS.PupilId = pupil.Id;
                        RPS.SchemeId = schme.Id;
                        RPS.InitialDate = iniDate;
                        RPS.Pay = pay;
                        RPS.Insert();

                        var products = Product.SelectByDescription(DataConvert.ToString(item["modalidadeNome"],""));

                        var prodId = products[0].Id;

                        new SchemeItem()
                        {
                            ProductId = prodId,
                            SchemeId = schme.Id,
                        }.Insert();

                        // Called only after the SchemeItem is inserted, so the scheme already has
                        // its product when its data is updated.
                        SchemeUtil.UpdateSchemeData(schme.Id, "", false);


                        _messageObserver.SendMessage(string.Format("Importando plano do aluno {0} {1}", person.IntelliReserved, person.Name));
                    }
                    else
                    {
                        // On a match, only the matched relation is extended, and only when the
                        // row's Vencimento is later than its due date.
                        var datePlan = listPlan[0].Pay;

                        if (DataConvert.ToDateTime(item["Vencimento"]) > datePlan)
                        {
                            listPlan[0].Pay = DataConvert.ToDateTime(item["Vencimento"]);
                            listPlan[0].Update();

                            new Scheme( listPlan[0].SchemeId , null){ 
                                Description = DataConvert.ToString(item["plano"],"")
                            }.Update();

                        }

                        // Sent for every matched row, whether or not its due date was extended.
                        _messageObserver.SendMessage(string.Format("Ignorando plano  aluno {0} {1}", person.Code, person.Name));
                    }

                  
                }
            }
        }

        /// <summary>
        /// Adds each source employee as a new person and employee record. Names are compared after
        /// GetStringDefaultFormat, and any existing person with that name, pupil or not, causes the
        /// row to be skipped. An exception skips only the row that raised it.
        /// </summary>
        private void ImportEmployes(List<DataObjectRow> pupilTeachers)
        {
            foreach (var item in pupilTeachers)
            {

                if (_isRunning == false)
                    break;

                try
                {
                    string nome = DataObject.GetStringDefaultFormat(DataConvert.ToString(item["funcnome"], ""));



                    // Matching is by name only, so two different employees with the same formatted
                    // name produce one record.
                    var people = Person.SelectByName(nome);

                    if (people.Count > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Ignorando funcionario {0} {1}", people[0].Code, people[0].Name));
                        continue;
                    }
                    else
                    {


                        var person = new Person();
                        person.Name = item["funcNome"].ToString();

                        if (person.Id > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Atualizando funcionário {0}", person.Name));
                            person.Update();
                        }
                        else
                        {
                            _messageObserver.SendMessage(string.Format("Importando funcionário {0}", person.Name));
                            person.Insert();
                        }

                        var employee = new Employee();
                        // Set after the person is inserted, so the employee refers to the stored
                        // person.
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
                catch
                {
                }
            }
        }

        /// <summary>
        /// Can be called while Sincronize runs. Each loop breaks before its next row, the remaining
        /// steps are skipped, and the observer is told at once that the run is over.
        /// </summary>
        public void Stop()
        {
            _isRunning = false;

            if (_messageObserver != null)
                _messageObserver.IsRunning = false;
        }
    }
}
