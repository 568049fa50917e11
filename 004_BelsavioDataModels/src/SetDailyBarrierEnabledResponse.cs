/*
 * Response record holding a DailyBarrierInfo sync difference, which also takes a SyncRepository
 * dependency. The static constructor registers the field with TypeRepository, and Get and Set
 * serve index 0 to the record layer. SetRepository stores the repository and passes it down to the
 * current DailyBarrierInfo, and Items exposes that difference for sync processing. Because the
 * repository is forwarded only when SetRepository runs, the property should be filled first.
 */
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using System.Collections;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
    public class SetDailyBarrierEnabledResponse : IRecordAccessor, ISyncDifferenceResponse, IDependent<SyncRepository>
    {
        /// <summary>
        /// Assigned only through IDependent&lt;SyncRepository&gt;.SetRepository, and stays null
        /// until then.
        /// </summary>
        protected SyncRepository _inventories;
        public SyncDifference<DailyBarrierInfo> DailyBarrierInfo { get; set; }
        public SetDailyBarrierEnabledResponse()
        {
        }

        public SetDailyBarrierEnabledResponse(SyncDifference<DailyBarrierInfo> dailyBarrierInfo)
        {
            if (dailyBarrierInfo != null) {DailyBarrierInfo = dailyBarrierInfo.DeepClone();}
        }
        
        public SetDailyBarrierEnabledResponse (SetDailyBarrierEnabledResponse x) : this(x.DailyBarrierInfo)
        {
        }


        static SetDailyBarrierEnabledResponse()
        {
            TypeRepository.Register(typeof(SetDailyBarrierEnabledResponse), new ComplexTypeInfo(typeof(SetDailyBarrierEnabledResponse), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(SyncDifference<DailyBarrierInfo>), "daily_barrier_info", 0),
            }, 1894219570, New, null));
        }
        
        static SetDailyBarrierEnabledResponse New()
        {
            return new SetDailyBarrierEnabledResponse();
        }


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return DailyBarrierInfo;
                default: break;
            }
            return null;
        }


        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Assigning here does not give the new value the stored repository, so
                // SetRepository must run again afterward if the new value needs one.
                case 0: DailyBarrierInfo = (SyncDifference<DailyBarrierInfo>)value; break;
                default: break;
            }
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (DailyBarrierInfo != null) {DailyBarrierInfo.SetRepository(repository);}
        }


        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items { get {
            // Yields nothing when DailyBarrierInfo is null.
            if (DailyBarrierInfo != null) yield return new SyncDifferenceItem("DailyBarrierInfo", DailyBarrierInfo);
        } }
    }
} // Belsavio.DataModels
