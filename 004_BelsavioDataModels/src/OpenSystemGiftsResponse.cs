/*
 * Holds a reward plan array and a sync difference set, registered with TypeRepository as rewards
 * and sync at ordinals 0 and 1. The explicit Get and Set work on those same indexes, and a
 * registered factory supplies an empty instance. The master repository is passed to both contained
 * objects, while the sync repository reaches Sync only. Items forwards the difference items of
 * Sync so the object can be consumed as an ISyncDifferenceResponse.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio;

//這個類別是由程式產生的，任何更動都會被洗掉
namespace Belsavio.DataModels{
    public class OpenSystemGiftsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse {
        /// <summary>
        /// Runs once, before first use of the type. The ordinals here must match the switch cases
        /// in Get and Set.
        /// </summary>
        static OpenSystemGiftsResponse(){
            TypeRepository.Register(typeof(OpenSystemGiftsResponse),
                new ComplexTypeInfo(typeof(OpenSystemGiftsResponse), new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(global::Belsavio.DataModels.RewardPlan[] ),"rewards",0),
                    new RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences ),"sync",1)
                },-222483807, ()=>new OpenSystemGiftsResponse(), null));
        }
        
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// 禮物領取結果
        /// </summary>
        public RewardPlan[] Rewards { get; set; }
        public SyncDifferences Sync { get; set; }

        public OpenSystemGiftsResponse (){
        }
        public OpenSystemGiftsResponse (IEnumerable<RewardPlan> rewards, SyncDifferences sync){
            // A null argument leaves the property null, not empty. Otherwise each element is
            // replaced by its DeepClone result in a new array.
            if (rewards != null) this.Rewards = rewards.Select(a=>a.DeepClone()).ToArray();
            if (sync != null) this.Sync = sync.DeepClone();
        }
        /// <summary>
        /// Reads x.Rewards and x.Sync directly, so passing null for x throws
        /// NullReferenceException.
        /// </summary>
        public OpenSystemGiftsResponse (OpenSystemGiftsResponse x) : this (x.Rewards,x.Sync){
        }
        private static OpenSystemGiftsResponse New(){
            return new OpenSystemGiftsResponse();
        }
        object IRecordAccessor.Get(int index){
            switch(index){
                case 0:
                    return this.Rewards;
                case 1:
                    return this.Sync;
            }
            // Any index other than 0 or 1 yields null.
            return null;
        }
        void IRecordAccessor.Set(int index, object value){
            switch(index){
                case 0:
                    // A value of the wrong type throws InvalidCastException, while null is
                    // accepted. Unknown indexes are ignored.
                    this.Rewards = (global::Belsavio.DataModels.RewardPlan[] )value;
                    break;
                case 1:
                    this.Sync = (global::Belsavio.DataModels.SyncDifferences )value;
                    break;
            }
        }
        /// <summary>
        /// Only objects already assigned receive the repository, so call this after Rewards and
        /// Sync are set.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (Rewards != null) Rewards.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository){
            _inventories = repository;
            // Rewards is not given the sync repository.
            if (Sync != null) Sync.SetRepository(repository);
        }
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items{
            get{
                // As an iterator, this checks Sync only when enumeration starts, and yields
                // nothing if it is null.
                if(Sync != null){
                    foreach(var item in ((ISyncDifferenceResponse)Sync).Items){
                        yield return item;
                    }
                }
            }
        }
    }
}
