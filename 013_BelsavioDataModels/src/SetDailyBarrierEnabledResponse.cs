/*
 * Carries the sync difference for DailyBarrierInfo back as a record. The static constructor
 * registers one field flagged non-numeric, so the number accessors have no cases: they always read
 * a default Number and never write. After the record is filled, SetRepository passes the
 * SyncRepository down to the difference. Items then exposes that difference under the name
 * "DailyBarrierInfo" to code that walks ISyncDifferenceResponse.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct SetDailyBarrierEnabledResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        public SyncDifference<DailyBarrierInfo> DailyBarrierInfo { get; set; }

        public SetDailyBarrierEnabledResponse(SyncDifference<DailyBarrierInfo> dailyBarrierInfo)
        {
            this.DailyBarrierInfo = dailyBarrierInfo;
        }

        static SetDailyBarrierEnabledResponse()
        {
            TypeRepository.Register(typeof(SetDailyBarrierEnabledResponse), new ComplexTypeInfo(typeof(SetDailyBarrierEnabledResponse), new RecordFieldInfo[]{
                new RecordFieldInfo(typeof(SyncDifference<DailyBarrierInfo>), "daily_barrier_info", 0, false)
            }, -1015786797, () => new SetDailyBarrierEnabledResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return DailyBarrierInfo;
            }
            return null;
        }

        Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return new Serialization.Number();
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: DailyBarrierInfo = (SyncDifference<DailyBarrierInfo>)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
        {
            switch (index)
            {
            }
        }


        /// <summary>
        /// This forwards only when the difference is non-null, and only to the value present at
        /// this moment. A DailyBarrierInfo assigned after this call never receives the repository,
        /// so fill the record before injecting.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (DailyBarrierInfo != null) DependentExtensions.SetRepository<SyncRepository>(DailyBarrierInfo, repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Yields one item when the difference is set and an empty sequence when it is
                // null, so callers see zero or one entries.
                if (DailyBarrierInfo != null) yield return new SyncDifferenceItem(@"DailyBarrierInfo", DailyBarrierInfo);
            }
        }
    }
}
