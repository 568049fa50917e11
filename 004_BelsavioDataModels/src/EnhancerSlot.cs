/*
 * Holds a slot that may reference an enhancer by numeric id. The id is exposed through index-based
 * record access, and the enhancer is resolved through a repository injected by SetRepository,
 * which must happen before Enhancer is read.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class EnhancerSlot : IRecordAccessor, IDependent<SyncRepository>, IIdentifiable
    {
        protected SyncRepository _inventories;

        public bool IsEmpty
        {
            get { return !Id.HasValue; }
        }

        public bool IsDummy { get; internal set; }

        public int? Id { get; set; }

        public EnhancerSlot()
        {
        }

        public EnhancerSlot(int? id)
        {
            Id = id;
        }

        /// <summary>
        /// Copies only the id; IsDummy and the repository are not carried over.
        /// </summary>
        public EnhancerSlot(EnhancerSlot x)
            : this(x.Id)
        {
        }

        /// <summary>
        /// Registers the type with a single field, id, at index 0, which matches the Get and Set
        /// switches below, and uses New as its factory.
        /// </summary>
        static EnhancerSlot()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int?), "id", 0),
            };
            TypeRepository.Register(typeof(EnhancerSlot), new ComplexTypeInfo(typeof(EnhancerSlot), fields, 63648507, New, null));
        }

        private static EnhancerSlot New()
        {
            return new EnhancerSlot();
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Id;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index != 0) return;
            Id = (int?)value;
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        public InventoryItemHolder<Enhancer> Enhancer
        {
            get { return InventoryItemHolder.GetItemHolder<Enhancer>(_inventories.Enhancers, Id); }
        }

        Identity IIdentifiable.Id
        {
            // Reading Nullable.Value on an empty slot throws InvalidOperationException, so this
            // identity is usable only when IsEmpty is false.
            get { return (Identity)Id.Value; }
        }
    }
}
