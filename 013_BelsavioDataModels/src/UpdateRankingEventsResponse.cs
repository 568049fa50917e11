/*
 * Carries an array of ranking event outline differences sent back after a ranking events update,
 * stored in the one serialized field at index 0. Both SetRepository methods pass the sync or
 * master repository to the whole array through the array's own SetRepository call. Items reports
 * the array as one item, not one item per element. When the array is absent, both steps are
 * skipped.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public struct UpdateRankingEventsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        public SyncDifference<RankingEventOutline>[] RankingEventOutlines { get; set; }

        public UpdateRankingEventsResponse(SyncDifference<RankingEventOutline>[] rankingEventOutlines)
        {
            this.RankingEventOutlines = rankingEventOutlines;
        }

        static UpdateRankingEventsResponse()
        {
            // The registered field type is the array type itself, so the serializer reads the
            // whole list into this one slot.
            TypeRepository.Register(typeof(UpdateRankingEventsResponse), new ComplexTypeInfo(typeof(UpdateRankingEventsResponse), new[]
            {
                new RecordFieldInfo(typeof(SyncDifference<RankingEventOutline>[]), "ranking_event_outlines", 0, false),

            }, 1756267025, () => new UpdateRankingEventsResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.RankingEventOutlines;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Set stores the array reference it is given.
                case 0: this.RankingEventOutlines = (SyncDifference<RankingEventOutline>[])value; return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // An empty array is not null, so it still gets the repository; only a missing array is
            // skipped.
            if (this.RankingEventOutlines != null) this.RankingEventOutlines.SetRepository(repository);
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.RankingEventOutlines != null) this.RankingEventOutlines.SetRepository(repository);
        }
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // An array with zero elements still yields one item, and its entry is empty.
                if (this.RankingEventOutlines != null) yield return new SyncDifferenceItem("RankingEventOutlines", this.RankingEventOutlines);
            }
        }
    }
}
