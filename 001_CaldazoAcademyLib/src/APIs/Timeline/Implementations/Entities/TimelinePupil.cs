/*
 * Tracks one pupil's timeline sync flags and pushes them to an IntelliBodyClient. StartTraining
 * and EndTraining set flags on the pupil's TimelinePersonSync row in the database. Flush then
 * reads those flags from a lazily loaded CacheInfo snapshot. For each flag that is set, it sends
 * the matching start or end event tagged with the newest Fiche's training id, then resets that
 * flag in storage. Every member shares the one snapshot, which Flush drops at its end so that the
 * next access reloads it.
 */
using System;
using System.Linq;
using Caldazo.Academy.Lib.APIs.Timeline.Interfaces.Entities;
using Caldazo.Academy.Lib.Entities;
using Caldazo.Timeline.Api.IntelliBody;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.APIs.Timeline.Implementations.Entities
{
    public partial class TimelinePupil : TimelineEntityBase, ITimelinePupil
    {
        private readonly long _pupilId;
        /// <summary>
        /// Snapshot produced by LoadCache; null means it has not been loaded yet or was discarded
        /// by ClearCache.
        /// </summary>
        private CacheInfo _cache;

        public TimelinePupil(long pupilId)
        {
            _pupilId = pupilId;
        }

        private CacheInfo Cache
        {
            // Loads only on the first read. Later reads return the same snapshot until ClearCache
            // runs, so flag changes written to the database in the meantime are not seen.
            get { return (_cache = _cache ?? LoadCache()); }
        }

        public void StartTraining()
        {
            long syncId = Cache.SyncId;

            using (var intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                AcademyEntities context = intelliContext.Context;

                // The row is found by the cached SyncId; if no such row exists, the method returns
                // without writing anything.
                TimelinePersonSync sync = context.TimelinePersonSyncs.FirstOrDefault(s => s.Id == syncId);
                if (sync == null)
                    return;

                sync.HasStartTraining = 1;
                sync.StartTrainingTime = DateTime.Now;
                context.Entry(sync).State = System.Data.Entity.EntityState.Modified;

                context.SaveChanges();
            }
        }

        public void EndTraining()
        {
            long syncId = Cache.SyncId;

            using (var intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                AcademyEntities context = intelliContext.Context;

                TimelinePersonSync sync = context.TimelinePersonSyncs.FirstOrDefault(s => s.Id == syncId);
                if (sync == null)
                    return;

                sync.HasEndTraining = 1;
                // Ending sets the end flag and clears StartTrainingTime; HasStartTraining is left
                // as it was.
                sync.StartTrainingTime = null;
                context.Entry(sync).State = System.Data.Entity.EntityState.Modified;

                context.SaveChanges();
            }
        }

        public override void Flush(IntelliBodyClient intelliBodyClient)
        {
            if (intelliBodyClient == null) throw new ArgumentNullException("intelliBodyClient");
            // A null Sig returns before ClearCache, so the cached snapshot is kept for the next
            // call.
            if (Cache.Sig == null)
                return; // Pupil has not a timeline identifier

            // If the flag is set, flush start-training and clear the flag
            if (Cache.HasStartTraining != 0)
            {
                // If the pupil has no Fiche, the flag is not cleared, so the start event is sent
                // on a later Flush instead.
                long? trainingId = GetCurrentTrainingId();
                if (trainingId.HasValue)
                {
                    intelliBodyClient.AddStartTraining(Cache.Sig.To<long>(), trainingId.Value);
                    ClearStartTrainingFlag();
                }
            }

            // If the flag is set, flush end-training and clear the flag
            if (Cache.HasEndTraining != 0)
            {
                // The id is looked up again here, so the end event uses the newest Fiche at that
                // moment.
                long? trainingId = GetCurrentTrainingId();
                if (trainingId.HasValue)
                {
                    intelliBodyClient.AddEndTraining(Cache.Sig.To<long>(), trainingId.Value);
                    ClearEndTrainingFlag();
                }
            }

            // The snapshot still holds the flag values from before the resets above, so dropping
            // it makes the next access reload current values from the database.
            ClearCache();
        }

        private void ClearCache()
        {
            _cache = null;
        }

        private void ClearStartTrainingFlag()
        {
            // Changes only the stored flag; the cached HasStartTraining value stays as it was
            // until ClearCache.
            Lib.DataObjects.TimelinePersonSync.SetStartTraining(Cache.SyncId, false);
        }

        private void ClearEndTrainingFlag()
        {
            Lib.DataObjects.TimelinePersonSync.SetEndTraining(Cache.SyncId, false);
        }

        private long? GetCurrentTrainingId()
        {
            using (var intelliContext = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext())
            {
                AcademyEntities context = intelliContext.Context;

                // The newest Fiche is the one with the highest Id, and its LastTrainingId is the
                // training reported to the client.
                Fiche fiche =
                    context.Fiches.Where(f => f.PupilId == _pupilId)
                           .OrderByDescending(f => f.Id)
                           .FirstOrDefault();

                if (fiche != null)
                    return fiche.LastTrainingId;
            }

            return null;
        }

        /// <summary>
        /// Read-only copy of the sync-row fields used by Flush and the training methods; Flush
        /// treats a short flag as set when it is nonzero.
        /// </summary>
        private class CacheInfo
        {
            public CacheInfo(long syncId, long personId, short hasStartTraining, short hasEndTraining, string sig)
            {
                _syncId = syncId;
                _personId = personId;
                _hasStartTraining = hasStartTraining;
                _hasEndTraining = hasEndTraining;
                _sig = sig;
            }

            public string Sig
            {
                get { return _sig; }
            }

            public long SyncId
            {
                get { return _syncId; }
            }

            public long PersonId
            {
                get { return _personId; }
            }

            public short HasStartTraining
            {
                get { return _hasStartTraining; }
            }

            public short HasEndTraining
            {
                get { return _hasEndTraining; }
            }

            private readonly short _hasEndTraining;
            private readonly short _hasStartTraining;

            private readonly long _personId;
            private readonly string _sig;

            private readonly long _syncId;
        }
    }
}
