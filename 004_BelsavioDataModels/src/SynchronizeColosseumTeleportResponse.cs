/*
 * Response record combining a ColosseumInfo sync difference with a SyncDifferences collection, and
 * depending on both a MasterRepository and a SyncRepository. The static constructor registers the
 * two fields at indexes 0 and 1 with TypeRepository, and Get and Set map those indexes. Items
 * first yields ColosseumInfo, then flattens whatever Sync yields through its own
 * ISyncDifferenceResponse view. Each SetRepository overload stores its repository and forwards it
 * to the properties present at call time, so both properties should be filled before either
 * overload is called.
 */
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using System.Collections;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
    public class SynchronizeColosseumTeleportResponse : IRecordAccessor, ISyncDifferenceResponse, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Assigned only by the MasterRepository overload of SetRepository.
        /// </summary>
        protected MasterRepository _masters;
        /// <summary>
        /// Assigned only by the SyncRepository overload of SetRepository.
        /// </summary>
        protected SyncRepository _inventories;
        public SyncDifference<ColosseumInfo> ColosseumInfo { get; set; }
        public SyncDifferences Sync { get; set; }
        public SynchronizeColosseumTeleportResponse()
        {
        }

        public SynchronizeColosseumTeleportResponse(SyncDifference<ColosseumInfo> colosseumInfo, SyncDifferences sync)
        {
            if (colosseumInfo != null) {ColosseumInfo = colosseumInfo.DeepClone();}
            if (sync != null) {Sync = sync.DeepClone();}
        }
        
        public SynchronizeColosseumTeleportResponse (SynchronizeColosseumTeleportResponse x) : this(x.ColosseumInfo, x.Sync)
        {
        }


        static SynchronizeColosseumTeleportResponse()
        {
            TypeRepository.Register(typeof(SynchronizeColosseumTeleportResponse), new ComplexTypeInfo(typeof(SynchronizeColosseumTeleportResponse), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(SyncDifference<ColosseumInfo>), "colosseum_info", 0),
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 1),
            }, -1596467574, New, null));
        }
        
        static SynchronizeColosseumTeleportResponse New()
        {
            return new SynchronizeColosseumTeleportResponse();
        }


        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ColosseumInfo;
                case 1: return Sync;
                default: break;
            }
            return null;
        }


        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: ColosseumInfo = (SyncDifference<ColosseumInfo>)value; break;
                case 1: Sync = (SyncDifferences)value; break;
                default: break;
            }
        }


        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items { get {
            if (ColosseumInfo != null) yield return new SyncDifferenceItem("ColosseumInfo", ColosseumInfo);
            // Sync's items are spliced in after the ColosseumInfo item, in the order Sync yields
            // them, and only when Sync is non-null.
            if (Sync != null) foreach (var item in ((ISyncDifferenceResponse)Sync).Items) {yield return item;}
        } }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only Sync receives the MasterRepository; ColosseumInfo is not given one here.
            if (Sync != null) {Sync.SetRepository(repository);}
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // ColosseumInfo and Sync both receive the SyncRepository, each only if it is non-null
            // at this moment.
            if (ColosseumInfo != null) {ColosseumInfo.SetRepository(repository);}
            if (Sync != null) {Sync.SetRepository(repository);}
        }
    }
} // Belsavio.DataModels
