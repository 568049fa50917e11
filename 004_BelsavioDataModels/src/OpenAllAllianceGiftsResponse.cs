/*
 * Holds a reward plan array and a sync difference set. The static constructor registers them with
 * TypeRepository as fields rewards and sync at ordinals 0 and 1. The explicit Get and Set read and
 * write them by those same indexes, and a registered factory creates an empty instance to fill
 * that way. Once the fields are set, the two SetRepository calls pass repositories down to the
 * contained objects. Items exposes the difference items of Sync to code that sees the object only
 * as an ISyncDifferenceResponse.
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
    public class OpenAllAllianceGiftsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse {
        /// <summary>
        /// Runs once, before the type is first used, so registration happens only after something
        /// touches this class. The ordinals here must stay in step with the case labels in Get and
        /// Set.
        /// </summary>
        static OpenAllAllianceGiftsResponse(){
            TypeRepository.Register(typeof(OpenAllAllianceGiftsResponse),
                new ComplexTypeInfo(typeof(OpenAllAllianceGiftsResponse), new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(global::Belsavio.DataModels.RewardPlan[] ),"rewards",0),
                    new RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences ),"sync",1)
                },-267327263, ()=>new OpenAllAllianceGiftsResponse(), null));
        }
        
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public RewardPlan[] Rewards { get; set; }
        public SyncDifferences Sync { get; set; }

        public OpenAllAllianceGiftsResponse (){
        }
        public OpenAllAllianceGiftsResponse (IEnumerable<RewardPlan> rewards, SyncDifferences sync){
            // A null argument leaves the property null rather than empty. Otherwise each element
            // is replaced by its DeepClone result and collected into a new array.
            if (rewards != null) this.Rewards = rewards.Select(a=>a.DeepClone()).ToArray();
            if (sync != null) this.Sync = sync.DeepClone();
        }
        /// <summary>
        /// Reads x.Rewards and x.Sync directly, so passing null for x throws
        /// NullReferenceException.
        /// </summary>
        public OpenAllAllianceGiftsResponse (OpenAllAllianceGiftsResponse x) : this (x.Rewards,x.Sync){
        }
        private static OpenAllAllianceGiftsResponse New(){
            return new OpenAllAllianceGiftsResponse();
        }
        object IRecordAccessor.Get(int index){
            switch(index){
                case 0:
                    return this.Rewards;
                case 1:
                    return this.Sync;
            }
            // Any index other than 0 or 1 yields null instead of throwing.
            return null;
        }
        void IRecordAccessor.Set(int index, object value){
            switch(index){
                case 0:
                    // The explicit cast throws InvalidCastException if value is not a RewardPlan
                    // array. A null value is stored as null, and unknown indexes are ignored.
                    this.Rewards = (global::Belsavio.DataModels.RewardPlan[] )value;
                    break;
                case 1:
                    this.Sync = (global::Belsavio.DataModels.SyncDifferences )value;
                    break;
            }
        }
        /// <summary>
        /// Only objects already assigned receive the repository, so this must run after Rewards and
        /// Sync are set. Anything assigned later is not wired.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (Rewards != null) Rewards.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository){
            _inventories = repository;
            // The sync repository goes to Sync only; Rewards receives nothing here.
            if (Sync != null) Sync.SetRepository(repository);
        }
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items{
            get{
                // This is an iterator body, so the null check runs when enumeration starts, not
                // when the property is read. With no Sync the sequence is empty.
                if(Sync != null){
                    foreach(var item in ((ISyncDifferenceResponse)Sync).Items){
                        yield return item;
                    }
                }
            }
        }
    }
}
