/*
 * Imports gym data from a source database into the destination system. Sincronize builds a
 * connection to the configured source file, loads every source table into in-memory row lists
 * (retrying the whole load up to three times), then switches the shared AllThingsManager to the
 * destination database. It then runs the import steps the config form enables, in a fixed order,
 * because later steps look up records written by earlier ones: fiches find pupils by code,
 * exercises by formatted name and teachers by name. The _isRunning flag is shared by every step
 * and by Stop, and each import loop checks it at every row. The PDF and CSV helpers turn report
 * files into the same DataObjectRow shape that ImportPlans consumes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.DataObjects;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

namespace LannoVex
{
    /// <summary>
    /// One shared instance through SingletonPattern, so the running flag, the observer and the
    /// config form persist between calls to Sincronize and Stop.
    /// </summary>
    public class PontoFitness : SingletonPattern<PontoFitness>, IImporterInterface
    {
        private long TEACHER_ADD_CODE = 200000;
        private long EMPLOYEE_ADD_CODE = 300000;

        /// <summary>
        /// With this offset at 0, ImportPupil keeps the source card number unchanged as the person
        /// code; for example, card 1234 becomes person code 1234.
        /// </summary>
        private long PUPIL_ADD_CODE = 0;
        private long VISITOR_ADD_CODE = 300000;

        /// <summary>
        /// Holds the source database file path and the check boxes that decide which import steps
        /// Sincronize runs; it is exposed to the host through ConfigForm.
        /// </summary>
        private PontoFitnessConfigForm _config = new PontoFitnessConfigForm();
        public Form ConfigForm => _config;

        /// <summary>
        /// Set by Sincronize and cleared by Stop or when Sincronize finishes. Every import loop
        /// reads it at each row, so clearing it ends the current step at its next row and skips all
        /// remaining steps.
        /// </summary>
        private bool _isRunning = false;
        private IMessageObserver _messageObserver;

        /// <summary>
        /// Returns at once if a run is already in progress, so a second call cannot start a
        /// parallel import over the same shared state.
        /// </summary>
        public void Sincronize(IMessageObserver messageObserver)
        {
            if (_isRunning)
            {
                return;
            }

            // The flag and the observer are stored before any work starts, so Stop can reach the
            // observer and cancel the run even during the initial load.
            _isRunning = true;
            _messageObserver = messageObserver;
            messageObserver.IsRunning = _isRunning;

            // Counts load attempts for the retry loop below; it is incremented by the loop test
            // itself.
            int backups = 0;
            try
            {
                _messageObserver.SendMessage("Carregando alunos");
                // Points at the configured source file on the local host. The pooling value is the
                // registry setting converted to lowercase text.
                var connectionString =
                    $@"ServerType=0;
                                        User=SYSDBA;
                                        Password=masterkey;
                                        Dialect=3;
                                        DataSource={"localhost"};
                                        Port=3050;  
                                        Database={_config.PontoFitnessFile};  
                                        Connection lifetime=120;  
                                        Pooling={AppRegistry.Instance.DatabasePooling.ToString().ToLower()};   
                                        MinPoolSize=0;  
                                        MaxPoolSize=50;  
                                        Packet Size=8192;  ";

                // Installs the source connection, so the DataObjectRow.Select calls that follow
                // read from the source database and not from the destination.
                FactoryManager.Instance.InstallFactory(connectionString);

                // The lists are declared before the retry loop so that the last successful load is
                // still available to the import steps after the loop ends.
                List<DataObjectRow> pupilRows = new List<DataObjectRow>();
                List<DataObjectRow> grupomuscularRows = new List<DataObjectRow>();
                List<DataObjectRow> impressaodigital = new List<DataObjectRow>();
                List<DataObjectRow> exerciciosRows = new List<DataObjectRow>();
                List<DataObjectRow> professoresRows = new List<DataObjectRow>();
                List<DataObjectRow> funcionariosRows = new List<DataObjectRow>();
                List<DataObjectRow> fichasRows = new List<DataObjectRow>();
                List<DataObjectRow> fichasItensRows = new List<DataObjectRow>();
                List<DataObjectRow> fichasEspeciaisRows = new List<DataObjectRow>();
                List<DataObjectRow> registroTreinoRows = new List<DataObjectRow>();
                // Up to three load attempts with a 500 ms pause after each failure. If all three
                // fail, the error is passed on and the import stops.
                while (backups++ < 3)
                {
                    try
                    {
                        _messageObserver.SendMessage("Carregando alunos");
                        pupilRows = DataObjectRow.Select("select * from alunos");

                        _messageObserver.SendMessage("Carregando Grupos Musculares");
                        grupomuscularRows = DataObjectRow.Select("select * from grupomuscular");

                        impressaodigital = DataObjectRow.Select("select * from impressaodigital");

                        _messageObserver.SendMessage("Carregando Exercicios");
                        exerciciosRows = DataObjectRow.Select("select * from exercicios");

                        _messageObserver.SendMessage("Carregando Funcionários");
                        // The usuario table holds both staff kinds: rows with tipo 'PROF' are
                        // loaded as teachers and every other row is loaded as an employee.
                        funcionariosRows = DataObjectRow.Select("select * from usuario where tipo<>'PROF'");

                        _messageObserver.SendMessage("Carregando Professores");
                        professoresRows = DataObjectRow.Select("select * from usuario where tipo='PROF'");

                        _messageObserver.SendMessage("Carregando Fichas");
                        fichasRows = DataObjectRow.Select("select * from fichasexercicios");

                        _messageObserver.SendMessage("Carregando Fichas");
                        fichasItensRows = DataObjectRow.Select("select * from itensfichaexercicios");

                        _messageObserver.SendMessage("Carregando Fichas");
                        fichasEspeciaisRows = DataObjectRow.Select("select * from itensfichaespeciais");


                        // Produces one row per idficha with the number of its training records in
                        // the column "total". ImportFiches uses this count as the fiche's
                        // SessionCount, and a fiche with no records gets 0.
                        registroTreinoRows = DataObjectRow.Select("select idficha , count(idregistrotreino) as total from registrotreinos group by idficha");

                        break;
                    }
                    catch
                    {
                        // By this point the loop test has already incremented backups, so the
                        // third failure sees 3 and rethrows. The outer catch then shows the
                        // message and no import step runs.
                        if (backups == 3)
                            throw;
                        Thread.Sleep(500);
                    }
                }

                // Once the source is loaded, the destination is taken from AppRegistry. An empty
                // database path replaces both the host and the path with the local default install
                // folder.
                SingletonPattern<AllThingsManager>.Instance.DatabaseHost =
                    SingletonPattern<AppRegistry>.Instance.DatabaseServerAddress;
                SingletonPattern<AllThingsManager>.Instance.DatabasePath = SingletonPattern<AppRegistry>.Instance.DatabaseLocation;
                if (SingletonPattern<AllThingsManager>.Instance.DatabasePath == string.Empty)
                {
                    SingletonPattern<AllThingsManager>.Instance.DatabaseHost = "localhost";
                    SingletonPattern<AllThingsManager>.Instance.DatabasePath =
                        @"C:\Program Files\Caldazo\IntelliBody\";
                }

                // Existing IntelliConnection connections are cleared before the remote database is
                // initialised, so that entity calls in the import steps use the destination
                // settings just set.
                IntelliConnection.ClearAllConnection();
                SingletonPattern<AllThingsManager>.Instance.InitializeRemoteDatabase();


                // The order of the steps matters: pupils must come before fiches, which find
                // persons by code. Muscle groups come before exercises, and exercises come before
                // fiches, which find them by formatted name.
                if (_isRunning && _config.Pupils)
                {
                    _messageObserver.SendMessage("Iniciando importação de alunos");
                    ImportPupil(pupilRows);
                }

                if (_isRunning && _config.MuscleGroups)
                {
                    _messageObserver.SendMessage("Iniciando importação de Grupos Muculares");
                    ImportGroupMuscle(grupomuscularRows);

                }

                if (_isRunning && _config.Exercises)
                {
                    _messageObserver.SendMessage("Iniciando importação de Exercicios");
                    ImportExercises(exerciciosRows, grupomuscularRows);
                }

                // Teachers are also imported when only fiches are selected, because ImportFiches
                // fills EmployeeId by finding the teacher's person by name.
                if (_isRunning)
                    if (_config.Teachers || _config.Fiches)
                    {
                        _messageObserver.SendMessage("Iniciando importação de Professores");
                        ImportTeachers(professoresRows);
                    }

                if (_isRunning && _config.Employees)
                {
                    _messageObserver.SendMessage("Iniciando importação de Funcionários");
                    ImportEmployes(funcionariosRows);
                }

                if (_isRunning && _config.Fiches)
                {
                    _messageObserver.SendMessage("Iniciando importação de Treinos");
                    ImportFiches(fichasRows, fichasItensRows, fichasEspeciaisRows, pupilRows, exerciciosRows,
                        grupomuscularRows, professoresRows, registroTreinoRows);
                }

                // This message is still sent after Stop, because the skipped steps only test
                // _isRunning and do not leave the try block.
                _messageObserver.SendMessage("Sincronização finalizada");
            }
            catch (Exception ex)
            {
                // Reached when the load fails three times or the destination setup throws.
                // Row-level errors inside the import steps are handled inside those steps and
                // never reach this point.
                MessageBox.Show(ex.Message);
            }

            // Runs on both the success path and the error path, so a later call to Sincronize can
            // start again.
            _isRunning = false;
        }

        /// <summary>
        /// Turns a tabular PDF report into rows. It first joins the text of every page, with tabs
        /// between located text chunks. It then finds the header line and maps each later line to
        /// the header columns. The first three cells are mapped by position. The rest are filled
        /// from the right end of the line backwards.
        /// </summary>
        private List<DataObjectRow> LoadPdf(string fileName, string startLine)
        {
            StringBuilder stringPdf = new StringBuilder();
            var reader = new iTextSharp.text.pdf.PdfReader(fileName);

            // -- read the PDF
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                var loc = new iTextSharp.text.pdf.parser.LocationTextExtractionStrategy();
                loc.UseTabSeparator = true;

                String currentText = iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, page, loc);
                currentText = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(currentText))); ;

                stringPdf.Append(currentText);

            }
            reader.Close();



            // -- scan the lines
            string data = stringPdf.ToString();
            List<DataObjectRow> rows = new List<DataObjectRow>();
            string[] lines = data.Split('\n');
            // The startLine text is split on ';' and lowercased. A line counts as the header only
            // if it contains every term; for example, "Código;Plano" matches a line only when both
            // words appear in it.
            string[] startLineHeader = startLine.ToLower().Split(';');
            int i = 0;
            for (; i < lines.Length; i++)
            {
                var line = lines[i].ToLower();
                int j = 0;
                for (; j < startLineHeader.Length; j++)
                {

                    string textoSearch = startLineHeader[j];
                    if (line.IndexOf(textoSearch) < 0)
                    {
                        break;
                    }
                }

                // j reaches the header length only when no term was missing, so this break leaves
                // i on the header line.
                if (startLineHeader.Length == j)
                {
                    break;
                }
            }

            // The header cells are split on tabs, and i moves to the first data line.
            string[] header = lines[i++].Split('\t');
            for (; i < lines.Length; ++i)
            {
                try
                {
                    var rowData = lines[i].Split('\t');
                    var rowDataObject = new DataObjectRow();
                    int pos_column = 0;
                    // The first three columns are taken to line up with the header by position.
                    for (; pos_column < 3; pos_column++)
                    {
                        rowDataObject[header[pos_column].Trim()] = rowData[pos_column].Trim();
                    }
                    // The remaining columns are matched from the right end: the last header with
                    // the last cell, both stepping leftwards. The loop stops when it reaches a
                    // header that already holds a value, which is one of the three filled from the
                    // left. This keeps trailing columns aligned even when middle text splits into
                    // extra tab cells.
                    int pos_header = header.Length - 1;
                    int pos_data = rowData.Length - 1;
                    while (rowDataObject[header[pos_header].Trim()] == null)
                    {
                        // For the vencimento column: if the current cell does not convert to a
                        // date (DataConvert gives MinValue), the cell after it is stored as
                        // vencimento. The header index then moves one further left, so the current
                        // cell goes to the preceding header.
                        if (header[pos_header].Trim().ToLower() == "vencimento")
                        {
                            //vencimento
                            DateTime tempDate = DataConvert.ToDateTime(rowData[pos_data].Trim());
                            if (tempDate == DateTime.MinValue)
                            {
                                rowDataObject["vencimento"] = rowData[pos_data + 1].Trim();
                                pos_header--;
                            }
                        }
                        rowDataObject[header[pos_header--].Trim()] = rowData[pos_data].Trim();
                        pos_data--;
                    }
                    // Lines that throw while being mapped, for example blank lines or lines with
                    // fewer than three cells, are left out by the empty catch below.
                    rows.Add(rowDataObject);
                }
                catch { }
            }

            return rows;
        }

        /// <summary>
        /// Imports each source fiche, highest idficha first, together with its trainings and
        /// exercise items. The source pupil row gives the code used to find the destination person.
        /// A fiche that is already present by name and start date is skipped. Each fiche is wrapped
        /// in its own try, so one failure reports and moves on, and anything inserted for it before
        /// the failure stays.
        /// </summary>
        private void ImportFiches(List<DataObjectRow> fichasRows, List<DataObjectRow> itensFichasRows,
            List<DataObjectRow> itensFichasEspeciaisRow, List<DataObjectRow> pupilRows, List<DataObjectRow> exerciciosRows,
                    List<DataObjectRow> grupomuscularRows, List<DataObjectRow> professoresRows,
                    List<DataObjectRow> registrosTreinosRows)
        {

            foreach (var item in fichasRows.OrderByDescending(x => x["idficha"]))
            {

                if (!_isRunning)
                {
                    break;
                }

                try
                {

                    // code stays -1 when idaluno is missing or not positive, or when it has no
                    // source pupil row. The Person returned for that code is then judged by its
                    // Id.
                    long idAluno = DataConvert.ToInt64(item["idaluno"], 0);

                    var alunoAux = pupilRows.Where(x => DataConvert.ToInt64(x["idaluno"], 0) == idAluno).ToList();

                    long code = -1;
                    if (alunoAux.Count > 0 && idAluno > 0)
                    {
                        var nomeAluno = DataObject.GetStringDefaultFormat(alunoAux[0]["nome"].ToString());
                        code = DataConvert.ToInt64(alunoAux[0]["idaluno"], 0);
                    }
                    var person = Person.SelectByCode(code);

                    long pupilId = 0;
                    // A found person supplies the pupil. When none is found, fiches of type "A"
                    // are reported and skipped. Other types continue with pupilId 0 and are
                    // handled as default fiches when no Pupil is returned.
                    if (person.Id > 0)
                    {
                        pupilId = person.Id;
                    }
                    else if (DataConvert.ToString(item["tipoficha"], "") == "A")
                    {
                        _messageObserver.SendMessage("Aluno não consta no sistema principal :" + person.Name);
                        continue;
                    }


                    var pupil = Pupil.SelectByPerson(pupilId);


                    var importedSheets = new List<Fiche>();
                    var initialDate = DataConvert.ToDateTime(item["datainicio"]);

                    // Duplicate checks compare against that pupil's fiches, or against the default
                    // fiche list when there is no pupil.
                    if (pupil != null)
                    {
                        importedSheets = Fiche.SelectByPupil(pupil.Id);
                    }
                    else
                    {
                        importedSheets = Fiche.SelectDefaultFicheList();
                    }


                    // A fiche counts as already imported when an existing one has the same name
                    // and the start date as read from the source, before the clamping below.
                    if (importedSheets.Any(x => x.InitialDate == initialDate && x.Name == DataConvert.ToString(item["nomeficha"], "")))
                    {
                        //already impored
                        if (person.Id > 0)
                        {
                            _messageObserver.SendMessage("Ignorando Ficha de :" + person.Name);
                        }
                        else
                        {
                            _messageObserver.SendMessage("Ignorando Ficha  :" + item["nomeficha"].ToString());
                        }
                        continue;

                    }

                    if (person.Id > 0)
                    {
                        _messageObserver.SendMessage("Importando Ficha de :" + person.Name);
                    }
                    else
                    {
                        _messageObserver.SendMessage("Importando Ficha  :" + item["nomeficha"].ToString());
                    }


                    // The end date is clamped first. A missing end date becomes MaxValue and is
                    // then capped at 42 days after the start; a start date in the future is moved
                    // to now. For example, a start of 1 March with no end gives 12 April. Pupil
                    // fiches overwrite this expiration again further down.
                    var expirationDate = DataConvert.ToDateTime(item["datafimtreino"]);
                    int treinosfeitos = DataConvert.ToInt32(item["duracaotreinos"], 0);

                    if (expirationDate == DateTime.MinValue)
                    {
                        expirationDate = DateTime.MaxValue;
                    }
                    if (initialDate > DateTime.Now)
                    {
                        initialDate = DateTime.Now;
                    }

                    if (expirationDate > initialDate.AddDays(42))
                    {
                        expirationDate = initialDate.AddDays(42);
                    }

                    // The teacher is found through the source login in usu_inclusao, compared
                    // case-insensitively. The match goes to the teacher's formatted name, then the
                    // destination Person, then its Employee. employeeId stays 0 if any link is
                    // missing.
                    long employeeId = 0;
                    var usuario = DataConvert.ToString(item["usu_inclusao"], "");
                    var professor = professoresRows.FirstOrDefault(p => DataConvert.ToString(p["login"], "").ToLower() == usuario.ToLower());
                    if (professor != null)
                    {
                        var professorName = DataObject.GetStringDefaultFormat(DataConvert.ToString(professor["nome"], ""));
                        var professorAux = Person.SelectByName(professorName);
                        if (professorAux.Count > 0)
                        {
                            employeeId = Employee.GetByPersonId(professorAux[0].Id).Id;
                        }
                    }


                    // The training count is matched by Equals on the raw idficha values, so both
                    // columns must carry the same boxed type for a match.
                    var registroTreino = registrosTreinosRows.FirstOrDefault(r => r["idficha"].Equals(item["idficha"]));
                    int totalTreinos = 0;
                    if (registroTreino != null)
                    {
                        totalTreinos = DataConvert.ToInt32(registroTreino["total"], 0);
                    }
                    Fiche fiche = new Fiche()
                    {
                        LastTrainingData = initialDate,
                        InitialDate = initialDate,
                        Comment = DataConvert.ToString(item["observacao"], ""),
                        Interval = DataConvert.ToString(item["pausaseries"], ""),
                        ExpirationDate = expirationDate,
                        SessionMax = DataConvert.ToInt32(item["duracaotreinos"], 0),
                        Duration = DataConvert.ToString(item["pausaseries"], ""),
                        Name = DataConvert.ToString(item["nomeficha"], ""),
                        SessionCount = totalTreinos,
                        EmployeeId = employeeId,
                        Status = Constants.FicheStatus.Admitted
                    };

                    // For pupil fiches, the import fills in the pupil's teacher when none is set.
                    // A fiche that starts before the pupil's latest existing fiche is stored
                    // already expired. Otherwise every still-active fiche of the pupil is closed
                    // now, and the new one runs six months from its start. Because fiches arrive
                    // in descending idficha order, an older fiche with an earlier start is usually
                    // stored expired.
                    if (pupil != null)
                    {
                        DateTime lastFicheDate = DateTime.MinValue;

                        fiche.PupilId = pupil.Id;
                        if (pupil.TeacherEmployeeId <= 0)
                        {
                            pupil.TeacherEmployeeId = employeeId;
                            pupil.Update();
                        }

                        var pupilFiches = Fiche.SelectByPupil(pupil.Id);
                        if (pupilFiches.Any())
                        {
                            lastFicheDate = pupilFiches.Max(x => x.InitialDate);
                        }

                        if (fiche.InitialDate < lastFicheDate)
                        {
                            fiche.ExpirationDate = DateTime.Now;
                        }
                        else
                        {
                            pupilFiches.Where(x => x.ExpirationDate > DateTime.Now)
                                       .ToList()
                                       .ForEach(x =>
                                        {
                                            x.ExpirationDate = DateTime.Now;
                                            x.Update();
                                        });

                            fiche.ExpirationDate = fiche.InitialDate.AddMonths(6);
                        }
                    }


                    fiche.Insert();

                    List<DataObjectRow> exercicios = itensFichasRows.Where(itensfichaitem => itensfichaitem["idficha"].Equals(item["idficha"])).ToList();

                    List<DataObjectRow> exerciciosespeciais = itensFichasEspeciaisRow.Where(itensfichaitem => itensfichaitem["idficha"].Equals(item["idficha"])).ToList();
                    // A fresh object equals no column value, so the first special item always
                    // starts a new group.
                    object grupoanterior = new object();
                    int count = 1;
                    exerciciosespeciais.OrderBy(itemx => itemx["IDAGRUPAMENTO"]).ToList().ForEach(exercicioEspecial =>
                    {
                        if (!exercicioEspecial["IDAGRUPAMENTO"].Equals(grupoanterior))
                        {
                            count = 1;
                        }
                        DataObjectRow dataObject = new DataObjectRow();
                        // The day is stored under both key spellings, because grouping below reads
                        // "DIATREINO" and the item lookup reads "diatreino".
                        dataObject["DIATREINO"] = exercicioEspecial["DIATREINO"];
                        dataObject["todosdias"] = "N";
                        dataObject["idexercicio"] = exercicioEspecial["idexercicio"];
                        dataObject["nome"] = exercicioEspecial["nome"];
                        dataObject["ordem"] = exercicioEspecial["ordemgeral"];
                        dataObject["series"] = exercicioEspecial["series"];
                        dataObject["repeticoes"] = exercicioEspecial["repeticoes"];
                        dataObject["carga"] = exercicioEspecial["carga"];
                        dataObject["par_unidadecarga"] = exercicioEspecial["par_unidadecarga"];
                        dataObject["observacao"] = exercicioEspecial["observacao"];
                        dataObject["diatreino"] = exercicioEspecial["diatreino"];
                        dataObject["suborder"] = count++;

                        grupoanterior = exercicioEspecial["IDAGRUPAMENTO"];
                        exercicios.Add(dataObject);
                    });



                    //agrupar conforme o diatreino
                    List<Training> trainings = new List<Training>();

                    foreach (var trainning in exercicios.GroupBy(x =>
                                        new
                                        {
                                            TreinoLetra = TrainningNumberToChar(DataConvert.ToString(x["DIATREINO"], "")),
                                            TrabalhoAquecimento = x["todosdias"]
                                        }))
                    {
                        Training exerciseTraining = new Training
                        {
                            FicheId = fiche.Id,
                            Name = trainning.Key.TreinoLetra.ToString(),
                            TrainingType = trainning.Key.TrabalhoAquecimento.ToString() == "N" ? Constants.TraningType.Training : Constants.TraningType.BeforeTraining
                        };
                        exerciseTraining.Insert();
                        trainings.Add(exerciseTraining);
                    }

                    // Insere os exercios


                    foreach (var exercicio in exercicios)
                    {

                        var exerciseTraining = trainings.First(x => x.Name == TrainningNumberToChar(DataConvert.ToString(exercicio["diatreino"], "")) && (x.TrainingType == Constants.TraningType.Training ? "N" : "S") == DataConvert.ToString(exercicio["todosdias"], ""));

                        // First throws when idexercicio has no source row. The fiche's catch then
                        // reports it, and the remaining items of that fiche are not inserted.
                        DataObjectRow exercise = exerciciosRows.First(x => x["idexercicio"].Equals(exercicio["idexercicio"]));
                        string exerciseName = string.Empty;
                        if (exercise != null)
                        {
                            exerciseName = DataConvert.ToString(exercise["nome"], "");
                        }
                        exerciseName = DataObject.GetStringDefaultFormat(exerciseName);
                        // Relies on ImportExercises having stored names with the same
                        // GetStringDefaultFormat formatting. An absent exercise is reported and
                        // skipped.
                        var exerciseEntity = Exercise.SelectByName(exerciseName).FirstOrDefault();
                        if (exerciseEntity == null)
                        {
                            _messageObserver.SendMessage("Exercicio não encontrado :" + exerciseName);
                            continue;
                        }

                        // The text fields are built by concatenation. For example, series 3 and
                        // repeticoes 12 give "3x 12", and carga 20 with unit "kg" gives "20kg".
                        var exerciseRelatedTraining = new RelExerciseTraining
                        {
                            TrainingId = exerciseTraining.Id,
                            ExerciseId = exerciseEntity.Id,
                            ExerciseOrder = DataConvert.ToInt32(exercicio["ordem"], 0),
                            ExerciseRepeat = DataConvert.ToString(exercicio["series"], "") + "x " + DataConvert.ToString(exercicio["repeticoes"], ""),
                            ExerciseLoad = DataConvert.ToString(exercicio["carga"], "") + DataConvert.ToString(exercicio["par_unidadecarga"], ""),
                            Observations = DataConvert.ToString(exercicio["observacao"], ""),
                            EquipmentId = 0
                        };

                        // Normal items carry no suborder, so only special items with a positive
                        // count set ExerciseSubOrder.
                        if (DataConvert.ToInt32(exercicio["suborder"], 0) > 0)
                        {
                            exerciseRelatedTraining.ExerciseSubOrder = DataConvert.ToInt32(exercicio["suborder"], 0);
                        }
                        exerciseRelatedTraining.Insert();
                    }
                }
                catch (Exception ex)
                {
                    // Reports the failure with the fiche name and goes on to the next fiche. Rows
                    // already inserted for this fiche are kept.
                    _messageObserver.SendMessage("Erro ao importar Ficha  :" + DataConvert.ToString(item["nomeficha"], "") + " " + ex.Message);
                }
            }



        }

        /// <summary>
        /// Maps source training days "1" to "6" onto the letters "A" to "F". Any other value,
        /// including an empty string, gives "X", so all such items share one training.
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
        /// The reverse of the mapping above, from "A"–"F" to "1"–"6". Any other letter, including
        /// "X", gives "7".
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
        /// Inserts each source muscle group whose formatted description has no destination match by
        /// name. Groups that already exist are reported and left unchanged.
        /// </summary>
        private void ImportGroupMuscle(List<DataObjectRow> grupomuscularRows)
        {
            foreach (var groupMuscle in grupomuscularRows)
            {
                if (!_isRunning)
                {
                    break;
                }
                var nomeGrupoMuscular = DataObject.GetStringDefaultFormat(groupMuscle["descricao"].ToString());
                var groupMuscles = GroupMuscle.SelectByName(nomeGrupoMuscular);
                if (groupMuscles.Count == 0)
                {
                    new GroupMuscle() { Name = nomeGrupoMuscular }.Insert();
                    _messageObserver.SendMessage("Importando Grupo Muscular :" + nomeGrupoMuscular);
                }
                else
                {
                    _messageObserver.SendMessage("Ignorando Grupo Muscular :" + nomeGrupoMuscular);
                }
            }
        }

        private void ImportExercises(List<DataObjectRow> exerciciosRows, List<DataObjectRow> gruposMuscularesRows)
        {
            foreach (var exercise in exerciciosRows)
            {
                if (!_isRunning)
                {
                    break;
                }
                // Exercises are matched only by formatted name. An existing exercise is not
                // updated, not even its muscle group.
                var nomeExercicio = DataObject.GetStringDefaultFormat(exercise["nome"].ToString());

                var exercises = Exercise.SelectByName(nomeExercicio);
                if (exercises.Count == 0)
                {
                    // Called only for new exercises. It throws if idgrupomuscular has no source
                    // row; that exercise is then reported and skipped.
                    GroupMuscle groupMuscle;
                    try
                    {
                        groupMuscle = GetGroupMuscle(DataConvert.ToInt64(exercise["idgrupomuscular"], 0), gruposMuscularesRows);
                    }
                    catch (Exception ex)
                    {
                        _messageObserver.SendMessage("Ignorando Exercicio :" + nomeExercicio + " " + ex.Message);
                        continue;
                    }
                    var newExercise = new Exercise
                    {
                        GroupMuscleID = groupMuscle.Id,
                        Name = nomeExercicio
                    };
                    newExercise.Insert();
                    _messageObserver.SendMessage("Importando Exercicio :" + nomeExercicio);
                }
                else
                {
                    _messageObserver.SendMessage("Ignorando Exercicio :" + nomeExercicio);
                }
            }
        }

        /// <summary>
        /// Finds the source group row by comparing ids as text, then returns the destination group
        /// with the same formatted name. If none exists it creates one, so exercises can be
        /// imported even when the muscle group step was not selected.
        /// </summary>
        private GroupMuscle GetGroupMuscle(long grupoMuscularId, List<DataObjectRow> gruposMuscularesRows)
        {
            var grupoMuscular = gruposMuscularesRows.Where(x => x["idgrupomuscular"].ToString() == grupoMuscularId.ToString()).ToList();
            var nomeGrupoMuscular = DataObject.GetStringDefaultFormat(grupoMuscular[0]["descricao"].ToString());
            if (GroupMuscle.SelectByName(nomeGrupoMuscular).Count == 0)
            {
                GroupMuscle groupMuscle = new GroupMuscle()
                {
                    Name = nomeGrupoMuscular
                };
                groupMuscle.Insert();
                return groupMuscle;
            }
            // A second lookup by name; the list is not empty here because the check above found a
            // match.
            return GroupMuscle.SelectByName(nomeGrupoMuscular)[0];
        }

        /// <summary>
        /// Creates or updates a person and a pupil for each source pupil, highest IDALUNO first,
        /// keyed by the card number as person code. A card number of 0, or one that does not
        /// convert, skips the row. Any exception silently skips the row.
        /// </summary>
        private void ImportPupil(List<DataObjectRow> pupilRows)
        {
            foreach (var pupilRow in pupilRows.OrderByDescending(x => x["IDALUNO"]))
            {
                if (!_isRunning)
                {
                    break;
                }
                try
                {
                    var code = DataConvert.ToInt64(pupilRow["NUMEROCARTAO"], 0) + PUPIL_ADD_CODE;
                    var pupil = new Pupil();
                    if (code == 0) continue;
                    var person = Person.SelectByCode(code + PUPIL_ADD_CODE);
                    pupil = Pupil.GetByPersonId(person.Id);
                    // Every imported pupil, new or existing, is set to Normal status.
                    pupil.Status = Constants.PupilStatus.Normal;


                    person.Name = pupilRow["aluno"].ToString();
                    person.Code = code;
                    // Coordinates are cleared on each import, including for existing persons.
                    person.Latitude = null;
                    person.Longitude = null;

                    string[] telData = new string[3];
                    // The source mobile number is trimmed and passed through
                    // PersonUtil.GetCorrectPhoneNumber before it is stored.
                    telData[0] = PersonUtil.GetCorrectPhoneNumber(DataConvert.ToString(pupilRow["celular"], "").Trim());
                    person.CellPhone = telData[0];

                    person.Mail = DataConvert.ToString(pupilRow["email"], "").Trim();

                    // The person is saved before the pupil is touched, so that a newly inserted
                    // person's Id is available for pupil.PersonId.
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
                catch { }


            }
        }

        /// <summary>
        /// Adds a person and an employee with OfficeId 1 for each teacher row whose formatted name
        /// matches no existing person. A name that matches any person, pupil or staff, is skipped.
        /// That name match is also how ImportFiches later finds the teacher.
        /// </summary>
        private void ImportTeachers(List<DataObjectRow> pupilTeachers)
        {
            foreach (var row in pupilTeachers)
            {
                if (!_isRunning)
                {
                    break;
                }
                try
                {
                    var nome = DataObject.GetStringDefaultFormat(DataConvert.ToString(row["nome"], ""));
                    var person = Person.SelectByName(nome).ToList();
                    if (person.Count > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Ignorando professor {0} {1}", person[0].Code, person[0].Name));
                        continue;
                    }

                    Person newPerson = new Person();
                    newPerson.Name = nome;

                    if (newPerson.Id > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Atualizando Professor {0} {1}", newPerson.Code, newPerson.Name));
                        newPerson.Update();
                    }
                    else
                    {
                        _messageObserver.SendMessage(string.Format("Importando Professor {0} {1}", newPerson.Code, newPerson.Name));
                        newPerson.Insert();
                    }

                    Employee teacher = new Employee();
                    teacher.PersonId = newPerson.Id;
                    teacher.OfficeId = 1;
                    if (teacher.Id > 0)
                    {
                        teacher.Update();
                    }
                    else
                    {
                        teacher.Insert();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Expects rows with the columns Aluno, Código, Plano and Vencimento, as produced by the
        /// PDF and CSV loaders. It first makes sure a zero-value monthly product exists under the
        /// activity "Musculação" for every distinct plan name. It then attaches a plan to each
        /// pupil found by code.
        /// </summary>
        private void ImportPlans(List<DataObjectRow> vencimentosRows)
        {
            Activity activity = Activity.GetByName("Musculação");


            List<string> plans = vencimentosRows.GroupBy(i => i["plano"]).Select(i => DataConvert.ToString(i.Key, "")).ToList();
            plans.ForEach(plano =>
            {
                var planosAux = Product.SelectByDescription(plano);
                if (planosAux.Count == 0)
                {
                    new Product()
                    {
                        Description = plano,
                        ProductType = Constants.ProductType.MonthlyService,
                        ActivityId = activity.Id,
                        ProductValue = new decimal(0)
                    }.Insert();
                }
            });

            foreach (var vencimento in vencimentosRows)
            {
                if (!_isRunning)
                {
                    break;
                }
                var nomeAluno = DataObject.GetStringDefaultFormat(DataConvert.ToString(vencimento["Aluno"], ""));
                var person = Person.SelectByCode(DataConvert.ToInt64(vencimento["Código"], 0));
                // Rows whose code matches no person are ignored without a message.
                if (person.Id > 0)
                {
                    var pupil = Pupil.GetByPersonId(person.Id);
                    var schemes = RelPupilScheme.GetByPupil(pupil.Id);

                    // A pupil without a scheme gets a new one. Its month period is read from the
                    // plan name: "TRIM" gives 3, "SEME" or "SEMESTRAL" gives 6, "ANUAL" gives 12,
                    // and anything else gives 1. For example, "Plano Anual" gives 12.
                    if (schemes.Count == 0)
                    {
                        var monthPeriod = 1;
                        if (vencimento["Plano"].ToString().ToUpper().IndexOf("TRIMESTRAL") >= 0) monthPeriod = 3;

                        if (vencimento["Plano"].ToString().ToUpper().IndexOf("TRIM") >= 0) monthPeriod = 3;
                        else if (vencimento["Plano"].ToString().ToUpper().IndexOf("SEMESTRAL") >= 0) monthPeriod = 6;
                        else if (vencimento["Plano"].ToString().ToUpper().IndexOf("SEME") >= 0) monthPeriod = 6;
                        else if (vencimento["Plano"].ToString().ToUpper().IndexOf("ANUAL") >= 0) monthPeriod = 12;



                        var scheme = new Scheme(null)
                        {
                            MonthPeriod = monthPeriod,
                        };
                        scheme.Insert();


                        // The payment date comes from the source due date. The relation, the
                        // product item and SchemeUtil.UpdateSchemeData must follow the scheme
                        // insert, because they all need scheme.Id.
                        RelPupilScheme rel = new RelPupilScheme(null)
                        {
                            PupilId = pupil.Id,
                            SchemeId = scheme.Id,
                            InitialDate = new DateTime(2014, 1, 1),
                            Pay = DataConvert.ToDateTime(vencimento["Vencimento"]),

                        };
                        rel.Insert();

                        var planos = Product.SelectByDescription(DataConvert.ToString(vencimento["plano"], ""));
                        // The first pass created a product for every plan name, so this lookup
                        // expects at least one match.
                        long planoId = planos[0].Id;

                        new SchemeItem
                        {
                            ProductId = planoId,
                            SchemeId = scheme.Id
                        }.Insert();

                        SchemeUtil.UpdateSchemeData(scheme.Id, "");

                        _messageObserver.SendMessage(string.Format("Importando plano aluno {0} {1}", person.Code, person.Name));

                    }
                    else
                    {
                        // A pupil who already has schemes only has the first one moved forward,
                        // and only when the source due date is later. The scheme's description is
                        // then replaced with the plan name.
                        DateTime oldDate = schemes[0].Pay;
                        if (DataConvert.ToDateTime(vencimento["Vencimento"]) > oldDate)
                        {

                            schemes[0].Pay = DataConvert.ToDateTime(vencimento["Vencimento"]);
                            schemes[0].Update();

                            new Scheme(schemes[0].SchemeId, null)
                            {
                                Description = DataConvert.ToString(vencimento["plano"], "")
                            }.Update();
                        }
                        _messageObserver.SendMessage(string.Format("Ignorando plano  aluno {0} {1}", person.Code, person.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Works like ImportTeachers for the employee rows, but sets no OfficeId. Names that match
        /// any existing person are skipped.
        /// </summary>
        private void ImportEmployes(List<DataObjectRow> pupilTeachers)
        {
            foreach (var row in pupilTeachers)
            {
                if (!_isRunning)
                {
                    break;
                }
                try
                {
                    var nome = DataObject.GetStringDefaultFormat(DataConvert.ToString(row["nome"], ""));
                    var person = Person.SelectByName(nome).ToList();
                    if (person.Count > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Ignorando professor {0} {1}", person[0].Code, person[0].Name));
                        continue;
                    }

                    Person newPerson = new Person();
                    newPerson.Name = nome;

                    if (newPerson.Id > 0)
                    {
                        _messageObserver.SendMessage(string.Format("Atualizando Professor {0} {1}", newPerson.Code, newPerson.Name));
                        newPerson.Update();
                    }
                    else
                    {
                        _messageObserver.SendMessage(string.Format("Importando Professor {0} {1}", newPerson.Code, newPerson.Name));
                        newPerson.Insert();
                    }

                    Employee employee = new Employee();
                    employee.PersonId = newPerson.Id;
                    if (employee.Id > 0)
                    {
                        employee.Update();
                    }
                    else
                    {
                        employee.Insert();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns the plain text of every page joined without separators. A missing file gives an
        /// empty string.
        /// </summary>
        public string ReadPdfFile(string fileName)
        {
            StringBuilder stringPdf = new StringBuilder();

            if (File.Exists(fileName))
            {

                var reader = new iTextSharp.text.pdf.PdfReader(fileName);
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    iTextSharp.text.pdf.parser.ITextExtractionStrategy its = new iTextSharp.text.pdf.parser.SimpleTextExtractionStrategy();

                    String texto = iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, page, its);
                    texto = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(texto)));


                    stringPdf.Append(texto);

                }
                reader.Close();
            }

            return stringPdf.ToString();
        }

        /// <summary>
        /// Extracts the located text of every page and writes it all to a fixed CSV path, replacing
        /// any file already there.
        /// </summary>
        private void ExportPDFToExcel(string fileName)
        {
            StringBuilder stringPdf = new StringBuilder();

            var reader = new iTextSharp.text.pdf.PdfReader(fileName);
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {

                var loc = new iTextSharp.text.pdf.parser.LocationTextExtractionStrategy();
                String texto = iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, page, loc);
                texto = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.UTF8.GetBytes(texto)));


                stringPdf.Append(texto);
            }
            reader.Close();
            File.WriteAllText(@"I:\FileTest.csv", stringPdf.ToString());
        }

        /// <summary>
        /// Reads a ';'-separated file whose first line is the header. Each later line becomes a row
        /// keyed by the trimmed header names; for example, header "Código;Plano" and line
        /// "12;Mensal" give Código=12 and Plano=Mensal. Trim removes the '\r' left by splitting on
        /// '\n'. Any exception ends the scan and returns the rows read so far.
        /// </summary>
        private List<DataObjectRow> LoadCsv(string fileName)
        {
            List<DataObjectRow> dataObjectRows = new List<DataObjectRow>();
            try
            {


                string data = File.ReadAllText(fileName, Encoding.Default);
                // -- scan the lines
                string[] lines = data.Split('\n');
                string[] header = lines[0].Split(';');
                for (int i = 1; i < lines.Length; i++)
                {
                    var rowData = lines[i].Split(';');
                    var rowDataObject = new DataObjectRow();
                    for (int j = 0; j < rowData.Length; j++)
                    {

                        rowDataObject[header[j].Trim()] = rowData[j].Trim();
                    }
                    dataObjectRows.Add(rowDataObject);
                }
            }
            catch { }
            return dataObjectRows;
        }

        /// <summary>
        /// Only clears the flags and does not wait. The running step stops at its next row check,
        /// and Sincronize skips the rest. The observer check covers calls made before any run has
        /// stored one.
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
