/*
 * Describes one timed event as a nine-field record: start and end times, a description, an image
 * id, a summon flag with maximum and remaining counts, a GlobalPosition and a RankingEventRank.
 * The static constructor registers the fields with TypeRepository in index order 0 to 8, and the
 * Get/Set switches follow that order. Only the int and bool fields at indices 3 to 6 are also
 * exposed through GetNumber/SetNumber. The object takes both a SyncRepository and a
 * MasterRepository, and each SetRepository stores its repository and forwards it to
 * RankingEventRank when one is present. That means RankingEventRank must be assigned before the
 * repositories are handed in.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class TimeAttackEvent : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        public DateTimeOffset StartDate { get; set; }

        public DateTimeOffset EndDate { get; set; }

        public string Description { get; set; }

        public int ImageId { get; set; }

        public bool CanSummon { get; set; }

        public int MaxSummonableCount { get; set; }

        public int RemainingSummonableCount { get; set; }

        public GlobalPosition Position { get; set; }

        public RankingEventRank RankingEventRank { get; set; }

        public TimeAttackEvent()
        {
        }

        public TimeAttackEvent(DateTimeOffset startDate, DateTimeOffset endDate, string description, int imageId, bool canSummon, int maxSummonableCount, int remainingSummonableCount, GlobalPosition position, RankingEventRank rankingEventRank)
        {
            StartDate = startDate;
            EndDate = endDate;
            Description = description;
            ImageId = imageId;
            CanSummon = canSummon;
            MaxSummonableCount = maxSummonableCount;
            RemainingSummonableCount = remainingSummonableCount;
            Position = position;
            RankingEventRank = rankingEventRank;
        }

        static TimeAttackEvent()
        {
            // The fourth argument is true for exactly indices 3 to 6, the ones the numeric
            // accessors handle. Adding a numeric field means updating this array and all four
            // switches together.
            TypeRepository.Register(typeof(TimeAttackEvent), new ComplexTypeInfo(typeof(TimeAttackEvent), new RecordFieldInfo[] { new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 0, false), new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 1, false), new RecordFieldInfo(typeof(string), "description", 2, false), new RecordFieldInfo(typeof(int), "image_id", 3, true), new RecordFieldInfo(typeof(bool), "can_summon", 4, true), new RecordFieldInfo(typeof(int), "max_summonable_count", 5, true), new RecordFieldInfo(typeof(int), "remaining_summonable_count", 6, true), new RecordFieldInfo(typeof(GlobalPosition), "position", 7, false), new RecordFieldInfo(typeof(RankingEventRank), "ranking_event_rank", 8, false) }, 904357177, () => new TimeAttackEvent(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return StartDate;
                case 1: return EndDate;
                case 2: return Description;
                case 3: return ImageId;
                case 4: return CanSummon;
                case 5: return MaxSummonableCount;
                case 6: return RemainingSummonableCount;
                case 7: return Position;
                case 8: return RankingEventRank;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 3: return ImageId;
                // The bool CanSummon is returned as a Number through a conversion that Number must
                // supply for this to compile, and SetNumber converts it back at index 4.
                case 4: return CanSummon;
                case 5: return MaxSummonableCount;
                case 6: return RemainingSummonableCount;
                default: return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // These are unboxing casts, so a null value throws for the DateTimeOffset, int and
                // bool cases. Description accepts null.
                case 0: StartDate = (DateTimeOffset)value; break;
                case 1: EndDate = (DateTimeOffset)value; break;
                case 2: Description = (string)value; break;
                case 3: ImageId = (int)value; break;
                case 4: CanSummon = (bool)value; break;
                case 5: MaxSummonableCount = (int)value; break;
                case 6: RemainingSummonableCount = (int)value; break;
                case 7: Position = (GlobalPosition)value; break;
                // Assigning a new RankingEventRank after the repositories were set leaves it
                // without them, so both SetRepository methods have to be called again.
                case 8: RankingEventRank = (RankingEventRank)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 3: ImageId = (int)value; break;
                case 4: CanSummon = (bool)value; break;
                case 5: MaxSummonableCount = (int)value; break;
                case 6: RemainingSummonableCount = (int)value; break;
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // Skipped when RankingEventRank is null, so an event without a rank accepts the
            // repository without error.
            if (RankingEventRank != null) (RankingEventRank).SetRepository(repository);
        }
        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (RankingEventRank != null) (RankingEventRank).SetRepository(repository);
        }
    }
}
