/*
 * One body-part slot of an equipment suite. It is stored as a part plus an optional equipment id.
 * After deserialization, a Resolve call must attach the suite id, the slot index, the owning
 * valiant and an inventory holder for the item. The other members read through that holder to
 * reach the equipment instance, its master, its abilities and its free enhancer slots.
 * HasAvailableEquipment also relies on the injected sync repository to search the player's owned
 * equipment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 装備スロット。
	/// </summary>
	public class EquipmentSlot : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
	{
		#region Repository

		/// <summary>
		/// Injected by SetRepository; HasAvailableEquipment needs it.
		/// </summary>
		protected SyncRepository _inventories;

		#endregion // Repository

		#region Properties

		/// <summary>
		/// 装備一式の ID。
		/// </summary>
		public int SuiteId { get; private set; }

		/// <summary>
		/// インデックス。
		/// </summary>
		public int Index { get; private set; }

		/// <summary>
		/// 所属ヴァリアント。
		/// </summary>
		public IValiant Valiant { get; private set; }

		/// <summary>
		/// 装備品。
		/// </summary>
		public InventoryItemHolder<Equipment> Equipment { get; private set; }

		#endregion // Properties

		#region Functions

		/// <summary>
		/// Used outside a suite; the suite id is fixed at 0.
		/// </summary>
		internal void Resolve(int index, IValiant valiant, InventoryItemHolder<Equipment> equipment) => Resolve(0, index, valiant, equipment);

		/// <summary>
		/// Looks up the holder by this slot's EquipmentId, so the record data must be loaded before
		/// this call.
		/// </summary>
		internal void Resolve(int suiteId, int index, IValiant valiant, INotifyItemChangedInventory<Equipment> equipments)
			=> Resolve(suiteId, index, valiant, equipments.GetItemHolder(EquipmentId));

		private void Resolve(int suiteId, int index, IValiant valiant, InventoryItemHolder<Equipment> equipment)
		{
			SuiteId = suiteId;
			Index = index;
			Valiant = valiant;
			Equipment = equipment;
		}

		/// <summary>
		/// 装備のマスター。
		/// </summary>
		public EquipmentMaster Master
		{
			get
			{
				var instance = GetInstance();
				return instance?.EquipmentMaster;
			}
		}

		/// <summary>
		/// Null when no holder is attached or the holder has no item.
		/// </summary>
		private Equipment GetInstance() => Equipment?.Item;

		/// <summary>
		/// 空いているエンハンサースロットの一覧。
		/// </summary>
		public IEnumerable<EnhancerSlot> Enhancers
		{
			get
			{
				// Valiant must be resolved first, or this line throws. Slots of other users'
				// valiants report null instead of an empty list.
				if (Valiant.UserRelationship != UserRelationship.Self)
					return null;

				var instance = GetInstance();
				return instance?.AvailableEnhancerSlots;
			}
		}

		/// <summary>
		/// 空きスロットかどうかを取得。
		/// </summary>
		public bool IsEmpty { get { return !EquipmentId.HasValue; } }

		public IEnumerable<AbilityIndexedValue> GetAbilities()
		{
			var instance = GetInstance();
			// An unresolved or empty slot contributes no abilities instead of null.
			return (instance != null)
				? instance.GetAbilities(AbilityAggregationTarget.All)
				: Enumerable.Empty<AbilityIndexedValue>();
		}

		/// <summary>
		/// つけられる装備があるかどうかを取得。
		/// </summary>
		public bool HasAvailableEquipment()
		{
			// The two checks run before the repository query, so occupied slots and other users'
			// valiants skip the search.
			if (!IsEmpty)
				return false; // 非空。

			if (Valiant.UserRelationship != UserRelationship.Self)
				return false; // 非自軍。

			// Needs the sync repository to be injected; it picks any owned equipment for this part
			// that the valiant can equip.
			return _inventories.EquipmentRepository.GetEquipments(Part)
				.Where(x => x.CanEquip(Valiant)).Any();
		}

		#endregion // Functions

		#region Record

		public BodyPart Part { get; set; }

		public int? EquipmentId { get; set; }

		public EquipmentSlot()
		{
		}

		public EquipmentSlot(BodyPart part, int? equipmentId)
		{
			Part = part;
			EquipmentId = equipmentId;
		}

		static EquipmentSlot()
		{
			// Index 0 is the part and index 1 the equipment id; the accessors below use the same
			// numbering.
			TypeRepository.Register(typeof(EquipmentSlot), new ComplexTypeInfo(typeof(EquipmentSlot), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(BodyPart), "part", 0, true),
				new RecordFieldInfo(typeof(int?), "equipment_id", 1, true),
			}, 476373117, () => new EquipmentSlot(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Part;
				case 1: return EquipmentId;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				// The body part is exposed as its int value in numeric form.
				case 0: return (Number)(int)Part;
				case 1: return (Number)EquipmentId;
			}
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Part = (BodyPart)value; break;
				case 1: EquipmentId = (int?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Part = (BodyPart)(int)value; break;
				// Reverses the numeric form: int first, then the enum.
				case 1: EquipmentId = (int?)value; break;
			}
		}

		#endregion // Record

		#region IDependent

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}

		#endregion // IDependent
	}
}
