/*
 * Synchronizes the local academy database with the Timeline server through one IntelliBodyClient
 * per instance. It logs in, pushes gym, person, relation-flag and training-plan (fiche) changes,
 * then pulls training-start and exercise-change events back into local tables. DoProcess is the
 * gated entry point: it calls ExecuteTimelineSync only when construction succeeded, the interval
 * checker fired, the registry switch is on and this machine is the sync server. Each push step
 * reads TimelinePersonSync or TimelineAcademySync rows whose flags mark pending work and clears
 * those flags after a send. The nested Operations class builds its own sandbox instance for
 * maintenance tasks, and those that reach the server call DoLogin first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ControlsLib.Timers;
using Caldazo.Academy.Lib.APIs.Timeline.Implementations;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Extensions;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using Caldazo.Timeline.Api.IntelliBody;
using Caldazo.Timeline.Api.IntelliBody.Events;
using Caldazo.Timeline.Api.Services.Exceptions;

using TalnoZa.Patterns;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using System.Globalization;
using System.Drawing;

namespace Caldazo.Academy.Lib.IdleProcesses
{
    /// <summary>
    /// Used through the static Instance for the recurring idle process; Operations creates separate
    /// instances through the public constructor, each with its own client and timeout checkers.
    /// </summary>
    public class TimelineIdleProcess : IIdleProcess
    {
        /// <summary>
        /// Each constructor initializes the local database through the AllThingsManager singleton
        /// and then creates a private TimelineIdleProcess with RunOnSandbox set, so
        /// RegisterActivePupils returns at once for it.
        /// </summary>
        public class Operations
        {
            #region _STATIC_EXPRESSIONS_

            /// <summary>
            /// Used only by the two-argument constructor, and only when its hostname argument is
            /// null.
            /// </summary>
            private const string _DEFAULT_HOSTNAME = "localhost";
            private const string _DEFAULT_DATABASE = @"c:\intellibody";

            #endregion

            #region CTOR

            /// <summary>
            /// A separate instance rather than the static Instance, so the login session and
            /// timeout state used here do not touch the background process.
            /// </summary>
            private readonly TimelineIdleProcess _timelineIdleProcess;

            public Operations(string databaseDir, string hostname)
            {
                // Only null is replaced by a default; an empty string is passed through to
                // InitializeLocalDatabasex unchanged.
                databaseDir = databaseDir ?? _DEFAULT_DATABASE;
                hostname = hostname ?? _DEFAULT_HOSTNAME;

                // The database is initialized before the process object exists and before any
                // method of this class runs a query through DataObjectRow.
                TalnoZa.Patterns.SingletonPattern<AllThingsManager>.Instance.InitializeLocalDatabasex(databaseDir, hostname);

                _timelineIdleProcess = new TimelineIdleProcess();
                _timelineIdleProcess.RunOnSandbox = true;
            }

            public Operations()
            {
                // The parameterless form uses the default database directory and a fixed host
                // value rather than _DEFAULT_HOSTNAME.
                TalnoZa.Patterns.SingletonPattern<AllThingsManager>.Instance.InitializeLocalDatabasex(_DEFAULT_DATABASE, "203.0.113.1");
                _timelineIdleProcess = new TimelineIdleProcess();
                _timelineIdleProcess.RunOnSandbox = true;
            }

            #endregion

            /// <summary>
            /// Rewrites numeric answers of one illness question: every non-digit character is
            /// stripped from ANSWER, the rest is parsed, multiplied by four and written back by
            /// answer ID. Works on local data only and needs no login.
            /// </summary>
            public void ChangeFrequencyAnswers()
            {
                // The join through REL_PUPIL_ILLNESS_ANSWER yields one row per pupil link, and
                // each row updates the answer whose ID it carries.
                var rows = DataObjectRow.Select(
                    @"SELECT REL.PUPIL_ID, IL.QUESTION, AN.ANSWER, AN.ID FROM ILLNESS IL JOIN ILLNESS_ANSWER AN ON AN.ILLNESS_ID = IL.ID JOIN REL_PUPIL_ILLNESS_ANSWER REL ON REL.ILLNESS_ANSWER_ID = AN.ID WHERE IL.ID = 268; "
                    );

                var count = rows.Count;
                var idx = 0;
                foreach (var row in rows)
                {
                    idx++;
                    // Progress is traced as position over the total row count, for example
                    // "(3/40)".
                    System.Diagnostics.Trace.WriteLine($"({idx}/{count}) Alterando frequências...");

                    var id = row["ID"].To<long>();
                    // Example: an ANSWER of "3 x" keeps only "3", parses to 3, and becomes 12
                    // after the multiplication below, stored as the invariant string "12".
                    int val = new string(row["ANSWER"].ToString().Where(char.IsNumber).ToArray()).To<int>();
                    val *= 4;
                    // The new value is written as text with the invariant culture so no locale
                    // digit grouping enters the column.
                    DataObjectRow.ExecuteNonQuery("UPDATE ILLNESS_ANSWER SET ANSWER = ? WHERE ID = ?", val.ToString(CultureInfo.InvariantCulture), id);
                }
            }

            /// <summary>
            /// Esta operação filtra os eventos de timeline que estão locais na academia.
            /// Filtra pelos nomes dos alunos.
            /// </summary>
            public void FilterEventsFromPupilId(DateTime? minDate, DateTime? maxDate, string personName)
            {
                // Lists the Timeline exercise-change events that belong to pupils whose name
                // contains personName. Without this check an empty name would make the LIKE
                // pattern "%%" and match every person.
                if (personName.IsEmpty())
                {
                    throw new ArgumentException("personName", "personName não pode ser nulo");
                }

                // Collects the REL_EXERCISE_TRAINING ids of every training in every fiche of each
                // matching pupil; these ids are what Timeline events carry as LocalId.
                var clause = @"SELECT 
  REL.ID
FROM PERSON 
JOIN PUPIL ON PUPIL.PERSON_ID = PERSON.ID
JOIN FICHE ON FICHE.PUPIL_ID = PUPIL.ID
JOIN TRAINING ON TRAINING.FICHE_ID = FICHE.ID
JOIN REL_EXERCISE_TRAINING REL ON REL.TRAINING_ID = TRAINING.ID
WHERE UPPER(PERSON.NAME) LIKE ? ";

                // The name is upper-cased and wrapped in wildcards to match UPPER(PERSON.NAME), so
                // "maria" becomes "%MARIA%" and matches any name containing it.
                long[] relExerciseIds = DataObjectRow.Select(clause, "%" + personName.ToUpper() + "%").Select(row => row["ID"].To<long>()).ToArray();
                // The set collapses duplicate ids and gives constant-time membership checks when
                // filtering the event list below.
                HashSet<long> hashIds = new HashSet<long>(relExerciseIds);

                // Returning here skips the login and the server request entirely when the pupil
                // has no exercises locally.
                if (!hashIds.Any())
                {
                    System.Diagnostics.Trace.WriteLine($"Não foram encontrados nenhum exercicio para o aluno '{personName}'");
                    return;
                }

                /// Faz login no Timeline.
                var timelineSync = TimelineAcademySync.SelectOnly();
                // Login must succeed before GetEvents; an invalid login is rethrown by DoLogin
                // after it marks the academy as not existing in the server.
                _timelineIdleProcess.DoLogin(timelineSync);

                // Aquisita os eventos de Timeline.
                var events = _timelineIdleProcess.GetEvents(minDate, maxDate);
                // Keeps only events whose LocalId converts to one of the pupil's local exercise
                // ids.
                var finalEvents = events
                    .Where(model => hashIds.Contains(model.LocalId.To<long>()))
                    .ToArray();

                System.Diagnostics.Trace.WriteLine($"Foram encontrados {finalEvents.Length} eventos que correspondem à pessoa '{personName}'.\r\nSão eles:\r\n");
                foreach (var e in finalEvents)
                {
                    System.Diagnostics.Trace.WriteLine(e);
                }
                // Blocks until a line is read from the console, so this method only returns after
                // input arrives.
                Console.ReadLine();
            }

            public void ResetMeasurementDates()
            {
                // Delegates to the private method, which runs local SQL only and needs no login.
                _timelineIdleProcess.ResetMeasurementDates();
            }

            /// <summary>
            /// Logs in, then pulls exercise-change events from minDate; passing retrieveAll as true
            /// makes minDate the starting point and maxDate is applied inside the callback.
            /// </summary>
            public void RetrieveAllExercises(DateTime minDate, DateTime maxDate)
            {
                /// Faz login no Timeline.
                var timelineSync = TimelineAcademySync.SelectOnly();
                _timelineIdleProcess.DoLogin(timelineSync);

                _timelineIdleProcess.RetrieveExerciseDataEventsOptimized(minDate, maxDate, true);
            }

            public void RetrieveAllExercises()
            {
                // Covers the whole date range, so every stored exercise-change event is requested.
                RetrieveAllExercises(DateTime.MinValue, DateTime.MaxValue);
            }

            /// <summary>
            /// Busca as alterações de exercicio, da data da última sincronização para hoje.
            /// </summary>
            public void RetrieveLastExerciseChanges()
            {
                /// Faz login no Timeline.
                var timelineSync = TimelineAcademySync.SelectOnly();
                // Login precedes the retrieval, which passes no start date and lets the client
                // choose where to resume.
                _timelineIdleProcess.DoLogin(timelineSync);
                _timelineIdleProcess.RetrieveExerciseDataEvents();
            }

            public void TimelineSync()
            {
                // Runs the full sync sequence directly, skipping every gate in DoProcess: the
                // initialized flag, the interval timeout, the registry switch and the sync-server
                // check.
                _timelineIdleProcess.ExecuteTimelineSync();
            }

            #region OTHERS

            /// <summary>
            /// Finds mail addresses shared by more than one PERSON row and blanks MAIL on every row
            /// but the first returned for that address. Example: three persons with the same mail
            /// leave one with it and two with an empty mail.
            /// </summary>
            private void __eliminate_duplicates__()
            {
                var person_list = DataObjectRow.Select("SELECT * FROM (SELECT COUNT(ID) AS COUNTER, MAIL FROM PERSON GROUP BY MAIL) WHERE COUNTER > 1 ORDER BY COUNTER DESC");
                var mails = person_list.Select(x => x["MAIL"].ToString()).ToArray();
                foreach (var mail in mails)
                {
                    // Empty mails are skipped so the group of already-blanked rows is never
                    // processed again.
                    if (mail.IsEmpty())
                    {
                        continue;
                    }

                    var persons = DataObjectRow.Select("SELECT * FROM PERSON WHERE MAIL = ?", mail);
                    // The row kept is whichever the query returns first, since this SELECT has no
                    // ORDER BY.
                    foreach (var person in persons.Skip(1))
                    {
                        var id = person["id"].To<long>();
                        DataObjectRow.ExecuteNonQuery("UPDATE PERSON SET MAIL = '' WHERE ID = ?", id);
                    }
                }
            }

            private void __whole_do_process__()
            {
                // Goes through every DoProcess gate, so on a fresh instance it may return without
                // syncing.
                _timelineIdleProcess.DoProcess();
            }

            private void __test_register_active_pupils__()
            {
                var timelineSync = TimelineAcademySync.SelectOnly();
                _timelineIdleProcess.DoLogin(timelineSync);

                // On this sandbox instance RunOnSandbox is true, so RegisterActivePupils returns
                // without changing anything.
                _timelineIdleProcess.RegisterActivePupils();
            }

            private void __test_retrieve_exercises__()
            {
                var timelineSync = TimelineAcademySync.SelectOnly();
                _timelineIdleProcess.DoLogin(timelineSync);

                // Despite the name, this sends pending fiche changes to the server after logging
                // in.
                _timelineIdleProcess.SendFicheChanges();
            }

            private void __test_retrieve_last_exercises__()
            {
                var timelineSync = TimelineAcademySync.SelectOnly();
                _timelineIdleProcess.DoLogin(timelineSync);
                _timelineIdleProcess.RetrieveExerciseDataEvents();
            }

            private void __force_send_fiche__()
            {
                var timelineSync = TimelineAcademySync.SelectOnly();
                _timelineIdleProcess.DoLogin(timelineSync);

                // Resends the latest fiche of every synced person regardless of the change flags.
                _timelineIdleProcess.SendFicheChangesForced();
            }

            /// <summary>
            /// Creates desktop-type accounts on the server from an embedded list of lines, one
            /// account per line, logging the outcome of each.
            /// </summary>
            private void __op_create_old_intellibody_users()
            {
                var client = new IntelliBodyClient();

                const string smbodyCredentials = 
@"user01@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user02@gym-a.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user03@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user04@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user05@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user06@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user07@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user08@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user01@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user02@gym-a.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user03@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user04@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user05@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user06@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user07@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user08@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user01@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user02@gym-a.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user03@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user04@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user05@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user06@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user07@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user08@mail.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
user09@company.example;PASSWORD_PLACEHOLDER;intellibody.desktop;2
";
                // StringReader.ReadLine returns null after the last line, which ends the loop; no
                // empty trailing line is produced after the final newline.
                using (var sr = new System.IO.StringReader(smbodyCredentials))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Fields are separated by semicolons; the first is used as the email, the
                        // second as the password, and the remaining fields are ignored.
                        var credentials = line.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        var email = credentials[0];
                        var password = credentials[1];

                        System.Diagnostics.Trace.WriteLine($"Criando usuário do tipo '{IntelliBodyClient.EntityType.IntellibodyDesktop.TypeName}' no email '{email}'...");
                        // A fresh client with no login is used, and every account is created with
                        // the IntellibodyDesktop entity type name.
                        var createUser = client.CreateUser(email, password, Caldazo.Timeline.Api.IntelliBody.IntelliBodyClient.EntityType.IntellibodyDesktop.TypeName);
                        if (createUser.Success)
                        {
                            System.Diagnostics.Trace.WriteLine($"Usuário '{email}' cadastrado com sucesso!");
                        }
                        else
                        {
                            // Only UserAlreadyExists is told apart; any other failure code gets a
                            // generic error line, and the loop continues with the next line in
                            // every case, so repeated lines only produce "already exists"
                            // messages.
                            switch (createUser.Code)
                            {
                                case UserCreationResult.ResultCodes.UserAlreadyExists:
                                    {
                                        System.Diagnostics.Trace.WriteLine($"O usuário '{email}' já está cadastrado!");
                                        break;
                                    }
                                default:
                                    System.Diagnostics.Trace.WriteLine($"ERRO> Erro ao tentar cadastrar o usuário '{email}'!");                                    
                                    break;
                            }
                        }
                    }
                }
            }

            #endregion
        }

        #region _STATIC_EXPRESSIONS_

        /// <summary>
        /// Constant true, so Log always writes to Trace.
        /// </summary>
        private const bool _SHOW_LOG = true;
        /// <summary>
        /// Passed to Person.SelectNotSyncedPersons in RegisterPersonsPartially on each 30-minute
        /// round.
        /// </summary>
        private const int _NOT_SYNCED_PERSONS_COUNT = 100;

        #endregion

        #region FIELDS

        /// <summary>
        /// Starting interval of the sync checker; HasTimeout replaces it with the registry value on
        /// every call.
        /// </summary>
        private static readonly TimeSpan _TIMELINE_TIMEOUT;
        /// <summary>
        /// Interval between rounds of RegisterPersonsPartially.
        /// </summary>
        private static readonly TimeSpan _NOT_SYNCED_TIMEOUT;

        /// <summary>
        /// Stays false when the constructor throws; only DoProcess checks it, so other methods
        /// called directly on such an instance reach null fields.
        /// </summary>
        private readonly bool _initialized;
        /// <summary>
        /// One client per instance shared by every method; DoLogin sets its session and all later
        /// server calls in a sync cycle go through it.
        /// </summary>
        private readonly IntelliBodyClient _intelliBodyClient;
        private readonly TimeoutChecker _notSyncedPersonTimeoutChecker;
        private readonly TimeoutChecker _timeoutChecker;

        /// <summary>
        /// Built in the static constructor after both timeouts are assigned.
        /// </summary>
        private static readonly TimelineIdleProcess _INSTANCE;

        #endregion

        #region CTOR

        static TimelineIdleProcess()
        {
            // The timeouts must be assigned before _INSTANCE is created, because the instance
            // constructor reads _TIMELINE_TIMEOUT and _NOT_SYNCED_TIMEOUT; created earlier, it
            // would see TimeSpan.Zero.
            _TIMELINE_TIMEOUT = TimeSpan.FromSeconds(10);
            _NOT_SYNCED_TIMEOUT = TimeSpan.FromMinutes(30);
            _INSTANCE = new TimelineIdleProcess();
        }

        /// <summary>
        /// Any exception during setup is swallowed: the fields assigned before the failure keep
        /// their values, the rest stay null, and _initialized stays false so DoProcess does nothing
        /// on this instance.
        /// </summary>
        public TimelineIdleProcess()
        {
            try
            {
                _timeoutChecker = new TimeoutChecker(_TIMELINE_TIMEOUT, true);
                _notSyncedPersonTimeoutChecker = new TimeoutChecker(_NOT_SYNCED_TIMEOUT, true);

                _intelliBodyClient = new IntelliBodyClient();

                _initialized = true;
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// In the shown code only RegisterActivePupils reads this, returning without activating any
        /// person when it is true.
        /// </summary>
        public bool RunOnSandbox { get; set; }
        #endregion

        #region _STATIC_PROPERTIES_

        /// <summary>
        /// The shared instance used for the periodic idle processing.
        /// </summary>
        public static TimelineIdleProcess Instance { get { return _INSTANCE; } }

        #endregion

        #region METHODS

        /// <summary>
        /// Gate order: the constructed-state check, then the interval checker, then the registry
        /// switch, then the sync-server check. HasTimeout is evaluated on every call that passes
        /// the first check, whether or not the later gates let the sync run.
        /// </summary>
        public void DoProcess()
        {
            if (!_initialized)
            {
                return;
            }

            if (!HasTimeout())
            {
                return;
            }

            if (!SingletonPattern<AppRegistry>.Instance.TimelineIdleProcessOn)
            {
                return;
            }

            // Only the machine reported as sync server runs the sync; other machines log and
            // return.
            if (!SingletonPattern<AllThingsManager>.Instance.IsTimelineSyncServer())
            {
                Log("Sincronismo com a Timeline ignorado porque este não é um servidor com processos em Background.");
                return;
            }

            ExecuteTimelineSync();
        }

        #region _TIMELINE_

        private bool HasTimeout()
        {
            // Re-reading the interval each time lets a registry change take effect without a
            // restart; a value of 60 gives a TimeSpan of 60 seconds.
            _timeoutChecker.TimeoutInterval = TimeSpan.FromSeconds(SingletonPattern<AppRegistry>.Instance.TimelineSyncIntervalInSecs);
            return _timeoutChecker.CheckAndReset();
        }

        /// <summary>
        /// Runs the whole sync in a fixed order. Login comes first. AttachPersons creates sync rows
        /// that CreateUsersInServer then turns into server accounts with a Sig, and
        /// ProcessPersonSyncFlags needs that Sig to set relations. Profiles and fiches are sent
        /// after account creation so new accounts receive them in the same cycle. An exception from
        /// any step, such as a rethrown login failure or an invalid Sig, aborts every later step.
        /// </summary>
        private void ExecuteTimelineSync()
        {

            var sync = TimelineAcademySync.SelectOnly();

            // When the academy is not marked as existing in the server nothing happens; DoLogin
            // clears this flag on an invalid login, so syncing stops until the flag is set true
            // again.
            if (sync.ExistsInServer)
            {
                Log("Sincronismo com a Timeline iniciado.");

                DoLogin(sync);
                SendGymChanges();

                AttachPersons();
                RegisterActivePupils();
                CreateUsersInServer();
                ProcessPersonSyncFlags();
                SendPersonChanges();
                SendFicheChanges();

                RetrieveStartTrainingEvents();
                RetrieveExerciseDataEvents();

                Log("Sincronismo com a Timeline finalizado.");
            }
        }

        /// <summary>
        /// Ends the pending training of every pupil the entities factory reports as having one.
        /// </summary>
        private void StopsPendingTrainings()
        {
            var pupils = SingletonPattern<TimelineEntitiesFactory>.Instance.GetPupilsWithPendingTrainings();

            foreach (var pupil in pupils)
            {
                pupil.EndTraining();
            }
        }

        /// <summary>
        /// Flushes every entity with pending changes through the shared client, so a login must
        /// have happened first.
        /// </summary>
        private void SendEntitiesChanges()
        {
            var entities = SingletonPattern<TimelineEntitiesFactory>.Instance.GetEntitiesWithPendingFlush();

            foreach (var entity in entities)
            {
                entity.Flush(_intelliBodyClient);
            }
        }

        /// <summary>
        /// Marks pupils for sync: all persons when ActivateAllPersonSync is on, otherwise only
        /// pupils whose status is not Off, and only when ActivatePersonSyncNotOff is also on.
        /// </summary>
        private void RegisterActivePupils()
        {
            if (RunOnSandbox)
            {
                return;
            }

            if (SingletonPattern<AppRegistry>.Instance.ActivateAllPersonSync)
            {
                Pupil.ActivateAllPersonSync();
            }
            else
            {
                if (!SingletonPattern<AppRegistry>.Instance.ActivatePersonSyncNotOff)
                {
                    return;
                }

                Pupil.ActivatePersonSyncNotOffStatusPupils();
            }
        }

        /// <summary>
        /// The message is a composite format string even when no arguments are passed, so literal
        /// braces in it must be doubled or string.Format throws.
        /// </summary>
        private void Log(string message, params object[] args)
        {
            if (_SHOW_LOG)
            {
                System.Diagnostics.Trace.WriteLineIf(_SHOW_LOG, string.Format(message, args));
            }
        }

        /// <summary>
        /// Sets flagToSet in syncFlags when condition is true and clears it otherwise, leaving
        /// other bits untouched. Example: None with condition true and IsActive gives IsActive; the
        /// same call with false on IsActive|IsTeacher leaves IsTeacher.
        /// </summary>
        private void SetFlagByCondition(ref TimelinePersonSync.SyncFlags syncFlags, bool condition, TimelinePersonSync.SyncFlags flagToSet)
        {
            if (condition)
            {
                syncFlags |= flagToSet;
            }
            else
            {
                syncFlags &= ~flagToSet;
            }
        }

        /// <summary>
        /// For each sync row with flag changes, computes flags when none exist yet, then applies
        /// server relations: Parent when IsPresent or IsTeacher is set, Watch when IsTeacher is
        /// set. Afterwards the new flags are copied to the old ones and saved.
        /// </summary>
        private void ProcessPersonSyncFlags()
        {
            Log("Iniciando processamento de flags de sincronismo...");
            var timelineActiveSync = SingletonPattern<AppRegistry>.Instance.ActivateAllPersonSync;
            var personSyncs = TimelinePersonSync.SelectWithSyncFlagsChanges();
            foreach (var personSync in personSyncs)
            {
                // Salta a sincronização caso o novo valor seja igual ao antigo.
                if ((personSync.NewSyncFlags == personSync.OldSyncFlags) &&
                    (personSync.NewSyncFlags != null && personSync.OldSyncFlags != null))
                {
                    // Reached only when both flags are non-null and equal. Two nulls compare equal
                    // but fail the non-null test, so such rows continue and get their flags
                    // computed below.
                    continue;
                }

                try
                {
                    var person = personSync.GetPerson();

                    // Caso a pessoa ainda não tenha a flag de isActive..
                    if (personSync.NewSyncFlags == null)
                    {
                        // pupil may be null; IsUserDisabled then reports the person as disabled
                        // unless all-person sync is on or the person is a teacher.
                        var pupil = person.GetPupil();
                        // Inicializa todas como falso.
                        var flags = TimelinePersonSync.SyncFlags.None;
                        /// Define se a pessoa é um usuário ativo.
                        var isActive = !IsUserDisabled(pupil, person);
                        /// Define se a pessoa é teacher.
                        var isTeacher = IsPersonTeacher(person.Id);

                        // Starting from None, only these two bits are decided here; IsPresent
                        // stays clear for freshly computed flags.
                        SetFlagByCondition(ref flags, isActive, TimelinePersonSync.SyncFlags.IsActive);
                        SetFlagByCondition(ref flags, isTeacher, TimelinePersonSync.SyncFlags.IsTeacher);

                        personSync.NewSyncFlags = flags;
                    }

                    // Safe to read Value: either the flags were non-null already or they were just
                    // assigned above.
                    var processFlags = personSync.NewSyncFlags.Value;

                    // Each test is true when the bit is set. Example: IsActive|IsTeacher gives
                    // isTeacherCond true and isParentCond false, so both Parent and Watch
                    // relations are made below.
                    var isParentCond = (processFlags & TimelinePersonSync.SyncFlags.IsPresent) > 0;
                    var isTeacherCond = (processFlags & TimelinePersonSync.SyncFlags.IsTeacher) > 0;
                    var isWatcherCond = (processFlags & TimelinePersonSync.SyncFlags.IsActive) > 0;

                    // Faz as relações com o Timeline.
                    Log("Definindo relação Parent = {0} para o usuário de email {1}...", isParentCond || isTeacherCond, person.Mail);
                    // Parent and Watch are each made or cleared on every pass, so a bit that
                    // turned off removes the relation on the server.
                    SyncRelation(isParentCond || isTeacherCond, personSync, IntelliBodyClient.RelationTypes.Parent); // Relação de pai é igual à relação de teacher hoje no telefone.

                    Log("Definindo relação Watch = {0} para o usuário de email {1}...", isTeacherCond, person.Mail);
                    SyncRelation(isTeacherCond, personSync, IntelliBodyClient.RelationTypes.Watch);

                    // Atualiza a análise de mudança anterior.
                    personSync.OldSyncFlags = personSync.NewSyncFlags;
                    // Saving old equal to new makes the equality check above skip this row on
                    // later passes until NewSyncFlags changes again.
                    personSync.Update();
                }
                catch (Exception)
                {
                    // Any failure, such as a missing Sig or a server error, leaves the relations
                    // unchanged and skips the Update for this row.
                    personSync.NewSyncFlags = null;
                }
            }

        }

        private bool IsPersonTeacher(long personId)
        {
            // Treats any non-null scalar as a teacher match, that is, any employee row for this
            // person with the Timeline teacher role set to 1.
            var result = DataObjectRow.ExecuteScalar("SELECT FIRST 1 ID FROM EMPLOYEE WHERE (PERSON_ID = ?) AND (HAS_TIMELINE_TEACHER_ROLE = 1)", personId);
            var isTeacher = result != null;
            return isTeacher;
        }

        /// <summary>
        /// Makes the relation when condition is true and clears it otherwise, addressing the user
        /// by the sync row's Sig, which CreateUsersInServer stores.
        /// </summary>
        private void SyncRelation(bool condition, TimelinePersonSync personSync, IntelliBodyClient.RelationTypes relationType)
        {
            if (condition)
            {
                _intelliBodyClient.MakeRelationFrom(personSync.Sig, relationType);
            }
            else
            {
                _intelliBodyClient.ClearRelationFrom(personSync.Sig, relationType);
            }
        }

        /// <summary>
        /// Logs the client in with the academy's stored email and password as the IntelliBody
        /// Desktop entity type. Every other server call in this class depends on this having
        /// succeeded on the same client.
        /// </summary>
        private void DoLogin(TimelineAcademySync sync)
        {
            try
            {
                /// Faz login no timeline.
                Log("Efetuando login no Timeline Server...");
                _intelliBodyClient.Login(sync.Email, sync.Password, IntelliBodyClient.EntityType.IntellibodyDesktop);
                Log("Login efetuando com sucesso.");
            }
            catch (InvalidLoginException ex)
            {
                // On an invalid login the academy sync row is re-read and marked as not existing
                // in the server, so ExecuteTimelineSync skips future cycles; the exception is
                // rethrown to stop the current one.
                Log("Erro de login efetuando com sucesso.\r\n\r\nDescrição:\r\n{0}", ex.Message);

                var t_sync = TimelineAcademySync.SelectOnly();
                TimelineAcademySync.SetExistInServer(t_sync.Id, false);

                // Other exception types are not caught here and leave the academy flag as it was.
                throw;
            }
        }

        /// <summary>
        /// Ensures every person the query reports as having no sync gets a sync row flagged for
        /// profile and fiche send and marked as not existing in the server, which queues it for
        /// CreateUsersInServer.
        /// </summary>
        private void AttachPersons()
        {
            Log("Verificando a necessidade de criar sincronismo para alunos...");
            var syncs = TimelinePersonSync.SelectPersonIdsWithoutSync();
            if (syncs.Any())
            {
                foreach (var personId in syncs)
                {
                    var save = false;
                    var personSync = TimelinePersonSync.SelectByPersonId(personId);
                    // SelectByPersonId may still find a row for the person; it is then updated
                    // instead of inserted so no duplicate row appears.
                    if (personSync == null)
                    {
                        save = true;
                        personSync = new TimelinePersonSync();
                    }
                    personSync.PersonId = personId;
                    personSync.HasFicheChanged = true;
                    personSync.HasProfileChanged = true;
                    personSync.ExistsInServer = false;

                    if (save)
                    {
                        personSync.Insert();
                    }
                    else
                    {
                        personSync.Update();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a server account for each sync row not yet in the server. Invalid mails and
        /// disabled users get IsSyncOn turned off and are skipped; the rest get an account whose
        /// Sig is stored with profile and fiche marked as changed.
        /// </summary>
        private void CreateUsersInServer()
        {
            Log("Verificando a necessidade de criar contas de alunos na timeline...");

            var personsToCreateSync = TimelinePersonSync.SelectNonExistentInServer();
            var personsToCreateSyncCount = personsToCreateSync.LongCount();
            long counter = 0;
            foreach (var sync in personsToCreateSync)
            {
                counter++;
                var person = sync.GetPerson();
                var userMail = person.Mail;
                if (!PersonUtil.VerifyEmail(userMail))
                {
                    Person.SetIsSyncOn(sync.PersonId, false);
                    continue;
                }
                var pupil = person.GetPupil();
                if (IsUserDisabled(pupil, person))
                {
                    Person.SetIsSyncOn(sync.PersonId, false);
                    continue;
                }
                else
                {
                    Log("{2}/{3} Criando um perfil na Timeline para '{0}' com o email '{1}'.", person.Name, person.Mail, counter, personsToCreateSyncCount);
                    var userCreationResult = _intelliBodyClient.CreateUser(person.Mail);
                    // A Sig that is empty or converts to 0 throws, which stops this loop and every
                    // later step of ExecuteTimelineSync for the cycle. Example: a returned Sig of
                    // "0" throws here.
                    if (userCreationResult.Sig.IsEmpty() || userCreationResult.Sig.To<long>() == 0)
                    {
                        var message = $"Valor do SIG ('{userCreationResult.Sig}') inválido para a criação de usuário na Timeline";
                        throw new InvalidOperationException(
                            message);
                    }
                    // These five updates run only after the Sig check passes, so a row is never
                    // marked as existing in the server without a stored Sig.
                    TimelinePersonSync.ClearNewSyncFlags(sync.Id);
                    TimelinePersonSync.SetSig(sync.Id, userCreationResult.Sig);
                    TimelinePersonSync.SetProfileChanged(sync.Id, true);
                    TimelinePersonSync.SetFicheChanged(sync.Id, true);
                    TimelinePersonSync.SetExistInServer(sync.Id, true);
                }
            }
        }

        private bool IsUserDisabled(Pupil pupil, Person person)
        {
            // Decision order: all-person sync on means enabled, a teacher is enabled, a pupil
            // whose status is not Off is enabled, and everything else is disabled. Example: a
            // non-teacher with no pupil row is disabled; an Off pupil is enabled only when
            // all-person sync is on.
            if (SingletonPattern<AppRegistry>.Instance.ActivateAllPersonSync)
            {
                return false;
            }
            // This check runs a database query on each call.
            if (IsPersonTeacher(person.Id))
            {
                return false;
            }
            if (pupil != null && pupil.Status != Constants.PupilStatus.Off)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends gym data only when the academy sync row says it changed; the image goes as PNG
        /// bytes when one exists.
        /// </summary>
        private void SendGymChanges()
        {
            Log("Verificando se existem alterações da academia para serem enviadas...");

            var academySync = TimelineAcademySync.SelectOnly();
            if (academySync.HasAcademyChanged)
            {
                var gym = academySync.GetAcademyInfo();
                var gymImage = TimelineAcademySync.GetGymImage();
                var gymImageDataRef = CreateImageDataRef(gymImage);
                var optCanChangeExerciseWeight = SingletonPattern<AppRegistry>.Instance.CanUserChangeWeightOnMobile;
                var useWeightMeasurementBehavior = SingletonPattern<AppRegistry>.Instance.UseMeasurementBehavior;

                // The local gym id is sent as an invariant-culture string so the server's local
                // reference matches the local key.
                var gymModel = new GymModel
                {
                    Info = new LocalInfo { Id = gym.Id.ToString(CultureInfo.InvariantCulture) },
                    Address = gym.Address,
                    Name = gym.Name,
                    Url = gym.Site,
                    ImageRef = gymImageDataRef,
                    OptCanChangeExerciseWeight = optCanChangeExerciseWeight,
                    UseWeightMeasurementBehavior = useWeightMeasurementBehavior
                };

                Log("Enviando informações da Academia...");
                try
                {
                    _intelliBodyClient.AddGym(gymModel);
                }
                catch (Exception e)
                {
                    // A failed send is only traced; execution continues to the flag reset below.
                    System.Diagnostics.Trace.WriteLine($"Erro ao tentar enviar informações da academia: '{e.Message}'");
                }

                // The flag is cleared whether or not AddGym succeeded, so a failed send is not
                // retried until the academy is flagged as changed again.
                TimelineAcademySync.SetAcademyChanged(academySync.Id, false);
            }

        }

        /// <summary>
        /// Sends name and local id of every person with profile changes. Success clears the profile
        /// flag and records the date; a target or add-event error marks the user as not in the
        /// server so CreateUsersInServer creates it again next cycle; other errors are traced and
        /// the flag stays set for a retry.
        /// </summary>
        private void SendPersonChanges()
        {
            Log("Verificando a necessidade de enviar alterações de dados dos alunos...");
            var syncs = TimelinePersonSync.SelectWithPersonChanges();
            foreach (var sync in syncs)
            {
                var person = sync.GetPerson();
                // pupil may be null here and is only passed on to IsUserDisabled.
                var pupil = person.GetPupil();
                var done = false;
                // The finally clears the profile flag only when the person is skipped by continue,
                // so invalid or disabled people are not checked again on every cycle.
                try
                {
                    if (!PersonUtil.VerifyEmail(person.Mail))
                    {
                        continue;
                    }
                    if (IsUserDisabled(pupil, person))
                    {
                        continue;
                    }
                    done = true;
                }
                finally
                {
                    if (!done)
                    {
                        TimelinePersonSync.SetProfileChanged(sync.Id, false);
                    }
                }

                // Built only for people who passed both checks; the local person id goes as an
                // invariant-culture string.
                var userProfile = new UserProfileModel { Info = new LocalInfo { Id = person.Id.ToString(CultureInfo.InvariantCulture) }, Name = person.Name };
                try
                {
                    Log("Enviando informações do perfil de '{0}' com o email '{1}'...", person.Name, person.Mail);
                    _intelliBodyClient.AddUserProfileToEmail(person.Mail, userProfile);

                    TimelinePersonSync.ClearNewSyncFlags(sync.Id);
                    TimelinePersonSync.SetProfileChanged(sync.Id, false);
                    TimelinePersonSync.MarkProfileChangedDate(sync.Id);
                }
                catch (InvalidEventTargetException)
                {
                    // The server does not accept this user as a target, so it is queued for
                    // re-creation; the profile flag stays set and is sent after re-creation.
                    TimelinePersonSync.SetExistInServer(sync.Id, false);
                }
                catch (Caldazo.Timeline.Api.Services.AddEventErrorException ex)
                {
                    System.Diagnostics.Trace.WriteLine($"Erro ao tentar enviar informações de perfil de '{person.Mail}': '{ex.Message}'");
                    System.Diagnostics.Trace.WriteLine($"Definindo o usuário do email '{person.Mail}' para ser criado novamente no servidor...");
                    TimelinePersonSync.SetExistInServer(sync.Id, false);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine($"Erro ao tentar enviar informações de perfil de '{person.Mail}': '{ex.Message}'");
                }
            }
        }

        /// <summary>
        /// Resends the latest fiche of every sync row, ignoring the fiche-changed flag. Unlike
        /// SendFicheChanges it does not check whether the user is disabled, and only
        /// InvalidEventTargetException is caught, so any other send error ends the whole loop.
        /// </summary>
        private void SendFicheChangesForced()
        {
            Log("Envia de maneira obrigatória todos os treinos para a timeline...");

            var syncs = TimelinePersonSync.SelectAll();

            // The inner join on PUPIL drops persons without a pupil row, and the left join on
            // FICHE yields one row per fiche, or a single row with a null FICHE_ID when there is
            // none.
            var rows = DataObjectRow.Select("SELECT PERSON.MAIL AS PERSON_MAIL, PERSON.NAME AS PERSON_NAME, PERSON.MAIL AS PERSON_MAIL, PERSON.ID AS PERSON_ID, PUPIL.ID AS PUPIL_ID, SYNC.ID AS SYNC_ID, FICHE.ID AS FICHE_ID FROM PERSON JOIN TIMELINE_PERSON_SYNC SYNC ON SYNC.PERSON_ID = PERSON.ID JOIN PUPIL ON PUPIL.PERSON_ID = PERSON.ID LEFT OUTER JOIN FICHE ON FICHE.PUPIL_ID = PUPIL.ID ");
            int count = syncs.Count();
            int idx = 0;
            foreach (var personSync in syncs)
            {
                idx++;
                // Syncs with no matching row, such as persons without a pupil, are skipped without
                // touching their fiche flag.
                var row = rows.FirstOrDefault(r => r["SYNC_ID"].To<long>() == personSync.Id);
                if (row == null)
                {
                    continue;
                }

                var email = row["PERSON_MAIL"].ToString();
                var name = row["PERSON_NAME"].ToString();
                var personId = row["PERSON_ID"].To<long>();
                var pupilId = row["PUPIL_ID"].To<long>();
                var syncId = row["SYNC_ID"].To<long>();
                // Read as nullable because the left join gives null when the pupil has no fiche;
                // then lastFiche stays null and a null model is sent.
                var ficheId = row["FICHE_ID"].To<long?>();

                Fiche lastFiche = null;
                var done = false;
                try
                {
                    if (!PersonUtil.VerifyEmail(email))
                    {
                        continue;
                    }

                    if (ficheId != null)
                    {
                        // The latest fiche is the one with the newest CreateDate, ties going to
                        // the higher Status.
                        lastFiche = Fiche.SelectByPupil(pupilId).OrderByDescending(x => x.CreateDate).ThenByDescending(x => x.Status).FirstOrDefault();
                    }
                    done = true;
                }
                finally
                {
                    if (!done)
                    {
                        TimelinePersonSync.SetFicheChanged(personSync.Id, false);
                    }
                }

                var fiches = new List<FicheTrainModel>();
                FicheModel ficheModel = null;

                if (lastFiche != null)
                {
                    var exercises = VwExercise.SelectByFiche(lastFiche.Id);

                    // Exercises are grouped by training name and sent in name order; the training
                    // id comes from the first exercise in the group, so two trainings with the
                    // same name would merge under one id.
                    foreach (var exerciseByTraining in exercises.ToLookup(x => x.TrainingName).OrderBy(x => x.Key))
                    {
                        var ficheTrain = new FicheTrainModel();
                        ficheTrain.Name = exerciseByTraining.Key;
                        ficheTrain.Nickname = exerciseByTraining.Key;
                        var trainingId = exerciseByTraining.First().TrainingId;
                        ficheTrain.Info = new LocalInfo() { Id = trainingId.ToString(CultureInfo.InvariantCulture) };
                        // Null order values become 0 and a missing rest interval is sent as null
                        // ticks; State is not sent in this forced version.
                        var exercisesFiches = exerciseByTraining.Select(row => new FicheExerciseModel
                        {
                            Execution = row.ExerciseRepeat,
                            Exercise = row.ExerciseName,
                            Name = row.GroupName,
                            Weight = row.ExerciseLoad,
                            EquipmentName = row.EquipmentName,
                            Observation = row.Observations,
                            MeasurementDate = row.MeasurementDate,
                            FixRequest = row.FixRequest,
                            WeightPerception = row.ExerciseLoadPerception,
                            Order = row.ExerciseOrder ?? 0,
                            SubOrder = row.ExerciseSubOrder ?? 0,
                            RestIntervalTicks = row.RestInterval?.Ticks,
                            Info = new LocalInfo() { Id = row.Id }
                        }).ToArray();
                        ficheTrain.Exercises = exercisesFiches;
                        fiches.Add(ficheTrain);
                    }

                    ficheModel = new FicheModel();
                    ficheModel.Trains = fiches.ToArray();
                    ficheModel.SessionCount = lastFiche.SessionCount;
                    ficheModel.SessionMax = lastFiche.SessionMax;
                    ficheModel.ExpirationDate = lastFiche.ExpirationDate;
                    var ficheId2 = lastFiche.Id;
                    ficheModel.Info = new LocalInfo { Id = ficheId2.ToString(CultureInfo.InvariantCulture) };
                }

                try
                {
                    // Guarded against division by zero; example idx 3 of count 8 gives (int)37.5,
                    // that is 37 percent.
                    var percent = count == 0 ? 0 : (int)((double)idx / (double)count * 100.0);
                    Log("({2}/{3} {4}%) Enviando ficha de treino do perfil de '{0}' com o email '{1}'...", name, email, idx, count, percent);
                    // ficheModel is null when the pupil has no fiche.
                    _intelliBodyClient.AddFicheToEmail(email, ficheModel);
                    TimelinePersonSync.SetFicheChanged(personSync.Id, false);
                }
                catch (InvalidEventTargetException)
                {
                    // The user is queued for re-creation and its fiche flag stays set.
                    TimelinePersonSync.SetExistInServer(personSync.Id, false);
                }
            }
        }



        /// <summary>
        /// Sends the latest fiche of each person flagged with fiche changes. Invalid mail, disabled
        /// users and persons without a pupil have the flag cleared by the finally block and are
        /// skipped. Send errors are handled like SendPersonChanges: target and add-event errors
        /// queue re-creation, other errors are traced and retried next cycle.
        /// </summary>
        private void SendFicheChanges()
        {
            Log("Verificando a necessidade de enviar alterações de treinos para a timeline...");

            var syncs = TimelinePersonSync.SelectWithFicheChanges();
            foreach (var sync in syncs)
            {

                var pupil = Pupil.SelectByPerson(sync.PersonId);
                var person = sync.GetPerson();

                Fiche lastFiche = null;
                var done = false;
                try
                {
                    if (!PersonUtil.VerifyEmail(person.Mail))
                    {
                        continue;
                    }
                    if (IsUserDisabled(pupil, person))
                    {
                        continue;
                    }
                    // Still needed after IsUserDisabled, which returns false for a missing pupil
                    // when all-person sync is on or the person is a teacher.
                    if (pupil == null)
                    {
                        continue;
                    }
                    // Same selection as the forced send: newest CreateDate first, then higher
                    // Status.
                    lastFiche = Fiche.SelectByPupil(pupil.Id).OrderByDescending(x => x.CreateDate).ThenByDescending(x => x.Status).FirstOrDefault();
                    done = true;
                }
                finally
                {
                    if (!done)
                    {
                        TimelinePersonSync.SetFicheChanged(sync.Id, false);
                    }
                }

                var fiches = new List<FicheTrainModel>();
                FicheModel ficheModel = null;

                if (lastFiche != null)
                {
                    var exercises = VwExercise.SelectByFiche(lastFiche.Id);

                    foreach (var exerciseByTraining in exercises.ToLookup(x => x.TrainingName).OrderBy(x => x.Key))
                    {
                        var ficheTrain = new FicheTrainModel();
                        ficheTrain.Name = exerciseByTraining.Key;
                        ficheTrain.Nickname = exerciseByTraining.Key;
                        var trainingId = exerciseByTraining.First().TrainingId;
                        ficheTrain.Info = new LocalInfo() { Id = trainingId.ToString(CultureInfo.InvariantCulture) };
                        // Unlike the forced send, each exercise also carries its State as an int.
                        var exercisesFiches = exerciseByTraining.Select(row => new FicheExerciseModel
                        {
                            Execution = row.ExerciseRepeat,
                            Exercise = row.ExerciseName,
                            Name = row.GroupName,
                            Weight = row.ExerciseLoad,
                            EquipmentName = row.EquipmentName,
                            Observation = row.Observations,
                            MeasurementDate = row.MeasurementDate,
                            FixRequest = row.FixRequest,
                            WeightPerception = row.ExerciseLoadPerception,
                            State = (int)row.State,
                            Order = row.ExerciseOrder ?? 0,
                            SubOrder = row.ExerciseSubOrder ?? 0,
                            RestIntervalTicks = row.RestInterval?.Ticks,
                            Info = new LocalInfo() { Id = row.Id }
                        }).ToArray();
                        ficheTrain.Exercises = exercisesFiches;
                        fiches.Add(ficheTrain);
                    }

                    ficheModel = new FicheModel();
                    ficheModel.Trains = fiches.ToArray();
                    ficheModel.SessionCount = lastFiche.SessionCount;
                    ficheModel.SessionMax = lastFiche.SessionMax;
                    ficheModel.ExpirationDate = lastFiche.ExpirationDate;
                    var ficheId = lastFiche.Id;
                    ficheModel.Info = new LocalInfo { Id = ficheId.ToString(CultureInfo.InvariantCulture) };
                }

                try
                {
                    Log("Enviando ficha de treino do perfil de '{0}' com o email '{1}'...", person.Name, person.Mail);
                    // A pupil without any fiche sends a null model here.
                    _intelliBodyClient.AddFicheToEmail(person.Mail, ficheModel);
                    TimelinePersonSync.SetFicheChanged(sync.Id, false);
                    // Both the flag clear and the date mark happen only after AddFicheToEmail
                    // returns without throwing.
                    TimelinePersonSync.MarkFicheChangedDate(sync.Id);
                }
                catch (InvalidEventTargetException)
                {
                    TimelinePersonSync.SetExistInServer(sync.Id, false);
                }
                catch (Caldazo.Timeline.Api.Services.AddEventErrorException e)
                {
                    System.Diagnostics.Trace.WriteLine($"Erro ao tentar enviar ficha do perfil de '{person.Mail}': '{e.Message}'");
                    System.Diagnostics.Trace.WriteLine($"Definindo o usuário do email '{person.Mail}' para ser criado novamente no servidor...");
                    // Any other send failure falls to the general handler below and leaves the
                    // fiche flag set for the next cycle.
                    TimelinePersonSync.SetExistInServer(sync.Id, false);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine($"Erro ao tentar enviar ficha do perfil de '{person.Mail}': '{e.Message}'");
                }
            }
        }

        /// <summary>
        /// Turns each training-start event into a frequency record: the event's Info.Id is read as
        /// a local training id, mapped to its pupil through training and fiche, and registered for
        /// the main activity at the event moment.
        /// </summary>
        private void RetrieveStartTrainingEvents()
        {
            Log("Recuperando eventos de inicio de treino...");
            this._intelliBodyClient.WrapEventsAndSync<TrainInfoModel>(
                    IntelliBodyClient.EventTypes.TrainingStartEvent,
                    (events) =>
                        {
                            foreach (var wrapper in events)
                            {
                                var model = wrapper.Model;
                                // Convert.ToInt64 throws on a non-numeric id, and the exception
                                // leaves the callback and the method.
                                var trainingId = Convert.ToInt64(model.Info.Id);
                                var pupilId = Get_PupilId_From_TrainingId(trainingId);
                                if (pupilId != null)
                                {
                                    PupilUtil.RegisterFrequency(pupilId.Value, SingletonPattern<AppRegistry>.Instance.BodyBuilderMainActivityId, wrapper.Moment);
                                }
                            }
                            return true;
                        }, null, true);
        }

        /// <summary>
        /// Applies exercise changes reported by students to local REL_EXERCISE_TRAINING rows and
        /// answers the originating device. With retrieveAll the events start at DateTime.MinValue
        /// and the callback returns false; otherwise no start is passed and it returns true.
        /// </summary>
        private void RetrieveExerciseDataEvents(bool retrieveAll = false)
        {
            DateTime? startFrom = null;
            if (retrieveAll)
            {
                startFrom = DateTime.MinValue;
            }
            Log("Recuperando eventos de alteração de exercicio...");
            this._intelliBodyClient.WrapEventsAndSync<ExerciseDataModel>(
                    IntelliBodyClient.EventTypes.ExerciseChangedEvent,
                    (events) =>
                        {
                            foreach (var wrapper in events)
                            {
                                var model = wrapper.Model;
                                var validData = false;
                                try
                                {
                                    /// Verifica com os dados foram modificados...
                                    if (model.LocalId != null)
                                    {
                                        // LocalId is the local REL_EXERCISE_TRAINING id; events
                                        // whose exercise has no pupil or no longer exists are
                                        // skipped and answered as invalid by the finally block.
                                        var relId = model.LocalId.To<long>();
                                        var pupil = Pupil.GetByRelExerciseTraining(relId);
                                        if (pupil == null)
                                        {
                                            continue;
                                        }

                                        if (!RelExerciseTraining.Exists(relId))
                                        {
                                            continue;
                                        }

                                        // A null weight becomes an empty string before Limit(20)
                                        // is applied.
                                        var load = (model.Weight ?? "").Limit(20);
                                        var perc = model.WeightPerception;
                                        var rep = model.Execution;
                                        var rel = new RelExerciseTraining(relId);
                                        var repeatChanged = rel.ExerciseRepeat != rep;
                                        var loadChanged = rel.ExerciseLoad != load;
                                        var hasPerception = perc.HasValue;
                                        var person = new Person(pupil.PersonId);
                                        System.Diagnostics.Trace.WriteLine($"Identificada a alteraçao de exercicios de {person.Name} ({model}) na data ({wrapper.Moment})");
                                        // A reported perception is saved on the row together with
                                        // FixRequest and added to the perception history with the
                                        // event moment.
                                        if (hasPerception)
                                        {
                                            rel.ExerciseLoadPerception = perc;
                                            rel.FixRequest = model.FixRequest;
                                            System.Diagnostics.Trace.WriteLine($"Salvando histórico de percepção de carga para {person.Name} na data {wrapper.Moment}");
                                            ExerciseLoadPercHistory.SaveExerciseLoadPerceptionHistory(rel.ID, rel.MeasurementDate, wrapper.Moment, (short)perc.Value);
                                        }

                                        // A forced change overwrites load, repetitions and
                                        // observations and clears perception and FixRequest; when
                                        // both apply, the perception is already in history while
                                        // the row ends with none.
                                        if (model.ForceChange)
                                        {
                                            rel.ExerciseLoad = load;
                                            rel.ExerciseRepeat = rep;
                                            rel.ExerciseLoadPerception = null;
                                            rel.FixRequest = false;
                                            rel.Observations = model.Observations;
                                            ExerciseLoadHistory.SaveExerciseLoadChangeHistory(rel.ID, rel.MeasurementDate, wrapper.Moment, load, rep);
                                        }

                                        // Every handled event marks the row as changed by the
                                        // student, forced or not.
                                        rel.State = (short)RelExerciseTraining.States.ChangedByStudent;


                                        rel.Update();

                                        if (model.ForceChange)
                                        {
                                            // A new measurement date is scheduled only for forced
                                            // changes, and only after the row is saved.
                                            RelExerciseTrainingUtil.ScheduleMeasurementDate(rel);
                                        }

                                        var psoName = person.Mail;
                                        Log("Foi identificada a alteração do exercicio do aluno {0}\r\n", psoName, model);

                                        var personSync = TimelinePersonSync.SelectByPersonId(pupil.PersonId);
                                        if (personSync == null)
                                        {
                                            // Thrown inside the try, so the finally still answers
                                            // the device with validData false before the exception
                                            // leaves the callback.
                                            throw new InvalidOperationException("personSync não pode ser nulo.");
                                        }

                                        // Flags the person's fiche so SendFicheChanges pushes the
                                        // updated plan back on the next pass.
                                        TimelinePersonSync.NotifyFicheChanged(personSync.Id);

                                        validData = true;
                                    }
                                }
                                finally
                                {
                                    // An answer is sent only when the event carries both a local
                                    // sync exercise id and an origin Sig; validData is true only
                                    // when every step above completed.
                                    if (model.LocalSyncExerciseId != default(int) && model.OriginSig != default(long))
                                    {
                                        _intelliBodyClient.AddExerciseChangedResponse(model.OriginSig, model.LocalSyncExerciseId, validData);
                                    }
                                }
                            }
                            if (retrieveAll)
                            {
                                return false;
                            }
                            return true;
                        }, startFrom);
        }

        /// <summary>
        /// Returns the models of the exercise-change events from minDate on without changing local
        /// data. Each callback call replaces retEvents, and if the callback is never called the
        /// empty array is returned.
        /// </summary>
        private IEnumerable<ExerciseDataModel> GetEvents(DateTime? minDate = null, DateTime? maxDate = null)
        {
            IEnumerable<ExerciseDataModel> retEvents = new ExerciseDataModel[0];
            Log("Recuperando eventos de alteração de exercicio...");
            this._intelliBodyClient.WrapEventsAndSync<ExerciseDataModel>(
                    IntelliBodyClient.EventTypes.ExerciseChangedEvent,
                    (events) =>
                    {
                        retEvents = events.Select(wrapper => wrapper.Model).ToArray();
                        return false;
                    }, minDate);
            return retEvents;

        }
        /// <summary>
        /// Bulk variant for re-importing events: it filters by maxDate, removes duplicates, loads
        /// person rows for all referenced exercises in chunks, then applies load and perception
        /// changes like RetrieveExerciseDataEvents. It does not set State, notify fiche changes or
        /// answer the device, and it schedules measurement with 15.
        /// </summary>
        private void RetrieveExerciseDataEventsOptimized(DateTime minDate, DateTime maxDate, bool retrieveAll = false)
        {
            DateTime? startFrom = null;
            if (retrieveAll)
            {
                startFrom = minDate;
            }
            Log("Recuperando eventos de alteração de exercicio...");
            this._intelliBodyClient.WrapEventsAndSync<ExerciseDataModel>(
                    IntelliBodyClient.EventTypes.ExerciseChangedEvent,
                    (events) =>
                    {
                        // Events after maxDate are dropped and events with the same GenKey are
                        // reduced to the first of each group.
                        var eventss = events.Where(x => x.Moment <= maxDate).GroupBy(x => GenKey(x)).Select(x =>
                        {
                            if (x.Count() > 1)
                            {
                                ToString();
                            }
                            return x.First();
                        }).ToList();
                        // Distinct ids keep each IN list free of repeats; events without LocalId
                        // never add an id.
                        var rels_ids = eventss.Where(wrapper => wrapper.Model.LocalId != null).Select(wrapper => wrapper.Model.LocalId.To<long>()).Distinct().ToArray();
                        var rels_rows = new List<DataObjectRow>();
                        // Ids go into the IN list in chunks of 1500. Example: 3200 ids give chunks
                        // at 0, 1500 and 3000, that is three queries of 1500, 1500 and 200 ids.
                        for (int i = 0; i < rels_ids.Length; i += 1500)
                        {
                            var skips = rels_ids.Skip(i).Take(1500);
                            var sep = string.Join(", ", skips);
                            string query =
                                @" SELECT PERSON.*, REL.ID AS REL_ID " +
                                @" FROM REL_EXERCISE_TRAINING REL " +
                                @" JOIN TRAINING ON TRAINING.ID = REL.TRAINING_ID " +
                                @" JOIN FICHE ON FICHE.ID = TRAINING.FICHE_ID " +
                                @" JOIN PUPIL ON PUPIL.ID = FICHE.PUPIL_ID " +
                                @" JOIN PERSON ON PERSON.ID = PUPIL.PERSON_ID " +
                                @"WHERE REL.ID IN (" + sep + ")";
                            System.Diagnostics.Trace.WriteLine($"Resgatando registos ({i}/{rels_ids.Length})");
                            var padlist = DataObjectRow.Select(query);
                            rels_rows.AddRange(padlist);
                        }
                        // The loop repeats while events remain and a pass removes at least one. An
                        // exception whose message does not mention the missing foreign key keeps the
                        // event in the list, so that event is tried again on the next pass.
                        while (eventss.Count > 0)
                        {
                            // Records the size before the pass so the check at the end can tell
                            // whether the pass removed anything.
                            int countBefore = eventss.Count;
                            int idx = 0;
                            // Iterates over a copy because events are removed from eventss inside
                            // the loop.
                            foreach (var wrapper in eventss.ToArray())
                            {
                                try
                                {
                                    idx++;
                                    var model = wrapper.Model;
                                    if (model.LocalId != null)
                                    {
                                        var relId = model.LocalId.To<long>();
                                        // An event whose exercise row was not returned by the
                                        // queries, such as a deleted exercise or one without a
                                        // pupil and person chain, is dropped without changes.
                                        var row = rels_rows.FirstOrDefault(r => r["REL_ID"].To<long>() == relId);
                                        if (row == null)
                                        {
                                            eventss.Remove(wrapper);
                                            continue;
                                        }
                                        if (row["NAME"].ToString().ToLower().Contains("ana"))
                                        {
                                            ToString();
                                        }
                                        /// Verifica com os dados foram modificados...
                                        var load = (model.Weight ?? "").Limit(20);
                                        var perc = model.WeightPerception;
                                        var rep = model.Execution;
                                        var rel = new RelExerciseTraining(relId);
                                        var repeatChanged = rel.ExerciseRepeat != rep;
                                        var loadChanged = rel.ExerciseLoad != load;
                                        var hasPerception = perc.HasValue;

                                        System.Diagnostics.Trace.WriteLine($"({idx}/{eventss.Count})Identificada a alteraçao de exercicios de {row["NAME"]} ({model}) na data ({wrapper.Moment})");
                                        if (hasPerception)
                                        {
                                            rel.ExerciseLoadPerception = perc;
                                            rel.FixRequest = model.FixRequest;
                                            System.Diagnostics.Trace.WriteLine($"Salvando histórico de percepção de carga para {row["NAME"]} na data {wrapper.Moment}");
                                            ExerciseLoadPercHistory.SaveExerciseLoadPerceptionHistory(rel.ID, rel.MeasurementDate, wrapper.Moment, (short)perc.Value);
                                        }

                                        if (model.ForceChange)
                                        {
                                            rel.ExerciseLoad = load;
                                            rel.ExerciseRepeat = rep;
                                            rel.ExerciseLoadPerception = null;
                                            rel.FixRequest = false;
                                            rel.Observations = model.Observations;
                                            ExerciseLoadHistory.SaveExerciseLoadChangeHistory(rel.ID, rel.MeasurementDate, wrapper.Moment, load, rep);
                                        }


                                        // The row is saved before the measurement date is
                                        // scheduled below.
                                        rel.Update();

                                        if (model.ForceChange)
                                        {
                                            RelExerciseTrainingUtil.ScheduleMeasurementDate(rel, 15);
                                        }

                                        Log("Foi identificada a alteração do exercicio do aluno {0}\r\n", row["MAIL"], model);

                                        // Removed only after a successful update, so an event that
                                        // throws earlier stays in the list.
                                        eventss.Remove(wrapper);
                                    }
                                    else
                                    {
                                        eventss.Remove(wrapper);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Foreign key failures are final and the event is dropped; any
                                    // other error keeps it for another pass.
                                    if (ex.Message.Contains("Foreign key reference target does not exist"))
                                    {
                                        eventss.Remove(wrapper);
                                    }
                                    System.Diagnostics.Trace.WriteLine($"ERRO>{ex.Message}\r\n\r\n{ex}");
                                }
                            }
                            // A pass that removed nothing means every remaining event keeps
                            // failing, so the loop stops instead of repeating forever.
                            if (eventss.Count == countBefore)
                            {
                                break;
                            }
                        }
                        return false;
                    }, startFrom);
        }

        private string GenKey(EventWrapper<ExerciseDataModel> wrapper)
        {
            // Builds a dedup key by appending the moment and the model fields with no separator;
            // null fields append nothing, and the moment is formatted with the current culture.
            var sb = new System.Text.StringBuilder();
            sb.Append(wrapper.Moment);
            sb.Append(wrapper.Model.FixRequest);
            sb.Append(wrapper.Model.ForceChange);
            sb.Append(wrapper.Model.Execution);
            sb.Append(wrapper.Model.LocalId);
            sb.Append(wrapper.Model.Observations);
            sb.Append(wrapper.Model.Weight);
            sb.Append(wrapper.Model.WeightPerception);
            var str = sb.ToString();
            return str;
        }

        private void RetrieveAllExerciseDataEvents()
        {
            // Traces every stored exercise-change event from DateTime.MinValue with pupil,
            // training and exercise names, changing no data, and returns false from the callback.
            Log("Recuperando eventos de alteração de exercicio...");
            this._intelliBodyClient.WrapEventsAndSync<ExerciseDataModel>(
                    IntelliBodyClient.EventTypes.ExerciseChangedEvent,
                    (events) =>
                        {
                            foreach (var wrapper in events)
                            {
                                var model = wrapper.Model;

                                if (model.LocalId != null)
                                {
                                    var relId = model.LocalId.To<long>();
                                    var pupil = Pupil.GetByRelExerciseTraining(relId);
                                    if (pupil == null)
                                    {
                                        System.Diagnostics.Trace.WriteLine($"Aluno não foi encontrado para o exercicio...");
                                        continue;
                                    }

                                    var rel = new RelExerciseTraining(relId);
                                    var train = new Training(rel.TrainingId);
                                    var exer = new Exercise(rel.ExerciseId);
                                    var train_exer_name = $"{train.Name}/{exer.Name}";
                                    var person = new Person(pupil.PersonId);
                                    // The moment is shown in local time, formatted as day, month,
                                    // year and time.
                                    System.Diagnostics.Trace.WriteLine($"Alteração de exercicio de {person.Name} ({person.Mail}) em {wrapper.Moment.ToLocalTime():dd/MM/yyyy HH:mm:ss} -> ({train_exer_name}) > {wrapper.Model}");
                                }
                            }

                            return false;
                        }, DateTime.MinValue);
        }

        private void ResetMeasurementDates()
        {
            // The new date is today at midnight plus 15 days, in local time.
            var days = TimeSpan.FromDays(15);
            var date = System.DateTime.Now.Date + days;
            System.Diagnostics.Trace.WriteLine($"Resetando datas de aferições para {date:dd/MM/yyyy}...");

            // The UPDATE has no WHERE clause, so every exercise row gets the same measurement
            // date.
            DataObjectRow.ExecuteNonQuery("UPDATE REL_EXERCISE_TRAINING SET MEASUREMENT_DATE = ?", date);
            // Every person sync is flagged so the next SendFicheChanges resends all fiches with
            // the new dates.
            DataObjectRow.ExecuteNonQuery("UPDATE TIMELINE_PERSON_SYNC SET HAS_FICHE_CHANGED = 1");
        }

        /// <summary>
        /// Obtém o ID do aluno à partir do ID de treino.
        /// </summary>
        /// <param name="trainingId">ID do treino</param>
        /// <returns>ID do aluno caso exista, ou nulo caso contrário</returns>
        private long? Get_PupilId_From_TrainingId(long trainingId)
        {
            // Loads the training and then its fiche; the value named personId is the fiche's
            // PupilId, which RetrieveStartTrainingEvents passes on as a pupil id.
            var training = new Training(trainingId);
            var fiche = new Fiche(training.FicheId);
            var personId = fiche.PupilId;
            return personId;
        }

        /// <summary>
        /// Registra parcialmente alunos que ainda não estão registrados na timeline.
        /// </summary>
        private void RegisterPersonsPartially()
        {
            // Logged on every call, though the work below runs at most once per 30-minute interval
            // of its own checker.
            Log("Verificando a necessidade de registrar parcialmente alunos na timeline...");
            if (_notSyncedPersonTimeoutChecker.CheckAndReset())
            {
                // Passes the batch size of 100, so each round turns on IsSyncOn for the persons
                // this query returns, one Update per person.
                var syncActivePersons = Person.SelectNotSyncedPersons(_NOT_SYNCED_PERSONS_COUNT);
                int totalPersons = syncActivePersons.Count();
                int counter = 0;
                foreach (var person in syncActivePersons)
                {
                    counter++;
                    Log("{0}/{1} Registrando parcialmente o usuário {2}.", counter, totalPersons, person.Name);
                    person.IsSyncOn = true;
                    person.Update();
                }
            }
        }

        #region _TIMELINE_AUXILIARIES_

        /// <summary>
        /// Builds the gym image reference: with no image the reference is "empty:" with null data;
        /// otherwise the image is encoded as PNG bytes under the reference "local:Data".
        /// </summary>
        private static DataRef CreateImageDataRef(Image gymImage)
        {
            byte[] imageByteArray = null;
            var imageRef = "empty:";
            if (gymImage != null)
            {
                imageByteArray = gymImage.ToBytes(System.Drawing.Imaging.ImageFormat.Png);
                imageRef = "local:Data";
            }

            var gymImageDataRef = new DataRef
            {
                Ref = imageRef,
                Data = imageByteArray
            };
            return gymImageDataRef;
        }

        #endregion

        #endregion

        #endregion
    }
}
