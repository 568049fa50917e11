/*
 * Describes the ranking event entry of an update schedule, one of the UpdateSchedule subtypes told
 * apart by Discriminator. The class registers as a merged child type keyed by the RankingEvent
 * value, so the serializer can pick this class from that value and read start_date into field 0.
 * StartDate comes from the base type; this class only reads and writes it by index.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public class UpdateScheduleRankingEvent : UpdateSchedule, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// This returns the same enum value that the registration below passes as an int.
        /// </summary>
        public override UpdateScheduleType Discriminator { get { return UpdateScheduleType.RankingEvent; } }
        public UpdateScheduleRankingEvent() { }

        public UpdateScheduleRankingEvent(DateTimeOffset startDate)
        {
            this.StartDate = startDate;
        }

        static UpdateScheduleRankingEvent()
        {
            TypeRepository.Register(typeof(UpdateScheduleRankingEvent), new MergedChildTypeInfo(typeof(UpdateScheduleRankingEvent), new[]
            {
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 0, false),

            }, 1522826470, () => new UpdateScheduleRankingEvent(), (int)UpdateScheduleType.RankingEvent, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // A DateTimeOffset is boxed here, so Get returns null only for an unknown index.
                case 0: return this.StartDate;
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
                // Unboxing needs a boxed DateTimeOffset: a null value throws
                // NullReferenceException, and any other type throws InvalidCastException.
                case 0: this.StartDate = (DateTimeOffset)value; return;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }
}
