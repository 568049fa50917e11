/*
 * Response record wrapping one SyncDifferences value named Sync. The static constructor registers
 * it under field "sync" at index 0, matching Get and Set. Both SetRepository methods store the
 * repository and forward it to Sync when present. Items produces no entries of its own; it
 * re-yields whatever Sync's own Items produces, so this response lists exactly what Sync lists.
 */
using System;
using System.Collections.Generic;
using M097;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>兵回復</summary>
    public class HealSoldierResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        //
        // === fields ===
        //
        /// <summary>同期情報</summary>
        public SyncDifferences Sync { get; set; }

        //
        // === protected fields ===
        //
        protected MasterRepository _masters = null;
        /// <summary>
        /// Set only by the sync-repository SetRepository; it is null before that.
        /// </summary>
        protected SyncRepository _inventories = null;

        //
        // === constructors ===
        //
        /// <summary>コンストラクタ</summary>
        public HealSoldierResponse()
        {
        }

        /// <summary>コンストラクタ</summary>
        public HealSoldierResponse(SyncDifferences sync)
        {
            // A null sync leaves Sync null. Otherwise the property holds the DeepClone result, and
            // the copy constructor comes through here too.
            if (sync != null) Sync = sync.DeepClone();
        }

        /// <summary>コピーコンストラクタ</summary>
        public HealSoldierResponse(HealSoldierResponse x) : this(x.Sync)
        {
        }

        //
        // === create TypeRepository ===
        //
#pragma warning disable 0219
        static HealSoldierResponse()
        {
            // Registered once before first use, with the single field at index 0.
            TypeRepository.Register(
                typeof(HealSoldierResponse),
                new ComplexTypeInfo(
                    typeof(HealSoldierResponse),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(SyncDifferences), "sync", 0),
                    },
                    0x13924275,
                    () => { return New(); },
                    null
                )
            );
        }
#pragma warning restore 0219

        // --- Activator ---
        static HealSoldierResponse New()
        {
            return new HealSoldierResponse();
        }

        // === IRecordAccessor ===
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // Only index 0 is defined. Every other index returns null.
                case 0: return Sync;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A non-SyncDifferences value throws InvalidCastException, null clears Sync, and
                // any other index is ignored.
                case 0: Sync = (SyncDifferences)value; break;
            }
        }

        // === IDependent<MasterRepository>, IDependent<SyncRepository> ===
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Forwards the master repository only if Sync is already set when this runs.
            if (Sync != null) Sync.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null) Sync.SetRepository(repository);
        }

        // === ISyncDifferenceResponse ===
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // A null Sync yields nothing. Sync is cast to ISyncDifferenceResponse so its Items
                // can be reached even if implemented explicitly, as in this class. Its items are
                // pulled lazily as the caller enumerates.
                if (Sync != null) foreach (var item in ((ISyncDifferenceResponse)Sync).Items) yield return item;
            }
        }
    }
}
