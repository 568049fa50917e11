/*
 * Carries the result of an instance-ability redraw as four difference parts: resources,
 * equipments, badges and the general Sync set. The static constructor registers them with
 * TypeRepository at indices 0 to 3, and IRecordAccessor.Get and Set use those indices. Once the
 * parts are set, the two SetRepository methods pass repositories down to some of them. Items
 * flattens the three named parts and Sync's own entries into one sequence. SetRepository affects
 * only the parts already present, so it has to follow the filling of the parts.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>固有アビリティの振り直しを行い、必要素材分のアイテムを消費します。</summary>
    public class AcquireSmithyInfoInstanceAbilityRedrawResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        /// <summary>(store.stones is prohibited)</summary>
        public SyncDifference<RecoverableValueSet> Resources { get; set; }
        
        /// <summary>(store.equipments is prohibited)</summary>
        public SyncDifference<Equipment> Equipments { get; set; }
        
        /// <summary>(store.badges is prohibited)</summary>
        public SyncDifference<Badge> Badges { get; set; }
        
        /// <summary>持ち物アイテムの変更情報</summary>
        public SyncDifferences Sync { get; set; }
        
        /// <summary>新しい<see cref="AcquireSmithyInfoInstanceAbilityRedrawResponse"/>のインスタンスを初期化します。</summary>
        public AcquireSmithyInfoInstanceAbilityRedrawResponse()
        {
        }
        
        /// <summary>新しい<see cref="AcquireSmithyInfoInstanceAbilityRedrawResponse"/>のインスタンスを初期化します。</summary>
        public AcquireSmithyInfoInstanceAbilityRedrawResponse(SyncDifference<RecoverableValueSet> resources, SyncDifference<Equipment> equipments, SyncDifference<Badge> badges, SyncDifferences sync)
        {
            // Each part is deep-copied only when it is non-null, and a null argument leaves that
            // part null. As a result, the copy constructor gives a copy of x that shares no part
            // objects with it.
            if (resources != null) Resources = resources.DeepClone();
            if (equipments != null) Equipments = equipments.DeepClone();
            if (badges != null) Badges = badges.DeepClone();
            if (sync != null) Sync = sync.DeepClone();
        }
        
        /// <summary>別の<see cref="AcquireSmithyInfoInstanceAbilityRedrawResponse"/>の値を利用して<see cref="AcquireSmithyInfoInstanceAbilityRedrawResponse"/>の新しいインスタンスを初期化します。</summary>
        public AcquireSmithyInfoInstanceAbilityRedrawResponse(AcquireSmithyInfoInstanceAbilityRedrawResponse x)
            : this(x.Resources, x.Equipments, x.Badges, x.Sync)
        {
        }
        
        static AcquireSmithyInfoInstanceAbilityRedrawResponse()
        {
            TypeRepository.Register(typeof(AcquireSmithyInfoInstanceAbilityRedrawResponse), new ComplexTypeInfo(
                typeof(AcquireSmithyInfoInstanceAbilityRedrawResponse),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 0),
                    new RecordFieldInfo(typeof(SyncDifference<Equipment>), "equipments", 1),
                    new RecordFieldInfo(typeof(SyncDifference<Badge>), "badges", 2),
                    new RecordFieldInfo(typeof(SyncDifferences), "sync", 3),
                },
                597555430,
                New,
                null));
        }
        
        private static AcquireSmithyInfoInstanceAbilityRedrawResponse New()
        {
            return new AcquireSmithyInfoInstanceAbilityRedrawResponse();
        }
        
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return Resources;
            case 1:
                return Equipments;
            case 2:
                return Badges;
            case 3:
                return Sync;
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                // Set stores the given objects as they are, with no deep copy. A value of the
                // wrong type throws InvalidCastException, while null is stored as null.
                Resources = (SyncDifference<RecoverableValueSet>)value;
                break;
            case 1:
                Equipments = (SyncDifference<Equipment>)value;
                break;
            case 2:
                Badges = (SyncDifference<Badge>)value;
                break;
            case 3:
                Sync = (SyncDifferences)value;
                break;
            }
        }
        
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// Only Equipments and Sync receive the master repository here; Resources and Badges are
        /// not given it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Equipments != null) Equipments.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }

        /// <summary>
        /// Resources, Equipments and Sync receive the sync repository. Badges receives neither
        /// repository from this class.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Resources != null) Resources.SetRepository(repository);
            if (Equipments != null) Equipments.SetRepository(repository);
            if (Sync != null) Sync.SetRepository(repository);
        }
        
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Named entries come first, in the order Resources, Equipments, Badges, followed
                // by Sync's entries. For example, with only Badges and Sync set, the first item is
                // "Badges", followed by whatever Sync yields. The sequence is rebuilt lazily each
                // time it is enumerated.
                if (Resources != null) yield return new SyncDifferenceItem("Resources", Resources);
                if (Equipments != null) yield return new SyncDifferenceItem("Equipments", Equipments);
                if (Badges != null) yield return new SyncDifferenceItem("Badges", Badges);
                if (Sync != null) foreach(var item in ((ISyncDifferenceResponse)Sync).Items) yield return item;
            }
        }
    }
}
