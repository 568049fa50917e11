/*
 * Holds a daily barrier setting (an enabled flag and a start time of day) as an indexed record,
 * and derives the barrier's timing values from master data reached through an injected repository.
 * The static constructor registers the two fields with TypeRepository, and the accessor methods
 * read and write them by the same indices. The master-backed properties and GetEndTime all
 * dereference _inventories, so SetRepository must run before any of them is used or they fail on a
 * null repository.
 */
using System;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class DailyBarrierInfo : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
    {
        /// <summary>
        /// Assigned by SetRepository; every master and server-time lookup in this class goes
        /// through it.
        /// </summary>
        protected SyncRepository _inventories;
        private SmallMasterBoost SmallMasterBoost { get { return _inventories.Masters.SmallMasterBoost; } }
        public DateTimeOffset CurrentServerTime { get { return _inventories.Time.CurrentServerTime; } }

        public int DailyBarrierEffectSeconds
        {
            get
            {
                // Yields 0 when no barrier consumable is configured or its value master is not a
                // Boost, so GetEndTime then returns the start time unchanged.
                if (SmallMasterBoost.DailyBarrierConsumableMaster == null || SmallMasterBoost.DailyBarrierConsumableMaster.ValueMaster.Discriminator != ConsumableValueMasterType.Boost)
                    return 0;

                // The cast relies on the Boost discriminator checked just above.
                var valueMaster = (ConsumableValueMasterBoost)SmallMasterBoost.DailyBarrierConsumableMaster.ValueMaster;
                return valueMaster.EffectSeconds;
            }
        }

        public int DailyBarrierChangeIntervalSeconds
        {
            get { return SmallMasterBoost.DailyBarrierChangeIntervalSeconds; }
        }

        public int DailyBarrierShortestDueSeconds
        {
            get { return SmallMasterBoost.DailyBarrierShortestDueSeconds; }
        }

        public TimeOfDay GetEndTime(TimeOfDay start)
        {
            // The Hours, Minutes and Seconds components drop whole days, so the end wraps past
            // midnight: a 23:00:00 start with 7200 effect seconds gives 25 hours, returned as
            // 01:00:00.
            var time = new TimeSpan(start.Hour, start.Minute, start.Second).Add(TimeSpan.FromSeconds(DailyBarrierEffectSeconds));
            return new TimeOfDay(time.Hours, time.Minutes, time.Seconds);
        }

        public bool IsEnabled { get; set; }
        public TimeOfDay StartTime { get; set; }

        public DailyBarrierInfo()
        {
        }

        public DailyBarrierInfo(bool isEnabled, TimeOfDay startTime)
        {
            IsEnabled = isEnabled;
            StartTime = startTime;
        }

        static DailyBarrierInfo()
        {
            // The indices 0 and 1 must match the switch cases below; is_enabled, the only field
            // flagged true in the fourth argument, is also the only one the Number accessors
            // handle.
            TypeRepository.Register(typeof(DailyBarrierInfo), new ComplexTypeInfo(typeof(DailyBarrierInfo), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(bool), "is_enabled", 0, true),
                new RecordFieldInfo(typeof(TimeOfDay), "start_time", 1, false),
            }, -946362796, () => new DailyBarrierInfo(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return IsEnabled;
                case 1: return StartTime;
                // Unknown indices return null rather than throwing.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            if (index == 0) return (Number)IsEnabled;
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: IsEnabled = (bool)value; break;
                // The unboxing casts need a value of exactly the field's type; indices other than
                // 0 and 1 are ignored.
                case 1: StartTime = (TimeOfDay)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            // Only is_enabled has a numeric form, so other indices are ignored.
            if (index != 0) return;
            IsEnabled = (bool)value;
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
