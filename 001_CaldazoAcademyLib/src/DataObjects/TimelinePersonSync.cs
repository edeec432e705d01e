/*
 * Holds one TIMELINE_PERSON_SYNC row per person, which records that person's sync state: boolean
 * flags for server existence, fiche and profile changes and training start and end, an old/new
 * SyncFlags bitmask pair, a SIG string and change timestamps. Most work happens in static methods
 * that write columns directly with UPDATE statements by sync id, not through the instance Update.
 * The selectors join PERSON to find the rows needing work, and most of them require
 * PERSON.IS_SYNC_ON = 1. Boolean flags change through ChangeFlag, which traces the person's name,
 * mail and sync status before updating. ResyncAll resets every row so the whole set flows through
 * the selectors again.
 */
namespace Caldazo.Academy.Lib.DataObjects
{
    using TalnoZa.Patterns;
    using Caldazo.Academy.Lib.RegistryData;
    using Bridevan.Biblioteca.DatabaseLib.DataObject;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using DataObject = Bridevan.Biblioteca.DatabaseLib.DataObject.DataObject;

    public class TimelinePersonSync : DataObject
    {
        /// <summary>
        /// The same static array is returned both as the read-only field list and as the primary
        /// key list, so ID plays both roles.
        /// </summary>
        private static readonly String[] _READONLY_FIELDS = new[] { "ID" };
        private const String _TABLE_NAME = "TIMELINE_PERSON_SYNC";
        private const String _HAS_START_TRAINING = "HAS_START_TRAINING";
        private const String _HAS_END_TRAINING = "HAS_END_TRAINING";
        private const String _EXISTS_IN_SERVER = "EXISTS_IN_SERVER";
        private const String _HAS_PROFILE_CHANGED = "HAS_PROFILE_CHANGED";
        private const String _HAS_FICHE_CHANGED = "HAS_FICHE_CHANGED";
        private const String _OLD_SYNC_FLAGS = "OLD_SYNC_FLAGS";
        private const String _NEW_SYNC_FLAGS = "NEW_SYNC_FLAGS";
        private const String _SIG = "SIG";
        private const String _FICHE_CHANGED_DATE = "FICHE_CHANGED_DATE";
        private const String _PROFILE_CHANGED_DATE = "PROFILE_CHANGED_DATE";

        /// <summary>
        /// Bit values, so states combine. For example, IsActive | IsTeacher is stored as 5, and
        /// IsActive | IsPresent as 3.
        /// </summary>
        [FlagsAttribute]
        public enum SyncFlags
        {
            None = 0,
            IsActive = 1,
            IsPresent = 2,
            IsTeacher = 4
        }

        private Boolean _requiresUpdateSyncFlags;

        public TimelinePersonSync()
            : base(_TABLE_NAME)
        {
        }

        public TimelinePersonSync(long id)
            : this()
        {
            // The id is passed as a query parameter for the "?" placeholder rather than formatted
            // into the text.
            SelectInternal("SELECT * FROM TIMELINE_PERSON_SYNC WHERE ID = ?", id);
        }

        #region Propriedades do Objeto
        protected override String[] ReadOnlyFields
        {
            get
            {
                return _READONLY_FIELDS;
            }
        }

        protected override string[] PrimaryKeyFields
        {
            get
            {
                return _READONLY_FIELDS;
            }
        }

        /// <summary>
        /// There is no setter because ID is read-only to the base class.
        /// </summary>
        public Int64 Id
        {
            get
            {
                return DataObjectUtils.GetOrDefault<Int64>(this, "ID");
            }
        }

        public Int64 PersonId
        {
            get
            {
                return DataObjectUtils.GetOrDefault<Int64>(this, "PERSON_ID");
            }
            set
            {
                this["PERSON_ID"] = value;
            }
        }

        public Boolean ExistsInServer
        {
            get
            {
                return DataObjectUtils.GetOrDefault<Boolean>(this, _EXISTS_IN_SERVER);
            }
            set
            {
                this[_EXISTS_IN_SERVER] = value;
            }
        }

