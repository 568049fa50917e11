/*
 * Holds the one sync difference sent back after a daily barrier start time update, and lets the
 * serializer reach it as field 0. The static constructor registers that layout with
 * TypeRepository. Get and Set answer only index 0, and the number accessors answer no index
 * because the field is not a number. After reading, SetRepository passes a sync repository down to
 * the difference, and Items hands the difference to the sync step, but only when it is present.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public struct UpdateDailyBarrierStartTimeResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        public SyncDifference<DailyBarrierInfo> DailyBarrierInfo { get; set; }

        public UpdateDailyBarrierStartTimeResponse(SyncDifference<DailyBarrierInfo> dailyBarrierInfo)
        {
            this.DailyBarrierInfo = dailyBarrierInfo;
        }

        static UpdateDailyBarrierStartTimeResponse()
        {
            // This runs once, when the runtime first initializes the type. The factory gives the
            // serializer an empty response whose DailyBarrierInfo stays null until Set(0, ...)
            // fills it.
            TypeRepository.Register(typeof(UpdateDailyBarrierStartTimeResponse), new ComplexTypeInfo(typeof(UpdateDailyBarrierStartTimeResponse), new[]
            {
                new RecordFieldInfo(typeof(SyncDifference<DailyBarrierInfo>), "daily_barrier_info", 0, false),

            }, -1292310208, () => new UpdateDailyBarrierStartTimeResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.DailyBarrierInfo;
            }
            // An unknown index returns null instead of throwing, so a reader asking for index 1
            // gets null back.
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
                case 0: this.DailyBarrierInfo = (SyncDifference<DailyBarrierInfo>)value; return;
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
            // A response read without this field skips repository setup, and Items below yields
            // nothing for it.
            if (this.DailyBarrierInfo != null) this.DailyBarrierInfo.SetRepository(repository);
        }
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.DailyBarrierInfo != null) yield return new SyncDifferenceItem("DailyBarrierInfo", this.DailyBarrierInfo);
            }
        }
    }
}
