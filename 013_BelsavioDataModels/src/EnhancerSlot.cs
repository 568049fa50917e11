/*
 * Serializable equipment slot that holds an optional enhancer id, where a null id means the slot
 * is empty. It is registered with TypeRepository as one nullable int field at index 0, and that
 * field is read and written through the record accessors. The Enhancer property resolves the id
 * against the Enhancers inventory of the SyncRepository, so SetRepository must be called first.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class EnhancerSlot : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IIdentifiable
    {
        public bool IsEmpty { get => !Id.HasValue; }
		/// <summary>
		/// Only code in the same assembly can set this value.
		/// </summary>
		public bool IsDummy { get; internal set; }
        public int? Id { get; set; }
        public EnhancerSlot() { }
        public EnhancerSlot(int? id) { Id = id; }

        static EnhancerSlot()
        {
            TypeRepository.Register(typeof(EnhancerSlot), new ComplexTypeInfo(typeof(EnhancerSlot),
                new[] { new RecordFieldInfo(typeof(int?), "id", 0, true) }, 
                -2021773503, () => new EnhancerSlot(), null));
        }

        /// <summary>
        /// The nullable id is converted as it is, so an empty slot gives an identity made from
        /// null.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return Id;
				default:
					return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return Id;
				default:
					return default(Serialization.Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// A boxed int or a null both unbox to int?; any other boxed type throws.
					Id = (int?)value;
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
				case 0:
					Id = (int?)value;
					break;
			}
		}

		protected SyncRepository _inventories;

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}

        /// <summary>
        /// Reads _inventories directly and passes Id even when it is null; the holder is built anew
        /// on each read.
        /// </summary>
        public InventoryItemHolder<Enhancer> Enhancer { get => InventoryItemHolder.GetItemHolder(_inventories.Enhancers, Id); }
    }
}
