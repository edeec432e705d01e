/*
 * Copies gym training data from a source SQL Server database into the application's own database
 * and reports progress through an observer. Sincronize reads its source tables into in-memory row
 * lists, then switches to the target database. It then runs the importers chosen in the
 * configuration form, in order: muscle groups, exercises, default fiches and pupil fiches, and
 * ends with a pass that merges repeated exercise links. A shared _isRunning flag blocks re-entry
 * and lets Stop end each importer loop early. The other private importers, for people, classes,
 * products, payments, plans and fingerprints, follow the same pattern: look a record up by name or
 * code, skip it when found and insert it otherwise.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using ControlsLib.ZipCode;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Patterns;
using Secullum;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Data;
using Employee = Caldazo.Academy.Lib.DataObjects.Employee;

namespace DALRIRA
{
    /// <summary>
    /// Keeps the state of one import run in fields: the observer that receives progress messages,
    /// the run flag, and the configuration form whose values pick the connection and the steps to
    /// run.
    /// </summary>
    public class EvoDesktop : SingletonPattern<EvoDesktop>, IImporterInterface
    {
        /// <summary>
        /// This field has no initializer, so it is zero and pupil codes are used unshifted; for
        /// example, codigo 57 is looked up as code 57.
        /// </summary>
        private long PUPIL_ADD_CODE;
        /// <summary>
        /// Offsets added to source codes so that teachers, employees and visitors fall into
        /// separate code ranges: teacher codigo 15 becomes 200015 and employee 15 becomes 300015.
        /// ImportTemplates adds the same offsets to find fingerprint owners, so these values and
        /// the importers must stay in step.
        /// </summary>
        private long TEACHER_ADD_CODE = 200000;
        private long EMPLOYEE_ADD_CODE = 300000;
        private long VISITOR_ADD_CODE = 400000;

        /// <summary>
        /// Assigned at the start of Sincronize. Every importer sends its messages through it, so
        /// they depend on Sincronize having set it first.
        /// </summary>
        private IMessageObserver _messageObserver;

        /// <summary>
        /// True while a run is in progress. Sincronize returns at once when it is already set, each
        /// importer loop breaks when it turns false, and Stop clears it.
        /// </summary>
        private bool _isRunning;
        /// <summary>
        /// When true, one source class becomes several records, one per weekday group, with the
        /// suffix from GetPosfixPupilClassIntelliReserved added to the code. ImportPupilClass and
        /// ImportRelPupilClass both read this flag, so enrolments look for the same keys the
        /// classes were stored under.
        /// </summary>
        private bool _breakPupilClassesByDaysOfWeek = true;
        /// <summary>
        /// Raised at the end of Sincronize with null event args, after a completed run and after a
        /// failed one alike.
        /// </summary>
        public System.EventHandler OnFinish;

        /// <summary>
        /// Sincronize reads its Password, Server, User, DatabaseName, WindowsLogon and step flags
        /// when it starts.
        /// </summary>
        private readonly ConfigDesktopForm _config = new ConfigDesktopForm();

        public Form ConfigForm
        {
            get { return _config; }
        }

        /// <summary>
        /// Runs one whole import on the calling thread: it connects to the source, loads the rows,
        /// switches to the target database, runs the selected importers and then the merge pass.
        /// Any exception ends the run with a message box. The run flag is reset and OnFinish raised
        /// in every case.
        /// </summary>
        public void Sincronize(IMessageObserver messageObserver)
        {
            // Re-entry guard: a second call while a run is active returns without replacing the
            // observer.
            if (_isRunning)
                return;
            _isRunning = true;
            _messageObserver = messageObserver;
            // The observer is told the run has started; Stop sets this back to false.
            messageObserver.IsRunning = _isRunning;

            // Settings are read once here, so edits made in the form during a run only apply to
            // the next one.
            string password = _config.Password;
            string server = _config.Server;
            string user = _config.User;
            string databaseName = _config.DatabaseName;
            try
            {
                // Called before the source connection is installed, and again further down before
                // the target database is initialised.
                IntelliConnection.ClearAllConnection();
                // The format arguments are not in placeholder order: {0} is the password, {1} the
                // server, {2} the user and {3} the database name.
                string connection =
                    string.Format(
                        "Provider=sqloledb.1;Data Source={1};Initial Catalog={3};User Id={2};Password={0};", password,
                        server, user,
                        databaseName);


                // With Windows logon the user and password are dropped and SSPI integrated
                // security is used against the same server and database.
                if (_config.WindowsLogon)
                    connection =
                        string.Format(
                            "Provider=SQLOLEDB.1;Data Source={0};Initial Catalog={1};Integrated Security=SSPI;",
                            server,
                            databaseName);

                FactoryManager.Instance.InstallFactory(connection);

                // Every source table is read up front into row lists. The importers only receive
                // these lists, and they run after the target database has been initialised below.
                _messageObserver.SendMessage("Carregando Grupos Musculares");
                var grupomuscularRows =
                    DataObjectRow.Select("select *  FROM grupos_exercicios");
                _messageObserver.SendMessage("Carregando Exercicios");
                var exerciciosRows = DataObjectRow.Select("select *  FROM exercicios");
                _messageObserver.SendMessage("Carregando Treinos");
                var alunosRows = DataObjectRow.Select("select *  FROM alunos");
                var treinosRows = DataObjectRow.Select("select *  FROM treinos");
                var seriesRows = DataObjectRow.Select("select *  FROM series");
                // The inner join yields one row per series item and load/repetition entry, with
                // repeticoes and carga added. An item with two load rows appears twice, and an
                // item with none is left out.
                var itensSeriesRows = DataObjectRow.Select("select isx.*,c.repeticoes,c.carga from itens_serie isx inner join cargas_repeticoes c on (c.ID_ITEM_SERIE = isx.ID_ITEM_SERIE)");
                var unidadesMedidasRows = DataObjectRow.Select("select *  FROM UNIDADES_MEDIDAS_MUSCULACAO");
                var funcionarios = DataObjectRow.Select("select *  FROM funcionarios");

                var seriesPadroesRows = DataObjectRow.Select("select *  FROM series_padroes");
                var itensSeriesPadroesRows = DataObjectRow.Select("select *  FROM series_padroes_itens ");
                // Same join for the default series, keyed on ID_SERIE_PADRAO_ITEM; this result
                // goes to ImportFiches as its last argument.
                var itempadroesRows = DataObjectRow.Select("select isx.*,c.repeticoes,c.carga from series_padroes_itens isx inner join cargas_repeticoes_padroes c on (c.ID_SERIE_PADRAO_ITEM = isx.ID_SERIE_PADRAO_ITEM)");
                var cargasRepeticoesRows = DataObjectRow.Select("select *  FROM cargas_repeticoes_padroes ");
                
                // The target location comes from the registry, replacing whatever the source
                // connection used.
                AllThingsManager.Instance.DatabaseHost =
                    AppRegistry.Instance.DatabaseServerAddress;
                AllThingsManager.Instance.DatabasePath =
                    AppRegistry.Instance.DatabaseLocation;


                // An empty registry location falls back to localhost and a fixed install folder.
                if (AllThingsManager.Instance.DatabasePath == string.Empty)
                {
                    AllThingsManager.Instance.DatabaseHost = "localhost";
                    AllThingsManager.Instance.DatabasePath = @"C:\Program Files\Caldazo\IntelliBody\";
                }

                IntelliConnection.ClearAllConnection();
                AllThingsManager.Instance.InitializeRemoteDatabase();

                // Each step needs both its configuration flag and the run flag, so a Stop during
                // one step also skips every optional step after it.
                if (_isRunning && _config.MuscleGroups)
                {
                    _messageObserver.SendMessage("Iniciando grupos musculares");
                    ImportMuscleGroup(grupomuscularRows);
                }

                if (_isRunning && _config.Exercises)
                {
                    _messageObserver.SendMessage("Iniciando importação de Exercicios");
                    ImportExercises(exerciciosRows, grupomuscularRows);
                }

                // Both fiche importers link exercises by formatted name only. Items whose exercise
                // is not yet in the target, from the step above or an earlier run, get no link.
                if (_isRunning && _config.Fiches)
                {
                    _messageObserver.SendMessage("Iniciando importação de Treinos");
                    ImportDefaultFiches(seriesPadroesRows, itensSeriesPadroesRows, unidadesMedidasRows, exerciciosRows, funcionarios, cargasRepeticoesRows);
                    _messageObserver.SendMessage("Iniciando importação de Treinos");
                    ImportFiches(treinosRows, seriesRows, itensSeriesRows, unidadesMedidasRows, exerciciosRows, alunosRows, funcionarios, itempadroesRows);
                }

                // Runs whatever the configuration or run flag says. It merges repeated
                // training/exercise links left by this run or by earlier ones.
                FixFiches();
                
                _messageObserver.SendMessage("Sincronização finalizada");
            }
            catch (Exception ex)
            {
                // Any exception that reaches here ends the run with a message box showing its
                // text; the remaining steps do not run.
                MessageBox.Show(ex.Message);
            }

            // The flag is reset after success and after failure alike, so a later Sincronize call
            // can start again.
            _isRunning = false;
            if (OnFinish != null)
                OnFinish(this, null);
        }

        /// <summary>
        /// A pass over the target database. It upper-cases every exercise name, then merges rows of
        /// RelExerciseTraining that share a training and an exercise into the first such row,
        /// joining their repetition texts with "/".
        /// </summary>
        private void FixFiches()
        {
            var allExercises = Exercise.SelectAll();
            foreach (var exercise in allExercises)
            {
                exercise.Name = exercise.Name.ToUpper();
                exercise.Update();
            }
            var allRelExerciseTraining = RelExerciseTraining.SelectAll();
            // Starts as a blank object: the first sorted row is compared against it and then
            // becomes the reference.
            RelExerciseTraining previous = new RelExerciseTraining();
            // Sorting by training and then by exercise puts all rows of one pair next to each
            // other, so comparing each row with the previous one finds every repeat.
            allRelExerciseTraining.OrderBy(item => item.TrainingId).ThenBy(item => item.ExerciseId).ToList().ForEach(relExercisetraining =>
            {
                // For three rows of one pair with repeats "3 x 12", "3 x 10" and "3 x 8", the
                // first becomes "12/10" and the second is deleted; then the first becomes
                // "12/10/8" and the third is deleted. The reference does not move on a merge, so
                // later repeats keep adding to the kept row.
                if (previous.TrainingId == relExercisetraining.TrainingId && previous.ExerciseId == relExercisetraining.ExerciseId)
                {
                    try
                    {
                        var repeticoesBebarbatas = previous.ExerciseRepeat;
                        // Only the text after the first "x" is kept, which drops the set count. An
                        // already merged value such as "12/10" has no "x" and is kept whole.
                        if(repeticoesBebarbatas.IndexOf("x") > -1)
                            previous.ExerciseRepeat = repeticoesBebarbatas.Substring(repeticoesBebarbatas.IndexOf("x") + 1).Trim();
                        var repeticoesBebarbatasAtual = relExercisetraining.ExerciseRepeat;
                        if (repeticoesBebarbatasAtual.IndexOf("x") > -1)
                            repeticoesBebarbatasAtual = repeticoesBebarbatasAtual.Substring(repeticoesBebarbatasAtual.IndexOf("x") + 1).Trim();

                        previous.ExerciseRepeat = previous.ExerciseRepeat + "/" + repeticoesBebarbatasAtual;
                        previous.Update();
                    }
                    catch { }

                    // The delete runs even when the merge update above failed, and a failed delete
                    // is ignored too.
                    try
                    {
                        relExercisetraining.Delete();
                    }
                    catch { }
                    _messageObserver.SendMessage("Eliminando exercicio " + relExercisetraining.ID);
                    // The return ends only this lambda call. The loop moves on to the next row,
                    // and the deleted row does not become the new reference.
                    return;
                }

                previous = relExercisetraining;
            });
        }

        /// <summary>
        /// Builds fiches without a pupil from the source default series. Series of one employee
        /// whose names share a long prefix are grouped into one Treino. Each group then becomes a
        /// Fiche named after the shared prefix, with one Training per series and one exercise link
        /// per series item.
        /// </summary>
        private void ImportDefaultFiches(List<DataObjectRow> series, List<DataObjectRow> itens_series, List<DataObjectRow> unidadesMedidas, List<DataObjectRow> exercicios, List<DataObjectRow> funcionarios, List<DataObjectRow> cargas_repeticoes_padroes)
        {
            var treinos = new List<Treino>();
            var previousName = string.Empty;

            var treinoNew = new Treino();
            var prevIndexOf = 0;
            var previousId = 0L;
            // Ordering by employee and then by name puts series such as "TREINO A" and "TREINO B"
            // next to each other, so the prefix test can group them.
            foreach (var serie in series.OrderBy(item=> item["id_funcionario"]).ThenBy(item => item["ds_serie"]))
            {
                long id_funcionario = DataConvert.ToInt64(serie["id_funcionario"], 0);
                // A 5 ms pause per row; the flag check right after it lets Stop end the grouping.
                System.Threading.Thread.Sleep(5);
                if (!_isRunning)
                    break;

                string name = DataConvert.ToString(serie["ds_serie"], string.Empty);
                int index = 0;

                // The common prefix with the previous name decides grouping. For "TREINO A", then
                // "TREINO B", then "TREINO C" of one employee: the first opens a group, since it
                // shares 0 chars with the empty start. The second shares 7 chars ("TREINO "),
                // which is at least 5 and not less than the last 0, so it joins. The third shares
                // 7 again, which is not less than 7, so it joins too.
                var countEqualChars = CountEqualChars(name, previousName);
                index = countEqualChars;
                // A new group starts when fewer than 5 chars are shared, when the shared prefix is
                // shorter than last time, or when the employee changes. For example, after "TREINO
                // AB1" and "TREINO AB2" (9 shared), "TREINO C" shares only 7 and opens a new
                // group.
                if(countEqualChars < 5 || index < prevIndexOf || previousId != id_funcionario)
                {
                    treinoNew = new Treino();
                    treinoNew.Description = name;
                    // GetEmployeeId may insert a Person and an Employee when no target employee
                    // has the source employee's name.
                    var employeeId = GetEmployeeId(funcionarios, id_funcionario);
                    treinoNew.EmployeeId = employeeId;
                    treinos.Add(treinoNew);
                }else
                {
                    // The group name shrinks to the shared prefix: "TREINO A" followed by "TREINO
                    // B" gives "TREINO ", trailing space included.
                    treinoNew.Description = name.Substring(0, index).ToString();
                }

                previousId = id_funcionario;
                previousName = name;
                prevIndexOf = index;
                
                // The source row joins the current group whichever branch ran, so the row that
                // opened a group is also its first series.
                treinoNew.Series.Add(serie);
            }

            foreach (var treino in treinos)
            {
                if (!_isRunning)
                    break;
                System.Threading.Thread.Sleep(5);
                var fiche = new Fiche();

                fiche.EmployeeId = treino.EmployeeId;
                
                fiche.Name = treino.Description;
                // A group is imported only when no fiche with its name exists for that employee,
                // so a rerun skips groups imported before.
                if (Fiche.SelectByName(treino.Description,treino.EmployeeId).Count == 0)
                {
                    // Inserted before its trainings because each training stores fiche.Id.
                    fiche.Insert();

                    _messageObserver.SendMessage("Importando Treino   :" + treino.Description);

                    foreach (var serie in treino.Series)
                    {
                        var idSerie = DataConvert.ToInt64(serie["id_serie_padrao"], 0);


                        string description = DataConvert.ToString(serie["ds_serie"], "");
                        // The group prefix is cut off to name the training, so "TREINO A" in group
                        // "TREINO " becomes "A". A series whose name is not longer than the prefix
                        // keeps its full name.
                        if (description.Length > treino.Description.Length)
                            description = description.Substring(treino.Description.Length);

                        var training = new Training
                                           {
                                               Name = description,
                                               FicheId = fiche.Id,
                                               TrainingType = Constants.TraningType.Training
                                           };
                        training.Insert();

                        foreach (var data in itens_series.Where(x => DataConvert.ToInt64(x["id_serie_padrao"], 0) == idSerie))
                        {

                            var carga = DataConvert.ToString(data["carga"], "");
                            var repeticoes = DataConvert.ToString(data["repeticoes"], "");

                            // Exercises are linked by name, not by id. The source id gives
                            // NM_EXERCICIO, which is formatted the same way ImportExercises
                            // formats names before inserting them.
                            var row = exercicios.FirstOrDefault(x => x["ID_EXERCICIO"].Equals(data["ID_EXERCICIO"]));
                            var exercicioNome = string.Empty;
                            if (row != null)
                                exercicioNome = DataConvert.ToString(row["NM_EXERCICIO"], "");

                            List<Exercise> exercicioes = Exercise.SelectByName(exercicioNome.GetStringDefaultFormat());
                            // The unit description is added to the load text: carga "20" with unit
                            // "KG" gives "20 KG". Without a unit the load keeps a trailing space.
                            var unidadeMedida = unidadesMedidas.FirstOrDefault(x => x["ID_UNIDADE_MEDIDA_MUSCULACAO"].Equals(data["ID_UNIDADE_MEDIDA_MUSCULACAO"]));
                            var cargaExercicio = string.Empty;
                            if (unidadeMedida != null)
                                cargaExercicio = DataConvert.ToString(unidadeMedida["DS_UNIDADE_MEDIDA_MUSCULACAO"], "");

                            // An item whose exercise is missing from the target is dropped without
                            // a message. When several exercises share the name, the first one
                            // listed is used.
                            if (exercicioes.Count > 0)
                                new RelExerciseTraining
                                    {
                                        // ExerciseRepeat takes the form "QTD_VEZES x repeticoes",
                                        // for example "3 x 12". The merge pass in FixFiches splits
                                        // on that "x".
                                        TrainingId = training.Id,
                                        ExerciseId = exercicioes[0].Id,
                                        ExerciseOrder = DataConvert.ToInt32(data["id_ORDEM"], 0),
                                        ExerciseRepeat = DataConvert.ToString(data["QTD_VEZES"], "") + " x " +
                                                         repeticoes,
                                        Observations = DataConvert.ToString(data["POSICAO"], ""),
                                        EquipmentId = 0,
                                        ExerciseLoad = carga + " " + cargaExercicio
                                    }
                                    .Insert();
                        }
                    }
                }else
                {
                    _messageObserver.SendMessage("Ignorando Treino : " + treino.Description);
                }
            }
        }
        /// <summary>
        /// Returns the length of the common prefix of the two strings, at most the shorter length:
        /// "ABCD" and "ABXD" give 2, "ABC" and "ABCDE" give 3, and an empty string gives 0.
        /// </summary>
        private int CountEqualChars(string name, string previousName)
        {
            int i = 0;
            for (; i < name.Length && i < previousName.Length; i++)
            {
                if(name[i]!=previousName[i])
                {
                    return i;
                }
            }
            return i;
        }

        /// <summary>
        /// Creates one fiche per source training for the matching target pupil, with one Training
        /// per series and one exercise link per series item. It skips trainings whose pupil is
        /// unknown or whose start day the pupil already has, and it can move the pupil's teacher to
        /// the training's employee.
        /// </summary>
        private void ImportFiches(List<DataObjectRow> treinos, List<DataObjectRow> series, List<DataObjectRow> itens_series, List<DataObjectRow> unidadesMedidas, List<DataObjectRow> exercicios, List<DataObjectRow> alunos, List<DataObjectRow> funcionarios, List<DataObjectRow> cargas_repeticoes)
        {
            // A query against target tables pairing person codes with pupil ids. A source id_aluno
            // is compared with person.code as it stands, so only pupils whose code equals that id
            // receive fiches.
            var idTreinos = DataObjectRow.Select("select per.code,pup.id from person per inner join pupil pup on (pup.person_id=per.id)");
            // Read once before the loop, so the start-day check below only sees fiches that
            // existed when this method began.
            var allFiches = Fiche.SelectAll();
            foreach (var treino in treinos)
            {
                if (!_isRunning)
                    break;
                System.Threading.Thread.Sleep(5);
                // FirstOrDefault yields 0 when no pupil matches, and the check below turns that
                // into a skip.
                long pupilId = DataConvert.ToInt64(idTreinos.Where(x => DataConvert.ToInt64(x["code"], 0) == DataConvert.ToInt64(treino["id_aluno"], 0))
                                     .Select(item => DataConvert.ToInt64(item["id"], 0)).FirstOrDefault(), 0);
                if(pupilId <= 0)
                {
                    _messageObserver.SendMessage("Ignorando Código   :" + DataConvert.ToInt64(treino["id_aluno"], 0));
                    continue;
                }
                var relFiches = allFiches.Where(item => item.PupilId == pupilId).ToList();
                var initialDate = DataConvert.ToDateTime(treino["DT_PRESCRICAO"]);
                // The training is imported only when none of the pupil's existing fiches starts on
                // the same calendar day; the time of day is ignored.
                if (relFiches.All(item => item.InitialDate.Date != initialDate.Date))
                {
                    var fiche = new Fiche {PupilId = pupilId};
                    fiche.InitialDate = initialDate;
                    fiche.ExpirationDate = DataConvert.ToDateTime(treino["validade"]);
                    fiche.SessionCount = DataConvert.ToInt32(treino["QTD_SESSOES"], 0);
                    fiche.Name = DataConvert.ToString(treino["ds_treino"], "");
                    fiche.Status = (int)Constants.FicheStatuses.Enable;
                    // Days are the whole weeks between start and expiry, times 7: 30 days gives 4
                    // weeks, so 28. An expiry before the start gives a negative value.
                    fiche.Days = (((int) ((fiche.ExpirationDate - fiche.InitialDate).TotalDays/7))*7);

                    var employeeId = GetEmployeeId(funcionarios,DataConvert.ToInt64(treino["id_funcionario"],0));
                    var person = Person.GetFromPupilId(pupilId);
                    
                    var myPupil = new Pupil(pupilId);
                    // The teacher is changed only when no existing fiche starts later than this
                    // one. An older training imported afterwards therefore does not replace the
                    // teacher set by a newer one.
                    if (relFiches.All(item => item.InitialDate.Date <= fiche.InitialDate.Date)
                        && myPupil.TeacherEmployeeId != employeeId)
                    {
                        myPupil.TeacherEmployeeId = employeeId;
                        myPupil.Update();
                    }
                    fiche.EmployeeId = employeeId;
                    fiche.Insert();

                    _messageObserver.SendMessage("Importando Treino de  :" + person.Name);

                    // Series are matched with Equals on the raw column values, which for boxed
                    // numbers is true only when both hold the same type and value.
                    foreach (var serie in series.Where(x => x["id_treino"].Equals(treino["id_treino"])))
                    {
                        var idSerie = DataConvert.ToInt64(serie["id_serie"], 0);
                        

                        string description = DataConvert.ToString(serie["ds_serie"], "");
                        var training = new Training
                                           {
                                               Name = description,
                                               FicheId = fiche.Id,
                                               TrainingType = Constants.TraningType.Training
                                           };
                        training.Insert();

                        // These items come from the join with cargas_repeticoes, so an item
                        // appears once per load row and each copy becomes its own link to the same
                        // training and exercise. The merge pass in FixFiches later combines those
                        // copies.
                        foreach (
                            var data in
                                itens_series.Where(x => DataConvert.ToInt64(x["id_serie"], 0) == idSerie))
                        {
                            var carga = DataConvert.ToString(data["carga"], "");
                            var repeticoes = DataConvert.ToString(data["repeticoes"], "");

                            
                            var row = exercicios.FirstOrDefault(x => x["ID_EXERCICIO"].Equals(data["ID_EXERCICIO"]));
                            var exercicioNome = string.Empty;
                            if (row != null)
                                exercicioNome = DataConvert.ToString(row["NM_EXERCICIO"], "");

                            List<Exercise> exercicioes = Exercise.SelectByName(exercicioNome.GetStringDefaultFormat());
                            var unidadeMedida = unidadesMedidas.FirstOrDefault(x => x["ID_UNIDADE_MEDIDA_MUSCULACAO"].Equals(data["ID_UNIDADE_MEDIDA_MUSCULACAO"]));
                            var cargaExercicio = string.Empty;
                            if (unidadeMedida != null)
                                cargaExercicio = DataConvert.ToString(unidadeMedida["DS_UNIDADE_MEDIDA_MUSCULACAO"], "");

                            if (exercicioes.Count > 0)
                                new RelExerciseTraining
                                    {
                                        TrainingId = training.Id,
                                        ExerciseId = exercicioes[0].Id,
                                        ExerciseOrder = DataConvert.ToInt32(data["id_ORDEM"], 0),
                                        ExerciseRepeat = DataConvert.ToString(data["QTD_VEZES"], "") + " x " +
                                                         repeticoes,
                                        Observations = DataConvert.ToString(data["POSICAO"], ""),
                                        EquipmentId = 0,
                                        ExerciseLoad = carga + " " + cargaExercicio
                                    }
                                    .Insert();
                        }
                    }
                }else
                {
                    _messageObserver.SendMessage("Ignorando Treino de  :"  + DataConvert.ToInt64(treino["id_aluno"], 0));
                    continue;
                }
            }
        }
        /// <summary>
        /// Maps a source employee id to a target employee id by name, taking the first target
        /// Employee with that name. When the id is in the source list but no name matches, it
        /// inserts a new Person and an Employee with OfficeId 1 and returns the new id. An id
        /// missing from the source list returns 0.
        /// </summary>
        private static long GetEmployeeId(List<DataObjectRow> funcionarios, long id_funcionario)
        {
            var rowFuncionario = funcionarios.FirstOrDefault(item => DataConvert.ToInt64(item["id_funcionario"], 0).Equals(id_funcionario));
            long employeeId = 0;
            if (rowFuncionario != null)
            {
                var employeName = DataConvert.ToString(rowFuncionario["nm_funcionario"], "");
                var employeesFinded = Employee.SelectByName(employeName);
                if (employeesFinded.Count > 0)
                {
                    employeeId = employeesFinded[0].Id;
                }
            }
            // The rowFuncionario check keeps an unknown source id at 0 instead of creating a
            // record for it.
            if(employeeId == 0 && rowFuncionario != null)
            {
                var person = new Person();
                person.Name = DataConvert.ToString(rowFuncionario["nm_funcionario"],"");
                person.Insert();
                var employee = new Employee();
                employee.PersonId = person.Id;
                employee.OfficeId = 1;
                employee.Insert();
                employeeId = employee.Id;
            }
            return employeeId;
        }

        /// <summary>
        /// Inserts each source exercise whose formatted name is not yet in the target. It attaches
        /// the exercise to the target muscle group named like its source group, or to a placeholder
        /// group.
        /// </summary>
        private void ImportExercises(List<DataObjectRow> exerciciosRows, List<DataObjectRow> gruposMuscularesRows)
        {
            foreach (DataObjectRow item in exerciciosRows)
            {
                if (!_isRunning)
                    break;

                string exercicioNome = "" + item["nm_exercicio"];
                exercicioNome = exercicioNome.GetStringDefaultFormat();

                if (Exercise.SelectByName(exercicioNome).Count == 0)
                {
                    List<DataObjectRow> grupos =
                        gruposMuscularesRows.Where(x => x["id_grupo_exercicio"] + "" == item["id_grupo_exercicio"] + "").
                            ToList();
                    GroupMuscle groupMuscle = null;
                    if (grupos.Count > 0)
                    {
                        var groups = GroupMuscle.SelectByName(DataConvert.ToString(grupos[0]["ds_grupo_exercicio"], ""));
                        if(groups.Count>0)
                            groupMuscle = groups[0];
                    }

                    // Exercises whose group is unknown in the target go to a placeholder group
                    // named "-". It is created the first time it is needed and reused after that.
                    if (groupMuscle == null)
                    {
                        var groups = GroupMuscle.SelectByName("-");
                        if (groups.Count > 0)
                        {
                            groupMuscle = groups[0];
                        }else
                        {
                            groupMuscle = new GroupMuscle {Name = "-"};
                            groupMuscle.Insert();
                        }
                    }

                    new Exercise {GroupMuscleID = groupMuscle.Id, Name = exercicioNome}.Insert();

                    _messageObserver.SendMessage("Importando Exercicio :" + exercicioNome);
                }else
                    _messageObserver.SendMessage("Ignorando Exercicio :" + exercicioNome);
            }
        }

        /// <summary>
        /// Formats each source group name and inserts it unless a group with that name exists, so a
        /// rerun adds only new groups.
        /// </summary>
        private void ImportMuscleGroup(List<DataObjectRow> grupomuscularRows)
        {
            foreach (DataObjectRow item in grupomuscularRows)
            {
                if (!_isRunning)
                    break;

                string grupo = "" + item["ds_grupo_exercicio"];
                grupo = grupo.GetStringDefaultFormat();

                if (GroupMuscle.SelectByName(grupo).Count == 0)
                {
                    new GroupMuscle {Name = grupo}.Insert();
                    _messageObserver.SendMessage("Importando Grupo Muscular :" + grupo);
                }else
                    _messageObserver.SendMessage("Ignorando Grupo Muscular :" + grupo);
            }
        }

        /// <summary>
        /// For each pupil without any plan link, builds one plan from the first deal, newest
        /// pay_date first, whose first product description names a period. It inserts a Scheme, a
        /// SchemeItem and a RelPupilScheme from that deal, then deletes every product.
        /// </summary>
        private void MakePlans(IMessageObserver messageObserver)
        {
            foreach (Person person in Person.SelectAll())
            {
                Pupil pupil = Pupil.GetByPersonId(person.Id);
                if (pupil.Id > 0)
                {
                    // Pupils who already have a plan link are skipped, so a rerun does not add a
                    // second plan.
                    if (RelPupilScheme.GetByPupil(pupil.Id).Count > 0)
                    {
                        _messageObserver.SendMessage("Ignorando  planos de " + person.Name);
                        continue;
                    }

                    if (!_isRunning)
                        break;
                    IEnumerable<DataRow> deals =
                        Deal.SelectToGridViewByPersonId(person.Id, -1000).Tables[0].Rows.Cast<DataRow>();
                    if (deals.Any())
                    {
                        var any = false;
                        // Deals whose first product has no period word are passed over. The any
                        // flag stops the loop after the first deal that produced a plan.
                        foreach (var deal in deals.OrderByDescending(item => DataConvert.ToDateTime(item["pay_date"])))
                        {
                            if (any)
                                break;

                            var operationId = DataConvert.ToInt64(deal["id"], 0);
                            var dealEx = new Deal(operationId);
                            var relIncomeProducta = RelIncomeProduct.SelectByDealId(operationId, null).Tables[0].Rows.Cast<DataRow>().ToList();

                            if (relIncomeProducta.Any())
                            {
                                // Only the first product linked to the deal decides the period.
                                var productId = DataConvert.ToInt64(relIncomeProducta[0]["product_id"], 0);
                                var product = new Product(productId);

                                int period = GetPeriod(product.Description);
                                if (period != 0)
                                {
                                    var scheme = new Scheme();
                                    scheme.BruteValue = dealEx.Amount;
                                    scheme.Cost = dealEx.Amount;
                                    scheme.Description = dealEx.Description;
                                    scheme.MonthPeriod = period;
                                    scheme.Insert();

                                    new SchemeItem {SchemeId = scheme.Id, ProductId = product.Id, Cost = dealEx.Amount}.
                                        Insert();

                                    new RelPupilScheme
                                        {
                                            SchemeId = scheme.Id,
                                            PupilId = pupil.Id,
                                            InitialDate = dealEx.PayDate,
                                            Pay = dealEx.PayDate.AddMonths(period),
                                            Status =
                                                (int)
                                                Constants.SchemeStatus.
                                                Normal
                                        }.
                                        Insert();
                                    any = true;
                                    _messageObserver.SendMessage("Importando  planos de " + person.Name);
                                }
                            }
                        }
                    }
                }
            }

            // Once plans are built, every product in the target is deleted. Failed deletions are
            // ignored and the loop goes on.
            foreach (Product product in Product.SelectAll())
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
        /// Turns each source row into signed money entries for the pupil with the matching code:
        /// CREDITO as a positive value and debito as a negative one. A row with both values gives
        /// two entries. Each entry is skipped when one with the same person, date and value exists,
        /// so reruns do not repeat entries.
        /// </summary>
        private void ImportPersonMoneyAccount(List<DataObjectRow> ccorrenteRows)
        {
            foreach (DataObjectRow item in ccorrenteRows)
            {
                Pupil myPupil = Pupil.GetByCode(DataConvert.ToInt64(item["codigo"], 0) + PUPIL_ADD_CODE);
                if (myPupil.Id > 0)
                {
                    if (DataConvert.ToDecimal(item["CREDITO"], 0) > 0)
                    {
                        DateTime operationDate = DataConvert.ToDateTime(item["data"]);
                        if (
                            PersonMoneyAccount.SelectBy(myPupil.PersonId, operationDate,
                                                        DataConvert.ToDecimal(item["CREDITO"], 0)).Count == 0)
                        {
                            new PersonMoneyAccount
                                {
                                    PersonId = myPupil.PersonId,
                                    Description = "Credito importado",
                                    MoneyValue = DataConvert.ToDecimal(item["CREDITO"], 0),
                                    OperationDate = operationDate
                                }.Insert();
                        }
                    }

                    if (DataConvert.ToDecimal(item["debito"], 0) > 0)
                    {
                        DateTime operationDate = DataConvert.ToDateTime(item["data"]);
                        if (
                            PersonMoneyAccount.SelectBy(myPupil.PersonId, operationDate,
                                                        -1*DataConvert.ToDecimal(item["debito"], 0)).Count == 0)
                        {
                            new PersonMoneyAccount
                                {
                                    PersonId = myPupil.PersonId,
                                    Description = "Debito importado",
                                    MoneyValue = -1*DataConvert.ToDecimal(item["debito"], 0),
                                    OperationDate = operationDate
                                }.Insert();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates or inserts one Accord per source row, found by its exact description. An
        /// existing accord gets its discount overwritten.
        /// </summary>
        private void ImportConvenios(List<DataObjectRow> zimConvenios)
        {
            foreach (DataObjectRow row in zimConvenios)
            {
                if (!_isRunning)
                    break;

                string descricao = row["descricao"].ToString();
                decimal discount = Convert.ToDecimal(row["percentual"]);

                // When percentual is zero, the discount comes from a number followed by % in the
                // description: "PLANO EMPRESA 15 %" captures "15 ", which Convert.ToDecimal
                // accepts with its trailing space, giving 15. No match keeps 0.
                if (discount == 0)
                {
                    var regex = new Regex("(?<discount>[0-9]+[\\s]*)\\%");
                    Match result = regex.Match(descricao);

                    if (result.Success)
                    {
                        discount = Convert.ToDecimal(result.Groups["discount"].Value);
                    }
                }

                List<Accord> accords = Accord.SelectByName(descricao);
                if (accords.Count > 0)
                {
                    accords[0].Discount = discount;
                    accords[0].Update();
                }
                else
                {
                    new Accord
                        {
                            Name = descricao,
                            Discount = discount
                        }.Insert();
                }
            }
        }

        /// <summary>
        /// Applies source due-date rows to the plans of the pupil with that code. It moves due
        /// dates forward, sets each plan's month period from the row's description, and links the
        /// accord named by the row's convenio.
        /// </summary>
        private void ImportSchemeDetails(List<DataObjectRow> vencimentos, List<DataObjectRow> zimConvenios)
        {
            foreach (DataObjectRow item in vencimentos)
            {
                if (!_isRunning)
                    break;

                // Here codigo is used without PUPIL_ADD_CODE.
                Pupil myPupil = Pupil.GetByCode(Convert.ToInt64(item["codigo"]));
 
                
                if (myPupil.Id > 0)
                {
                    foreach (RelPupilScheme relPupilScheme in RelPupilScheme.GetByPupil(myPupil.Id))
                    {
                        // Exempt links keep their due date. For the others the due date only moves
                        // forward, to the day after data_fimori: a source end on the 20th, against
                        // a stored due date on the 15th, gives the 21st.
                        if(relPupilScheme.Status != (int)Constants.SchemeStatus.Exempt)
                        {
                            // DateTime.Parse throws on text it cannot read, and this method has no
                            // catch, so such a row ends the method.
                            var payday = DateTime.Parse(item["data_fimori"].ToString());
                            if (payday > relPupilScheme.Pay)
                            {
                                relPupilScheme.Pay = payday.AddDays(1);
                                relPupilScheme.Update();
                            }                                
                        }

                        var scheme = new Scheme(relPupilScheme.SchemeId);
                        // A description without a period word gives 0 from GetPeriod, which is
                        // raised to 1 month below.
                        scheme.MonthPeriod = GetPeriod(item["descricao"].ToString());
                        if (scheme.MonthPeriod <= 0)
                            scheme.MonthPeriod = 1;

                        // The source convenio code leads to a source description, which is then
                        // matched by name with the accord ImportConvenios stored.
                        var convenios = zimConvenios.Where(x => x["codigo"].ToString() == item["convenio"].ToString()).ToList();
                        if (convenios.Count > 0)
                        {
                            var accords = Accord.SelectByName(convenios[0]["descricao"].ToString());
                            if (accords.Count > 0)
                                scheme.AccordId = accords[0].Id;
                        }

                        _messageObserver.SendMessage(
                            string.Format("Importando vencimento de plano de : {0}",
                                          Person.GetFromPupilId(myPupil.Id).Name));

                        scheme.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Maps plan words in an upper-cased description to months: MENSAL 1,
        /// TRIM/TRIMESTRE/TRIMESTRAL 3, QUADRI/QUADRIMESTRE/QUADRIMESTRAL 4,
        /// SEMEST/SEMESTRE/SEMESTRAL 6, " ANO"/ANUAL 12, and 0 when none is found. The checks run
        /// in a fixed order and each match overwrites period, so the last matching word wins;
        /// "MENSAL ANUAL" gives 12.
        /// </summary>
        private int GetPeriod(string description)
        {
            description = description.ToUpper();
            int period = 0;

            if (description.IndexOf("MENSAL") >= 0)
            {
                period = 1;
                // A found word is replaced by a space so that shorter checks below cannot match
                // inside it; "TRIMESTRE" is gone before "TRIM" is tested.
                description = description.Replace("MENSAL", " ");
            }

            if (description.IndexOf("TRIMESTRE") >= 0)
            {
                period = 3;
                description = description.Replace("TRIMESTRE", " ");
            }

            if (description.IndexOf("TRIMESTRAL") >= 0)
            {
                period = 3;
                description = description.Replace("TRIMESTRAL", " ");
            }

            if (description.IndexOf("TRIM") >= 0)
            {
                period = 3;
                description = description.Replace("TRIM", " ");
            }

            if (description.IndexOf("QUADRIMESTRAL") >= 0)
            {
                period = 4;
                description = description.Replace("QUADRIMESTRAL", " ");
            }

            if (description.IndexOf("QUADRI") >= 0)
            {
                period = 4;
                description = description.Replace("QUADRI", " ");
            }

            if (description.IndexOf("QUADRIMESTRE") >= 0)
            {
                period = 4;
                description = description.Replace("QUADRIMESTRE", " ");
            }

            if (description.IndexOf("SEMESTRE") >= 0)
            {
                period = 6;
                description = description.Replace("SEMESTRE", " ");
            }

            if (description.IndexOf("SEMESTRAL") >= 0)
            {
                period = 6;
                description = description.Replace("SEMESTRAL", " ");
            }

            // SEMANA is blanked whether or not a period was found; it sets no period itself.
            description = description.Replace("SEMANA", " ");
            if (description.IndexOf("SEMEST") >= 0)
            {
                period = 6;
                description = description.Replace("SEMEST", " ");
            }

            // The leading space makes " ANO" match "1 ANO" but not "PLANO".
            if (description.IndexOf(" ANO") >= 0)
            {
                period = 12;
                description = description.Replace(" ANO", " ");
            }

            if (description.IndexOf("ANUAL") >= 0)
            {
                period = 12;
                description = description.Replace("ANUAL", " ");
            }

            return period;
        }

        /// <summary>
        /// Imports source services and then simple products as target products, skipping
        /// descriptions that already exist. It tags each new product with its source id for
        /// ImportIncomes, and it removes one of the duplicates when a service description matches
        /// several products.
        /// </summary>
        private void ImportProducts(List<DataObjectRow> produtos, List<DataObjectRow> servicos)
        {
            // Existing descriptions are trimmed first, so the lookups below, which use trimmed
            // text, can find them.
            foreach (Product product in Product.SelectAll())
            {
                product.Description = product.Description.Trim();
                product.Update();
            }


            foreach (DataObjectRow row in servicos)
            {
                if (!_isRunning)
                    break;
                string descricao = row["descricao"].ToString().ToUpper();
                string category = String.Empty;
                Category cat = null;
                if (category != string.Empty)
                {
                    if (Category.SelectByDescription(category).Count > 0)
                    {
                        cat = Category.SelectByDescription(category)[0];
                    }else
                    {
                        cat = new Category {Description = category};
                        cat.Insert();
                    }
                }
                string description = descricao;
                description = description.GetStringDefaultFormat().Trim();
                List<Product> productFromDescriptions = Product.SelectByDescription(description);
                // A service is inserted only when no product has its formatted description.
                if (productFromDescriptions.Count == 0)
                {
                    var product = new Product();
                    if (cat != null)
                        product.CategoryId = cat.Id;
                    else
                        product.CategoryId = -1;
                    product.Description = description;
                    product.FrequencyType = Constants.FrequencyType.Weekly;
                    product.ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule;
                    product.ProductType = Constants.ProductType.MonthlyService;
                    product.ProductValue = Convert.ToDecimal(row["valor"]);
                    // IntelliReserved stores the source id with "S" for services and "P" for
                    // products; service id 12 becomes "S12". ImportIncomes finds products by these
                    // tags.
                    product.IntelliReserved = "S" + DataConvert.ToString(row["id"], "");

                    product.Insert();

                    _messageObserver.SendMessage(string.Format("Importanto  o produto {0}", description));
                }else
                {
                    // When two or more products share the description, the one with the lowest
                    // ProductValue is deleted, together with its history and plan items; on equal
                    // values the first one listed is chosen. With values 100 and 80, the 80
                    // product goes. Only one product is removed per source row.
                    if (productFromDescriptions.Count > 1)
                    {
                        var previous = new Product();
                        foreach (var product in productFromDescriptions)
                        {
                            // The blank Product counts as unset through its Id of 0, so the first
                            // listed product always replaces it.
                            if (previous.Id == 0)
                            {
                                previous = product;                                    
                            }else if(product.ProductValue < previous.ProductValue)
                            {
                                previous = product;
                            }
                        }
                        foreach (var historyProduct in HistoryProduct.SelectByProduct(previous.Id))
                        {
                            historyProduct.Delete();
                        }
                        foreach (var schemeItem in SchemeItem.GetFromProduct(previous.Id))
                        {
                            schemeItem.Delete();
                        }
                        previous.Delete();
                    }
                    _messageObserver.SendMessage(string.Format("Ignorando o produto {0}", description));
                }
            }

            // This loop has no run-flag check, so Stop does not end it.
            foreach (DataObjectRow row in produtos)
            {
                string descricao = (row["DESCRICAO"]).ToString();
                descricao = descricao.GetStringDefaultFormat().Trim();

                var produtosDescricao = Product.SelectByDescription(descricao);
                if (produtosDescricao.Count == 0)
                {
                    new Product
                        {
                            ActivityId = -1,
                            CategoryId = -1,
                            Description = descricao,
                            Frequency = 0,
                            FrequencyType = Constants.FrequencyType.Weekly,
                            ProductReleaseRule = Constants.ProductReleaseRule.PupilClassSchedule,
                            ProductType = Constants.ProductType.SimpleProduct,
                            ProductValue = Convert.ToDecimal(row["valor"]),
                            IntelliReserved = "P" + DataConvert.ToString(row["id"], "")
                        }.Insert();

                    _messageObserver.SendMessage(string.Format("Importanto  o produto {0}", descricao));
                }else
                    _messageObserver.SendMessage(string.Format("Ignorando o produto {0}", descricao));
            }
        }

        /// <summary>
        /// Stores one fingerprint template per person from the source rows. It works out the owner
        /// from a type prefix and a code inside codusuario, and leaves people who already have a
        /// template unchanged.
        /// </summary>
        private void ImportTemplates(List<DataObjectRow> TBLBIOMETRICA)
        {
            foreach (DataObjectRow row in TBLBIOMETRICA)
            {
                if(!_isRunning)
                    break;
                try
                {
                    // codusuario holds a 3-digit type followed by the code: "011000123" gives type
                    // 11 and code 123. A value shorter than 3 chars throws in Substring, and the
                    // catch skips that row.
                    if (DataConvert.ToInt64(row["codusuario"], 0) > 0)
                    {
                        string name = DataConvert.ToString(row["codusuario"], "");

                        long code = 0;
                        Person person = new Person();
                        code = DataConvert.ToInt64(row["codusuario"].ToString().Substring(3), 0);
                        int type = DataConvert.ToInt32(row["codusuario"].ToString().Substring(0, 3), 0);

                        // Type 11 adds PUPIL_ADD_CODE, 10 adds EMPLOYEE_ADD_CODE and 13 adds
                        // VISITOR_ADD_CODE. Any other type, or a code not found that way, is tried
                        // with TEACHER_ADD_CODE, and a row still without a person is skipped.
                        if (type == 11)
                            person = Person.SelectByCode(code + PUPIL_ADD_CODE);

                        if (type == 10)
                            person = Person.SelectByCode(code + EMPLOYEE_ADD_CODE);

                        if (type == 13)
                            person = Person.SelectByCode(code + VISITOR_ADD_CODE);

                        if (person.Id == 0)
                            person = Person.SelectByCode(code + TEACHER_ADD_CODE);

                        if (person.Id == 0)
                            continue;

                        // Only the first template per person is stored; anyone with a fingerprint
                        // record already is left alone.
                        if (PersonFingerPrint.SelectByPerson(person.Id).Count == 0)
                        {
                            new PersonFingerPrint
                                {
                                    PersonId = person.Id,
                                    Template = row["biofeatures"] as byte[],
                                    Finger = DataConvert.ToInt16(row["indicededo"], (short) 0),
                                    TemplateType = (short) 5
                                }.Insert();
                        }
                    }
                }catch
                {
                }

                if (!_isRunning)
                    break;
            }
        }

        /// <summary>
        /// Turns source payment rows into paid or scheduled income deals. Each deal is linked to a
        /// product through the "P"/"S" tags from ImportProducts and skipped when an equal deal
        /// already exists.
        /// </summary>
        private void ImportIncomes(List<DataObjectRow> movimentos)
        {
            // Every deal uses the payment method named "cheque", or the first method listed when
            // none has that name. That fallback throws when no method exists, since it runs
            // outside the row try.
            PaymentMethod paymentMethod = PaymentMethod.Select("cheque");
            if (paymentMethod.Id <= 0)
            {
                paymentMethod = PaymentMethod.SelectAll()[0];
            }
            
            foreach (DataObjectRow row in movimentos)
            {
                if (!_isRunning)
                    break;
                // Any failure on a row is swallowed and the loop moves on to the next row.
                try
                {
                    if (DataConvert.ToInt64(row["pessoa_id"], 0) > 0 )
                    {
                        long codigo = DataConvert.ToInt64(row["pessoa_id"], 0);
                        // People are found by IntelliReserved, which ImportPupil fills with the
                        // source id.
                        Person person = Person.SelectByIntelliReserved(codigo.ToString());

                        var deal = new Deal();
                        deal.PersonId = person.Id;
                        deal.DealDate = DataConvert.ToDateTime(row["vencimento"]);
                        deal.Amount = DataConvert.ToDecimal(row["pagto_valor"], 0);
                        deal.Description = "Pagamento Importado: " + DataConvert.ToString(row["produto_descricao"], "") + " " +
                                           DataConvert.ToString(row["servico_descricao"], "");
                        deal.Description = deal.Description.Trim();
                        deal.Discount = 0;
                        // A positive pagto_valor makes a paid deal. Otherwise the amount falls
                        // back to valor and the deal is marked PaidSchedule. In both cases the due
                        // date becomes the pay date.
                        if (deal.Amount > 0)
                        {
                            deal.Paid = Constants.PayStatus.Paid;
                            deal.PayDate = deal.DealDate;
                        }
                        else
                        {
                            deal.Amount = DataConvert.ToDecimal(row["valor"], 0);
                            deal.Paid = Constants.PayStatus.PaidSchedule;
                            deal.PayDate = deal.DealDate;
                        }
                        deal.PaymentMethodId = paymentMethod.Id;
                        deal.OperationType = Constants.Deal.OperationType.Income;
                        // Skipped when a deal with the same person, date and amount exists, so a
                        // rerun does not duplicate payments.
                        if (Deal.Select(deal.PersonId, deal.DealDate, deal.Amount).Count == 0)
                        {
                            deal.Insert();
                            var income = new Income();
                            income.DealId = deal.Id;
                            income.Insert();
                            
                            // The product link tries the "P" tag first and then the "S" tag. A
                            // missing id becomes "P0" or "S0", and no link is made when neither is
                            // found.
                            var produts = Product.SelectByIntelliReserved("P" + (DataConvert.ToInt64(row["produto_id"],0)));
                            if(produts.Count == 0)
                                produts = Product.SelectByIntelliReserved("S" + (DataConvert.ToInt64(row["servico_id"],0)));
                            if(produts.Count>0)
                                new RelIncomeProduct{IncomeId = income.Id, ProductId = produts[0].Id , ProductValue = deal.Amount}.Insert();
                            _messageObserver.SendMessage(String.Format("Importando pagamento código:{0} de {1} no valor de {2:n}",DataConvert.ToInt64(row["aluno"], 0),deal.DealDate,deal.Amount));
                        }else
                        {
                            _messageObserver.SendMessage(String.Format("Ignorando pagamento código:{0} de {1} no valor de {2:n}", DataConvert.ToInt64(row["aluno"], 0), deal.DealDate, deal.Amount));
                        }
                    }
                }catch(Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Enrols each source pupil in the target class records for every weekday marked in
        /// dias_semana. It uses the same weekday suffixes ImportPupilClass added and skips existing
        /// enrolments.
        /// </summary>
        private void ImportRelPupilClass(List<DataObjectRow> relPupilClassRows)
        {
            foreach (DataObjectRow row in relPupilClassRows)
            {
                if (!_isRunning)
                    break;

                try
                {
                    // Pupil codes get PUPIL_ADD_CODE, the same offset the other pupil lookups add.
                    Pupil pupilId = Pupil.GetByCode(Convert.ToInt64(row["codigo"]) + PUPIL_ADD_CODE);
                    if (pupilId.Id <= 0)
                    {
                        continue;
                    }

                    // Days run from 0 to 6, one char each in dias_semana, and "X" at position i
                    // marks day i. A string shorter than 7 chars throws partway, and the catch
                    // drops the rest of that row.
                    for (int day = 0; day < 7; day++)
                    {
                        // The key is turma plus the weekday suffix, matching how ImportPupilClass
                        // stored the records: turma "T5" on day 3 looks for "T5 SQS".
                        var IntelliReserved = row["turma"].ToString();
                        if (_breakPupilClassesByDaysOfWeek)
                            IntelliReserved += GetPosfixPupilClassIntelliReserved(day);

                        var pupilClasss = PupilClass.SelectPupilClassByIntelliReserved(IntelliReserved);

                        if (row["dias_semana"].ToString().ElementAt(day).ToString().Equals("X"))
                        {
                            // Of the records with that key, only the one for this exact weekday is
                            // used. A marked day without one is skipped.
                            var pupilClass = pupilClasss.Where(x => x.DayOfWeek == day).ToList();
                            if (pupilClass.Count == 0)
                            {
                                continue;
                            }
                            // Enrols only when no link between this pupil and class is found, so a
                            // rerun reports the pupil as ignored.
                            if (RelPupilClass.SelectByPupilAndClass(pupilId.Id, pupilClass[0].Id, -1000, null).Id <= 0)
                            {
                                PupilUtil.EnrollPupil(pupilId.Id, pupilClass[0].Id, -10);

                                _messageObserver.SendMessage(
                                    string.Format("Importando ensalamento do aluno {0} para turma : {1}",
                                                  Convert.ToInt64(row["codigo"]), pupilClass[0].IntelliReserved));
                            }
                            else
                            {
                                _messageObserver.SendMessage(
                                    string.Format("Ignorando ensalamento do aluno {0} para turma : {1}",
                                                  Convert.ToInt64(row["codigo"]), pupilClass[0].IntelliReserved));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Creates target class records from source turmas. It resolves the activity, room, level
        /// and teacher for each turma and inserts one record per marked weekday, sharing a Code
        /// within each weekday group.
        /// </summary>
        private void ImportPupilClass(List<DataObjectRow> zimTurmas, List<DataObjectRow> zimModalidades,
            List<DataObjectRow> zimModalidadesGrupos, List<DataObjectRow> zimSalas, List<DataObjectRow> zimNiveis)
        {
            foreach (DataObjectRow row in zimTurmas)
            {
                if (!_isRunning)
                    break;

                try
                {
                    var pupilClases = new List<PupilClass>();
                    
                    // Without day splitting, a class is skipped when a record with its plain code
                    // exists. With splitting, any " TQ", " SQS" or " S" variant also counts, so a
                    // rerun does not create the class again.
                    if (!_breakPupilClassesByDaysOfWeek)
                    {
                        pupilClases = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString());
                        if (pupilClases.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}",
                                                                       row["codigo"]));
                            continue;
                        }
                    }
                    else
                    {
                        pupilClases = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString());
                        if (pupilClases.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}",
                                                                       row["codigo"]));
                            continue;
                        }

                        pupilClases = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString() + " TQ");
                        if (pupilClases.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}",
                                                                       row["codigo"]));
                            continue;
                        }
                        pupilClases = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString() + " SQS");
                        if (pupilClases.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}",
                                                                       row["codigo"]));
                            continue;
                        }

                        pupilClases = PupilClass.SelectPupilClassByIntelliReserved(row["codigo"].ToString() + " S");
                        if (pupilClases.Count > 0)
                        {
                            _messageObserver.SendMessage(string.Format("Ignorando turma de {0}",row["codigo"]));
                            continue;
                        }
                    }
                    


                    if (pupilClases.Count <= 0)
                    {
                        var pupilClass = new PupilClass();

                        // Three-digit times get a leading zero so the colon goes after the hour:
                        // "830" becomes "0830" and then "08:30".
                        if (row["hora_ini"].ToString().Length == 3)
                            row["hora_ini"] = row["hora_ini"].ToString().Insert(0, "0");
                        if (row["hora_fim"].ToString().Length == 3)
                            row["hora_fim"] = row["hora_fim"].ToString().Insert(0, "0");

                        // Teacher codes get TEACHER_ADD_CODE, matching how ImportTeacher stored
                        // them.
                        Employee teacher = Employee.GetByCode(Convert.ToInt64(row["professor"]) + TEACHER_ADD_CODE);
                        // GetActivity returns null for fee-like modalities. Reading activity.Id
                        // below then throws, and the catch skips the whole class.
                        Activity activity = GetActivity(row["modalidade"], zimModalidades, zimModalidadesGrupos);
                        string roomDescription = GetRoomDescription(row["sala"], zimSalas);
                        Room room = Room.GetByDescription(roomDescription);
                        // Rooms and levels are found by description or inserted on the spot. An
                        // unknown code gives an empty description, which is looked up and stored
                        // like any other.
                        if (room.Id <= 0)
                        {
                            room.Description = roomDescription.GetStringDefaultFormat();
                            room.Insert();
                        }

                        string levelDescrition = GetLevelDescription(row["nivel"], zimNiveis);
                        ClassLevel level = ClassLevel.GetByDescription(levelDescrition);

                        if (level.Id <= 0)
                        {
                            level.Description = levelDescrition.GetStringDefaultFormat();
                            level.Insert();
                        }

                        string intelliReserved = row["codigo"].ToString();

                        pupilClass.ActivityId = activity.Id;
                        pupilClass.TeacherId = teacher.Id;
                        pupilClass.InitialTimetable = Convert.ToDateTime(row["hora_ini"].ToString().Insert(2, ":"));
                        pupilClass.FinalTimetable = Convert.ToDateTime(row["hora_fim"].ToString().Insert(2, ":"));
                        pupilClass.RoomId = room.Id;
                        pupilClass.LevelId = level.Id;
                        // qtde is read as a 16-bit number, so values above 32767 throw and the
                        // class is skipped.
                        pupilClass.Vacancies = (int) Convert.ToInt16(row["qtde"]);
                        pupilClass.ReplacementVacancies = 4;
                        pupilClass.ExtraClassStatus = 1;
                        // Classes whose activity name contains "muscu", in any case, are stored
                        // disabled; the rest are enabled.
                        if(activity.Name.ToLower().IndexOf("muscu")>= 0)
                            pupilClass.Status = Constants.Status.Disable;
                        else
                            pupilClass.Status = Constants.Status.Enable;

                        // Keyed by weekday suffix. The first day inserted for a suffix records its
                        // new id, and each later day with that suffix gets the same id as Code. A
                        // class on days 1, 3 and 5 therefore shares the id of its day-1 record,
                        // and days 0 and 6 share the empty suffix.
                        var classesCreated = new Dictionary<string, long>();
                        for (var i = 0; i < 7; i++)
                        {
                            if (row["dias_semana"].ToString().ElementAt(i).ToString().Equals("X"))
                            {
                                // The same pupilClass object is reused for each marked day, with
                                // IntelliReserved and DayOfWeek set again before each Insert.
                                pupilClass.IntelliReserved = intelliReserved;
                                if (_breakPupilClassesByDaysOfWeek)
                                    pupilClass.IntelliReserved += GetPosfixPupilClassIntelliReserved(i);
                                pupilClass.DayOfWeek = i;
                                pupilClass.Insert();
                                if (!classesCreated.ContainsKey(GetPosfixPupilClassIntelliReserved(i)))
                                {
                                    classesCreated.Add(GetPosfixPupilClassIntelliReserved(i), pupilClass.Id);
                                    pupilClass.Code = classesCreated[GetPosfixPupilClassIntelliReserved(i)].ToString();
                                }else
                                {
                                    pupilClass.Code = classesCreated[GetPosfixPupilClassIntelliReserved(i)].ToString();
                                }
                                // Update saves the Code, which is only known after Insert has
                                // given the id.
                                pupilClass.Update();
                            }
                        }

                        _messageObserver.SendMessage(string.Format("Importanto turma de {0} Horário: {1}", activity.Name,
                                                                   pupilClass.InitialTimetable.ToString("HH:mm")));
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one class is swallowed and the next source row is processed.
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// Days 0 and 6, and any value outside 1 to 5, get an empty suffix, so those records keep
        /// the plain code.
        /// </summary>
        private string GetPosfixPupilClassIntelliReserved(int i)
        {
            // add TQ or SQS depending on day of week on Dom = 0 until Sáb = 6            
            var posfix = string.Empty;
            switch (i)
            {
                case 1:
                case 3:
                case 5:
                    posfix = " SQS";
                    break;
                case 2:
                case 4:
                    posfix = " TQ";
                    break;
            }
            return posfix;
        }

        /// <summary>
        /// Returns the description of the first source room whose trimmed coditemtbl equals the
        /// code as text, or an empty string when none matches.
        /// </summary>
        private string GetRoomDescription(object salaCodigo, List<DataObjectRow> zimSalas)
        {
            var salas = zimSalas.Where(item => item["coditemtbl"].ToString().Trim() == salaCodigo.ToString()).ToList();
            if (salas.Count > 0)
                return salas[0]["descricao"].ToString();
            return string.Empty;
        }

        /// <summary>
        /// Same lookup as GetRoomDescription over the level rows; salaCodigo here receives the
        /// level code.
        /// </summary>
        private string GetLevelDescription(object salaCodigo, List<DataObjectRow> zimNiveis)
        {
            var nivels = zimNiveis.Where(item => item["coditemtbl"].ToString().Trim() == salaCodigo.ToString()).ToList();
            if (nivels.Count > 0)
                return nivels[0]["descricao"].ToString();
            return string.Empty;
        }

        /// <summary>
        /// Maps a source modality code to a target activity: it blanks plan and frequency words,
        /// reuses an activity with the cleaned name or inserts one. It returns null for
        /// descriptions that hold a listed non-activity word and for codes with no source row.
        /// </summary>
        private Activity GetActivity(object modalidadeCodigo, List<DataObjectRow> zimModalidades,
                                     List<DataObjectRow> zimModalidadesGrupos)
        {
            try
            {
                var modalidades = zimModalidades.Where(item => item["codigo"].ToString() == modalidadeCodigo.ToString()).ToList();
                Activity activity = null;
                if (modalidades.Count > 0)
                {
                    var modalidadeDescricao = modalidades[0]["descricao"].ToString().ToUpper();
                    // A description containing any listed word, such as "TAXA " or "AVULSA",
                    // returns null, so no activity is made for it.
                    if (modalidadeDescricao.IndexOf("TAXA ") > -1 || 
                        modalidadeDescricao.IndexOf("MAT ") > -1 ||
                        modalidadeDescricao.IndexOf("TX ") > -1 ||
                        modalidadeDescricao.IndexOf("ARMARIO ") > -1 ||
                        modalidadeDescricao.IndexOf("CONSULTA ") > -1 ||
                        modalidadeDescricao.IndexOf("EXAME ") > -1 ||
                        modalidadeDescricao.IndexOf("MATRICULA") > -1 ||
                        modalidadeDescricao.IndexOf("MATRÍCULA") > -1 ||
                        modalidadeDescricao.IndexOf("AVULSA") > -1 ||
                        modalidadeDescricao.IndexOf("MONTAGEM") > -1 ||
                        modalidadeDescricao.IndexOf("AVALIACAO") > -1 ||
                        modalidadeDescricao.IndexOf("AVALIAÇÃO") > -1 ||
                        modalidadeDescricao.IndexOf("MEDICO") > -1 ||
                        modalidadeDescricao.IndexOf("MÉDICO") > -1 ||
                        modalidadeDescricao.IndexOf("NUTRICIONISTA") > -1 ||
                        modalidadeDescricao.IndexOf("SECOS") > -1 ||
                        modalidadeDescricao.IndexOf("MOLHADOS") > -1 ||
                        modalidadeDescricao.IndexOf("SESSÃO") > -1 ||
                        modalidadeDescricao.IndexOf("EX.") > -1 ||
                        modalidadeDescricao.IndexOf("MATRÍCULA ") > -1)
                    {
                        return null;
                    }
                    


                    // "3 IDADE" becomes "3º IDADE" before the number removals, so the " 3 " rule
                    // below cannot cut it out.
                    modalidadeDescricao = modalidadeDescricao.Replace("3 IDADE","3º IDADE");
                    
                    // Longer words are removed before their prefixes (" TRIMESTRAL" before "
                    // TRIM", " SEMESTRE" before " SEM"); the reverse order would leave pieces such
                    // as "ESTRAL" behind.
                    modalidadeDescricao = modalidadeDescricao.Replace("SEMANA", " ")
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
                        .Replace(" MEIA HORA", " ").Replace(" MEIA HR", " ").Replace(" MEIA-HORA", " ")
                        .Replace("PROMOCIONAL", " ")
                        .Replace("PROMOC", " ")
                        .Replace("ACOMPANHAMENTO", " ")
                        .Replace(" POR", " ")
                        .Replace("LIGHT", " ");

                    // Collapses runs of spaces until no double space is left, then trims: "NAT 3X
                    // SEMANA" becomes "NAT", which the next lines map to "NATAÇÃO".
                    for (; modalidadeDescricao.IndexOf("  ") > -1; modalidadeDescricao = modalidadeDescricao.Replace("  ", " ")) { }

                    modalidadeDescricao = modalidadeDescricao.Trim();

                    if (modalidadeDescricao == "HIDRO")
                        modalidadeDescricao = "HIDROGINÁSTICA";
                    
                    if (modalidadeDescricao == "NAT")
                        modalidadeDescricao = "NATAÇÃO";

                    // An activity with the cleaned name is reused. Otherwise a new one is inserted
                    // under the formatted name.
                    activity = Activity.GetByName(modalidadeDescricao);
                    if (activity.Id > 0)
                        return activity;

                    activity = new Activity();
                    activity.Name = modalidadeDescricao.GetStringDefaultFormat();
                    activity.Insert();
                    return activity;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }
        
        /// <summary>
        /// A second activity mapping. Descriptions with TAXA, TX or ARMARIO reuse an activity of
        /// that exact name, and multi-word descriptions map to their source group's description.
        /// Anything else becomes a new activity named after the description.
        /// </summary>
        private Activity GetActivityByGroup(object modalidadeCodigo, List<DataObjectRow> zimModalidades, List<DataObjectRow> zimModalidadesGrupos)
        {
            var modalidades =
                zimModalidades.Where(item => item["codigo"].ToString() == modalidadeCodigo.ToString()).ToList();
            Activity activity = null;
            if (modalidades.Count > 0)
            {
                string description = modalidades[0]["descricao"].ToString();
                // These checks are case-sensitive, unlike GetActivity, which upper-cases first.
                if (description.IndexOf("TAXA") > -1 || description.IndexOf("TX") > -1 || description.IndexOf("ARMARIO") > -1 || description.IndexOf("TAXA")>-1)
                {
                    activity = Activity.GetByName(description);
                }
                if (activity != null)
                    return activity;

                var grupoModalidades = zimModalidadesGrupos.Where(
                    item => item["coditemtbl"].ToString().Trim() == modalidades[0]["GRUPO_MOD"].ToString().Trim()).
                    ToList();
                if (grupoModalidades.Count > 0)
                {
                    // For example, "NATACAO ADULTO" takes its group's description when the group
                    // is found, while "NATACAO" falls through and is inserted under its own name.
                    if (description.Trim().Split(' ').Length>1)
                    {
                        activity = Activity.GetByName(grupoModalidades[0]["descricao"].ToString());
                        if (activity != null)
                            return activity;
                        activity = new Activity();
                        activity.Name =
                            grupoModalidades[0]["descricao"].ToString().GetStringDefaultFormat();
                        activity.Insert();
                        return activity;
                    }
                }

                // The fallback inserts without first looking the name up.
                activity = new Activity();
                activity.Name =
                    description.GetStringDefaultFormat();

                activity.Insert();
                return activity;
            }
            return null;
        }
        
        /// <summary>
        /// Inserts a Person and a Pupil for each source pupil not yet in the target. It fills
        /// contact data and tries to complete the address, zip code and district through the
        /// zip-code finder.
        /// </summary>
        private void ImportPupil(List<DataObjectRow> pupilRows)
        {

            foreach (DataObjectRow item in pupilRows)
            {
                if (!_isRunning)
                    break;

                long id = Convert.ToInt64(item["id"]);
                long code = DataConvert.ToInt64(item["n_identificador"], 0);
                var pupil = new Pupil();

                // Source pupils are matched by IntelliReserved, which holds the source id. Any
                // match skips the row, so existing pupils are not updated by this method.
                Person person = Person.SelectByIntelliReserved(id.ToString());
                pupil = Pupil.GetByPersonId(person.Id);

                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Ignorando aluno {0} {1}", person.Code, person.Name));
                    continue;
                }

                pupil.Status = Constants.PupilStatus.Normal;


                person.IntelliReserved = DataConvert.ToString(item["id"], "");
                person.Name = "" + item["nome"];
                person.Name = person.Name.GetStringDefaultFormat();
                person.Code = code;
                // A true sexo_masculino gives "M"; false, or a value that cannot be read, gives
                // "F".
                person.Gender = DataConvert.ToBoolean(item["sexo_masculino"], false) ? "M" : "F";
                person.Address = item["endereco"].ToString().Trim();
                person.BirthDate = DataConvert.ToDateTime(item["nascimento"]);
                person.Latitude = null;
                person.Longitude = null;
                person.Cep = item["cep"].ToString().Trim();
                person.City = DataConvert.ToString(item["cidade"], "");
                // State starts as "PR". The address lookup below runs with this state, and a
                // lookup by zip code alone replaces it.
                person.State = "PR";

                try
                {
                    var cep = new ZipCodeFinder();
                    // With a city, the zip code is found from the address and then reloaded by
                    // that code. With only a zip code, the city and state come from it. A failure
                    // anywhere in this block keeps the values set so far and leaves DistrictId
                    // unassigned.
                    if (person.City != string.Empty)
                    {
                        cep.Address = person.Address;
                        cep.City = person.City;
                        cep.Uf = person.State;

                        cep.LoadByAddress();
                        person.Cep = cep.ZipCode;
                        cep.LoadByZipCode();
                    }
                    else if (person.Cep != string.Empty)
                    {
                        cep.ZipCode = person.Cep;
                        cep.LoadByZipCode();
                        person.City = cep.City;
                        person.State = cep.Uf;
                    }
                    
                    // The district the finder reports is found by description or inserted, then
                    // linked to the person.
                    var districtFromDescription = District.GetDistrictFromDescription(cep.District);
                    if (districtFromDescription.Id <= 0)
                    {
                        districtFromDescription.Description = cep.District;
                        districtFromDescription.Insert();
                    }
                    person.DistrictId = districtFromDescription.Id;
                    cep = null;
                }
                catch (Exception ex)
                {
                }

                person.Phone = PersonUtil.GetCorrectPhoneNumber(item["telefone"].ToString().Trim());
                person.CellPhone = PersonUtil.GetCorrectPhoneNumber(item["celular"].ToString().Trim());
                person.BusinessPhone = PersonUtil.GetCorrectPhoneNumber(item["empresafone"].ToString().Trim());
                person.InitialDate = DataConvert.ToDateTime(item["criaca_data"]);
                person.Rg = DataConvert.ToString(item["rg"], "").Trim();
                person.Cpf = DataConvert.ToString(item["cpf"], "").Trim();
                person.Mail = DataConvert.ToString(item["email"], "").Trim();
                person.Comments = DataConvert.ToString(item["obs"], "").Trim();
                person.FatherName = DataConvert.ToString(item["nome_pai"], "").Trim();
                person.MotherName = DataConvert.ToString(item["nome_mae"], "").Trim();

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

                // The pupil is linked after Insert has given the person an id.
                pupil.PersonId = person.Id;

                if (pupil.Id > 0)
                {
                    pupil.Update();
                }else
                {
                    pupil.Insert();
                }
            }
        }

        /// <summary>
        /// Scales the image to exactly the given size, stretching it if the aspect ratio differs;
        /// the importers use 320 x 240.
        /// </summary>
        public static Image resizeImage(Image imgToResize, Size size)
        {
            return (Image)(new Bitmap(imgToResize, size));
        }

        /// <summary>
        /// Inserts a Person, a picture and an Employee for each source employee not yet in the
        /// target, using codes offset by EMPLOYEE_ADD_CODE.
        /// </summary>
        private void ImportEmployee(List<DataObjectRow> employeeRows)
        {
            foreach (DataObjectRow item in employeeRows)
            {
                if (!_isRunning)
                    break;

                // codigo 42 is stored and looked up as 300042, and a match skips the row.
                long code = Convert.ToInt64(item["codigo"]) + EMPLOYEE_ADD_CODE;
                Person person = Person.SelectByCode(Convert.ToInt64(item["codigo"]) + EMPLOYEE_ADD_CODE);

                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Ignorando funcionario {0} {1}", person.Code, person.Name));
                    continue;
                }

                person.InitialDate = DateTime.MinValue;

                person.Name = item["nome_completo"].ToString();

                person.Gender = "" + item["sexo"];
                person.Address = "" + item["endereco"];
                // These trimmed and upper-cased values replace the ones set just above.
                person.Gender = item["sexo"].ToString().Trim().ToUpper();
                person.Address = item["endereco"].ToString().Trim();
                // A birth date that cannot be read is ignored, and the field keeps its default.
                try
                {
                    person.BirthDate = Convert.ToDateTime(item["nascimento"]);
                }
                catch
                {
                }

                person.Latitude = null;
                person.Longitude = null;
                person.Cep = item["cep"].ToString().Trim();

                // This zip lookup, unlike the one in ImportPupil, has no try around it, so a
                // failure leaves the method.
                var cep = new ZipCodeFinder();
                cep.ZipCode = person.Cep;
                cep.LoadByZipCode();
                person.City = cep.City;
                person.State = cep.Uf;
                
                var districtFromDescription = District.GetDistrictFromDescription(cep.District);
                if (districtFromDescription.Id <= 0)
                {
                    districtFromDescription.Description = cep.District;
                    districtFromDescription.Insert();
                }
                person.DistrictId = districtFromDescription.Id;

                cep = null;

                // The two numbers are sorted in descending order. The larger string becomes
                // CellPhone and the other Phone, so an empty number ends up in Phone when the
                // other is not empty.
                var phones = new string[2] { PersonUtil.GetCorrectPhoneNumber(item["telefone1"].ToString().Trim()), PersonUtil.GetCorrectPhoneNumber(item["telefone2"].ToString().Trim()) }.OrderByDescending(x => x).ToArray();

                person.Phone = phones[1];
                person.CellPhone = phones[0];

                try
                {
                    // The admission date becomes InitialDate, with DateTime.MinValue when it
                    // cannot be read.
                    person.InitialDate = Convert.ToDateTime(item["admissao"]);
                }
                catch
                {
                    person.InitialDate = DateTime.MinValue;
                }

                person.Rg = item["identidade"].ToString();
                person.Cpf = item["cpf"].ToString();

                person.Code = code;

                Image picture = null;
                try
                {
                    // Photos are looked up by the unshifted codigo padded to 8 digits, so 42 gives
                    // 00000042.jpg. A missing file or a load error leaves the picture null.
                    var file = string.Format(@"C:\bramevio\FOTOS\func\{0:d8}.jpg", Convert.ToInt64(item["codigo"]));
                    if (System.IO.File.Exists(file))
                    {
                        var temp = Image.FromFile(file);
                        if (temp != null)
                        {
                            picture = resizeImage(temp, new Size(320, 240));
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Atualizando funcionário {0} {1}", person.Code, person.Name));
                    person.Update();
                }
                else
                {
                    _messageObserver.SendMessage(string.Format("Importando funcionário {0} {1}", person.Code, person.Name));
                    person.Insert();
                }

                // Runs even when no picture was found, passing null.
                PersonPicture.SetPicture(person.Id, picture);

                var employee = Employee.GetByPersonId(person.Id);
                employee.Status = Constants.Status.Enable;
                if (employee.Id > 0)
                {
                    person.Update();
                }else
                {
                    // Office 3 is given the description "Secretário" and inserted when it has
                    // none; new employees are attached to it.
                    var office = new Office(3);
                    if (office.Description == String.Empty)
                    {
                        office.Description = "Secretário";
                        office.Insert();
                    }
                    employee.PersonId = person.Id;
                    employee.OfficeId = 3;
                    employee.Insert();
                }
            }
        }

        /// <summary>
        /// Same flow as ImportEmployee, but with VISITOR_ADD_CODE, a visitor photo folder and a
        /// Visitor record instead of an Employee. Its progress messages reuse the employee wording.
        /// </summary>
        private void ImportVisitor(List<DataObjectRow> visitorRows)
        {
            foreach (DataObjectRow item in visitorRows)
            {
                if (!_isRunning)
                    break;

                // Visitor codes are shifted by VISITOR_ADD_CODE, so codigo 15 is stored as 400015,
                // apart from the employees' range. The same shifted code is used to skip visitors
                // already imported.
                long code = Convert.ToInt64(item["codigo"]) + VISITOR_ADD_CODE;
                Person person = Person.SelectByCode(Convert.ToInt64(item["codigo"]) + VISITOR_ADD_CODE);

                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Ignorando visitante {0} {1}", person.Code, person.Name));
                    continue;
                }

                person.InitialDate = DateTime.MinValue;

                person.Name = item["nome_completo"].ToString();

                person.Gender = "" + item["sexo"];
                person.Address = "" + item["endereco"];
                person.Gender = item["sexo"].ToString().Trim().ToUpper();
                person.Address = item["endereco"].ToString().Trim();
                try
                {
                    person.BirthDate = Convert.ToDateTime(item["nascimento"]);
                }
                catch
                {
                }

                person.Latitude = null;
                person.Longitude = null;
                person.Cep = item["cep"].ToString().Trim();

                var cep = new ZipCodeFinder();
                cep.ZipCode = person.Cep;
                cep.LoadByZipCode();
                person.City = cep.City;
                person.State = cep.Uf;

                var districtFromDescription = District.GetDistrictFromDescription(cep.District);
                if (districtFromDescription.Id <= 0)
                {
                    districtFromDescription.Description = cep.District;
                    districtFromDescription.Insert();
                }
                person.DistrictId = districtFromDescription.Id;

                cep = null;

                // Same phone ordering as in ImportEmployee: the larger string goes to CellPhone.
                var phones = new string[2] { PersonUtil.GetCorrectPhoneNumber(item["telefone1"].ToString().Trim()), PersonUtil.GetCorrectPhoneNumber(item["telefone2"].ToString().Trim()) }.OrderByDescending(x => x).ToArray();

                person.Phone = phones[1];
                person.CellPhone = phones[0];

                try
                {
                    person.InitialDate = Convert.ToDateTime(item["admissao"]);
                }
                catch
                {
                    person.InitialDate = DateTime.MinValue;
                }

                person.Rg = item["identidade"].ToString();
                person.Cpf = item["cpf"].ToString();

                person.Code = code;

                Image picture = null;
                try
                {
                    var file = string.Format(@"C:\bramevio\FOTOS\visit\{0:d8}.jpg", Convert.ToInt64(item["codigo"]));
                    if (System.IO.File.Exists(file))
                    {
                        var temp = Image.FromFile(file);
                        if (temp != null)
                        {
                            picture = resizeImage(temp, new Size(320, 240));
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Atualizando funcionário {0} {1}", person.Code, person.Name));
                    person.Update();
                }
                else
                {
                    _messageObserver.SendMessage(string.Format("Importando funcionário {0} {1}", person.Code, person.Name));
                    person.Insert();
                }

                PersonPicture.SetPicture(person.Id, picture);

                // A new Visitor is inserted only when the person has none; otherwise the person is
                // saved again.
                var employee = Visitor.GetByPersonId(person.Id);

                if (employee.Id > 0)
                {
                    person.Update();
                }
                else
                {
                    employee.PersonId = person.Id;
                    employee.Insert();
                }
            }
        }

        /// <summary>
        /// Same flow as ImportEmployee, with TEACHER_ADD_CODE, an email field and new employees in
        /// OfficeId 1. ImportPupilClass finds these teachers through the same offset code.
        /// </summary>
        private void ImportTeacher(List<DataObjectRow> teacherRows)
        {
            foreach (DataObjectRow item in teacherRows)
            {
                if (!_isRunning)
                    break;

                // codigo 15 is stored and looked up as 200015, and a match skips the row.
                long code = Convert.ToInt64(item["codigo"]) + TEACHER_ADD_CODE;
                Person person = Person.SelectByCode(Convert.ToInt64(item["codigo"]) + TEACHER_ADD_CODE);

                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Ignorando Professor {0} {1}", person.Code, person.Name));
                    continue;
                }

                person.InitialDate = DateTime.MinValue;

                person.Name = item["nome_completo"].ToString();
                
                person.Gender = item["sexo"].ToString().Trim().ToUpper();
                person.Address = item["endereco"].ToString().Trim();
                try
                {
                    person.BirthDate = Convert.ToDateTime(item["nascimento"]);
                }
                catch
                {
                }

                person.Latitude = null;
                person.Longitude = null;
                person.Cep = item["cep"].ToString().Trim();

                var cep = new ZipCodeFinder();
                cep.ZipCode = person.Cep;
                cep.LoadByZipCode();
                person.City = cep.City;
                person.State = cep.Uf;

                var districtFromDescription = District.GetDistrictFromDescription(cep.District);
                if (districtFromDescription.Id <= 0)
                {
                    districtFromDescription.Description = cep.District;
                    districtFromDescription.Insert();
                }
                person.DistrictId = districtFromDescription.Id;

                cep = null;

                var phones = new string[2] { PersonUtil.GetCorrectPhoneNumber(item["telefone1"].ToString().Trim()), PersonUtil.GetCorrectPhoneNumber(item["telefone2"].ToString().Trim()) }.OrderByDescending(x => x).ToArray();

                person.Phone = phones[1];
                person.CellPhone = phones[0];

                try
                {
                    person.InitialDate = Convert.ToDateTime(item["admissao"]);
                }
                catch
                {
                    person.InitialDate = DateTime.MinValue;
                }

                person.Rg = item["identidade"].ToString();
                person.Cpf = item["cpf"].ToString();
                // Only the teacher import copies email; the employee and visitor imports leave
                // Mail unset.
                person.Mail = item["email"].ToString();

                person.Code = code;

                Image picture = null;
                try
                {
                    var file = string.Format(@"C:\bramevio\FOTOS\prof\{0:d8}.jpg", Convert.ToInt64(item["codigo"]));
                    if (System.IO.File.Exists(file))
                    {
                        var temp = Image.FromFile(file);
                        if (temp != null)
                        {
                            picture = resizeImage(temp, new Size(320, 240));
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                if (person.Id > 0)
                {
                    _messageObserver.SendMessage(string.Format("Atualizando professor {0} {1}", person.Code, person.Name));
                    person.Update();
                }
                else
                {
                    _messageObserver.SendMessage(string.Format("Importando professor {0} {1}", person.Code, person.Name));
                    person.Insert();
                }

                PersonPicture.SetPicture(person.Id, picture);

                // The status is set on the Employee object but only saved when a new employee is
                // inserted; for an existing one, only the person is saved again.
                var employee = Employee.GetByPersonId(person.Id, null);
                employee.Status = Constants.Status.Enable;
                if (employee.Id > 0)
                {
                    person.Update();
                }else
                {
                    employee.PersonId = person.Id;
                    employee.OfficeId = 1;
                    employee.Insert();
                }
            }
        }

        /// <summary>
        /// Meant to be called while Sincronize runs. Clearing the flag makes the current importer
        /// break at its next check and skips the later optional steps, but the merge pass still
        /// runs. The observer is only told when a run has set it.
        /// </summary>
        public void Stop()
        {
            _isRunning = false;
            if (_messageObserver != null)
            {
                _messageObserver.IsRunning = false;
            }
        }
    }
}
