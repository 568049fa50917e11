/*
 * Equipment slots and the suites that group them, as records the generic reflection layer can
 * create, read and write by field index. A suite is filled from data first. It then gets its
 * SyncRepository through SetRepository and passes it on to its slot array. Resolve then binds each
 * slot to the owning valiant, its position and a live holder looked up in the equipment inventory
 * by EquipmentId. Slot members that read Valiant or Equipment rely on that binding, so Resolve
 * must run before them, while locked suites skip it altogether.
 */
#pragma warning disable 1591

namespace Belsavio.DataModels
{
	using System.Collections.Generic;
	using System.Linq;
	using System;
	
	public  partial class EquipmentSlot : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<SyncRepository>
	{
		protected SyncRepository _inventories;
		public int SuiteId
		{
			get;
			private set;
		} 
		public int Index
		{
			get;
			private set;
		} 
		public IValiant Valiant
		{
			get;
			private set;
		} 
		public WelneLio.Inventories.InventoryItemHolder<Equipment> Equipment
		{
			get;
			private set;
		} 
		/// <summary>
		/// Binds a slot that belongs to no suite: the suite id is fixed at 0 and the caller
		/// supplies the holder directly.
		/// </summary>
		internal void Resolve(
			int index,
			IValiant valiant,
			WelneLio.Inventories.InventoryItemHolder<Equipment> equipment)
		=> Resolve(0, index, valiant, equipment);
		
		/// <summary>
		/// Looks up the holder for this slot's EquipmentId in the given inventory, so Part and
		/// EquipmentId must already be set by data or a constructor.
		/// </summary>
		internal void Resolve(
			int suiteId,
			int index,
			IValiant valiant,
			WelneLio.Inventories.INotifyItemChangedInventory<Equipment> equipments)
		=> Resolve(suiteId, index, valiant, WelneLio.Inventories.InventoryItemHolder.GetItemHolder<Equipment>(equipments, EquipmentId));
		
		private void Resolve(
			int suiteId,
			int index,
			IValiant valiant,
			WelneLio.Inventories.InventoryItemHolder<Equipment> equipment)
		{
			this.SuiteId = suiteId;
			this.Index = index;
			this.Valiant = valiant;
			this.Equipment = equipment;
		}	
		
		/// <summary>
		/// Yields null when the slot has not been resolved or the holder has no item, so Master,
		/// Enhancers and GetAbilities fall back to null or an empty sequence.
		/// </summary>
		private Equipment GetInstance() => this.Equipment != null ? this.Equipment.Item : null;
		
		public EquipmentMaster Master
		{
			get
			{
				var instance = GetInstance(); return instance != null ? instance.EquipmentMaster : null;
			}
		}
		public IEnumerable<EnhancerSlot> Enhancers
		{
			get
			{
				// Enhancer slots are exposed for the player's own valiant; for any other
				// relationship the result is null rather than an empty sequence.
				if (Valiant.UserRelationship != UserRelationship.Self) return null;
				var instance = GetInstance(); return instance != null ? instance.EnhancerSlots : null;
			}
		}
		public bool IsEmpty
		{
			get
			{
				return !EquipmentId.HasValue;
			}
		}
		
		public IEnumerable<AbilityIndexedValue> GetAbilities()
		{
			var instance = GetInstance();
			return instance != null ? instance.GetAbilities() : Enumerable.Empty<AbilityIndexedValue>();
		}
		
		/// <summary>
		/// True just when this slot is empty, belongs to the player's own valiant, and the
		/// repository holds at least one equipment for this Part that the valiant can equip; a
		/// filled slot returns false even if other items fit.
		/// </summary>
		public bool HasAvailableEquipment()
		{
			if (!IsEmpty) return false;
			if (Valiant.UserRelationship != UserRelationship.Self) return false;
			return _inventories.EquipmentRepository.GetEquipments(Part, 0).Where(x => x.CanEquip(Valiant)).Any();
		}
		
		public BodyPart Part
		{
			get;
			set;
		}
		public int? EquipmentId
		{
			get;
			set;
		}
		
		public EquipmentSlot()
		{
		}
		
		public EquipmentSlot(BodyPart part, int? equipmentId)
		{
			this.Part = part;
			this.EquipmentId = equipmentId;
		}
		
		/// <summary>
		/// Copies just the two serialized fields; the resolved suite id, index, valiant and holder
		/// are not carried over.
		/// </summary>
		public EquipmentSlot(EquipmentSlot x) : this(x.Part, x.EquipmentId)
		{
		}
		
