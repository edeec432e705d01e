/*
 * Imports gym records into the target database from two sources: a PDF report of students and due
 * dates, fetched over HTTP and parsed into rows, and a local source database whose tables are read
 * fully into in-memory lists. Sincronize loads everything first, switches the connection to the
 * target database, and then runs the import stages in a fixed order. Each stage is gated by a
 * ConfigForm flag and by the shared _isRunning flag. Stop clears that flag, so a run ends after
 * the current item, and progress is reported through the IMessageObserver kept in a field. Later
 * stages find records written by earlier ones by Person code or by formatted name, so the stage
 * order matters.
 */
namespace LannoVex
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;

    using Caldazo.Academy.Lib;
    using Caldazo.Academy.Lib.DataObjects;
    using Caldazo.Academy.Lib.RegistryData;
    using Caldazo.Academy.Lib.Util;

    using TalnoZa.Patterns;

    using iTextSharp.text.pdf;
    using iTextSharp.text.pdf.parser;

    using Bridevan.Biblioteca.DatabaseLib.DataObject;
    using Bridevan.Biblioteca.DatabaseLib.Factories;
    using Bridevan.Biblioteca.DatabaseLib.Util;

    /// <summary>
    /// The enove.
    /// </summary>
    public class Enove : SingletonPattern<Enove>, IImporterInterface
    {
        /// <summary>
        /// Gets the config form.
        /// </summary>
        public System.Windows.Forms.Form ConfigForm
        {
            // The getter returns the one _config instance created with the importer. Settings
            // changed on that form (EnoveUser, PontoFitnessFile and the stage flags) are the ones
            // Sincronize reads on the next run.
            get
            {
                return this._config;
            }
        }

        #region Constants and Fields

        /// <summary>
        /// The pupil_ ad d_ cod e_.
        /// </summary>
        private long PUPIL_ADD_CODE = 0;

        /// <summary>
        /// The teache r_ ad d_ cod e.
        /// </summary>
        private long TEACHER_ADD_CODE = 200000;

        /// <summary>
        /// The employe e_ ad d_ cod e.
        /// </summary>
        private long EMPLOYEE_ADD_CODE = 300000;

        /// <summary>
        /// The visito r_ ad d_ cod e.
        /// </summary>
        private long VISITOR_ADD_CODE = 300000;

        /// <summary>
        /// The _config.
        /// </summary>
        private ConfigForm _config = new ConfigForm();

        /// <summary>
        /// The _is running.
        /// </summary>
        private bool _isRunning;

        /// <summary>
        /// The _message observer.
        /// </summary>
        private IMessageObserver _messageObserver;
        #endregion

        #region Public Methods

        /// <summary>
        /// The sincronize.
        /// </summary>
        /// <param name="messageObserver">
        /// The message observer.
        /// </param>
        public void Sincronize(IMessageObserver messageObserver)
        {
            // A call made while a run is active returns at once and leaves the stored observer
            // unchanged. The flag is cleared at the end of this method and by Stop.
            if (this._isRunning)
            {
                return;
            }

            this._isRunning = true;

            // The observer is kept in a field because every import method and Stop report through
            // it, not only this method.
            this._messageObserver = messageObserver;
            messageObserver.IsRunning = this._isRunning;
            // The URL takes the configured EnoveUser as {0} and the host from CALDAZO_ENOVE_HOST
            // as {1}. A fixed host is used when the variable is unset, and the query string is the
            // same on every run.
            var fileName = string.Format("http://{1}/enove/cliente/sistema/amfphp_{0}/services/pdfVencimentoMatricula.php?inf=01/08/2000*31/08/2020*-999**S*N*N", _config.EnoveUser, Environment.GetEnvironmentVariable("CALDAZO_ENOVE_HOST") ?? "203.0.113.10");
            try
            {
                this._messageObserver.SendMessage("Carregando alunos");
                // The report is fetched over HTTP from the e-nove host (setting CALDAZO_ENOVE_HOST) and a fixed date range built from
                // the configured user; the same rows feed both the student import and the due-date
                // import.
                var pupilRows = this.LoadPdf(fileName, "código;aluno;email;vencimento;status");
                var vencimentosRows = pupilRows;

                // Pooled connections are dropped before a factory is installed for the source
                // database. The Select calls below then read the PontoFitnessFile on localhost
                // instead of a connection left over from an earlier run.
                IntelliConnection.ClearAllConnection();
                // The Pooling value comes from the registry setting: bool.ToString gives "True" or
                // "False", and it is lowered to "true" or "false".
                var connectionString = string.Format(
                    @"ServerType=0;
                                        User=SYSDBA;
                                        Password=masterkey;
                                        Dialect=3;
                                        DataSource={0};
                                        Port=3050;  
                                        Database={1};  
                                        Connection lifetime=120;  
                                        Pooling={2};   
                                        MinPoolSize=0;  
                                        MaxPoolSize=50;  
                                        Packet Size=8192;  ",
                    "localhost",
                    this._config.PontoFitnessFile,
                    AppRegistry.Instance.DatabasePooling.ToString().ToLower());
                FactoryManager.Instance.InstallFactory(connectionString);

                var fichasRows = new List<DataObjectRow>();
                var pupilTeachers = new List<DataObjectRow>();
                var exerciciosRows = new List<DataObjectRow>();
                var gruposMuscularsRows = new List<DataObjectRow>();
                var alunosRows = new List<DataObjectRow>();
                var employeeRows = new List<DataObjectRow>();
                var itensFichasRows = new List<DataObjectRow>();
                var itensfichasespeciaisRows = new List<DataObjectRow>();
                var registrosTreinosRows = new List<DataObjectRow>();
                // Any failure while reading the source database is reported and rethrown, so the
                // import stops instead of working on partial or empty lists.
                try
                {
                    this._messageObserver.SendMessage("Carregando alunos");
                    // The alunos table is not used to import students, which come from the report
                    // rows. ImportFiches only uses it to turn a sheet's idaluno into the code used
                    // to look up the Person.
                    alunosRows = DataObjectRow.Select("select * from alunos");

                    this._messageObserver.SendMessage("Carregando Grupos Musculares");
                    gruposMuscularsRows = DataObjectRow.Select("select * from grupomuscular");

                    DataObjectRow.Select("select * from impressaodigital");

                    this._messageObserver.SendMessage("Carregando Exercicios");
                    exerciciosRows = DataObjectRow.Select("select * from exercicios");

                    this._messageObserver.SendMessage("Carregando Funcionários");
                    // Users are split by tipo. The PROF rows become teachers, whose login also
                    // identifies a sheet's author in ImportFiches, and every other type becomes an
                    // employee.
                    employeeRows = DataObjectRow.Select("select * from usuario where tipo<>'PROF'");

                    this._messageObserver.SendMessage("Carregando Professores");
                    pupilTeachers = DataObjectRow.Select("select * from usuario where tipo='PROF'");

                    this._messageObserver.SendMessage("Carregando Fichas");
                    // Sheets and their regular and special items are loaded whole. ImportFiches
                    // filters them by idficha in memory, because the source connection is gone by
                    // the time it runs.
                    fichasRows = DataObjectRow.Select("select * from fichasexercicios");

                    this._messageObserver.SendMessage("Carregando Fichas");
                    itensFichasRows = DataObjectRow.Select("select * from itensfichaexercicios");

                    this._messageObserver.SendMessage("Carregando Fichas");
                    itensfichasespeciaisRows = DataObjectRow.Select("select * from itensfichaespeciais");
                    // One row per sheet gives the number of recorded sessions. ImportFiches copies
                    // that total into Fiche.SessionCount, and a sheet with no records gets 0.
                    registrosTreinosRows = DataObjectRow.Select("select idficha , count(idregistrotreino) as total from registrotreinos group by idficha");
                }
                catch (Exception ex)
                {
                    this._messageObserver.SendMessage("Erro ao carregar dados de origem: " + ex.Message);
                    throw;
                }

                // The target database location comes from the application registry and is used by
                // AllThingsManager when the remote database is initialized below.
                AllThingsManager.Instance.DatabaseHost = AppRegistry.Instance.DatabaseServerAddress;
                AllThingsManager.Instance.DatabasePath = AppRegistry.Instance.DatabaseLocation;

                // An empty registry location falls back to localhost and a fixed local install
                // folder.
                if (AllThingsManager.Instance.DatabasePath == string.Empty)
                {
                    AllThingsManager.Instance.DatabaseHost = "localhost";
                    AllThingsManager.Instance.DatabasePath = @"C:\Program Files\Caldazo\IntelliBody\";
                }

                // Clearing connections again keeps the target operations from reusing the source
                // connection. From here on, the lists above are the only copy of the source data.
                IntelliConnection.ClearAllConnection();
                AllThingsManager.Instance.InitializeRemoteDatabase();

                // Each stage checks _isRunning as well as its flag, so a Stop during one stage
                // also skips every later stage.
                if (this._isRunning && this._config.Pupils)
                {
                    this._messageObserver.SendMessage("Iniciando importação de alunos");
                    this.ImportPupil(pupilRows);
                }

                // Muscle groups run before exercises, although GetGroupMuscle can still create a
                // missing group when this stage is off.
                if (this._isRunning && this._config.MuscleGroups)
                {
                    this._messageObserver.SendMessage("Iniciando importação de Grupos Muculares");
                    this.ImportGroupMuscle(gruposMuscularsRows);
                }

                if (this._isRunning && this._config.Exercises)
                {
                    this._messageObserver.SendMessage("Iniciando importação de Exercicios");
                    this.ImportExercises(exerciciosRows, gruposMuscularsRows);
                }

                // Teachers are also imported when only Fiches is selected. ImportFiches finds a
                // sheet's author through the Person and Employee records this stage creates.
                if (this._isRunning && (this._config.Teachers || this._config.Fiches))
                {
                    this._messageObserver.SendMessage("Iniciando importação de Professores");
                    this.ImportTeachers(pupilTeachers);
                }

                if (this._isRunning && this._config.Employees)
                {
                    this._messageObserver.SendMessage("Iniciando importação de Funcionários");
                    this.ImportEmployes(employeeRows);
                }

                // Plans run after pupils because ImportPlans looks the pupil up by Person code. It
                // has no catch of its own, so one failing row ends the whole run and the fiche
                // stage is skipped.
                if (this._isRunning && this._config.Schemes)
                {
                    this._messageObserver.SendMessage("Iniciando importação de Vencimentos");
                    this.ImportPlans(vencimentosRows);
                }

                // Sheets run last because they need the pupils, exercises and teachers imported
                // above. An exercise missing from the target is reported and left out of the
                // sheet.
                if (this._isRunning && this._config.Fiches)
                {
                    this._messageObserver.SendMessage("Iniciando importação de Treinos");
                    this.ImportFiches(fichasRows, itensFichasRows, itensfichasespeciaisRows, alunosRows, exerciciosRows, gruposMuscularsRows, pupilTeachers, registrosTreinosRows);
                }

                this._messageObserver.SendMessage("Sincronização finalizada");
            }
            catch (Exception ex)
            {
                // Any exception that reaches this point, from the download, the source reads, the
                // connection switch or ImportPlans, stops the remaining stages and is shown in a
                // message box.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            // The flag is reset after success and after a caught error alike, so the next
            // Sincronize call is accepted.
            this._isRunning = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The load pdf.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="startLine">
        /// The start line.
        /// </param>
        /// <returns>
        /// The <see cref="List{DataObjectRow}"/>.
        /// </returns>
        private List<DataObjectRow> LoadPdf(string fileName, string startLine)
        {
            var sb = new StringBuilder();

            // Here fileName is the report URL built in Sincronize. PdfReader reads it directly,
            // without a local copy.
            var reader = new PdfReader(fileName);
            for (var page = 1; page <= reader.NumberOfPages; page++)
            {
                // The tab separator puts a tab between text chunks on the same line, and the
                // parser below depends on it to split cells.
                ITextExtractionStrategy strategy = new LocationTextExtractionStrategy { UseTabSeparator = true };
                var out_Renamed = PdfTextExtractor.GetTextFromPage(reader, page, strategy);
                // The text makes a round trip through the system ANSI code page. Characters that
                // code page can encode come back unchanged, and others come back as substitutes.
                out_Renamed = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(out_Renamed)));
                sb.Append(out_Renamed);
            }

            reader.Close();
            var text = sb.ToString();
            var rows = new List<DataObjectRow>();
            // Splitting on "\n" alone leaves a trailing "\r" on Windows-style lines. The Trim
            // calls on each cell remove it.
            var lines = text.Split(new[] { "\n" }, StringSplitOptions.None);
            var columns = startLine.ToLower().Split(new[] { ';' });
            // The header is the first line that contains every keyword as a case-insensitive
            // substring. A line reading "Código\tAluno\tEmail\tPlano\tVencimento\tStatus" matches,
            // because each of the five words occurs in it.
            var i = 0;
            for (; i < lines.Length; i++)
            {
                var line = lines[i].ToLower();
                var j = 0;
                for (; j < columns.Length; j++)
                {
                    var column = columns[j];
                    if (line.IndexOf(column) < 0)
                    {
                        break;
                    }
                }

                // When every keyword was found, j equals the keyword count and i stays on the
                // header line. If no line matches, i ends at lines.Length and the indexing below
                // throws, which reaches Sincronize's catch.
                if (columns.Length == j)
                {
                    break;
                }
            }

            // The header cells become the row keys, and the post-increment moves i to the first
            // data line.
            var columnNames = lines[i++].Split(new[] { '\t' });
            for (; i < lines.Length; i++)
            {
                // Each line is parsed inside its own try, and a failing line is dropped. A blank
                // line or a page heading with fewer than three cells throws at line[l], so only
                // tabbed data lines survive.
                try
                {
                    var line = lines[i].Split(new[] { '\t' });
                    var rowData = new DataObjectRow();

                    var l = 0;
                    // The first three columns are filled by position, and the other columns are
                    // filled from the right end.
                    for (; l < 3; l++)
                    {
                        rowData[columnNames[l].Trim()] = line[l].Trim();
                    }

                    // The rest of the row is filled right to left, pairing the last header cell
                    // with the last line cell. With six header cells and a seven-cell line, cells
                    // 6, 5 and 4 go to the last three columns, cell 3 is never read, and cells 0
                    // to 2 already hold the first three.
                    var fieldCount = columnNames.Length - 1;
                    var lineCount = line.Length - 1;

                    // The loop treats a null value as a column not yet filled and stops at the
                    // first column already set. If the line is too short, lineCount drops below
                    // zero, the indexing throws and the row is dropped.
                    while (rowData[columnNames[fieldCount].Trim()] == null)
                    {
                        // When the cell under the vencimento column is not a date, vencimento
                        // takes the cell to its right, the one just given to the following column.
                        // fieldCount then steps back, so the cell under test goes to the column
                        // before vencimento, realigning rows that are one cell short.
                        if (columnNames[fieldCount].Trim().ToLower() == "vencimento")
                        {
                            var d = DataConvert.ToDateTime(line[lineCount].Trim());
                            if (d == DateTime.MinValue)
                            {
                                rowData["vencimento"] = line[lineCount + 1].Trim();
                                fieldCount--;
                            }
                        }

                        rowData[columnNames[fieldCount--].Trim()] = line[lineCount].Trim();
                        lineCount--;
                    }

                    rows.Add(rowData);
                }
                catch
                {
                }
            }

            return rows;
        }

        /// <summary>
        /// The import fiches.
        /// </summary>
        /// <param name="fichasRows">
        /// The fichas rows.
        /// </param>
        /// <param name="itensFichasRows">
        /// The itens fichas rows.
        /// </param>
        /// <param name="itensfichasespeciaisRows">
        /// The itensfichasespeciais rows.
        /// </param>
        /// <param name="pupilRows">
        /// The pupil rows.
        /// </param>
        /// <param name="exerciciosRows">
        /// The exercicios rows.
        /// </param>
        /// <param name="grupomuscularRows">
        /// The grupomuscular rows.
        /// </param>
        /// <param name="professoresRows">
        /// The professores rows.
        /// </param>
        /// <param name="registrosTreinosRows">
        /// The registros treinos rows.
        /// </param>
        private void ImportFiches(List<DataObjectRow> fichasRows, List<DataObjectRow> itensFichasRows, List<DataObjectRow> itensfichasespeciaisRows, List<DataObjectRow> pupilRows, List<DataObjectRow> exerciciosRows, List<DataObjectRow> grupomuscularRows, List<DataObjectRow> professoresRows, List<DataObjectRow> registrosTreinosRows)
        {
            // Sheets are handled from the highest idficha down, and each one runs in its own try.
            // The order decides which sheet is seen first when the active and expired sheets of a
            // pupil are worked out below.
            foreach (var item in fichasRows.OrderByDescending(item => item["idficha"]))
            {
                if (!this._isRunning)
                {
                    break;
                }

                try
                {
                    // The source student id is also the code to look up. With the report's código
                    // equal to idaluno and PUPIL_ADD_CODE at 0, this finds the Person that
                    // ImportPupil wrote. When no alunos row matches, or the id is not positive,
                    // the code is -1.
                    var idAluno = DataConvert.ToInt64(item["idaluno"]);
                    var pupilRow = pupilRows.Where(x => DataConvert.ToInt64(x["idaluno"]) == idAluno).ToList();
                    var code = -1L;

                    if (pupilRow.Count > 0 && idAluno > 0)
                    {
                        var studentName = DataObject.GetStringDefaultFormat(pupilRow[0]["nome"].ToString());
                        code = DataConvert.ToInt64(pupilRow[0]["idaluno"]);
                    }

                    var teacherPerson = Person.SelectByCode(code);
                    var estudentId = 0L;
                    // A found Person supplies the id used to load the Pupil.
                    if (teacherPerson.Id > 0)
                    {
                        estudentId = teacherPerson.Id;
                    }
                    else
                    {
                        // Student sheets (tipoficha "A") with no matching Person are reported and
                        // skipped. Other sheet types go on with person id 0, and when no pupil is
                        // found they are checked against and stored as default sheets.
                        if (DataConvert.ToString(item["tipoficha"]) == "A")
                        {
                            this._messageObserver.SendMessage("Aluno não consta no sistema principal :" + teacherPerson.Name);
                            continue;
                        }                        
                    }
                    

                    var pupil = Pupil.SelectByPerson(estudentId);
                    var ficheDate = DataConvert.ToDateTime(item["datainicio"]);

                    List<Fiche> fiches = new List<Fiche>();
                    if (pupil != null)
                    {
                        fiches = Fiche.SelectByPupil(pupil.Id);
                    }
                    else
                    {
                        fiches = Fiche.SelectDefaultFicheList();
                    }

                    // A sheet is skipped when the pupil, or the default list, already has one with
                    // the same start date and name. This keeps a rerun from inserting the same
                    // sheet twice.
                    if (fiches.Any(x => x.InitialDate == ficheDate && x.Name == DataConvert.ToString(item["nomeficha"])))
                    {
                        if (teacherPerson.Id > 0)
                        {
                            this._messageObserver.SendMessage("Ignorando Ficha de :" + teacherPerson.Name);
                        }
                        else
                        {
                            this._messageObserver.SendMessage("Ignorando Ficha  :" + item["nomeficha"].ToString());
                        }

                        continue;
                    }

                    if (teacherPerson.Id > 0)
                    {
                        this._messageObserver.SendMessage("Importando Ficha de :" + teacherPerson.Name);
                    }
                        else
                        {
                            this._messageObserver.SendMessage("Importando Ficha  :" + item["nomeficha"].ToString());
                        }

                    
                    // A missing end date converts to DateTime.MinValue and is first opened up to
                    // MaxValue. The clamp below then limits it.
                    var endDate = DataConvert.ToDateTime(item["datafimtreino"]);
                    var sessionMax = DataConvert.ToInt32(item["duracaotreinos"]);
                    if (endDate == DateTime.MinValue)
                    {
                        endDate = DateTime.MaxValue;
                    }

                    // A start date in the future is pulled back to now.
                    if (ficheDate > DateTime.Now)
                    {
                        ficheDate = DateTime.Now;
                    }

                    // No sheet runs past 42 days from its start. A sheet with no end date, or one
                    // ending 90 days after its start, ends at day 42, while one ending at day 30
                    // keeps day 30.
                    if (endDate > ficheDate.AddDays(42))
                    {
                        endDate = ficheDate.AddDays(42);
                    }

                    var employeeId = 0L;
                    var usuario = DataConvert.ToString(item["usu_inclusao"]);
                    // The author is found by matching usu_inclusao to a teacher's login, ignoring
                    // case. Then the Person with the teacher's formatted name gives the Employee
                    // id. If either match fails, employeeId stays 0.
                    var professorRow = professoresRows.Where(x => DataConvert.ToString(x["login"]).ToLower() == usuario.ToLower()).FirstOrDefault();
                    if (professorRow != null)
                    {
                        var professorName = DataObject.GetStringDefaultFormat(DataConvert.ToString(professorRow["nome"]));
                        var teacher = Person.SelectByName(professorName);
                        if (teacher.Count > 0)
                        {
                            employeeId = Employee.GetByPersonId(teacher[0].Id).Id;
                        }
                    }

                    // Equals compares the boxed idficha values, so the count row is found only
                    // when both queries return the same numeric type.
                    var countRow = registrosTreinosRows.Where(i => i["idficha"].Equals(item["idficha"])).FirstOrDefault();
                    var count = 0;
                    if (countRow != null)
                    {
                        count = DataConvert.ToInt32(countRow["total"]);
                    }

                    var fiche = new Fiche
                    {
                        LastTrainingData = ficheDate,
                        InitialDate = ficheDate,
                        Comment = DataConvert.ToString(item["observacao"]),
                        Interval = DataConvert.ToString(item["pausaseries"]),
                        ExpirationDate = endDate,
                        SessionMax = DataConvert.ToInt32(item["duracaotreinos"]),
                        Duration = DataConvert.ToString(item["pausaseries"]),
                        Name = DataConvert.ToString(item["nomeficha"]),
                        SessionCount = count,
                        EmployeeId = employeeId,
                        Status = Constants.FicheStatus.Active
                    };

                    if (pupil != null)
                    {
                        // For a pupil's sheet, this value becomes the latest start date among the
                        // sheets the pupil already has. MinValue means there are none.
                        var now = DateTime.MinValue;
                        fiche.PupilId = pupil.Id;
                        // A pupil without a teacher gets this sheet's author, and the Pupil is
                        // updated before the sheet is inserted.
                        if (pupil.TeacherEmployeeId <= 0)
                        {
                            pupil.TeacherEmployeeId = employeeId;
                            pupil.Update();
                        }

                        var fichesList = Fiche.SelectByPupil(pupil.Id);
                        if (fichesList.Any())
                        {
                            now = fichesList.Max(x => x.InitialDate);
                        }

                        // A sheet older than the pupil's latest one is stored already expired.
                        // Example: with an existing sheet starting on day 40, one starting on day
                        // 10 expires now. One starting on day 40 or later takes the other branch.
                        if (fiche.InitialDate < now)
                        {
                            fiche.ExpirationDate = DateTime.Now;
                        }
                        else
                        {
                            // A sheet as new as or newer than the rest expires the pupil's
                            // still-active sheets now. It is then given six months from its start,
                            // replacing the 42-day limit set above.
                            fichesList.Where(x => x.ExpirationDate > DateTime.Now).ToList().ForEach(x =>
                                {
                                    x.ExpirationDate = DateTime.Now;
                                    x.Update();
                                });
                            fiche.ExpirationDate = fiche.InitialDate.AddMonths(6);
                        }
                    }

                    // The insert assigns fiche.Id, which every Training created below needs, so it
                    // must come before them.
                    fiche.Insert();

                    var exercicios = itensFichasRows.Where(x => x["idficha"].Equals(item["idficha"])).ToList();
                    var exerciciosEspeciais = itensfichasespeciaisRows.Where(x => x["idficha"].Equals(item["idficha"])).ToList();

                    // A fresh object equals no IDAGRUPAMENTO value, so the first special item
                    // always starts a group.
                    var grupoanterior = new object();

                    var subOrder = 1;
                    exerciciosEspeciais.OrderBy(itemx => itemx["IDAGRUPAMENTO"]).ToList().ForEach(exercicioEspecial =>
                        {
                            if (!exercicioEspecial["IDAGRUPAMENTO"].Equals(grupoanterior))
                            {
                                subOrder = 1;
                            }

                            var linha = new DataObjectRow();
                            linha["DIATREINO"] = exercicioEspecial["DIATREINO"];
                            linha["todosdias"] = "N";
                            linha["idexercicio"] = exercicioEspecial["idexercicio"];
                            linha["nome"] = exercicioEspecial["nome"];
                            linha["ordem"] = exercicioEspecial["ordemgeral"];
                            linha["series"] = exercicioEspecial["series"];
                            linha["repeticoes"] = exercicioEspecial["repeticoes"];
                            linha["carga"] = exercicioEspecial["carga"];
                            linha["par_unidadecarga"] = exercicioEspecial["par_unidadecarga"];
                            linha["observacao"] = exercicioEspecial["observacao"];
                            linha["diatreino"] = exercicioEspecial["diatreino"];
                            linha["suborder"] = subOrder++;
                            grupoanterior = exercicioEspecial["IDAGRUPAMENTO"];
                            exercicios.Add(linha);
                        });

                    var trainnigs = new List<Training>();
                    foreach (var exercicioTreinamento in exercicios.GroupBy(xx => new { DiaTreino = TrainningNumberToChar(DataConvert.ToString(xx["DIATREINO"])), TodosDias = xx["todosdias"] }))
                    {
                        var training = new Training
                        {
                            FicheId = fiche.Id,
                            Name = exercicioTreinamento.Key.DiaTreino.ToString(),
                            TrainingType = exercicioTreinamento.Key.TodosDias.ToString() == "N" ? Constants.TraningType.Training : Constants.TraningType.BeforeTraining
                        };

                        training.Insert();
                        trainnigs.Add(training);
                    }

                    foreach (var exercicio in exercicios)
                    {
                        var training = trainnigs.First(x => x.Name == this.TrainningNumberToChar(DataConvert.ToString(exercicio["diatreino"])) && (x.TrainingType == Constants.TraningType.Training ? "N" : "S") == DataConvert.ToString(exercicio["todosdias"]));
                        // First throws when the item's idexercicio is not among the source
                        // exercises, and the sheet is then reported by the outer catch.
                        DataObjectRow exerciseRows = exerciciosRows.First(x => x["idexercicio"].Equals(exercicio["idexercicio"]));
                        var exerciseName = string.Empty;
                        if (exerciseRows != null)
                        {
                            exerciseName = DataConvert.ToString(exerciseRows["nome"]);
                        }

                        exerciseName = DataObject.GetStringDefaultFormat(exerciseName);

                        // The exercise is found in the target by its formatted name; a missing
                        // one is reported and skipped, and the sheet's other items still go in.
                        var exercicioTecnofit = Exercise.SelectByName(exerciseName).FirstOrDefault();
                        if (exercicioTecnofit == null)
                        {
                            this._messageObserver.SendMessage("Exercicio não encontrado :" + exerciseName);
                            continue;
                        }
                        // Series and repetitions become a text such as "3x 12". The load is the
                        // carga value followed by its unit, such as "20kg".
                        var rel = new RelExerciseTraining
                        {
                            TrainingId = training.Id,
                            ExerciseId = exercicioTecnofit.Id,
                            ExerciseOrder = DataConvert.ToInt32(exercicio["ordem"]),
                            ExerciseRepeat = DataConvert.ToString(exercicio["series"]) + "x " + DataConvert.ToString(exercicio["repeticoes"]),
                            ExerciseLoad = DataConvert.ToString(exercicio["carga"]) + DataConvert.ToString(exercicio["par_unidadecarga"]),
                            Observations = DataConvert.ToString(exercicio["observacao"]),
                            EquipmentId = 0
                        };

                        // Regular items have no suborder value. Only special items, whose numbers
                        // start at 1, get ExerciseSubOrder.
                        if (DataConvert.ToInt32(exercicio["suborder"]) > 0)
                        {
                            rel.ExerciseSubOrder = DataConvert.ToInt32(exercicio["suborder"]);
                        }

                        rel.Insert();
                    }
                }
                catch (Exception ex)
                {
                    // A failure is reported and processing continues with the next sheet. Records
                    // inserted for this sheet before the failure stay in place.
                    this._messageObserver.SendMessage("Erro ao importar Ficha  :" + DataConvert.ToString(item["nomeficha"]) + " " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The trainning number to char.
        /// </summary>
        /// <param name="number">
        /// The number.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string TrainningNumberToChar(string number)
        {
            // Training days "1" to "6" map to letters A to F. Every other value, including a
            // blank, maps to "X", so those items share a single training.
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
        /// The trainning char to number.
        /// </summary>
        /// <param name="number">
        /// The number.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string TrainningCharToNumber(string number)
        {
            // This is the inverse of TrainningNumberToChar for A to F. Any other letter, "X"
            // included, gives "7".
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
        /// The import group muscle.
        /// </summary>
        /// <param name="grupomuscularRows">
        /// The grupomuscular rows.
        /// </param>
        private void ImportGroupMuscle(List<DataObjectRow> grupomuscularRows)
        {
            foreach (var item in grupomuscularRows)
            {
                if (!this._isRunning)
                {
                    break;
                }

                // Names are compared in the target's default format, so source rows whose
                // descriptions format alike become one group.
                var name = DataObject.GetStringDefaultFormat(item["descricao"].ToString());
                if (GroupMuscle.SelectByName(name).Count == 0)
                {
                    var gm = new GroupMuscle { Name = name };
                    gm.Insert();
                    this._messageObserver.SendMessage("Importando Grupo Muscular :" + name);
                }
                else
                {
                    this._messageObserver.SendMessage("Ignorando Grupo Muscular :" + name);
                }
            }
        }

        /// <summary>
        /// The import exercises.
        /// </summary>
        /// <param name="exerciciosRows">
        /// The exercicios rows.
        /// </param>
        /// <param name="gruposMuscularesRows">
        /// The grupos musculares rows.
        /// </param>
        private void ImportExercises(List<DataObjectRow> exerciciosRows, List<DataObjectRow> gruposMuscularesRows)
        {
            // Only exercises whose formatted name is not yet in the target are inserted. A name
            // that already exists is reported and skipped, whatever its group.
            foreach (var item in exerciciosRows)
            {
                if (!this._isRunning)
                {
                    break;
                }

                var name = DataObject.GetStringDefaultFormat(item["nome"].ToString());
                if (Exercise.SelectByName(name).Count == 0)
                {
                    GroupMuscle grupoMuscular;
                    try
                    {
                        // A group lookup failure, such as an idgrupomuscular with no source row,
                        // skips only this exercise and names it in the message.
                        grupoMuscular = this.GetGroupMuscle(DataConvert.ToInt64(item["idgrupomuscular"]), gruposMuscularesRows);
                    }
                    catch (Exception ex)
                    {
                        this._messageObserver.SendMessage("Ignorando Exercicio :" + name + " " + ex.Message);
                        continue;
                    }

                    var e = new Exercise { GroupMuscleID = grupoMuscular.Id, Name = name };
                    e.Insert();
                    this._messageObserver.SendMessage("Importando Exercicio :" + name);
                }
                else
                {
                    this._messageObserver.SendMessage("Ignorando Exercicio :" + name);
                }
            }
        }

        /// <summary>
        /// The get group muscle.
        /// </summary>
        /// <param name="grupoMuscularId">
        /// The grupo muscular id.
        /// </param>
        /// <param name="gruposMuscularesRows">
        /// The grupos musculares rows.
        /// </param>
        /// <returns>
        /// The <see cref="GroupMuscle"/>.
        /// </returns>
        private GroupMuscle GetGroupMuscle(long grupoMuscularId, List<DataObjectRow> gruposMuscularesRows)
        {
            // Ids are compared as strings so that a boxed int from the source row still matches
            // the long parameter: "12" equals "12". An id with no row makes the [0] below throw,
            // which ImportExercises catches.
            var grupoMuscularRow = gruposMuscularesRows.Where(x => x["idgrupomuscular"].ToString() == grupoMuscularId.ToString()).ToList();

            var name = DataObject.GetStringDefaultFormat(grupoMuscularRow[0]["descricao"].ToString());
            // A group missing from the target is created here, so exercises can be imported even
            // when the muscle group stage was off.
            if (GroupMuscle.SelectByName(name).Count == 0)
            {
                var gm = new GroupMuscle { Name = name };
                gm.Insert();
                return gm;
            }

            var list = GroupMuscle.SelectByName(name);

            return list[0];
        }

        /// <summary>
        /// The import pupil.
        /// </summary>
        /// <param name="pupilRows">
        /// The pupil rows.
        /// </param>
        private void ImportPupil(List<DataObjectRow> pupilRows)
        {
            foreach (var item in pupilRows)
            {
                if (!this._isRunning)
                {
                    break;
                }

                try
                {
                    // An empty or non-numeric código converts to 0, and that row is skipped below.
                    long studentCode = DataConvert.ToInt64(item["código"], 0);


                    var pupil = new Pupil();

                    if (studentCode == 0)
                    {
                        continue;
                    }


                    // PUPIL_ADD_CODE is 0, so the Person code equals the report's código.
                    // ImportFiches and ImportPlans look persons up by the raw id and only agree
                    // with this while the offset stays 0. A Person with Id 0 means no match, and
                    // the branches below then insert a new one.
                    var person = Person.SelectByCode(studentCode + this.PUPIL_ADD_CODE);

                    pupil = Pupil.GetByPersonId(person.Id);
                    // Every imported pupil is set to Normal status. The name, phone and mail are
                    // overwritten from the report, and the stored coordinates are cleared.
                    pupil.Status = Constants.PupilStatus.Normal;
                    person.Name = item["aluno"].ToString();
                    person.Code = studentCode + this.PUPIL_ADD_CODE;
                    person.Latitude = null;
                    person.Longitude = null;
                    person.CellPhone = PersonUtil.GetCorrectPhoneNumber(DataConvert.ToString(item["celular"], "").Trim());
                    person.Mail = DataConvert.ToString(item["email"], "").Trim();
                    
                    if (person.Id > 0)
                    {
                        this._messageObserver.SendMessage(string.Format("Atualizando aluno {0} {1}", person.Code, person.Name));
                        person.Update();
                    }
                    else
                    {
                        this._messageObserver.SendMessage(string.Format("Importando aluno {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }

                    // The Person is saved first so that its Id exists before the Pupil is linked
                    // to it.
                    pupil.PersonId = person.Id;
                    if (pupil.Id > 0)
                    {
                        pupil.Update();
                    }
                    else {
                        pupil.Insert();    
                    }
                    

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The import teachers.
        /// </summary>
        /// <param name="pupilTeachers">
        /// The pupil teachers.
        /// </param>
        private void ImportTeachers(List<DataObjectRow> pupilTeachers)
        {
            foreach (var item in pupilTeachers)
            {
                if (!this._isRunning)
                {
                    break;
                }

                try
                {
                    // A teacher is skipped when any Person already has the same formatted name. A
                    // pupil with that name therefore also blocks the teacher from being imported.
                    var name = DataObject.GetStringDefaultFormat(DataConvert.ToString(item["nome"]));
                    var teachers = Person.SelectByName(name);
                    if (teachers.Count > 0)
                    {
                        this._messageObserver.SendMessage(string.Format("Ignorando professor {0} {1}", teachers[0].Code, teachers[0].Name));
                        continue;
                    }

                    var person = new Person();
                    person.Name = name;

                    if (person.Id > 0)
                    {
                        this._messageObserver.SendMessage(string.Format("Atualizando Professor {0} {1}", person.Code, person.Name));
                        person.Update();
                    }
                    else
                    {
                        this._messageObserver.SendMessage(string.Format("Importando Professor {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }

                    // Each new teacher gets an Employee linked to the Person, with OfficeId 1.
                    var employee = new Employee();
                    employee.PersonId = person.Id;
                    employee.OfficeId = 1;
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
        /// The import plans.
        /// </summary>
        /// <param name="vencimentosRows">
        /// The vencimentos rows.
        /// </param>
        private void ImportPlans(List<DataObjectRow> vencimentosRows)
        {
            // The activity is looked up by name, and its id is given to any product created below.
            var activity = Activity.GetByName("Musculação");
            // Distinct plan names get a monthly service product with value 0 when no product with
            // that description exists. The per-row loop below then finds the product by
            // description.
            var planos = vencimentosRows.GroupBy(i => i["plano"]).Select(i => DataConvert.ToString(i.Key)).ToList();
            planos.ForEach(plano =>
                {
                    var productList = Product.SelectByDescription(plano);
                    if (productList.Count == 0)
                    {
                        var product = new Product
                                          {
                                              Description = plano,
                                              ProductType = Constants.ProductType.MonthlyService,
                                              ActivityId = activity.Id,
                                              ProductValue = 0
                                          };
                        product.Insert();
                    }
                });
            foreach (var item in vencimentosRows)
            {
                if (!this._isRunning)
                {
                    break;
                }

                var name = DataObject.GetStringDefaultFormat(DataConvert.ToString(item["Aluno"]));

                // The pupil is looked up by the raw código, without PUPIL_ADD_CODE. Rows whose
                // code matches no Person are passed over without a message.
                var teacherPerson = Person.SelectByCode(DataConvert.ToInt64(item["Código"]));
                if (teacherPerson.Id > 0)
                {
                    var pupil = Pupil.GetByPersonId(teacherPerson.Id);
                    var schemes = RelPupilScheme.GetByPupil(pupil.Id);

                    // The number of months comes from the plan name, in upper case. A name
                    // containing TRIM gives 3, SEME gives 6 and ANUAL gives 12. Any other name
                    // gives 1, so "PLANO SEMESTRAL" gives 6 and "MENSAL" gives 1.
                    if (schemes.Count == 0)
                    {
                        var months = 1;
                        if (item["Plano"].ToString().ToUpper().IndexOf("TRIMESTRAL") >= 0)
                        {
                            months = 3;
                        }

                        if (item["Plano"].ToString().ToUpper().IndexOf("TRIM") >= 0)
                        {
                            months = 3;
                        }
                        else if (item["Plano"].ToString().ToUpper().IndexOf("SEMESTRAL") >= 0)
                        {
                            months = 6;
                        }
                        else if (item["Plano"].ToString().ToUpper().IndexOf("SEME") >= 0)
                        {
                            months = 6;
                        }
                        else if (item["Plano"].ToString().ToUpper().IndexOf("ANUAL") >= 0)
                        {
                            months = 12;
                        }

                        var scheme = new Scheme { MonthPeriod = months };
                        scheme.Insert();

                        // The new link starts on a fixed date and has its payment date set to the
                        // row's vencimento.
                        var relScheme = new RelPupilScheme
                                            {
                                                PupilId = pupil.Id,
                                                SchemeId = scheme.Id,
                                                InitialDate = new DateTime(2014, 1, 1),
                                                Pay = DataConvert.ToDateTime(item["Vencimento"])
                                            };
                        relScheme.Insert();

                        // The product was created in the first pass when it was missing, and it is
                        // attached to the new scheme before SchemeUtil.UpdateSchemeData is called.
                        var product = Product.SelectByDescription(DataConvert.ToString(item["plano"]));
                        var productId = product[0].Id;
                        new SchemeItem { ProductId = productId, SchemeId = scheme.Id }.Insert();
                        SchemeUtil.UpdateSchemeData(scheme.Id, "");
                        this._messageObserver.SendMessage(string.Format("Importando plano aluno {0} {1}", teacherPerson.Code, teacherPerson.Name));
                    }
                    else
                    {
                        // A pupil who already has a scheme has only its first link moved forward.
                        // When the row's vencimento is later than the stored payment date, the
                        // date is updated and the scheme's description is set to the plan name. A
                        // repeated or earlier due date changes nothing.
                        var now = schemes[0].Pay;
                        if (DataConvert.ToDateTime(item["Vencimento"]) > now)
                        {
                            schemes[0].Pay = DataConvert.ToDateTime(item["Vencimento"]);
                            schemes[0].Update();
                            new Scheme(schemes[0].SchemeId) { Description = DataConvert.ToString(item["plano"]) }.Update();
                        }

                        this._messageObserver.SendMessage(string.Format("Ignorando plano  aluno {0} {1}", teacherPerson.Code, teacherPerson.Name));
                    }
                }
            }
        }

        /// <summary>
        /// The import employes.
        /// </summary>
        /// <param name="pupilTeachers">
        /// The pupil teachers.
        /// </param>
        private void ImportEmployes(List<DataObjectRow> pupilTeachers)
        {
            foreach (var item in pupilTeachers)
            {
                if (!this._isRunning)
                {
                    break;
                }

                try
                {
                    // This uses the same name rule as ImportTeachers: any existing Person with the
                    // formatted name skips the row. The messages reuse the teacher wording, and no
                    // OfficeId is set.
                    var name = DataObject.GetStringDefaultFormat(DataConvert.ToString(item["nome"]));
                    var teachers = Person.SelectByName(name);
                    if (teachers.Count > 0)
                    {
                        this._messageObserver.SendMessage(string.Format("Ignorando professor {0} {1}", teachers[0].Code, teachers[0].Name));
                        continue;
                    }

                    var person = new Person();
                    person.Name = name;
                    if (person.Id > 0)
                    {
                        this._messageObserver.SendMessage(string.Format("Atualizando Professor {0} {1}", person.Code, person.Name));
                        person.Update();
                    }
                    else
                    {
                        this._messageObserver.SendMessage(string.Format("Importando Professor {0} {1}", person.Code, person.Name));
                        person.Insert();
                    }

                    var employee = new Employee();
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
        /// The read pdf file.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string ReadPdfFile(string fileName)
        {
            // A missing file gives an empty string. Each page goes through the same code page
            // round trip as LoadPdf, but without tab separators, so cell boundaries are not kept.
            var sb = new StringBuilder();

            if (File.Exists(fileName))
            {
                var reader = new PdfReader(fileName);
                for (var page = 1; page <= reader.NumberOfPages; page++)
                {
                    ITextExtractionStrategy strategy = new SimpleTextExtractionStrategy();
                    var out_Renamed = PdfTextExtractor.GetTextFromPage(reader, page, strategy);
                    out_Renamed = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(out_Renamed)));
                    sb.Append(out_Renamed);
                }

                reader.Close();
            }

            return sb.ToString();
        }

        private void ExportPDFToExcel(string fileName)
        {
            var sb = new StringBuilder();
            // Text from every page is joined and written to a fixed file path, replacing any
            // earlier content.
            var reader = new PdfReader(fileName);
            for (var page = 1; page <= reader.NumberOfPages; page++)
            {
                ITextExtractionStrategy strategy = new LocationTextExtractionStrategy();
                var out_Renamed = PdfTextExtractor.GetTextFromPage(reader, page, strategy);
                out_Renamed = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.UTF8.GetBytes(out_Renamed)));
                sb.Append(out_Renamed);
            }

            reader.Close();

            System.IO.File.WriteAllText(@"I:\FileTest.csv", sb.ToString());
        }
        /// <summary>
        /// The load pdf.
        /// </summary>
        /// <param name="academyName">
        /// The academy name.
        /// </param>
        private List<DataObjectRow> LoadPdf(string academyName)
        {
            // The report is saved as enove_{academyName}.pdf in the current working directory and
            // passed to ExportPDFToExcel. The list returned is always empty.
            var stringUrl = string.Format("http://203.0.113.10/enove/cliente/sistema/amfphp_{0}/services/pdfVencimentoMatricula.php?inf=01/08/2000*31/08/2020*-999**S*N*N", _config.EnoveUser);
            var webClient = new WebClient();
            webClient.DownloadFile(stringUrl, string.Format("enove_{0}.pdf", academyName));
            ExportPDFToExcel(string.Format("enove_{0}.pdf", academyName));
            return new List<DataObjectRow>();
        }

        /// <summary>
        /// The load csv.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <returns>
        /// The <see cref="List{DataObjectRow}"/>.
        /// </returns>
        private List<DataObjectRow> LoadCsv(string fileName)
        {
            var rows = new List<DataObjectRow>();
            try
            {
                // The file is read in the system default code page. The first line holds the
                // column names, and cells on every line are separated by semicolons.
                string text = File.ReadAllText(fileName, Encoding.Default);
                var lines = text.Split(new[] { "\n" }, StringSplitOptions.None);
                var columnNames = lines[0].Split(new[] { ';' });

                for (var i = 1; i < lines.Length; i++)
                {
                    var line = lines[i].Split(new[] { ';' });
                    var rowData = new DataObjectRow();
                    // Cells are keyed by position. A line with more cells than there are headers
                    // throws, and the single catch then returns only the rows read before it.
                    for (var j = 0; j < line.Length; j++)
                    {
                        rowData[columnNames[j].Trim()] = line[j].Trim();
                    }

                    rows.Add(rowData);
                }
            }
            catch
            {
            }

            return rows;
        }

        /// <summary>
        /// The stop.
        /// </summary>
        public void Stop()
        {
            // Import loops check this flag before each item, so the current item finishes first.
            // The observer is null until the first Sincronize call, which is why it is tested
            // here.
            this._isRunning = false;
            if (this._messageObserver != null)
            {
                this._messageObserver.IsRunning = false;
            }
        }
        #endregion
    }
}
