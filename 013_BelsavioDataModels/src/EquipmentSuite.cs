/*
 * Named set of equipment slots for a valiant, identified by Id and optionally tagged with a symbol
 * master. Resolve is called once to bind each slot to its suite, index, valiant and inventory. It
 * is guarded by an initialization flag, so later calls return the same object unchanged. Ability
 * members merge the abilities of all slots into an IndexedDictionary. Selection state comes from
 * comparing the hero's current suite id in the sync repository with Id. Repository injection is
 * passed on to the slots. The factory for locked suites builds an empty, already initialized
 * instance that is marked read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;
using System.Reactive.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 装備一式。
	/// </summary>
	public class EquipmentSuite : IAbilityRepository, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		#region Repository

		/// <summary>
		/// Set by Resolve or by the locked factory; it stops slots from being bound a second time.
		/// </summary>
		private bool _isInitialized;

		protected SyncRepository _inventories;

		protected MasterRepository _masters;

		#endregion // Repository

		#region Lock Items

		/// <summary>
		/// 使えないアイテムの作成。
		/// </summary>
		/// <remarks>
		/// RefreshIdentifier の制御に関しては、レポジトリ側で一括して行います。
		/// </remarks>
		public static EquipmentSuite CreateLockedItem(int id, SyncRepository repository) => new EquipmentSuite(id, new EquipmentSlot[0], default(int?)) { IsLocked = true, _inventories = repository, _isInitialized = true };

		/// <summary>
		/// データを変更不可。
		/// </summary>
		public bool IsLocked { get; private set; } = false;

		#endregion // Lock Items

		/// <summary>
		/// Only the first call binds the slots; a different valiant or inventory on a later call
		/// has no effect.
		/// </summary>
		internal EquipmentSuite Resolve(IValiant valiant, INotifyItemChangedInventory<Equipment> equipments)
		{
			if (!_isInitialized)
			{
				for (int i = 0; i < Equipments.Length; i++)
				{
					var e = Equipments[i];
					// The array position becomes the slot's Index.
					e.Resolve(Id, i, valiant, equipments);
				}
				_isInitialized = true;
			}
			return this;
		}

		#region Properties

		/// <summary>
		/// 選択されているか。
		/// </summary>
		public bool IsSelected => _inventories.ValiantRepository.Hero.Item?.EquipmentSuiteId == Id;

		/// <summary>
		/// 少なくとも一つ装備しているかどうか。
		/// </summary>
		public bool HasEquipment => Equipments?.Any(x => x.EquipmentId.HasValue) == true;

		/// <summary>
		/// Emits true or false every time the current suite changes, telling whether it is now this
		/// one.
		/// </summary>
		public IObservable<bool> IsSelectedChanged => _inventories.ValiantRepository.CurrentEquipmentSuiteChanged.Select(x => x == Id);

		#endregion // Properties

		/// <summary>
		/// 表示用のリストを作る。
		/// 一応引数なしでこの装備のみ考慮した値を返す。
		/// </summary>
		public IEnumerable<AbilityDisplay> CreateAbilityDisplay()
			=> AbilityDisplay.Create(new IndexedDictionary(
				Equipments.SelectMany(x => x.GetAbilities())
				).Items, _inventories.Masters);

		IndexedDictionary IAbilityRepository.Abilities => new IndexedDictionary(Equipments.SelectMany(x => x.GetAbilities()));

		/// <summary>
		/// Taken from the sync repository, not from the separately injected _masters.
		/// </summary>
		MasterRepository IAbilityRepository.MasterRepository => _inventories.Masters;

		#region Record

		public int Id { get; set; }

		public EquipmentSlot[] Equipments { get; set; }

		public int? EquipmentSuiteSymbolMasterId { get; set; }

		public EquipmentSuite()
		{
		}

		public EquipmentSuite(int id, EquipmentSlot[] equipments, int? equipmentSuiteSymbolMasterId)
		{
			Id = id;
			Equipments = equipments;
			EquipmentSuiteSymbolMasterId = equipmentSuiteSymbolMasterId;
		}

		static EquipmentSuite()
		{
			TypeRepository.Register(typeof(EquipmentSuite), new ComplexTypeInfo(typeof(EquipmentSuite), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(EquipmentSlot[]), "equipments", 1, false),
				new RecordFieldInfo(typeof(int?), "equipment_suite_symbol_master_id", 2, true),
			}, -576539075, () => new EquipmentSuite(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Equipments;
				case 2: return EquipmentSuiteSymbolMasterId;
				default: return null;
			}
		}

		/// <summary>
		/// Index 1 is an array and has no numeric form, so it reads as default and is skipped on
		/// write.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)Id;
				case 2: return (Number)EquipmentSuiteSymbolMasterId;
			}
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Equipments = (EquipmentSlot[])value; break;
				case 2: EquipmentSuiteSymbolMasterId = (int?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 2: EquipmentSuiteSymbolMasterId = (int?)value; break;
			}
		}

		#endregion // Record

		#region IIdentifiable

		/// <summary>
		/// The int Id is converted into the shared Identity type.
		/// </summary>
		Identity IIdentifiable.Id { get { return Id.ToIdentity(); } }

		#endregion // IIdentifiable

		#region IDependent

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;

			// Passed on to every slot so each can check available equipment; skipped when the
			// array is null.
			if (Equipments != null)
				Equipments.SetRepository(repository);
		}

		private MasterRepository MasterRepository { get { return _masters; } }

		/// <summary>
		/// Not passed on to the slots, which do not depend on master data.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		#endregion // IDependent

		#region IAssetRepository

		/// <summary>
		///  装備一式記号の取得。
		/// </summary>
		public EquipmentSuiteSymbolMaster EquipmentSuiteSymbolMaster
		{
			// Needs the master repository to be injected first; the lookup takes the nullable id
			// as it is.
			get { return MasterRepository.GetEquipmentSuiteSymbol(EquipmentSuiteSymbolMasterId); }
		}

		#endregion // IAssetRepository
	}
}
