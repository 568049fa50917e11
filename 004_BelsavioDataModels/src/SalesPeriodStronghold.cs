/*
 * Describes a stronghold-type sales period as a SalesPeriod subtype that carries a grade and a
 * duration in seconds. Its two int fields are registered with TypeRepository, so record-based code
 * can create instances through New and read or write the fields by index through IRecordAccessor.
 * A sync repository passed in through IDependent is kept in the inherited _inventories field.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class SalesPeriodStronghold : SalesPeriod, IRecordAccessor, IDependent<SyncRepository>
    {
        /// <summary>
        /// Constant for this subtype, so code that holds a plain SalesPeriod can tell this variant
        /// apart.
        /// </summary>
        public override SalesPeriodType Discriminator { get => SalesPeriodType.Stronghold; }

        public int StrongholdGrade { get; set; }

        public int TimeSpanSeconds { get; set; }

        public SalesPeriodStronghold()
        {
        }

        public SalesPeriodStronghold(int strongholdGrade, int timeSpanSeconds)
        {
            StrongholdGrade = strongholdGrade;
            TimeSpanSeconds = timeSpanSeconds;
        }

        public SalesPeriodStronghold(SalesPeriodStronghold x) : this(x.StrongholdGrade, x.TimeSpanSeconds)
        {
        }

        static SalesPeriodStronghold()
        {
            // Runs once before the type is first used; the names and indices 0 and 1 given here
            // must stay in step with the Get and Set switches below.
            TypeRepository.Register(typeof(SalesPeriodStronghold), new MergedChildTypeInfo(typeof(SalesPeriodStronghold), new[]
            {
                new RecordFieldInfo(typeof(int), "stronghold_grade", 0),
                new RecordFieldInfo(typeof(int), "time_span_seconds", 1),
            }, -1945298333, New, 3, (Func<object, IRecordAccessor>)null));
        }

        private static SalesPeriodStronghold New() => new SalesPeriodStronghold();

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return StrongholdGrade;
                case 1: return TimeSpanSeconds;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing needs a boxed int: null throws NullReferenceException and a boxed long
                // throws InvalidCastException, while other indices are ignored.
                case 0: StrongholdGrade = (int)value; break;
                case 1: TimeSpanSeconds = (int)value; break;
            }
        }

        #endregion

        #region IDependent

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        #endregion
    }
}
