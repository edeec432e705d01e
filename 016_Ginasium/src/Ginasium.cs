/*
 * Imports data from two Jet (.mdb) database files found in a configured folder into the
 * application's own database. Sincronize first reads every source table it needs into lists of
 * DataObjectRow, from the GinBase file and then from the GinProg file, switching the installed
 * connection factory between them. Only then does it initialize the target database and run each
 * import step that the config form enables. The steps share the _isRunning flag, which each loop
 * checks and Stop clears, and the _messageObserver, which receives a progress message per record.
 * The steps must run in the order Sincronize calls them, because later steps look up records that
 * earlier steps wrote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Activity = Caldazo.Academy.Lib.DataObjects.Activity;
using AllThingsManager = Caldazo.Academy.Lib.AllThingsManager;
using Deal = Caldazo.Academy.Lib.DataObjects.Deal;
using Employee = Caldazo.Academy.Lib.DataObjects.Employee;
using Exercise = Caldazo.Academy.Lib.DataObjects.Exercise;
using Fiche = Caldazo.Academy.Lib.DataObjects.Fiche;
using GroupMuscle = Caldazo.Academy.Lib.DataObjects.GroupMuscle;
using Income = Caldazo.Academy.Lib.DataObjects.Income;
using PaymentMethod = Caldazo.Academy.Lib.DataObjects.PaymentMethod;
using Person = Caldazo.Academy.Lib.DataObjects.Person;
using PersonPicture = Caldazo.Academy.Lib.DataObjects.PersonPicture;
using Product = Caldazo.Academy.Lib.DataObjects.Product;
using Pupil = Caldazo.Academy.Lib.DataObjects.Pupil;
using RelExerciseTraining = Caldazo.Academy.Lib.DataObjects.RelExerciseTraining;
using RelIncomeProduct = Caldazo.Academy.Lib.DataObjects.RelIncomeProduct;
using RelPupilScheme = Caldazo.Academy.Lib.DataObjects.RelPupilScheme;
using Scheme = Caldazo.Academy.Lib.DataObjects.Scheme;
using SchemeItem = Caldazo.Academy.Lib.DataObjects.SchemeItem;
using Training = Caldazo.Academy.Lib.DataObjects.Training;

namespace Ginasium
{
    public class Ginasium : SingletonPattern<Ginasium>, IImporterInterface
    {
        /// <summary>
        /// PUPIL_ADD_CODE is zero, so in ImportPupil a source alucodigo of 57 becomes person code
        /// 57 unchanged.
        /// </summary>
        private readonly long PUPIL_ADD_CODE = 0L;
        private readonly long TEACHER_ADD_CODE = 200000L;
        private readonly long EMPLOYEE_ADD_CODE = 300000L;
        private readonly long VISITOR_ADD_CODE = 300000L;
        /// <summary>
        /// Holds the source folder path and one flag per import step; the host reaches it through
        /// the ConfigForm property.
        /// </summary>
        private readonly ConfigForm _config = new ConfigForm();
        /// <summary>
        /// Guards Sincronize against re-entry and is polled at the top of every import loop, so
        /// clearing it in Stop ends the current step after its current row and skips the steps
        /// still to come.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// Set at the start of each Sincronize run; every import method sends progress through it,
        /// so they can only run after Sincronize has assigned it.
        /// </summary>
        private IMessageObserver _messageObserver;

        public Form ConfigForm
        {
            get { return _config; }
        }

        /// <summary>
        /// Reads all source rows first and writes to the target only afterwards, so a failing
        /// source read ends the run before anything is imported. Any exception that escapes a step
        /// is shown in a message box, and _isRunning is cleared at the end either way.
        /// </summary>
        public void Sincronize(IMessageObserver messageObserver)
        {
            // A call made while a run is active returns at once; it is not queued.
            if (_isRunning) return;

            _isRunning = true;
            _messageObserver = messageObserver;
            // The observer is told the run started; only Stop sets its IsRunning back to false.
            messageObserver.IsRunning = _isRunning;
            try
            {
                // Directory.GetFiles throws when the configured folder does not exist; the outer
                // catch shows that message and the run ends.
                var ginFiles = Directory.GetFiles(_config.GinasiumPath);
                // Each file is chosen by substring match on its full path, sorted, first match
                // taken; FirstOrDefault gives null when no file matches, and the connection string
                // is built with that value anyway.
                var fileBasePath = ginFiles.Where(item => item.Contains("\\GinBase") && item.Contains("mdb")).OrderBy(d => d).FirstOrDefault();
                var fileProgPath = ginFiles.Where(item => item.Contains("\\GinProg") && item.Contains("mdb")).OrderBy(d => d).FirstOrDefault();

                // The selects below run against whichever factory was installed last, so existing
                // connections are cleared and the base file's factory installed before any base
                // table is read.
                IntelliConnection.ClearAllConnection();
                var connectionString = String.Format("Provider=microsoft.jet.oledb.4.0;Data Source={0};Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;", fileBasePath);
                FactoryManager.Instance.InstallFactory(connectionString);
                var pupilRows = new List<DataObjectRow>();
                var exercicioRows = new List<DataObjectRow>();
                var groupMuscleRows = new List<DataObjectRow>();
                var employeeRows = new List<DataObjectRow>();
                var teacherRows = new List<DataObjectRow>();
                var productRows = new List<DataObjectRow>();
                var productIncome = new List<DataObjectRow>();
                var trainingRows = new List<DataObjectRow>();
                // Any failing select is passed on, so the import stops before the target is
                // initialised.
                try
                {
                    _messageObserver.SendMessage("Carregando Alunos");
                    pupilRows = DataObjectRow.Select(@"select * from alunos");

                    _messageObserver.SendMessage("Carregando Funcionários");
                    // The same Funcionarios table feeds two steps, split on FuncFuncao: rows with
                    // the teacher value go to ImportTeachers, all others to ImportEmployes.
                    employeeRows = DataObjectRow.Select(@"select * from Funcionarios where FuncFuncao <> 'PROFESSOR(A)'");

                    _messageObserver.SendMessage("Carregando Professores");
                    teacherRows = DataObjectRow.Select(@"select * from Funcionarios where FuncFuncao = 'PROFESSOR(A)'");

                    _messageObserver.SendMessage("Carregando Produtos");
                    productRows = DataObjectRow.Select("select * from Modalidades");

                    _messageObserver.SendMessage("Carregando Movimentos");
                    // The left join keeps receipts with no matching modality, while the inner join
                    // drops receipts whose AluCodigo has no pupil. ModCodigo appears twice in the
                    // result, which is why ImportIncomes reads the qualified name
                    // Modalidades.ModCodigo.
                    productIncome = DataObjectRow.Select(@"SELECT ALUNOS.ALUNOME, MODALIDADES.ModCodigo, MODALIDADES.ModNome, 
                    RECEBIMENTOS.* from (RECEBIMENTOS left join Modalidades on RECEBIMENTOS.ModCodigo = Modalidades.ModCodigo) 
                    inner join ALUNOS on RECEBIMENTOS.AluCodigo = ALUNOS.AluCodigo");
                }
                catch
                {
                    throw;
                }

                // Switches the connection to the GinProg file; the exercise and training selects
                // depend on this switch having happened first.
                IntelliConnection.ClearAllConnection();
                connectionString = String.Format("Provider=microsoft.jet.oledb.4.0;Data Source={0};Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;", fileProgPath);
                FactoryManager.Instance.InstallFactory(connectionString);
                try
                {
                    _messageObserver.SendMessage("Carregando Exercicios");
                    exercicioRows = DataObjectRow.Select(@"select * from Exercicios");

                    _messageObserver.SendMessage("Carregando Treinos");
                    // Each row is one exercise of one programme of one pupil, with SegExerDia
                    // renamed to serie; rows missing a programme, exercise or pupil are dropped by
                    // the inner joins.
                    trainingRows = DataObjectRow.Select(@"SELECT a.AluCodigo, a.AluNome, pg.ProgCodigo, pg.ProgData, se.ExerCodigo, 
                    ExerNome, SegExerSerieRep, SegExerDia as serie from ((SegExer se inner join Programas pg on se.ProgCodigo = pg.ProgCodigo) 
                    inner join Exercicios e on se.ExerCodigo = e.ExerCodigo) inner join Alunos a on pg.AluCodigo = a.AluCodigo");
                    // Rewrites serie in place so ImportFiches groups exercises by letter; for
                    // example a row with serie QUA becomes C, and values not in the switch are
                    // left as they are.
                    foreach (var trainningItem in trainingRows)
                    {
                        // An exception on one row is swallowed so the rest of the rows are still
                        // rewritten.
                        try
                        {
                            switch (trainningItem["serie"].ToString(""))
                            {
                                case "SEG":
                                    trainningItem["serie"] = "A";
                                    break;
                                case "TER":
                                    trainningItem["serie"] = "B";
                                    break;
                                case "QUA":
                                    trainningItem["serie"] = "C";
                                    break;
                                case "QUI":
                                    trainningItem["serie"] = "D";
                                    break;
                                case "SEX":
                                    trainningItem["serie"] = "E";
                                    break;
                                case "SAB":
                                    trainningItem["serie"] = "F";
                                    break;
                                case "DOM":
                                    trainningItem["serie"] = "G";
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                    throw;
                }

                // The target location comes from the registry; when the path is empty, a local
                // host and a fixed install folder are used instead.
                AllThingsManager.Instance.DatabaseHost = AppRegistry.Instance.DatabaseServerAddress;
                AllThingsManager.Instance.DatabasePath = AppRegistry.Instance.DatabaseLocation;
                if (AllThingsManager.Instance.DatabasePath == string.Empty)
                {
                    AllThingsManager.Instance.DatabaseHost = "localhost";
                    AllThingsManager.Instance.DatabasePath = @"C:\Program Files\Caldazo\IntelliBody\";
                }
                // Clearing the source connections before InitializeRemoteDatabase makes the later
                // Person, Pupil, Deal and other data object calls go to the target database.
                IntelliConnection.ClearAllConnection();
                AllThingsManager.Instance.InitializeRemoteDatabase();

                // The order of these steps matters: ImportIncomes finds people by the
                // IntelliReserved code ImportPupil writes and products by the code ImportProducts
                // writes, MakePlans reads the deals and product links ImportIncomes creates, and
                // ImportFiches finds exercises by the names ImportExercises inserts.
                if (_isRunning && _config.Pupils)
                {
                    _messageObserver.SendMessage("Iniciando importação de alunos...");
                    ImportPupil(pupilRows);
                }


                if (_isRunning && _config.Teachers)
                {
                    _messageObserver.SendMessage("Iniciando importação de Professores");
                    ImportTeachers(teacherRows);
                }

                if (_isRunning && _config.Employees)
                {
                    _messageObserver.SendMessage("Iniciando importação de Funcionários");
                    ImportEmployes(employeeRows);
                }

                if (_isRunning && _config.MuscleGroups)
                {
                    _messageObserver.SendMessage("Iniciando importação de Grupos Musculares...");
                    ImportGroupMuscle(groupMuscleRows);
                }

                if (_isRunning && _config.Products)
                {
                    _messageObserver.SendMessage("Iniciando importação de Produtos...");
                    ImportProducts(productRows);
                }

                if (_isRunning && _config.Payments)
                {
                    _messageObserver.SendMessage("Iniciando importação de movimentos financeiros...");
                    ImportIncomes(productIncome);
                }
                if (_isRunning && _config.MakePlans)
                {
                    _messageObserver.SendMessage("Criando planos apartir dos pagamentos...");
                    // The source pupil rows are passed so each new plan can take its end date from
                    // AluDataFimPlano.
                    MakePlans(pupilRows);
                }
                if (_isRunning && _config.Exercises)
                {
                    _messageObserver.SendMessage("Iniciando importação de exercícios...");
                    ImportExercises(exercicioRows);
                }
                if (_isRunning && _config.Fiches)
                {
                    _messageObserver.SendMessage("Iniciando importação de treinos...");
                    ImportFiches(trainingRows, pupilRows);
                }

                // Sent even when Stop ended the run early, since this line does not check
                // _isRunning.
                _messageObserver.SendMessage("Sincronização finalizada");
            }
            catch (Exception exc)
            {
                // Exceptions not caught inside a step land here, so the steps after the failing
                // one are skipped.
                MessageBox.Show(exc.Message);
            }

            // Cleared after the try, so a failed run still allows the next Sincronize call to
            // proceed.
            _isRunning = false;
        }

        /// <summary>
        /// Gives each target pupil without any plan link a one-month Scheme built from their newest
        /// payment that has a linked product, with one SchemeItem and one RelPupilScheme. After all
        /// pupils, it tries to delete every product, ignoring failures.
        /// </summary>
        private void MakePlans(List<DataObjectRow> pupilRows)
        {
            foreach (var person in Person.SelectAll())
            {
                var pupil = Pupil.GetByPersonId(person.Id);
                if (pupil.Id > 0)
                {
                    // Pupils that already have a plan link are skipped, so running the step again
                    // does not add a second plan.
                    if (RelPupilScheme.GetByPupil(pupil.Id).Count > 0)
                    {
                        _messageObserver.SendMessage("Ignorando  planos de " + person.Name);
                        continue;
                    }
                    // The stop check is only reached for pupils that still need a plan.
                    if (!_isRunning) break;
                    var payments = Deal.SelectToGridViewByPersonId(person.Id, -1000).Tables[0].Rows.Cast<DataRow>();
                    payments.OrderByDescending(item => item["pay_date"].ToDateTime());
                    if (payments.Any())
                    {
                        var needStop = false;
                        // Payments are walked newest first; a payment with no product link is
                        // passed over and the next older one is tried, and needStop ends the loop
                        // after the first plan is made, so each pupil gets at most one.
                        foreach (var pay in payments.OrderByDescending(item => item["pay_date"].ToDateTime()))
                        {
                            if (needStop) break;
                            var dealId = pay["id"].ToInt64(0);
                            var deal = new Deal(dealId);
                            var products = RelIncomeProduct.SelectByDealId(dealId).Tables[0].Rows.Cast<DataRow>().ToList();
                            if (products.Any())
                            {
                                // Only the first product linked to the deal is used for the scheme
                                // item.
                                var product = new Product(products[0]["product_id"].ToInt64(0));
                                var scheme = new Scheme { BruteValue = deal.Amount, Cost = deal.Amount, Description = deal.Description, MonthPeriod = 1 };
                                scheme.Insert();
                                new SchemeItem { SchemeId = scheme.Id, ProductId = product.Id, Cost = deal.Amount }.Insert();


                                // The source pupil is matched by comparing alucodigo as a string
                                // with person.IntelliReserved, which ImportPupil set to that code.
                                var pupilConnection = pupilRows.FirstOrDefault(item => item["alucodigo"].ToString() == person.IntelliReserved);

                                var scheuleConnection = new RelPupilScheme
                                {
                                    SchemeId = scheme.Id,
                                    PupilId = pupil.Id,
                                    InitialDate = deal.PayDate,
                                    Pay = pupilConnection != null ? pupilConnection["AluDataFimPlano"].ToDateTime() : DateTime.MinValue,
                                    Status = 0
                                };
                                // Corrects a start date later than the end date: if the end is
                                // still ahead, the plan starts now; otherwise it starts ten days
                                // before the end. For example a payment on the 20th with an end
                                // date of the 15th, both past, gives a start on the 5th.
                                if (scheuleConnection.InitialDate > scheuleConnection.Pay)
                                {
                                    if (scheuleConnection.Pay > DateTime.Now)
                                    {
                                        scheuleConnection.InitialDate = DateTime.Now;
                                    }
                                    else
                                    {
                                        // MinValue is replaced with now before subtracting,
                                        // because AddDays(-10) on DateTime.MinValue would throw
                                        // ArgumentOutOfRangeException.
                                        if (scheuleConnection.Pay == DateTime.MinValue)
                                            scheuleConnection.Pay = DateTime.Now;
                                        scheuleConnection.InitialDate = scheuleConnection.Pay.AddDays(-10);
                                    }
                                }
                                scheuleConnection.Insert();
                                needStop = true;
                                _messageObserver.SendMessage("Importando  planos de " + person.Name);
                            }
                        }
                    }

                }
            }
            // Each delete is attempted separately; a product whose Delete throws is left in place
            // and the loop continues.
            foreach (var product in Product.SelectAll())
            {
                try
                {
                    product.Delete();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Finds the source modality by ModCodigo, returns null when none matches or when its
        /// upper-cased name contains any of the listed words, and otherwise reduces the name to a
        /// base activity name and returns the Activity with that name, inserting one if none
        /// exists.
        /// </summary>
        private Activity GetActivity(Object modalidadeCodigo, List<DataObjectRow> products)
        {
            try
            {
                var productConnection = products.Where(item => item["ModCodigo"].ToString() == modalidadeCodigo.ToString()).ToList();
                Activity activity = null;
                if (productConnection.Count > 0)
                {
                    var modName = productConnection[0]["ModNome"].ToString().ToUpper();

                    // Names containing any listed word give no activity at all; the checks run on
                    // the upper-cased name.
                    if (modName.IndexOf("TAXA ") > -1 ||
                     modName.IndexOf("MAT ") > -1 ||
                     modName.IndexOf("TX ") > -1 ||
                     modName.IndexOf("ARMARIO ") > -1 ||
                     modName.IndexOf("CONSULTA ") > -1 ||
                     modName.IndexOf("EXAME ") > -1 ||
                     modName.IndexOf("MATRICULA") > -1 ||
                     modName.IndexOf("MATRÍCULA") > -1 ||
                     modName.IndexOf("AVULSA") > -1 ||
                     modName.IndexOf("MONTAGEM") > -1 ||
                     modName.IndexOf("AVALIACAO") > -1 ||
                     modName.IndexOf("AVALIAÇÃO") > -1 ||
                     modName.IndexOf("MEDICO") > -1 ||
                     modName.IndexOf("MÉDICO") > -1 ||
                     modName.IndexOf("NUTRICIONISTA") > -1 ||
                     modName.IndexOf("SECOS") > -1 ||
                     modName.IndexOf("MOLHADOS") > -1 ||
                     modName.IndexOf("SESSÃO") > -1 ||
                     modName.IndexOf("EX.") > -1 ||
                     modName.IndexOf("MATRÍCULA ") > -1)
                        return null;
                    // Done before the strip below, so that " 3 " removal cannot cut the 3 out of
                    // the age-group name; " 3º" no longer matches " 3 ".
                    modName = modName.Replace("3 IDADE", "3º IDADE");
                    // Order matters: " TRIMESTRAL" is replaced before " TRIM" and " SEMESTRAL"
                    // before " SEM", otherwise the shorter match would leave a fragment such as
                    // ESTRAL behind. For example MUSCULACAO TRIMESTRAL 3X becomes MUSCULACAO  3X,
                    // then MUSCULACAO with trailing spaces, and after collapsing and trimming
                    // plain MUSCULACAO.
                    modName = modName.Replace("SEMANA", " ").Replace(" TRIMESTRAL", " ").Replace(" TRIMESTRE", " ").Replace(" TRIM", " ").Replace(" SEMESTRAL", " ").Replace(" SEMESTRE", " ").Replace(" SEM", " ")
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
                    // One Replace pass only halves a run of spaces, four spaces becoming two, so
                    // it repeats until no double space is left.
                    while (modName.IndexOf("  ") > -1)
                    {
                        modName = modName.Replace("  ", " ");
                    }
                    modName = modName.Trim();
                    // These two mappings apply only when the whole trimmed name equals the short
                    // form.
                    if (modName == "HIDRO") modName = "HIDROGINÁSTICA";
                    if (modName == "NAT") modName = "NATAÇÃO";

                    // An existing activity is recognised by Id above zero; the lookup uses the raw
                    // name while a new activity stores the GetStringDefaultFormat version of it.
                    activity = Activity.GetByName(modName);
                    if (activity.Id > 0) return activity;

                    activity = new Activity();
                    activity.Name = DataObject.GetStringDefaultFormat(modName);
                    activity.Insert();
                    return activity;
                }
            }
            catch (Exception exc)
            { throw exc; }
            // Reached only when no modality row has the given code.
            return null;
        }

        /// <summary>
        /// For each source pupil without a fiche in the target, creates one Fiche per distinct
        /// programme, one Training per distinct serie letter in that programme, and one exercise
        /// link per training row whose exercise exists by name. Pupils that already have a fiche
        /// are skipped, so a repeat run adds nothing for them.
        /// </summary>
        private void ImportFiches(List<DataObjectRow> trainingRows, List<DataObjectRow> pupilRows)
        {
            int cont = 0;
            foreach (var pupilItem in pupilRows)
            {
                if (!_isRunning) break;
                // The code is compared as a string; the training rows' codes are trimmed before
                // comparing, the pupil's are not.
                var aluCodigo = (pupilItem["alucodigo"]).ToString();
                var person = Person.SelectByIntelliReserved(aluCodigo);
                var pupil = Pupil.GetByPersonId(person.Id);
                var oldFiche = Fiche.GetFromPupil(pupil.Id);
                if (oldFiche == null)
                {
                    _messageObserver.SendMessage("Importando  treinos de " + person.Name);
                    var listaEx = trainingRows.Where(trainingItem => trainingItem["alucodigo"].ToString().Trim() == aluCodigo).ToList();
                    if (listaEx.Count > 0)
                    {
                        // Distinct on an anonymous type compares both fields by value, so a
                        // programme repeated across many exercise rows yields one entry, while one
                        // code with two different dates yields two.
                        var programas = listaEx.Select(p => new
                        {
                            ProgCodigo = p["ProgCodigo"].ToString(),
                            ProgData = p["ProgData"].ToDateTime()
                        }).Distinct().ToList();
                        foreach (var prog in programas)
                        {
                            // Fiches are created only when the pupil exists in the target; rows
                            // for other pupils produce nothing.
                            if (pupil.Id > 0)
                            {
                                var fiche = new Fiche();
                                fiche.PupilId = pupil.Id;
                                fiche.CreateDate = prog.ProgData;
                                fiche.InitialDate = prog.ProgData;
                                // Expiry is two calendar months after the programme date;
                                // AddMonths clamps the day, so a date on the 31st followed by a
                                // 30-day month lands on the 30th.
                                fiche.ExpirationDate = prog.ProgData.AddMonths(2);
                                fiche.Insert();
                                // Series are taken from all training rows with this programme
                                // code, holding the letters written by the serie rewrite in
                                // Sincronize.
                                var series = trainingRows.Where(s => s["ProgCodigo"].ToString() == prog.ProgCodigo).Select(p => new
                                {
                                    Serie = p["serie"].ToString()
                                }).Distinct().ToList();
                                foreach (var serie in series)
                                {
                                    var training = new Training();
                                    training.FicheId = fiche.Id;
                                    training.Name = serie.Serie;
                                    training.TrainingType = Constants.TraningType.Training;
                                    training.Insert();
                                    var trainingDetails = trainingRows.Where(s => s["ProgCodigo"].ToString() == prog.ProgCodigo && s["serie"].ToString() == serie.Serie).ToList();
                                    // Order numbers count only exercises that were linked, so a
                                    // missing exercise leaves no gap: rows X, Y, Z with Y unknown
                                    // get orders 1 and 2.
                                    var itemOrder = 1;
                                    foreach (var trainingItem in trainingDetails)
                                    {
                                        // Formatted with GetStringDefaultFormat, the same
                                        // formatting ImportExercises applies when inserting, so
                                        // the name lookup matches.
                                        var exerciseName = DataObject.GetStringDefaultFormat(trainingItem["ExerNome"].ToString(""));
                                        var listExercise = Exercise.SelectByName(exerciseName);
                                        if (listExercise.Count > 0)
                                        {
                                            var exercise = listExercise[0];
                                            if (exercise.Id > 0)
                                            {
                                                new RelExerciseTraining
                                                {
                                                    ExerciseRepeat = trainingItem["SegExerSerieRep"].ToString(),
                                                    ExerciseOrder = itemOrder,
                                                    ExerciseId = exercise.Id,
                                                    TrainingId = training.Id,
                                                    EquipmentId = 0
                                                }.
                                                    Insert();
                                                itemOrder++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Sent for every pupil with an existing fiche, including pupils that had no
                    // training rows.
                    _messageObserver.SendMessage("Ignorando treinos de " + person.Name);
                }
                cont++;
            }
        }

        /// <summary>
        /// Maps "1" to "6" to the letters A to F; any other input, including null, gives "X".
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
            }
            return "X";
        }

        /// <summary>
        /// Maps A to F back to "1" to "6"; any other input gives "7".
        /// </summary>
        private string TrainningCharToNumber(string number)
        {
            switch (number)
            {
                case "A":
                    return "1";
                case "B":
                    return "2";
                case "C":
                    return "3";
                case "D":
                    return "4";
                case "E":
                    return "5";
                case "F":
                    return "6";
            }
            return "7";
        }


        /// <summary>
        /// Inserts one muscle group per row unless one with the formatted name exists; since each
        /// insert happens before the next lookup, a name repeated in the input is inserted once and
        /// then reported as ignored.
        /// </summary>
        private void ImportGroupMuscle(List<DataObjectRow> grupomuscularRows)
        {
            foreach (var grupoMuscularItem in grupomuscularRows)
            {
                if (!_isRunning) break;
                var groupMuscle = DataObject.GetStringDefaultFormat(grupoMuscularItem["descricao"].ToString());
                if (GroupMuscle.SelectByName(groupMuscle).Count == 0)
                {
                    new GroupMuscle { Name = groupMuscle }.Insert();
                    _messageObserver.SendMessage("Importando Grupo Muscular :" + groupMuscle);
                }
                else
                {
                    _messageObserver.SendMessage("Ignorando Grupo Muscular :" + groupMuscle);
                }
            }
        }

        /// <summary>
        /// Every imported exercise is attached to a muscle group named "-", and an exercise is
        /// inserted only when no exercise with the same formatted name exists, so repeats and
        /// reruns are reported as ignored.
        /// </summary>
        private void ImportExercises(List<DataObjectRow> exerciciosRows)
        {
            foreach (var exercicioItem in exerciciosRows)
            {
                if (!_isRunning) break;
                // Looked up again for every row; only the first row that finds no group creates
                // it, and later rows find that one.
                var groupMuscle = GroupMuscle.SelectByName("-");
                var groupMuscleItem = new GroupMuscle();
                if (groupMuscle.Count > 0)
                {
                    groupMuscleItem = groupMuscle[0];
                }
                else
                {
                    groupMuscleItem = new GroupMuscle();
                    groupMuscleItem.Name = "-";
                    groupMuscleItem.Insert();
                }

                // The formatted name is both the lookup key and the stored name, which
                // ImportFiches relies on when matching training rows.
                var equipName = DataObject.GetStringDefaultFormat(exercicioItem["ExerNome"].ToString());
                if (Exercise.SelectByName(equipName).Count == 0)
                {
                    new Exercise { GroupMuscleID = groupMuscleItem.Id, Name = equipName }.Insert();
                    _messageObserver.SendMessage("Importando Exercicio :" + equipName);
                }
                else
                {
                    _messageObserver.SendMessage("Ignorando Exercicio :" + equipName);
                }
            }
        }

        /// <summary>
        /// Inserts one product per distinct formatted MODNOME, with MODVALOR as its value and
        /// MODCODIGO in IntelliReserved, which ImportIncomes later matches against each receipt's
        /// modality code.
        /// </summary>
        private void ImportProducts(List<DataObjectRow> produtos)
        {
            foreach (var produtoItem in produtos)
            {
                var descricao = DataObject.GetStringDefaultFormat(produtoItem["MODNOME"].ToString()).Trim();
                var productList = Product.SelectByDescription(descricao);
                if (productList.Count == 0)
                {
                    new Product
                    {
                        // New products carry -1 for both activity and category.
                        ActivityId = -1,
                        CategoryId = -1,
                        Description = descricao,
                        Frequency = 0,
                        FrequencyType = Constants.FrequencyType.Weekly,
                        ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule,
                        ProductType = Constants.ProductType.MonthlyService,
                        ProductValue = DataConvert.ToDecimal(produtoItem["MODVALOR"], 0),
                        IntelliReserved = DataConvert.ToString(produtoItem["MODCODIGO"], "")
                    }.Insert();
                    _messageObserver.SendMessage(string.Format("Importando  o produto {0}", descricao));

                }
                else
                {
                    if (productList.Count > 1)
                    {
                        var product = new Product();
                        foreach (var productItem in productList)
                        {
                            if (product.Id == 0)
                            {
                                product = productItem;
                            }
                            else
                            {
                                if (productItem.ProductValue < product.ProductValue)
                                {
                                    product = productItem;
                                }
                            }
                        }
                    }
                    // A product whose description already exists is not updated; the row's value
                    // and code are not applied to it.
                    _messageObserver.SendMessage(string.Format("Ignorando o produto {0}", descricao));

                }
            }
        }

        /// <summary>
        /// Precondition: at least one row must have the given idgrupomuscular, otherwise
        /// listGrupos[0] throws ArgumentOutOfRangeException. Returns the existing group with the
        /// formatted description or inserts a new one.
        /// </summary>
        private GroupMuscle GetGroupMuscle(long grupoMuscularId, List<DataObjectRow> gruposMuscularesRows)
        {
            var listGrupos = gruposMuscularesRows.Where(x => x["idgrupomuscular"].ToString() == grupoMuscularId.ToString()).ToList();
            var grupoMuscular = DataObject.GetStringDefaultFormat(listGrupos[0]["descricao"].ToString());
            if (GroupMuscle.SelectByName(grupoMuscular).Count == 0)
            {
                var groupMuscle = new GroupMuscle { Name = grupoMuscular };
                groupMuscle.Insert();
                return groupMuscle;
            }
            // Reached when a group with that name exists, so the second query returns at least one
            // item.
            return GroupMuscle.SelectByName(grupoMuscular)[0];
        }


        /// <summary>
        /// Inserts or updates one person and pupil per source row, matched by code, and stores a
        /// resized photo when one is found. Any exception on a row is swallowed, so that pupil is
        /// skipped and the loop goes on.
        /// </summary>
        private void ImportPupil(List<DataObjectRow> pupilRows)
        {
            foreach (var aluno in pupilRows)
            {
                if (!_isRunning) break;
                try
                {
                    // A missing or non-numeric alucodigo converts to 0, and code 0 rows are
                    // skipped.
                    var codigo = DataConvert.ToInt64(aluno["alucodigo"], 0) + PUPIL_ADD_CODE;
                    Pupil pupil;
                    if (codigo == 0) continue;
                    var person = Person.SelectByCode(codigo + PUPIL_ADD_CODE);
                    // For a person not yet stored, the pupil found here has no id, so the check
                    // further down chooses Insert.
                    pupil = Pupil.GetByPersonId(person.Id);
                    pupil.Status = Constants.PupilStatus.Normal;
                    person.Name = aluno["alunome"].ToString();
                    person.Code = codigo;
                    person.Cpf = DataConvert.ToString(aluno["alucpf"], "").Trim();
                    person.Rg = DataConvert.ToString(aluno["alurg"], "").Trim();
                    // Overwritten with the current time on every run, even when the person already
                    // existed.
                    person.InitialDate = DateTime.Now;
                    person.BirthDate = DataConvert.ToDateTime(aluno["AluDataNasc"]);
                    person.Gender = aluno["alusexo"].ToString().Trim().ToUpper();
                    person.Mail = DataConvert.ToString(aluno["aluemail"], "").Trim();
                    person.Comments = aluno["aluobservacao"].ToString().Trim();
                    // MakePlans, ImportFiches and ImportIncomes find this person by the code
                    // stored here.
                    person.IntelliReserved = codigo.ToString();
                    Image image = null;
                    try
                    {
                        // The file name uses the raw alucodigo; Convert.ToInt64 or Image.FromFile
                        // may throw, and the catch below leaves image null so the pupil is still
                        // imported.
                        var imageFile = string.Format(_config.GinasiumPath + "\\Fotos\\Alu{0}.jpg", Convert.ToInt64(aluno["alucodigo"]));
                        if (File.Exists(imageFile))
                        {
                            var baseImage = Image.FromFile(imageFile);
                            if (baseImage != null)
                            {
                                // new Bitmap(Image, Size) scales to exactly 320 by 240, so a photo
                                // of another shape is stretched.
                                image = resizeImage(baseImage, new Size(320, 240));
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }


                    // An id above zero means SelectByCode found the person, so the record is
                    // updated instead of inserted.
                    if (person.Id > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Atualizando aluno {0} {1}", person.Code, person.Name));
                        person.Update();
                    }
                    else
                    {
                        _messageObserver.SendMessage(string.Format("Importando aluno {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }
                    // Set after Insert so the pupil is linked to the person's newly assigned id.
                    pupil.PersonId = person.Id;
                    if (pupil.Id > 0)
                        pupil.Update();
                    else pupil.Insert();
                    // Called even when no photo was found and image is still null.
                    PersonPicture.SetPicture(person.Id, image);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Creates a person and an Employee with OfficeId 1 for each teacher row whose formatted
        /// name matches no existing person. Matching is by name only, so a teacher whose name
        /// equals any stored person, pupils included, is reported as ignored.
        /// </summary>
        private void ImportTeachers(List<DataObjectRow> pupilTeachers)
        {
            foreach (var funcionario in pupilTeachers)
            {
                if (!_isRunning) break;
                try
                {
                    var name = DataObject.GetStringDefaultFormat(DataConvert.ToString(funcionario["funcnome"], ""));
                   
                    var listTeachers = Person.SelectByName(name);
                    if (listTeachers.Count > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Ignorando professor {0}", listTeachers[0].Name));
                        continue;
                    }
                    var person = new Person();
                    person.Name = name;
                    if (person.Id > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Atualizando Professor {0}", person.Name));
                        person.Update();
                    }
                    else
                    {
                        _messageObserver.SendMessage(string.Format("Importando Professor {0}", person.Name));
                        person.Insert();
                    }
                    var employee = new Employee();
                    employee.PersonId = person.Id;
                    employee.OfficeId = 1;
                    if (employee.Id > 0)
                        employee.Update();
                    else employee.Insert();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Turns each receipt row into a Deal, an Income and, when the modality code matches a
        /// product's IntelliReserved, a RelIncomeProduct. Per-row exceptions are swallowed; an
        /// exception before the loop reaches the catch in Sincronize.
        /// </summary>
        private void ImportIncomes(List<DataObjectRow> movimentos)
        {
            // Falls back to the first payment method when none is found for "cheque"; with no
            // methods at all, indexing [0] throws and the step ends before any row.
            var payMethod = PaymentMethod.Select("cheque");
            if (payMethod.Id <= 0)
            {
                payMethod = PaymentMethod.SelectAll()[0];
            }
            foreach (var movimento in movimentos)
            {
                if (!_isRunning) break;
                try
                {
                    // Rows whose AluCodigo is missing, non-numeric or not above zero are skipped.
                    if (DataConvert.ToInt64(movimento["AluCodigo"], 0) > 0)
                    {
                        var aluCodigo = DataConvert.ToInt64(movimento["AluCodigo"], 0);
                        var aluno = Person.SelectByIntelliReserved(aluCodigo.ToString());
                        var deal = new Deal();
                        deal.PersonId = aluno.Id;
                        deal.DealDate = DataConvert.ToDateTime(movimento["RecebData"]);
                        deal.Amount = DataConvert.ToDecimal(movimento["RecebValor"], 0);
                        deal.Description = "Pagamento Importado:  " + DataConvert.ToString(movimento["ModNome"], "");
                        deal.Description = deal.Description.Trim();
                        deal.Discount = 0;
                        // A positive amount is recorded as Paid; zero or negative amounts become
                        // PaidSchedule, and PayDate equals DealDate in both cases.
                        if (deal.Amount > 0)
                        {
                            deal.Paid = Constants.PayStatus.Paid;
                            deal.PayDate = deal.DealDate;
                        }
                        else
                        {

                            deal.Amount = DataConvert.ToDecimal(movimento["RecebValor"], 0);

                            deal.Paid = Constants.PayStatus.PaidSchedule;
                            deal.PayDate = deal.DealDate;
                        }
                        deal.PaymentMethodId = payMethod.Id;
                        deal.OperationType = Constants.Deal.OperationType.Income;

                        // A receipt is treated as a duplicate when the same person already has a
                        // deal with the same date and amount, so reruns add nothing; two real
                        // receipts matching on all three would import only the first.
                        var existingDeal = Deal.Select(deal.PersonId, deal.DealDate, deal.Amount);
                        if (existingDeal.Count == 0)
                        {
                            deal.Insert();
                            var income = new Income();
                            income.DealId = deal.Id;
                            income.Insert();
                            // Read through the qualified column name because the query returns
                            // ModCodigo twice; with no matching product the income has no product
                            // link, and MakePlans then passes over that deal.
                            var incomeProduct = Product.SelectByIntelliReserved(DataConvert.ToString(movimento["Modalidades.ModCodigo"], ""));
                            if (incomeProduct.Count > 0)
                            {
                                new RelIncomeProduct
                                {
                                    IncomeId = income.Id,
                                    ProductId = incomeProduct[0].Id,
                                    ProductValue = deal.Amount
                                }.Insert();
                            }
                            _messageObserver.SendMessage(string.Format("Importando pagamento código:{0} de {1} no valor de {2:n}", DataConvert.ToInt64(movimento["recebcodigo"], 0), deal.DealDate, deal.Amount));
                        }
                        else
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando pagamento código:{0} de {1} no valor de {2:n}", DataConvert.ToInt64(movimento["recebcodigo"], 0), deal.DealDate, deal.Amount));
                        }
                    }
                }
                catch (Exception)
                { }
            }
        }
        /// <summary>
        /// Ensures a product exists for each distinct plano name, then for each row with a known
        /// person code either creates a plan link or moves an existing link's Pay date later.
        /// </summary>
        private void ImportPlans(List<DataObjectRow> vencimentosRows)
        {
            var activity = Activity.GetByName("Musculação");
            // Grouped on the raw column value and then converted, so each distinct plan name
            // yields one entry.
            var planos = vencimentosRows.GroupBy(i => i["plano"]).Select(i => DataConvert.ToString(i.Key, "")).ToList();
            planos.ForEach(plano =>
            {
                var lstProdutos = Product.SelectByDescription(plano);
                if (lstProdutos.Count == 0)
                {
                    new Product
                    {
                        Description = plano,
                        ProductType = Constants.ProductType.MonthlyService,
                        ActivityId = activity.Id,
                        ProductValue = 0,
                    }.Insert();
                }
            });

            foreach (var vencimento in vencimentosRows)
            {
                if (!_isRunning) break;
                var aluno = DataObject.GetStringDefaultFormat(DataConvert.ToString(vencimento["Aluno"], ""));
                // The person is found by the row's Código as the Code, the same field ImportPupil
                // writes.
                var person = Person.SelectByCode(DataConvert.ToInt64(vencimento["Código"], 0));
                if (person.Id > 0)
                {
                    var pupil = Pupil.GetByPersonId(person.Id);
                    var relPupilScheme = RelPupilScheme.GetByPupil(pupil.Id);
                    if (relPupilScheme.Count == 0)
                    {
                        // Period from the plan name: TRIM gives 3, which also covers TRIMESTRAL,
                        // SEMESTRAL or SEME give 6, ANUAL gives 12, anything else 1; the ANUAL
                        // test runs on the name without ToUpper.
                        var monthPeriod = 1;
                        if (vencimento["Plano"].ToString().ToUpper().IndexOf("TRIMESTRAL") >= 0)
                        {
                            monthPeriod = 3;
                        }
                        if (vencimento["Plano"].ToString().ToUpper().IndexOf("TRIM") >= 0)
                        {
                            monthPeriod = 3;
                        }
                        else if (vencimento["Plano"].ToString().ToUpper().IndexOf("SEMESTRAL") >= 0)
                        {
                            monthPeriod = 6;
                        }
                        else if (vencimento["Plano"].ToString().ToUpper().IndexOf("SEME") >= 0)
                        {
                            monthPeriod = 6;
                        }
                        else if (vencimento["Plano"].ToString().IndexOf("ANUAL") >= 0)
                        {
                            monthPeriod = 12;
                        }
                        var scheme = new Scheme { MonthPeriod = monthPeriod };
                        scheme.Insert();
                        var schemeRel = new RelPupilScheme
                        {
                            PupilId = pupil.Id,
                            SchemeId = scheme.Id,
                            InitialDate = new DateTime(2014, 1, 1),
                            Pay = DataConvert.ToDateTime(vencimento["Vencimento"])
                        };
                        schemeRel.Insert();
                        // The first loop of this method inserted a product for every plan
                        // description, so this lookup is expected to return at least one item.
                        var Products = Product.SelectByDescription(DataConvert.ToString(vencimento["plano"], ""));
                        var idProduct = Products[0].Id;
                        new SchemeItem { ProductId = idProduct, SchemeId = scheme.Id }.Insert();
                        SchemeUtil.UpdateSchemeData(scheme.Id, "");
                        _messageObserver.SendMessage(string.Format("Importando plano aluno {0} {1}", person.Code, person.Name));
                    }
                    else
                    {
                        // An existing link's Pay date is only moved later, never earlier, and the
                        // scheme's description is then replaced with the row's plan name.
                        var pay = relPupilScheme[0].Pay;
                        if (DataConvert.ToDateTime(vencimento["Vencimento"]) > pay)
                        {
                            relPupilScheme[0].Pay = DataConvert.ToDateTime(vencimento["Vencimento"]);
                            relPupilScheme[0].Update();
                            new Scheme(relPupilScheme[0].SchemeId) { Description = DataConvert.ToString(vencimento["plano"], "") }.Update();
                        }
                        // Sent whether or not the Pay date was moved.
                        _messageObserver.SendMessage(string.Format("Ignorando plano  aluno {0} {1}", person.Code, person.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ImportTeachers: rows whose formatted name matches an existing person are
        /// reported as ignored, and the rest become a new person and Employee, here without an
        /// OfficeId.
        /// </summary>
        private void ImportEmployes(List<DataObjectRow> pupilTeachers)
        {
            foreach (var vencimento in pupilTeachers)
            {
                if (!_isRunning) break;
                try
                {
                    var name = DataObject.GetStringDefaultFormat(DataConvert.ToString(vencimento["funcnome"], ""));
                    var listTeachers = Person.SelectByName(name);
                    if (listTeachers.Count > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Ignorando funcionario {0} {1}", listTeachers[0].Code, listTeachers[0].Name));
                        continue;
                    }
                    var person = new Person();
                    person.Name = name;
                    if (person.Id > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Atualizando funcionario {0} {1}", person.Code, person.Name));
                        person.Update();
                    }
                    else
                    {
                        _messageObserver.SendMessage(string.Format("Importando Professor {0} {1}", person.Code, person.Name));

                        person.Insert();
                    }
                    var employee = new Employee();
                    employee.PersonId = person.Id;
                    if (employee.Id > 0)
                        employee.Update();
                    else employee.Insert();
                }
                catch
                {
                }
            }
        }

        #region imagem

        /// <summary>
        /// Returns a new Bitmap scaled to the given size without keeping the aspect ratio.
        /// </summary>
        public static Image resizeImage(Image imgToResize, Size size)
        {
            return new Bitmap(imgToResize, size);
        }

        #endregion

        #region IImportarInterface Members

        /// <summary>
        /// Running loops stop at their next _isRunning check and Sincronize skips its remaining
        /// steps; the observer is only told when a run has set it.
        /// </summary>
        public void Stop()
        {
            _isRunning = false;
            if (_messageObserver != null)
                _messageObserver.IsRunning = false;
        }


        #endregion
    }
}
