/*
 * Holds a gift collection and a sync difference set, registered with TypeRepository as fields
 * collection and sync at ordinals 0 and 1. The explicit Get and Set read and write them by those
 * indexes. Both contained objects receive the master repository and the sync repository through
 * the two SetRepository calls. Items forwards the difference items of Sync and is empty when Sync
 * is null.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio;

//這個類別是由程式產生的，任何更動都會被洗掉
namespace Belsavio.DataModels{
    public class OpenAllianceGiftsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse {
        /// <summary>
        /// Runs once, before the type is first used. The ordinals registered here must match the
        /// case labels in Get and Set.
        /// </summary>
        static OpenAllianceGiftsResponse(){
            TypeRepository.Register(typeof(OpenAllianceGiftsResponse),
                new ComplexTypeInfo(typeof(OpenAllianceGiftsResponse), new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(global::Belsavio.DataModels.AllianceGiftCollection ),"collection",0),
                    new RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences ),"sync",1)
                },-246450282, ()=>new OpenAllianceGiftsResponse(), null));
        }
        
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// 禮物領取結果
        /// </summary>
        public AllianceGiftCollection Collection { get; set; }
        public SyncDifferences Sync { get; set; }

        public OpenAllianceGiftsResponse (){
        }
        public OpenAllianceGiftsResponse (AllianceGiftCollection collection, SyncDifferences sync){
            // Null arguments leave the matching property null. Non-null ones are stored as their
            // DeepClone results.
            if (collection != null) this.Collection = collection.DeepClone();
            if (sync != null) this.Sync = sync.DeepClone();
        }
        /// <summary>
        /// Passing null for x throws NullReferenceException when x.Collection is read.
        /// </summary>
        public OpenAllianceGiftsResponse (OpenAllianceGiftsResponse x) : this (x.Collection,x.Sync){
        }
        private static OpenAllianceGiftsResponse New(){
            return new OpenAllianceGiftsResponse();
        }
        object IRecordAccessor.Get(int index){
            switch(index){
                case 0:
                    return this.Collection;
                case 1:
                    return this.Sync;
            }
            // Unknown indexes yield null; Set likewise ignores them.
            return null;
        }
        void IRecordAccessor.Set(int index, object value){
            switch(index){
                case 0:
                    // Throws InvalidCastException if value is not an AllianceGiftCollection, while
                    // null is stored as null.
                    this.Collection = (global::Belsavio.DataModels.AllianceGiftCollection )value;
                    break;
                case 1:
                    this.Sync = (global::Belsavio.DataModels.SyncDifferences )value;
                    break;
            }
        }
        /// <summary>
        /// Only properties assigned before this call are wired, so it must follow deserialization
        /// or any direct assignment.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            if (Collection != null) Collection.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository){
            _inventories = repository;
            // Collection also receives the sync repository, so after both calls it holds both
            // repositories.
            if (Collection != null) Collection.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items{
            get{
                // The null check is deferred until enumeration begins because this is an iterator.
                if(Sync != null){
                    foreach(var item in ((ISyncDifferenceResponse)Sync).Items){
                        yield return item;
                    }
                }
            }
        }
    }
}