		static EquipmentSlot()
		{
			// Field names and their indices here must match the switch cases in Get and Set below;
			// New gives the registry a way to create an empty instance.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(EquipmentSlot),new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(EquipmentSlot), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(BodyPart), "part", 0), new GeneratedCommon.Reflection.RecordFieldInfo(typeof( int? ), "equipment_id", 1)}, 2034424453, New, null));
		}
		
		private static EquipmentSlot New() => new EquipmentSlot();
		
		/// <summary>
		/// Index 0 is Part and 1 is EquipmentId; other indices yield null here and are ignored by
		/// Set, and a value of the wrong type makes the cast in Set throw.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Part;
				case 1: return this.EquipmentId;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.Part = (BodyPart)value; break;
				case 1: this.EquipmentId = (int? )value; break;
			}
		}		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
		}	}
}
#pragma warning restore 1591
#pragma warning disable 1591

namespace Belsavio.DataModels
{
	using System.Collections.Generic;
	using System.Linq;
	using System;
	using System.Reactive.Linq;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Dependency;
	
	public  partial class EquipmentSuite :  WelneLio.Inventories.IIdentifiable , GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<SyncRepository>
	{
		
		/// <summary>
		/// Builds a suite with no slots that reports IsLocked, and marks it initialized so a later
		/// Resolve leaves it untouched.
		/// </summary>
		public static EquipmentSuite CreateLockedItem(int id, SyncRepository repository)
		{
			var res = new EquipmentSuite(id, new EquipmentSlot[0]);
			res.IsLocked = true;
			res._inventories = repository;
			res._isInitialized = true;
			return res;
		}
		
		public bool IsLocked { get; private set; } = false;
		
		private bool _isInitialized = false;
		
		/// <summary>
		/// Runs its binding once per instance: each slot receives this suite's Id and its array
		/// position, e.g. the third slot gets index 2.
		/// </summary>
		internal EquipmentSuite Resolve(IValiant valiant, WelneLio.Inventories.INotifyItemChangedInventory<Equipment> equipments)
		{
			if (!_isInitialized) {
				for (int i = 0; i < Equipments.Length; i++)
				{
					var equipment = Equipments[i];
					equipment.Resolve(Id, i, valiant, equipments);
				}
				_isInitialized = true;
			}
			return this;
		} 
		
		public bool IsSelected
		{
			get
			{
				// Compares against the hero's current suite id; if the hero holder has no item,
				// the null-propagated value never equals Id, so the result is false.
				return _inventories.ValiantRepository.Hero.Item?.EquipmentSuiteId == Id;
			}
		}
		public IObservable<bool> IsSelectedChanged
		{
			get
			{
				// Maps every change of the current suite id to whether it is this suite, so
				// subscribers see true when it becomes selected and false when another one does.
				return _inventories.ValiantRepository.CurrentEquipmentSuiteChanged.Select(x => x == Id);
			}
		}
		protected SyncRepository _inventories;
		
		
		public int Id
		{
			get;
			set;
		}
		public EquipmentSlot[] Equipments
		{
			get;
			set;
		}
		
		public EquipmentSuite()
		{
		}
		
		public EquipmentSuite(int id, IEnumerable<EquipmentSlot> equipments)
		{
			this.Id = id;
			// Slots are deep-cloned so the new suite shares no slot objects with the source; a
			// null argument leaves Equipments null.
			if (equipments != null) this.Equipments = equipments.Select(a => a.DeepClone()).ToArray();
		}
		
		public EquipmentSuite(EquipmentSuite x) : this(x.Id, x.Equipments)
		{
		}
		
		static EquipmentSuite()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(EquipmentSuite),new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(EquipmentSuite), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0), new GeneratedCommon.Reflection.RecordFieldInfo(typeof(EquipmentSlot[]), "equipments", 1)}, -1246181150, New, null));
		}
		
		private static EquipmentSuite New() => new EquipmentSuite();
		
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return this.Id;
				case 1: return this.Equipments;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.Equipments = (EquipmentSlot[])value; break;
			}
		}		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			// Forwards the repository to the slots so HasAvailableEquipment can query the
			// equipment repository.
			if(Equipments != null) Equipments.SetRepository(repository);
		}		
		/// <summary>
		/// Identifiable.Id
		/// </summary>
		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id
		{
			get
			{
				return this.Id;
			}
		}	}
}
#pragma warning restore 1591