        public Boolean HasFicheChanged
        {
            get
            {
                return DataObjectUtils.GetOrDefault<Boolean>(this, _HAS_FICHE_CHANGED);
            }
            set
            {
                this[_HAS_FICHE_CHANGED] = value;
            }
        }

        public Boolean HasProfileChanged
        {
            get
            {
                return DataObjectUtils.GetOrDefault<Boolean>(this, _HAS_PROFILE_CHANGED);
            }
            set
            {
                this[_HAS_PROFILE_CHANGED] = value;
            }
        }

        /// <summary>
        /// Stored as a nullable integer column. A NULL comes back as null rather than None, so "no
        /// flags recorded" stays distinct from "recorded as 0". A stored 3 reads as IsActive |
        /// IsPresent.
        /// </summary>
        public SyncFlags? NewSyncFlags
        {
            get
            {
                var value = DataObjectUtils.GetOrDefault<Int32?>(this, _NEW_SYNC_FLAGS);
                return value.HasValue ? (SyncFlags)value : (SyncFlags?)null;
            }
            set
            {
                // The enum is unwrapped to Int32 before storing, and a null value writes a NULL
                // column.
                this[_NEW_SYNC_FLAGS] = value.HasValue ? (Int32?)value.Value : (Int32?)null;
            }
        }

        public SyncFlags? OldSyncFlags
        {
            get
            {
                var value = DataObjectUtils.GetOrDefault<Int32?>(this, _OLD_SYNC_FLAGS);
                return value.HasValue ? (SyncFlags)value : (SyncFlags?)null;
            }
            set
            {
                this[_OLD_SYNC_FLAGS] = value.HasValue ? (Int32?)value.Value : (Int32?)null;
            }
        }

        public String Sig
        {
            get
            {
                return DataObjectUtils.GetOrDefault<String>(this, _SIG);
            }
            set
            {
                this[_SIG] = value;
            }
        }

        /// <summary>
        /// There is no setter here. The column is written only through MarkFicheChangedDate, which
        /// stamps the current time.
        /// </summary>
        public DateTime? FicheChangedDate
        {
            get
            {
                return DataObjectUtils.GetOrDefault<DateTime?>(this, _FICHE_CHANGED_DATE);
            }
        }

        public DateTime? ProfileChangedDate
        {
            get
            {
                return DataObjectUtils.GetOrDefault<DateTime?>(this, _PROFILE_CHANGED_DATE);
            }
        }
        #endregion

        #region Métodos de Instância
        public override DataObject CreateNew()
        {
            return new TimelinePersonSync();
        }

        /// <summary>
        /// Retorna o objeto <see cref="Person"/> relacionado a este TimelinePersonSync.
        /// </summary>
        public Person GetPerson()
        {
            var value = this["PERSON_ID"];

            if (value != null && !Convert.IsDBNull(value))
            {
                var personId = Convert.ToInt64(value);
                var person = new Person(personId);

                return person;
            }

            return null;
        }
        #endregion

        #region Métodos Estáticos

        /// <summary>
        /// The left join with "SYNC.PERSON_ID IS NULL" keeps only pupils that have no sync row yet.
        /// By default only pupils with STATUS below 10 are considered. When the AppRegistry
        /// ActivatePersonSyncNotOff setting is on, every pupil is considered.
        /// </summary>
        public static IEnumerable<long> SelectPersonIdsWithoutSync()
        {
            var sql = "SELECT PUPIL.PERSON_ID FROM (SELECT PERSON_ID FROM PUPIL WHERE STATUS < 10) PUPIL LEFT OUTER JOIN TIMELINE_PERSON_SYNC SYNC ON PUPIL.PERSON_ID = SYNC.PERSON_ID WHERE SYNC.PERSON_ID IS NULL";
            if (SingletonPattern<AppRegistry>.Instance.ActivatePersonSyncNotOff)
            {
                sql = "SELECT PUPIL.PERSON_ID FROM PUPIL LEFT OUTER JOIN TIMELINE_PERSON_SYNC SYNC ON PUPIL.PERSON_ID = SYNC.PERSON_ID WHERE SYNC.PERSON_ID IS NULL";
            }

            // The (Int64) unbox needs the column to come back as a boxed Int64. ToArray runs the
            // query now instead of on enumeration.
            var personIds = DataObjectRow.Select(sql).Select(row =>
                    (Int64)row["PERSON_ID"]
                ).ToArray();
            return personIds;
        }

