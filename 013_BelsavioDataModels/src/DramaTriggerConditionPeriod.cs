/*
 * Defines the period trigger condition, holding a start and an end DateTimeOffset beside the
 * inherited IsPositive flag. The static constructor registers three fields with TypeRepository,
 * with the two dates' last flag set to false. The indexed accessors map indexes 0 to 2 onto
 * IsPositive, StartDate and EndDate. Only the object accessors reach the dates, and the number
 * accessors handle index 0 alone.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionPeriod : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.Period;

        public DateTimeOffset StartDate { get; set; }

        public DateTimeOffset EndDate { get; set; }

        public DramaTriggerConditionPeriod() {
        }

        public DramaTriggerConditionPeriod(bool isPositive, DateTimeOffset startDate, DateTimeOffset endDate) {
            IsPositive = isPositive;
            StartDate = startDate;
            EndDate = endDate;
        }

        static DramaTriggerConditionPeriod() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionPeriod),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionPeriod),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                        new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                        new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2, false),
                    },
                    -749588469,
                    () => new DramaTriggerConditionPeriod(),
                    baseTypeAlign: 13,
                    parentAccessorFactory: null
                )
            );
        }

        /// <summary>
        /// The dates come back boxed as DateTimeOffset, so Get(1) and Get(2) never return null.
        /// Null appears only for an unknown index.
        /// </summary>
        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return StartDate;
                case 2: return EndDate;
            }
            return null;
        }

        /// <summary>
        /// GetNumber(1) and GetNumber(2) fall through to default(Number), because the dates have no
        /// numeric form here.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
            }
            return default;
        }

        /// <summary>
        /// The dates must arrive as boxed DateTimeOffset values. Null, or a boxed DateTime, throws
        /// when unboxed.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
                case 1: StartDate = (DateTimeOffset)value; break;
                case 2: EndDate = (DateTimeOffset)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
            }
        }
    }
}
