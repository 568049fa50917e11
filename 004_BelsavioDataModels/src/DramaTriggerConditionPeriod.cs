/*
 * Models a period trigger condition bounded by a start and an end DateTimeOffset. The static
 * constructor registers exists, start_date and end_date at indices 0 to 2, matching the Get and
 * Set switches. Both dates are plain values, so the copy constructor produces an independent
 * condition.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.Period)]
    public class DramaTriggerConditionPeriod : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.Period;

        /// <summary>
        /// After the parameterless constructor, both dates hold default(DateTimeOffset) until Set
        /// writes indices 1 and 2.
        /// </summary>
        public DateTimeOffset StartDate { get; set; }

        public DateTimeOffset EndDate { get; set; }

        public DramaTriggerConditionPeriod()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }
        
        public DramaTriggerConditionPeriod(bool exists, DateTimeOffset startDate, DateTimeOffset endDate)
        {
            Exists = exists;
            StartDate = startDate;
            EndDate = endDate;
        }

        public DramaTriggerConditionPeriod(DramaTriggerConditionPeriod x) : this(x.Exists, x.StartDate, x.EndDate)
        {
        }

        static DramaTriggerConditionPeriod()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionPeriod),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionPeriod), fields, -1621370009, New, 13, null));
        }

        private static DramaTriggerConditionPeriod New() => new DramaTriggerConditionPeriod();

        /// <summary>
        /// Dates come back boxed; index 3 or beyond gives null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return StartDate;
                case 2: return EndDate;
                default: return null;
            }
        }

        /// <summary>
        /// Indices 1 and 2 unbox a DateTimeOffset, so passing null or a boxed DateTime instead
        /// throws; other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: StartDate = (DateTimeOffset)value; break;
                case 2: EndDate = (DateTimeOffset)value; break;
            }
        }
    }
}