        /// <summary>
        /// Only rows already on the server are returned. The IS NULL tests are needed because
        /// "&lt;&gt;" with a NULL operand is not true in SQL, so a row with either value unset
        /// would otherwise never be picked up.
        /// </summary>
        public static IEnumerable<TimelinePersonSync> SelectWithSyncFlagsChanges()
        {
            var sql = "SELECT SYNC.* FROM TIMELINE_PERSON_SYNC SYNC JOIN PERSON P ON P.ID = SYNC.PERSON_ID" +
                      " WHERE (SYNC.EXISTS_IN_SERVER = 1) AND ((OLD_SYNC_FLAGS <> NEW_SYNC_FLAGS)" +
                      " OR (OLD_SYNC_FLAGS IS NULL) OR (NEW_SYNC_FLAGS IS NULL))";

            var results = DataObjectUtils.Select<TimelinePersonSync>(sql);
            return results;
        }

        /// <summary>
        /// Returns sync-on persons whose EXISTS_IN_SERVER is 0, with no server-existence
        /// requirement added.
        /// </summary>
        public static IEnumerable<TimelinePersonSync> SelectNonExistentInServer()
        {
            var results = InternalSelectIfFlag(_EXISTS_IN_SERVER, false, needsExistInServer: false);
            return results;
        }

        /// <summary>
        /// Requires HAS_FICHE_CHANGED = 1 and EXISTS_IN_SERVER = 1, so changes of persons not yet
        /// on the server wait until SetExistInServer marks them.
        /// </summary>
        public static IEnumerable<TimelinePersonSync> SelectWithFicheChanges()
        {
            var results = InternalSelectIfFlag(_HAS_FICHE_CHANGED, true, true);
            return results;
        }

        public static IEnumerable<TimelinePersonSync> SelectWithPersonChanges()
        {
            var results = InternalSelectIfFlag(_HAS_PROFILE_CHANGED, true, true);
            return results;
        }

        /// <summary>
        /// The setters below each pass a fixed column-name constant to ChangeFlag, so the same
        /// trace line is logged for every one of them.
        /// </summary>
        public static void SetFicheChanged(long id, bool value)
        {
            ChangeFlag(_HAS_FICHE_CHANGED, id, value);
        }

        public static void SetProfileChanged(long id, bool value)
        {
            ChangeFlag(_HAS_PROFILE_CHANGED, id, value);
        }

        public static void SetExistInServer(long id, bool value)
        {
            ChangeFlag(_EXISTS_IN_SERVER, id, value);
        }

        public static void SetStartTraining(long id, bool value)
        {
            ChangeFlag(_HAS_START_TRAINING, id, value);
        }

        public static void SetEndTraining(long id, bool value)
        {
            ChangeFlag(_HAS_END_TRAINING, id, value);
        }

        public static TimelinePersonSync SelectByPersonId(long personId)
        {
            // FIRST 1 limits the result to a single row, and FirstOrDefault turns "no row" into
            // null.
            var sql = "SELECT FIRST 1 * FROM TIMELINE_PERSON_SYNC WHERE PERSON_ID = ?";
            var person = DataObjectUtils.Select<TimelinePersonSync>(sql, personId).FirstOrDefault();

            return person;
        }

        public static void NotifyProfileChanged(long personSyncId)
        {
            SetProfileChanged(personSyncId, true);
        }

