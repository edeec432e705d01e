/*
 * Wraps the passport, timeline and composite services as a client for one signed-in user. Login
 * gets a passport hash and a signature, gives the hash to all three services and keeps the
 * signature in UserSig, which later writes use as the origin and in the "gym_" stag. Each model is
 * serialized to a UTF-8 JSON stream and added as a timeline event under the "intellibody.fiche"
 * provider namespace, with one event namespace per kind of event. Reads query events back and
 * deserialize their binary data. WrapEventsAndSync pairs a data namespace with a sync-mark
 * namespace taken from enum tags. It hands the caller only the events after the last stored mark
 * and stores a new mark when the caller accepts them.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Caldazo.Timeline.Api.Extensions;
using Caldazo.Timeline.Api.IntelliBody.Attributes;
using Caldazo.Timeline.Api.IntelliBody.Events;
using Caldazo.Timeline.Api.IntelliBody.Extensions;
using Caldazo.Timeline.Api.Services;
using Caldazo.Timeline.Api.Services.Models;
using EventQueryInfo = Caldazo.Timeline.Api.Services.Models.EventQueryInfo;

namespace Caldazo.Timeline.Api.IntelliBody 
{
	public class IntelliBodyClient : IDisposable
	{
		/// <summary>
		/// The constructor is private, so User and IntellibodyDesktop are the only instances; their
		/// TypeName is passed to the passport service by Login and CreateEntity.
		/// </summary>
		public sealed class EntityType 
		{
			readonly string _typeName;

			EntityType(string typeName) 
			{
				if (null == typeName)
				{
					Debug.Fail("TypeName == null");
					throw new ArgumentNullException("typeName");
				}

				_typeName = typeName;
			}

			public string TypeName 
			{
				get { return _typeName; }
			}

			public static EntityType User = new EntityType("user");
			public static EntityType IntellibodyDesktop = new EntityType("intellibody.desktop");
		}

		/// <summary>
		/// WrapEventsAndSync reads both tags from these members. Only TrainingStartEvent,
		/// EndTraining and ExerciseChangedEvent carry an eventSyncNs tag, so passing Fiche, Gym or
		/// UserProfile there throws InvalidEnumArgumentException.
		/// </summary>
		public enum EventTypes 
		{
			[Tag(_TK_EVENT_NS, _EV_NS_FICHE)]
			Fiche,
			[Tag(_TK_EVENT_NS, _EV_NS_GYM)]
			Gym,
			[Tag(_TK_EVENT_NS, _EV_NS_USER_PROFILE)]
			UserProfile,
			[Tag(_TK_EVENT_NS, _EV_NS_START_TRAINING)]
			[Tag(_TK_EVENT_SYNC_NS, _EV_NS_SYNC_MARK_START_TRAINING)]
			TrainingStartEvent,
			[Tag(_TK_EVENT_SYNC_NS, _EV_NS_SYNC_MARK_END_TRAINING)]
			[Tag(_TK_EVENT_NS, _EV_NS_END_TRAINING)]
			EndTraining,
			[Tag(_TK_EVENT_NS, _EV_NS_EXERCISE_DATA)]
			[Tag(_TK_EVENT_SYNC_NS, _EV_NS_SYNC_MARK_EXERCISE_DATA)]
			ExerciseChangedEvent
		}

		/// <summary>
		/// The member names are sent as text through ToString(), so renaming a member changes the
		/// relation name sent to the timeline service.
		/// </summary>
		public enum RelationTypes 
		{
			Parent,
			Watch
		}

		const string _INTELLIBODY_PROVIDER_NS = "intellibody.fiche";
		const string _TK_EVENT_NS = "eventNs";
		const string _TK_EVENT_SYNC_NS = "eventSyncNs";

		const string _EV_NS_FICHE = "fiche";
		const string _EV_NS_GYM = "gym";
		const string _EV_NS_USER_PROFILE = "userprofile";
		const string _EV_NS_START_TRAINING = "start_training";
		const string _EV_NS_END_TRAINING = "end_training";
		const string _EV_NS_CHANGE_TRAINING = "change_training";
		const string _EV_NS_EXERCISE_DATA = "exercise_data";
		const string _EV_NS_EXERCISE_DATA_CHANGED = "exercise_data_changed";
		const string _EV_NS_SYNC_MARK_START_TRAINING = "sync_mark.start_training";
		const string _EV_NS_SYNC_MARK_END_TRAINING = "sync_mark.end_training";
		const string _EV_NS_SYNC_MARK_EXERCISE_DATA = "sync_mark.exercise_data";

		readonly CompositeService _compositeService = new CompositeService();

		/// <summary>
		/// Passed as the empty stag array by AddChangeExerciseDataEvent.
		/// </summary>
		readonly string[] _NO_STAGS = new string[0];

		readonly PassportService _passportService = new PassportService();

		readonly TimelineService _timelineService = new TimelineService();

		/// <summary>
		/// Set only by a successful Login and null before it; relation calls, stag strings and
		/// training events all read it.
		/// </summary>
		public string UserSig { get; private set; }

		/// <summary>
		/// The services hold no open connection (each call makes its own request), so there is
		/// nothing to release.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// The signature and hash are stored only after the hash check passes, so a failed login
		/// throws and leaves the earlier session state as it was.
		/// </summary>
		public void Login(string email, string password, EntityType entityType) 
		{
			if (null == email) 
			{
				Debug.Fail("email == null");
				throw new ArgumentNullException("email");
			}

			if (null == password) 
			{
				Debug.Fail("password == null");
				throw new ArgumentNullException("password");
			}

			string hash, sig;

			_passportService.GetPassportHash(email, password, out hash, out sig, entityType.TypeName);

			// A null hash from the passport service is the sign of a failed login.
			if (null == hash)
				throw new InvalidLoginException (email);

			UserSig = sig;

			// All three services get the same hash, so later calls on any of them run as this
			// user.
			_timelineService.SetPassportHash(hash);
			_passportService.SetPassportHash(hash);
			_compositeService.SetPassportHash(hash);
		}

		/// <summary>
		/// Only checks credentials: it sets neither UserSig nor the services' hash, so Login is
		/// still needed. A found but deactivated account still counts as valid, and any other code
		/// gives false.
		/// </summary>
		public bool ValidateLogin(string email, string password) 
		{
			var result = _passportService.ValidateLogin(email, password);

			switch (result.Code) 
			{
			case ResultCodeModel.UserLoginResults.RESULT_FOUND:
			case ResultCodeModel.UserLoginResults.RESULT_FOUND_BUT_DEACTIVATED:
				return true;
			}

			return false;
		}

		public UserCreationResult CreateUser(string email) 
		{
			// Shorthand with no password and no type name.
			return CreateUser(email, null, null);
		}

		public bool ResetPassword(string email) 
		{
			var resultCode = _passportService.ResetPassword(email);
			
			switch (resultCode.Code) 
			{
				case 1:
				case 2:
					return true;
			}
			
			return false;
		}

		public UserCreationResult CreateUser(string email, string password, string typeName = null) 
		{
			var result = _passportService.CreatePassport(email, password, typeName);

			return ConvertUserCreationResult(result);
		}

		/// <summary>
		/// The given sig goes first and the current UserSig second, so Login must come first.
		/// </summary>
		public void MakeRelationFrom(string sig, RelationTypes relationType) 
		{
			_timelineService.MakeRelation(sig, UserSig, relationType.ToString());
		}

		public void ClearRelationFrom(string sig, RelationTypes relationType) 
		{
			_timelineService.ClearRelation(sig, UserSig, relationType.ToString());
		}

		/// <summary>
		/// Uses the short AddEvent form, with no target, moment or stags.
		/// </summary>
		public void AddFiche(FicheModel model) 
		{
			Stream stm = Serialize(model);
			_timelineService.AddEvent(_INTELLIBODY_PROVIDER_NS, _EV_NS_FICHE, stm);
		}

		public string CreateEntity(EntityType entityType) 
		{
			string type = entityType.TypeName;

			return _passportService.CreateEntity(type);
		}

		public void AddGym(GymModel model) 
		{
			Stream stm = Serialize(model);
			_timelineService.AddEvent(_INTELLIBODY_PROVIDER_NS, _EV_NS_GYM, stm);
		}

		public void AddUserProfile(UserProfileModel model) 
		{
			Stream stm = Serialize(model);
			_timelineService.AddEvent(_INTELLIBODY_PROVIDER_NS, _EV_NS_USER_PROFILE, stm);
		}

		public void AddUserProfileToEmail(string email, UserProfileModel model) 
		{
			Stream stm = Serialize(model);
			// The email is passed as the target, with no moment, target kind or stags.
			_timelineService.AddEvent(_INTELLIBODY_PROVIDER_NS, _EV_NS_USER_PROFILE, stm, email, null, null, null);
		}

        public void AddFicheToEmail(string email, FicheModel model)
        {
            Stream stm = Serialize(model);
            // Same "gym_" plus UserSig form that ToGymSTag builds.
            string stag = string.Format("gym_{0}", UserSig);
            _timelineService.AddEvent(_INTELLIBODY_PROVIDER_NS, _EV_NS_FICHE, stm, email, null, null, new[] { stag });
        }

		public void AddChangeExerciseDataEvent(long gymSig, ExerciseDataModel exerciseData, DateTime? utcMoment)
		{
			// The gym signature becomes the target string. This is the only writer here that
			// forwards a caller-given moment.
			string targetSig = Convert.ToString(gymSig);
			Stream stm = Serialize(exerciseData);

			_timelineService.AddEvent(_INTELLIBODY_PROVIDER_NS, _EV_NS_EXERCISE_DATA, stm, targetSig, utcMoment, "sig", _NO_STAGS);
		}

		/// <summary>
		/// The query is limited to fiche events, and the first event returned is taken as the
		/// latest fiche.
		/// </summary>
		public FicheModel GetLastFiche() 
		{
			var queryInfo = new EventQueryInfo();
			queryInfo.ProviderNamespace = _INTELLIBODY_PROVIDER_NS;
			queryInfo.EventNamespace = _EV_NS_FICHE;
			IEnumerable<BinEventModel> evts = _timelineService.QueryEvents (queryInfo);

			// Null when no fiche event exists, in which case the method returns null.
			BinEventModel last = evts.FirstOrDefault ();
			if (null != last) 
			{
				using (MemoryStream ms = new MemoryStream(last.BinData)) 
				{
					return Deserialize<FicheModel>(ms);
				}
			}

			return null;
		}

		/// <summary>
		/// Storing a new mark depends on what the callback returns. If it returns false or throws,
		/// no mark is written, so the next call hands over the same events again.
		/// </summary>
		public void WrapEventsAndSync<TType>(EventTypes eventType, Func<IEnumerable<EventWrapper<TType>>, bool> dealWithEventsAction, DateTime? minDate = default(DateTime?), bool childrenEvents = false) 
		{
			if (null == dealWithEventsAction) 
			{
				Debug.Fail("dealWithEventsAction == null");
				throw new ArgumentNullException("dealWithEventsAction");
			}

			//1. Descobre qual é o evento de sincronismo
			var evSyncNs = (eventType.GetTagValue(_TK_EVENT_SYNC_NS) ?? string.Empty).ToString();
			if (evSyncNs.IsEmpty()) throw new InvalidEnumArgumentException(string.Format("O eventType '{0}' não possui evento para sincronismo", eventType)); 

			//2. Obtem o último evento de sincronismo
			var syncMark = GetLastSyncMark(evSyncNs);

			// Null when no sync mark has been stored yet.
			long? index = syncMark.IfNotNull(model => model.Index);

			//3. Obtem o nome do evento
			var evNs = (eventType.GetTagValue(_TK_EVENT_NS) ?? string.Empty).ToString();
			// An explicit minDate wins over the mark's date. The date only matters, though, when
			// no index is available.
			if (!minDate.HasValue) 
			{
				if (null != syncMark && syncMark.DateTimeTicks.HasValue)
					minDate = new DateTime (syncMark.DateTimeTicks.Value);
			}

			// With no minDate and no mark, index becomes 0 and the filter becomes "i>0".
			if (!minDate.HasValue && !index.HasValue)
				index = 0;

			//4. Obtem todos eventos com índice maior que o índice do último evento de sincronismo
			IEnumerable<BinEventModel> events;
			// The index wins whenever it has a value. For example, a mark with Index 9 gives "i>9"
			// even when the caller passed minDate.
			if (index.HasValue) 
			{
				events = GetEventsAfterIndex (_INTELLIBODY_PROVIDER_NS, evNs, index.Value, childrenEvents);
			} 
			else 
			{
				events = GetEventsAfter (_INTELLIBODY_PROVIDER_NS, evNs, minDate.Value, childrenEvents);
			}

			Debug.Assert(null != events, "events != null");

			bool result = false;
			// An empty result keeps result false, so the callback is not called and no mark is
			// added.
			if (events.Any())
			{
				var wrappedEvents = events
					.Select (rawEvent => {
						TType ev = Deserialize<TType> (rawEvent.BinData);
						// The stored ticks give a DateTime of unspecified kind, and ToLocalTime
						// treats that as UTC before converting it.
						DateTime localDateTime = new DateTime (rawEvent.DateTimeTicks).ToLocalTime ();
						return new EventWrapper<TType> (localDateTime, rawEvent.Index, ev);
					})
					.ToArray ();

				//5.1. Chama a ação para tratar os eventos
				result = dealWithEventsAction(wrappedEvents);
			}
				
			//5.2. Verifica o retorno para saber se continua o sync.
			if (result) 
			{
				//6. Adiciona mark
				var lastEvent = events
					.OrderByDescending (binEvent => binEvent.Index)
					.FirstOrDefault ();
				
				if (null != lastEvent) 
					AddSyncMark (evSyncNs, lastEvent.DateTimeTicks, lastEvent.Index);
			}
		}

		public void AddExerciseChangedResponse(long sig, int localSyncExerciseId, bool success)
		{
			// Reply event for an exercise change, sent to the given sig and tagged with the
			// current user's gym stag.
			var model = new ExerciseDataChangedModel() { LocalSyncExerciseId = localSyncExerciseId, Success = success };
			var stm = Serialize(model);
			var stag = string.Format("gym_{0}", UserSig);
			// Formatted with the invariant culture, as in AddEventToSig.
			var targetSig = sig.ToString(CultureInfo.InvariantCulture);
			_timelineService.AddEvent(_INTELLIBODY_PROVIDER_NS, _EV_NS_EXERCISE_DATA_CHANGED, stm, targetSig, null, "sig", new [] { stag } );
		}

		public void AddStartTraining(long targetSig, long trainingId) 
		{
			var ev = new TrainingEventModel()
			{
				OriginSig = UserSig.To<long>(),
				TrainingId = trainingId
			};

			AddEventToSig(_EV_NS_START_TRAINING, targetSig, ev);
		}

		public void AddEndTraining(long targetSig, long trainingId) 
		{
			var ev = new TrainingEventModel()
			{
				OriginSig = UserSig.To<long>(),
				TrainingId = trainingId
			};
			
			AddEventToSig(_EV_NS_END_TRAINING, targetSig, ev);
		}

		public void AddChangeTraining(long targetSig, long trainId) 
		{
			// Unlike the start and end events, this model carries no OriginSig.
			var ev = new ChangeTrainingModel()
			{
				TrainId = trainId
			};
			
			AddEventToSig(_EV_NS_CHANGE_TRAINING, targetSig, ev);
		}

		string ToGymSTag(long gymSig) 
		{
			return ToGymSTag(gymSig.ToString());
		}

		/// <summary>
		/// For example, sig "42" gives "gym_42".
		/// </summary>
		string ToGymSTag(string gymSig) 
		{
			return string.Format("gym_{0}", gymSig);
		}
		
		/// <summary>
		/// Shared by the start, end and change training writers. It sends the model to the target
		/// sig and tags it with the current user's gym stag.
		/// </summary>
		void AddEventToSig<TModel>(string evNs, long targetSig, TModel model) 
		{
			Stream stm = Serialize(model);
			string evGym = ToGymSTag(UserSig);
			var sigGym = targetSig.ToString(CultureInfo.InvariantCulture);

			_timelineService.AddEvent(_INTELLIBODY_PROVIDER_NS, evNs, stm, sigGym, null, "sig", new[] { evGym });
		}


		/// <summary>
		/// Written with no target or stags; GetLastSyncMark reads it back from the same sync
		/// namespace.
		/// </summary>
		void AddSyncMark(string syncEvNs, long lastEventTimestamp, long lastEventIndex) 
		{
			var sync = new SyncMarkModel()
			{
				DateTimeTicks = lastEventTimestamp,
				Index = lastEventIndex
			};

			Stream stm = Serialize(sync);
			_timelineService.AddEvent(_INTELLIBODY_PROVIDER_NS, syncEvNs, stm);
		}

		IEnumerable<BinEventModel> GetEventsAfter(string providerNs, string eventNs, DateTime firstUTCDateTime, bool inherit) 
		{
			long firstUTCDateTicks = firstUTCDateTime.Ticks;
			// For example, 100 ticks gives the filter ">100".
			string filter = string.Format(">{0}", firstUTCDateTicks);
			return GetEvents(providerNs, eventNs, filter, inherit);
		}

		/// <summary>
		/// The filter "i&gt;n" selects events by index, e.g. index 9 gives "i&gt;9".
		/// </summary>
		IEnumerable<BinEventModel> GetEventsAfterIndex(string providerNs, string eventNs, long index, bool inherit)
		{
			string filter = string.Format("i>{0}", index);
			return GetEvents(providerNs, eventNs, filter, inherit);
		}

		/// <summary>
		/// Every filtered query goes through here; inherit becomes the query's Inherit flag, which
		/// WrapEventsAndSync sets from childrenEvents.
		/// </summary>
		IEnumerable<BinEventModel> GetEvents(string providerNs, string eventNs, string filter, bool inherit)
		{
			if (null == providerNs)
			{
				Debug.Fail("providerNs == null");
				throw new ArgumentNullException("providerNs");
			}
			if (null == eventNs)
			{
				Debug.Fail("eventNs == null");
				throw new ArgumentNullException(_TK_EVENT_NS);
			}

			var queryInfo = new EventQueryInfo();
			queryInfo.ProviderNamespace = providerNs;
			queryInfo.EventNamespace = eventNs;
			queryInfo.Inherit = inherit;
			queryInfo.Filter = filter;

			return _timelineService.QueryEvents(queryInfo);
		}

		SyncMarkModel GetLastSyncMark(string syncEvNs) 
		{
			// The "last" filter is asked for, and the first event returned is taken as the latest
			// mark.
			IEnumerable<BinEventModel> events = GetEvents(_INTELLIBODY_PROVIDER_NS, syncEvNs, "last", false);

			var binEvent = events.FirstOrDefault();
			if (binEvent != null) {
				return Deserialize<SyncMarkModel> (binEvent.BinData);
			}

			// With no mark, WrapEventsAndSync falls back to minDate or to index 0.
			return null;
		}

		/// <summary>
		/// Returns a new MemoryStream over the UTF-8 bytes of the JSON, positioned at its start;
		/// the JSON text is also written to the trace output.
		/// </summary>
		Stream Serialize(object model) 
		{
			string json = model.ToJson ();
			Trace.WriteLine(string.Format ("JSON -> ({0})", json));
			byte[] data = Encoding.UTF8.GetBytes (json);
			return new MemoryStream (data);
		}

		TType Deserialize<TType>(Byte[] buf) 
		{
			using (Stream stm = new MemoryStream(buf)) 
			{
				return Deserialize<TType> (stm);
			}
		}

		/// <summary>
		/// Sizes the buffer to the whole stream length, so it expects a stream positioned at its
		/// start, as the fresh MemoryStreams passed here are.
		/// </summary>
		TType Deserialize<TType>(Stream stream) 
		{
			byte[] data = new byte[stream.Length];
			stream.Read (data, 0, data.Length);

			string json = Encoding.UTF8.GetString (data);
			return json.FromJson<TType> ();
		}

		/// <summary>
		/// A deactivated account still counts as success. Any code not listed keeps None and false.
		/// Hash and Sig are passed through unchanged.
		/// </summary>
		static UserCreationResult ConvertUserCreationResult(CreateUserResultModel createUserResultModel) 
		{
			var rc = UserCreationResult.ResultCodes.None;
			bool success = false;

			switch (createUserResultModel.ResultCode.Code)
			{
			case ResultCodeModel.UserCreationResults.RESULT_OK:
				rc = UserCreationResult.ResultCodes.None;
				success = true;
				break;
			case ResultCodeModel.UserCreationResults.RESULT_ERROR:
				rc = UserCreationResult.ResultCodes.Error;
				success = false;
				break;
			case ResultCodeModel.UserCreationResults.RESULT_USER_ALREADY_EXISTS:
				rc = UserCreationResult.ResultCodes.UserAlreadyExists;
				success = false;
				break;
			case ResultCodeModel.UserCreationResults.RESULT_USER_DEACTIVATED:
				rc = UserCreationResult.ResultCodes.UserDeactivated;
				success = true;
				break;
			}

			return new UserCreationResult(success, rc, createUserResultModel.Hash, createUserResultModel.Sig);
		}
	}
}
