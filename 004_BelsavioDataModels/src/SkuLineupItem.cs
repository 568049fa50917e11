/*
 * Pairs the SkuGroup for the first slot of a lineup with the SkuGroups of the following slots, and
 * registers both fields with TypeRepository for index-based record access. It takes a master
 * repository and a sync repository through IDependent. Each SetRepository call stores its
 * repository and passes it on to the first group and to the array of subsequent groups.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class SkuLineupItem : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// スキンガチャ先鋒キャストに関連するSkuGroupデータ
        /// </summary>
        public SkuGroup SkuGroup { get; set; }

        /// <summary>
        /// スキンガチャ次鋒以降スロットのSkuGroupデータ
        /// </summary>
        public SkuGroup[] SubsequentSkuGroups { get; set; }

        public SkuLineupItem()
        {
        }

        /// <summary>
        /// Deep-clones the first group and each subsequent group, so the item owns its groups; null
        /// arguments leave the matching members null.
        /// </summary>
        public SkuLineupItem(SkuGroup skuGroup, IEnumerable<SkuGroup> subsequentSkuGroups)
        {
            if (skuGroup != null) SkuGroup = skuGroup.DeepClone();
            if (subsequentSkuGroups != null) SubsequentSkuGroups = subsequentSkuGroups.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Because of the cloning, the copy can be modified without touching x; its repository
        /// fields are not copied and stay null until SetRepository is called on it.
        /// </summary>
        public SkuLineupItem(SkuLineupItem x) : this(x.SkuGroup, x.SubsequentSkuGroups)
        {
        }

        static SkuLineupItem()
        {
            TypeRepository.Register(typeof(SkuLineupItem), new ComplexTypeInfo(typeof(SkuLineupItem), new[]
            {
                new RecordFieldInfo(typeof(SkuGroup), "sku_group", 0),
                new RecordFieldInfo(typeof(SkuGroup[]), "subsequent_sku_groups", 1),
            }, 935489566, New, (Func<object, IRecordAccessor>)null));
        }

        private static SkuLineupItem New() => new SkuLineupItem();

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return SkuGroup;
                case 1: return SubsequentSkuGroups;
            }
            // Any index other than 0 or 1 returns null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: SkuGroup = (SkuGroup)value; break;
                // The array is stored by reference, and its groups get no repository until
                // SetRepository is called.
                case 1: SubsequentSkuGroups = (SkuGroup[])value; break;
            }
        }

        #endregion

        #region IDependent
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            SkuGroup?.SetRepository(repository);
            SubsequentSkuGroups?.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            SkuGroup?.SetRepository(repository);
            SubsequentSkuGroups?.SetRepository(repository);
        }
        #endregion
    }
}
