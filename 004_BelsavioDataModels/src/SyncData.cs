/*
 * Wraps an array of items as a serializable record that also acts as an inventory change argument
 * announcing a Set of all its items. Items supplied to the constructors pass through DeepClone,
 * and repository injection is forwarded to the contained items. The static constructor registers
 * the single items field so it can be read and written by index.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public partial class SyncData<T> : WelneLio.Inventories.IInventoryItemChangedArg<T>, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;

        protected SyncRepository _inventories;

        /// <summary>
        /// As a change argument it reports no new, old or single item and a default identity; only
        /// AllItems and the Set action carry data.
        /// </summary>
        System.Collections.Generic.IEnumerable<T> WelneLio.Inventories.IInventoryItemChangedArg<T>.NewItems { get { return null; } }

        System.Collections.Generic.IEnumerable<T> WelneLio.Inventories.IInventoryItemChangedArg<T>.OldItems { get { return null; } }

        System.Collections.Generic.IEnumerable<T> WelneLio.Inventories.IInventoryItemChangedArg<T>.AllItems { get { return Items; } }

        WelneLio.Inventories.InventoryItemChangedAction WelneLio.Inventories.IInventoryItemChangedArg<T>.Action { get { return WelneLio.Inventories.InventoryItemChangedAction.Set; } }

        WelneLio.Inventories.Identity WelneLio.Inventories.IInventoryItemChangedArg<T>.Id { get { return default(WelneLio.Inventories.Identity); } }

        T WelneLio.Inventories.IInventoryItemChangedArg<T>.Item { get { return default(T); } }
    }

    public static partial class SyncData
    {
        public static SyncData<T> Create<T>(T item)
        {
            // Wraps one item in a one-element sequence, which then goes through the same cloning
            // as any other input.
            return new SyncData<T>(EnumerableEx.Singleton(item));
        }

        public static SyncData<T> Create<T>(System.Collections.Generic.IEnumerable<T> items)
        {
            return new SyncData<T>(items);
        }
    }

    partial class SyncData<T>
    {
        public T[] Items { get; set; }

        public SyncData()
        {
        }

        public SyncData(System.Collections.Generic.IEnumerable<T> items)
        {
            // Null input leaves Items null rather than empty; each element is passed through
            // DeepClone before being stored.
            if (items != null)
                this.Items = System.Array.ConvertAll(System.Linq.Enumerable.ToArray(items), x => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(x));
        }

        /// <summary>
        /// The copy constructor sends the source's items through the same cloning path.
        /// </summary>
        public SyncData(SyncData<T> x)
            : this(x.Items)
        {
        }

        static SyncData()
        {
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(SyncData<T>), new ComplexTypeInfo(typeof(SyncData<T>), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(T[]), "items", 0)
            }, 1473059645, New, null));
        }

        static SyncData<T> New()
        {
            return new SyncData<T>();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Items;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Items = (T[])value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Injection reaches the items only if Items is already set; items assigned afterwards
            // through the property or Set do not receive it.
            if (Items != null)
                GeneratedCommon.Dependency.DependentExtensions.SetRepository(Items, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Items != null)
                GeneratedCommon.Dependency.DependentExtensions.SetRepository(Items, repository);
        }
    }
}