        /// <summary>
        /// Does nothing when the person has no sync row yet.
        /// </summary>
        public static void NotifyProfileChangedByPersonId(long personId)
        {
            var tps = SelectByPersonId(personId);

            // Notifica alteração de perfil...
            if (tps != null) NotifyProfileChanged(tps.Id);
        }

        public static void NotifyFicheChanged(long personSyncId)
        {
            SetFicheChanged(personSyncId, true);
        }

        public static void NotifyFicheChangedByFicheId(long ficheId)
        {
            // Walks FICHE to PUPIL to the sync row through the pupil's PERSON_ID to find which
            // sync row a fiche belongs to.
            var select = DataObjectRow.Select(@"SELECT FIRST 1 
	                                SYNC.ID
                                FROM FICHE 
	                                INNER JOIN PUPIL ON PUPIL.ID = FICHE.PUPIL_ID
                                    INNER JOIN TIMELINE_PERSON_SYNC SYNC ON SYNC.PERSON_ID = PUPIL.PERSON_ID
                                WHERE FICHE.ID = ?", ficheId);

            // Casting to long? makes FirstOrDefault return null, not 0, when the fiche has no
            // matching sync row, and that null skips the notification.
            var syncId = select.Select(x => (long?)Convert.ToInt64(x["ID"])).FirstOrDefault();

            // Notifica alteração da ficha...
            if (syncId.HasValue) NotifyFicheChanged(syncId.Value);
        }

        /// <summary>
        /// Clears the flag for every row in one statement, bypassing ChangeFlag, so no trace line
        /// is written.
        /// </summary>
        public static void ClearAllExistInServerFlag()
        {
            DataObjectRow.ExecuteNonQuery("UPDATE TIMELINE_PERSON_SYNC SET EXISTS_IN_SERVER = 0");
        }

        public static void SetSig(long personSyncId, String sig)
        {
            DataObjectRow.ExecuteNonQuery("UPDATE TIMELINE_PERSON_SYNC SET SIG = ? WHERE ID = ?",
                sig, personSyncId);
        }

        /// <summary>
        /// A NULL NEW_SYNC_FLAGS makes the row match SelectWithSyncFlagsChanges again, provided it
        /// exists in the server.
        /// </summary>
        public static void ClearNewSyncFlags(long personSyncId)
        {
            DataObjectRow.ExecuteNonQuery("UPDATE TIMELINE_PERSON_SYNC SET NEW_SYNC_FLAGS = NULL WHERE ID = ?",
                personSyncId);
        }

        /// <summary>
        /// Despite the name, it returns only rows with HAS_FICHE_CHANGED = 1 whose person is also a
        /// pupil and has a non-empty MAIL, ordered by MAIL. Unlike the flag selectors, it does not
        /// check IS_SYNC_ON.
        /// </summary>
        public static IEnumerable<TimelinePersonSync> SelectAll()
        {
            var sql = "SELECT SYNC.* FROM TIMELINE_PERSON_SYNC SYNC JOIN PERSON P ON P.ID = SYNC.PERSON_ID" +
                        " JOIN PUPIL PUP ON PUP.PERSON_ID = P.ID WHERE (SYNC.HAS_FICHE_CHANGED = 1)" +
                      " AND (P.MAIL IS NOT NULL) AND (P.MAIL <> '') ORDER BY P.MAIL";

            var results = DataObjectUtils.Select<TimelinePersonSync>(sql);

            return results;
        }

        /// <summary>
        /// After this runs, EXISTS_IN_SERVER = 0 puts sync-on rows into SelectNonExistentInServer
        /// and keeps them out of the fiche and profile selectors. Once SetExistInServer sets the
        /// flag back to 1, the set change flags and the NULL sync flags make those rows match
        /// SelectWithFicheChanges, SelectWithPersonChanges and SelectWithSyncFlagsChanges.
        /// </summary>
        public static void ResyncAll()
        {
            var sql = "UPDATE TIMELINE_PERSON_SYNC" +
                        " SET HAS_FICHE_CHANGED = 1" +
                            ", HAS_PROFILE_CHANGED = 1" +
                            ", EXISTS_IN_SERVER = 0" +
                            ", OLD_SYNC_FLAGS = NULL" +
                            ", NEW_SYNC_FLAGS = NULL";

            DataObjectRow.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// The column name is formatted into the SQL, and the boolean becomes 1 or 0. Example:
        /// (_HAS_PROFILE_CHANGED, true, true) yields "... WHERE P.IS_SYNC_ON = 1 AND
        /// HAS_PROFILE_CHANGED = 1 AND EXISTS_IN_SERVER = 1".
        /// </summary>
        private static IEnumerable<TimelinePersonSync> InternalSelectIfFlag(String fieldName, Boolean condition, Boolean needsExistInServer)
        {
            var sql = String.Format(@"SELECT SYNC.* FROM TIMELINE_PERSON_SYNC SYNC JOIN PERSON P ON P.ID = SYNC.PERSON_ID WHERE P.IS_SYNC_ON = 1 AND {0} = {1}",
                fieldName, condition ? 1 : 0);

            if (needsExistInServer)
            {
                sql += " AND EXISTS_IN_SERVER = 1";
            }

            var results = DataObjectUtils.Select<TimelinePersonSync>(sql);
            return results;
        }

        /// <summary>
        /// Looks up the person only to write a trace line. The UPDATE runs even when the id is
        /// unknown, in which case it changes no rows.
        /// </summary>
        private static void ChangeFlag(String fieldName, long id, bool value)
        {
            var resultRow = DataObjectRow.Select(@"SELECT PERSON.NAME, PERSON.MAIL, PERSON.IS_SYNC_ON FROM TIMELINE_PERSON_SYNC SYNC JOIN PERSON ON PERSON.ID = SYNC.PERSON_ID WHERE SYNC.ID = ?", id).FirstOrDefault();

            if (resultRow == null)
                System.Diagnostics.Trace.WriteLine(
                    String.Format("({0}) Flag '{1}' alterado para '{2}' em um id desconhecido ({3})",
                        DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), fieldName, value, id));
            else
            {
                // The person is reported as sync on when IS_SYNC_ON converts to a value above
                // zero.
                System.Diagnostics.Trace.WriteLine(
                    String.Format("({0}) Flag '{1}' alterado para '{2}' para o aluno '{3}' ({4}) - {5}",
                        DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"),
                        fieldName,
                        value,
                        resultRow["NAME"],
                        resultRow["MAIL"],
                        resultRow["IS_SYNC_ON"].To<Int16>() > 0 ? "Sync Ativado" : "Sync Desativado"
                        ));
            }

            var sql = String.Format("UPDATE TIMELINE_PERSON_SYNC SET {0} = ? WHERE ID = ?", fieldName);
            // The boolean is stored as 1 or 0, matching the "= 1" and "= 0" tests in the
            // selectors.
            DataObjectRow.ExecuteNonQuery(sql, value ? 1 : 0, id);
        }

        public static void MarkFicheChangedDate(long id)
        {
            MarkDateFieldAsNow(_FICHE_CHANGED_DATE, id);
        }

        public static void MarkProfileChangedDate(long id)
        {
            MarkDateFieldAsNow(_PROFILE_CHANGED_DATE, id);
        }

        /// <summary>
        /// The timestamp is the application machine's local DateTime.Now sent as a parameter, not
        /// the database server's clock.
        /// </summary>
        private static void MarkDateFieldAsNow(String fieldName, long id)
        {
            var sql = String.Format("UPDATE TIMELINE_PERSON_SYNC SET {0} = ? WHERE ID = ?", fieldName);
            DataObjectRow.ExecuteNonQuery(sql, DateTime.Now, id);
        }
        #endregion
    }
}
