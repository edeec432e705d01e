/*
 * Loads a person's mobile sync state from the database into a flag set plus two last-change
 * timestamps, and drives a view from it. The controller subscribes to the view's force-training
 * event when it is built, then waits for LoadModel to supply a model. Each refresh derives the
 * button enable states, a single status message and three texts per timestamp from the model's
 * cached values. Forcing a training sync writes to the database through the model, then refreshes
 * the view from the status the model already holds.
 */
namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;

    using ControlsLib.Extensions;

    using Caldazo.Academy.Lib;
    using Caldazo.Academy.Lib.Entities;
    using Caldazo.Academy.Lib.RegistryData;
    using Caldazo.Academy.Lib.Util;

    /// <summary>
    /// Holds the sync state read for one person id; the getters return defaults until Load runs.
    /// </summary>
    public class PupilMobileInfoModel
    {
        /// <summary>
        /// Bit flags, so Load can combine several conditions in one value, for example TrainingSync
        /// | ProfileSync = 3.
        /// </summary>
        [Flags]
        public enum SyncStatus
        {
            None = 0,
            ProfileSync = 1 << 0,
            TrainingSync = 1 << 1,
            NotCreated = 1 << 2,
            SyncOff = 1 << 3,
            InvalidEmail = 1 << 4,
        }

        private readonly long _personId;
        private SyncStatus _status;
        private DateTime? _trainingLastSyncMoment;
        private DateTime? _profileLastSyncMoment;

        public PupilMobileInfoModel(long personId)
        {
            _personId = personId;
        }

        public SyncStatus Status
        {
            get { return _status; }
        }

        public DateTime? TrainingLastSyncMoment
        {
            get { return _trainingLastSyncMoment; }
        }

        public DateTime? ProfileLastSyncMoment
        {
            get { return _profileLastSyncMoment; }
        }

        /// <summary>
        /// Reads the person and their sync row in one context and rebuilds the status from None. A
        /// missing person throws; a missing sync row yields only NotCreated and leaves both
        /// timestamps unchanged.
        /// </summary>
        public void Load()
        {
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                var context = intelliContext.Context;
                var person = context.Persons.FirstOrDefault(person1 => person1.Id == _personId);
                var sync = context.TimelinePersonSyncs.FirstOrDefault(sync1 => sync1.PersonId == _personId);
                
                if(person == null)
                    throw new InvalidOperationException("O registro não existe para a pessoa selecionada");

                if (sync == null)
                {
                    _status = SyncStatus.NotCreated;
                    return;
                }

                _status = SyncStatus.None;

                if(sync.ExistsInServer == 0)
                    _status |= SyncStatus.NotCreated;

                // SyncOff is set only when the person's sync is off and the registry setting is
                // false; if the setting is true, a person with sync off gets no flag.
                if (person.IsSyncOn == 0 && !AppRegistry.Instance.ActivatePersonSyncNotOff)
                    _status |= SyncStatus.SyncOff;

                if (sync.HasFicheChanged == 1)
                    _status |= SyncStatus.TrainingSync;
                
                if (sync.HasProfileChanged == 1)
                    _status |= SyncStatus.ProfileSync;

                if (!PersonUtil.VerifyEmail(person.Mail))
                    _status |= SyncStatus.InvalidEmail;
                
                _trainingLastSyncMoment = sync.FicheChangedDate;
                _profileLastSyncMoment = sync.ProfileChangedDate;
            }
        }

        /// <summary>
        /// Sets the training-changed marker and turns the person's sync on, then saves both rows in
        /// one SaveChanges. It does not reload this model's status or dates.
        /// </summary>
        public void ForceTrainingToSync()
        {
            using (var intelliContext = AllThingsManager.Instance.GetIntelliContext())
            {
                var context = intelliContext.Context;
                var person = context.Persons.FirstOrDefault(person1 => person1.Id == _personId);
                var sync = context.TimelinePersonSyncs.FirstOrDefault(sync1 => sync1.PersonId == _personId);

                sync.HasFicheChanged = 1;
                person.IsSyncOn = 1;

                context.Entry(sync).State = EntityState.Modified;
                context.Entry(person).State = EntityState.Modified;
                context.SaveChanges();
            }
        }
    }

    /// <summary>
    /// Binds one view to one model. LoadModel has to be called before the view raises
    /// ForceTrainingSync, because the handler and Refresh read _model.
    /// </summary>
    public class PupilMobileInfoController : IDisposable
    {
        private readonly IPupilMobileInfoView _view;
        private PupilMobileInfoModel _model;

        public PupilMobileInfoController(IPupilMobileInfoView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            _view = view;
            InitializeView();
        }

        public void Dispose()
        {
            
        }

        public void LoadModel(PupilMobileInfoModel model)
        {
            if (model == null)
                throw new ArgumentNullException("model");

            _model = model;
            Refresh();
        }

        /// <summary>
        /// Subscribed once, in the constructor, so the handler stays attached for the controller's
        /// lifetime and a later LoadModel swaps only the model.
        /// </summary>
        private void InitializeView()
        {
            _view.ForceTrainingSync += OnForceTrainingSync;
        }

        private void OnForceTrainingSync(object sender, EventArgs eventArgs)
        {
            _model.ForceTrainingToSync();
            Refresh();
        }

        /// <summary>
        /// Pushes every derived value to the view. Both date groups share the same three out
        /// variables, which works because each group is written to the view before the next call
        /// overwrites them.
        /// </summary>
        private void Refresh()
        {
            _view.ForceTrainingToSyncEnabled = IsTrainingSyncEnabled();
            _view.ForceProfileToSyncEnabled = IsProfileSyncEnabled();
            _view.StateText = BuildStateText();

            string text, fromNowText, weekday;
            BuildDateTexts(_model.TrainingLastSyncMoment, out text, out fromNowText,out weekday);
            _view.TrainingSyncDateText = text;
            _view.TrainingSyncDateFromNowText = fromNowText;
            _view.TrainingSyncDateWeekdayText = weekday;
            
            BuildDateTexts(_model.ProfileLastSyncMoment, out text, out fromNowText, out weekday);
            _view.ProfileSyncDateText = text;
            _view.ProfileSyncDateFromNowText = fromNowText;
            _view.ProfileSyncDateWeekdayText = weekday;
        }

        /// <summary>
        /// The switch compares the whole status value, not single flags. A combined value such as
        /// TrainingSync | SyncOff (10) matches no case, so the button is disabled; only None,
        /// TrainingSync alone or SyncOff alone enable it.
        /// </summary>
        private bool IsProfileSyncEnabled()
        {
            switch (_model.Status)
            {
                case PupilMobileInfoModel.SyncStatus.None:
                case PupilMobileInfoModel.SyncStatus.TrainingSync:
                case PupilMobileInfoModel.SyncStatus.SyncOff:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The same exact-value rule as above, with ProfileSync alone in place of TrainingSync
        /// alone.
        /// </summary>
        private bool IsTrainingSyncEnabled()
        {
            switch (_model.Status)
            {
                case PupilMobileInfoModel.SyncStatus.None:
                case PupilMobileInfoModel.SyncStatus.ProfileSync:
                case PupilMobileInfoModel.SyncStatus.SyncOff:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A missing date gives the placeholder text and empty relative and weekday texts, so the
        /// view always receives non-null strings.
        /// </summary>
        private void BuildDateTexts(DateTime? dateTime, out string dateText, out string dateFromNowText, out string weekdayText)
        {
            if (dateTime == null)
            {
                dateText = "(Sem Data)";
                dateFromNowText = weekdayText = "";
                return;
            }

            dateText = dateTime.Value.ToString("dd/MM/yyyy HH:mm:ss");
            dateFromNowText = dateTime.Value.InterpretFromNowText();
            weekdayText = dateTime.Value.ToWeekDayText();
        }

        /// <summary>
        /// Checks conditions in priority order, and only the first match sets the message:
        /// InvalidEmail, then SyncOff, then NotCreated, then pending changes. For example,
        /// InvalidEmail | TrainingSync shows only the email message.
        /// </summary>
        private string BuildStateText()
        {
            var text = "Situação normal.";

            if (_model.Status.HasFlag(PupilMobileInfoModel.SyncStatus.InvalidEmail))
            {
                text = "Usuário não possui email válido.";
            }
            else if (_model.Status.HasFlag(PupilMobileInfoModel.SyncStatus.SyncOff))
            {
                text = "A sincronização deste usuário está desligada.";
            }
            else if (_model.Status.HasFlag(PupilMobileInfoModel.SyncStatus.NotCreated))
            {
                text = "Criando usuário no servidor...";
            }
            else
            {
                var waitingProfileSync = _model.Status.HasFlag(PupilMobileInfoModel.SyncStatus.ProfileSync);
                var waitingTrainingSync = _model.Status.HasFlag(PupilMobileInfoModel.SyncStatus.TrainingSync);

                // With both flags set, the list holds the profile entry and then the training
                // entry, and the two are joined with " e ". With neither flag set, the default
                // message is kept.
                if (waitingProfileSync || waitingTrainingSync)
                {
                    var list = new List<string>();
                    
                    if (waitingProfileSync)
                        list.Add("Cadastro");

                    if (waitingTrainingSync)
                        list.Add("Últimos Treinos");

                    text = String.Format("Enviando atualizações de {0}...", String.Join(" e ", list));
                }
            }
            
            return text;
        }
    }
}
