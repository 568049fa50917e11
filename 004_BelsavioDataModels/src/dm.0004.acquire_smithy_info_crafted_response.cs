/*
 * Holds the inventory changes returned for a crafted-equipment request as one SyncDifferences part
 * and registers that layout with TypeRepository. The part is filled through the constructor or
 * IRecordAccessor.Set. The two repository setters then forward each repository to it, and Items
 * exposes its change entries through ISyncDifferenceResponse. A repository reaches Sync only if
 * Sync is already set when SetRepository is called, so filling has to come first.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>装備作製をイベントストアに記録します。</summary>
    public class AcquireSmithyInfoCraftedResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        /// <summary>持ち物アイテムの変更情報</summary>
        public SyncDifferences Sync { get; set; }
        
        /// <summary>新しい<see cref="AcquireSmithyInfoCraftedResponse"/>のインスタンスを初期化します。</summary>
        public AcquireSmithyInfoCraftedResponse()
        {
        }
        
        /// <summary>新しい<see cref="AcquireSmithyInfoCraftedResponse"/>のインスタンスを初期化します。</summary>
        public AcquireSmithyInfoCraftedResponse(SyncDifferences sync)
        {
            // A null sync leaves Sync null. Otherwise the response keeps its own deep copy, so
            // later edits to the argument do not reach it. The copy constructor goes through here
            // as well.
            if (sync != null) Sync = sync.DeepClone();
        }
        
        /// <summary>別の<see cref="AcquireSmithyInfoCraftedResponse"/>の値を利用して<see cref="AcquireSmithyInfoCraftedResponse"/>の新しいインスタンスを初期化します。</summary>
        public AcquireSmithyInfoCraftedResponse(AcquireSmithyInfoCraftedResponse x)
            : this(x.Sync)
        {
        }
        
        static AcquireSmithyInfoCraftedResponse()
        {
            TypeRepository.Register(typeof(AcquireSmithyInfoCraftedResponse), new ComplexTypeInfo(
                typeof(AcquireSmithyInfoCraftedResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(SyncDifferences), "sync", 0),
                },
                -1003545126,
                New,
                null));
        }
        
        private static AcquireSmithyInfoCraftedResponse New()
        {
            return new AcquireSmithyInfoCraftedResponse();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return Sync;
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                // Unlike the constructor, this stores the given object itself with no copy. Any
                // type other than SyncDifferences throws InvalidCastException.
                Sync = (SyncDifferences)value;
                break;
            }
        }
        
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// The master repository is kept and passed on to Sync when Sync is present. A Sync
        /// assigned after this call does not receive it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Sync != null) Sync.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null) Sync.SetRepository(repository);
        }
        
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // This iterator runs lazily on each enumeration and yields nothing when Sync is
                // null. It reads Sync at enumeration time, not when Items is fetched.
                if (Sync != null) foreach(var item in ((ISyncDifferenceResponse)Sync).Items) yield return item;
            }
        }
    }
}
