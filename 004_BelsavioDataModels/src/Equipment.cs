/*
 * Represents one owned equipment instance and derives its display data, abilities and state from
 * two injected repositories. Id, MasterId, Grade, EnhancerSlots and InstanceAbility are the stored
 * fields. Name, rarity, prices and grade abilities come from the master record found through
 * MasterId and Grade in MasterRepository, while suites, enhancer items and jobs come from
 * SyncRepository. Abilities merges the grade master's abilities, the instance ability and every
 * slotted enhancer's abilities, and caches the result. Members that reach _masters throw until
 * SetRepository has supplied it, while GetStatus, Enhancers and RelatedJob fall back to None,
 * empty or a null holder instead.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class Equipment : IAbilityRepository, IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>, IIdentifiable
	{
		/// <summary>
		/// None means in no suite, Current means in the selected suite, and Other means only in
		/// suites that are not selected.
		/// </summary>
		public enum EquipmentStatus
		{
			None = 0,
			Current = 1,
			Other = 2,
		}

		private INotifyItemChangedItem<Job> _relatedJob;

		#region Instance
		public Equipment() { }

		public Equipment(int id, int masterId, int grade, IEnumerable<EnhancerSlot> enhancerSlots, EquipmentInstanceAbility instanceAbility)
		{
			this.Id = id;
			this.MasterId = masterId;
			this.Grade = grade;
			if (enhancerSlots != null) this.EnhancerSlots = enhancerSlots.Select(x => ClonerExtensions.DeepClone(x)).ToArray();
			if (instanceAbility != null) this.InstanceAbility = ClonerExtensions.DeepClone(instanceAbility);
		}

		public Equipment(Equipment x) : this(x.Id, x.MasterId, x.Grade, x.EnhancerSlots, x.InstanceAbility){}
		#endregion

		#region Common
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public EquipmentGradeMaster CurrentGradeMaster => EquipmentMaster.GetGradeMaster(this.Grade);
		#endregion

		#region IAbilityRepository
		public IndexedDictionary Abilities
		{
			get
			{
				// Built on first read and then reused; nothing in this class resets it, so later
				// changes to Grade, slots or enhancer items need GetAbilityDictionary for a fresh
				// result.
				if (_abilities.IsNull) _abilities = GetAbilityDictionary();
				return _abilities;
			}
		}
		private IndexedDictionary _abilities;
		public MasterRepository MasterRepository => _masters;

		/// <summary>
		/// Yields in a fixed order: grade-master abilities, then the instance ability, then each
		/// slotted enhancer's abilities, with each group gated by its flag; for example, Equipment
		/// | Enhancer skips the instance ability. CurrentGradeMaster is read on the first step
		/// whatever the flags are, so _masters must be set.
		/// </summary>
		private IEnumerable<AbilityIndexedValue> GetAbilities(AbilityAggregationTarget aggregation = AbilityAggregationTarget.All)
		{
			var gradeMaster = CurrentGradeMaster;
			if ((aggregation & AbilityAggregationTarget.Equipment) != 0) {
				if (gradeMaster.Abilities != null) {
					foreach (var i in gradeMaster.Abilities) yield return i;
				}
			}

			if ((aggregation & AbilityAggregationTarget.InstanceAbility) != 0 && InstanceAbility != null)
			{
				yield return InstanceAbility.Ability;
			}

			if ((aggregation & AbilityAggregationTarget.Enhancer) != 0) {				
				// Holders with no Item contribute nothing.
				foreach (var enhancerHolder in Enhancers.Where(x => x.Item != null))
				{
					foreach (var i in enhancerHolder.Item.Abilities.Items) yield return i;
				}
			}
        }

		public IndexedDictionary GetAbilityDictionary(AbilityAggregationTarget aggregation = AbilityAggregationTarget.All) => new IndexedDictionary(GetAbilities(aggregation), null);
		public AbilityDisplay[] CreateAbilityDisplays(AbilityAggregationTarget aggregation = AbilityAggregationTarget.All)=> CreateAbilityDisplays(this, aggregation);

		/// <summary>
		/// Builds the dictionary once and passes that same instance to every CreateAbilityDisplay
		/// call.
		/// </summary>
		static AbilityDisplay[] CreateAbilityDisplays(Equipment equipment, AbilityAggregationTarget aggregation = AbilityAggregationTarget.All)
		{
			var dic = equipment.GetAbilityDictionary(aggregation);
			return dic.Items.Select(x => equipment.CreateAbilityDisplay(x.Index, dic)).ToArray();
		}
		#endregion	

		#region Ability
		public String Name => EquipmentMaster.Info.Name;
		public Int32 ImageId => EquipmentMaster.Info.ImageId;
		public Int32 Rarity => EquipmentMaster.Rarity;
		public Int32 RequiredLevel => EquipmentMaster.RequiredLevel;
		public BodyPart Part => EquipmentMaster.Part;
		public String Description => EquipmentMaster.Info.Description;
		/// <summary>
		/// A null price list becomes empty, and only values above zero count as prices.
		/// </summary>
		public IEnumerable<ParameterIndexedValue> SellingPrices => CurrentGradeMaster.SellingPrices.EmptyIfNull().Where(x => 0 < x.Value);
		#endregion

		#region Common
		public EquipmentMaster EquipmentMaster => _masters.GetEquipment(MasterId);

		public EquipmentStatus GetStatus()
		{
			var hero = _inventories?.Hero.Item;
			if (hero == null) return EquipmentStatus.None;
			return GetStatus(hero.Id);
		}

		public EquipmentStatus GetStatus(int valiantId)
		{
			var retval = EquipmentStatus.None;	
			// A selected suite returns Current at once; otherwise any matching suite makes the
			// result Other. With an unselected match followed by a selected one, the result goes
			// Other, then Current.
			foreach (var suite in EquipmentSuites)
			{
				// Comparing with true treats a null Equipments list as not containing this
				// equipment.
				if (suite.Equipments?.Any(x => x.EquipmentId == Id) != true) continue;
				if (suite.IsSelected) return EquipmentStatus.Current;
				retval = EquipmentStatus.Other;
			}

			return retval;
		}	

		IEnumerable<EquipmentSuite> EquipmentSuites => _inventories?.EquipmentSuites.Items ?? Enumerable.Empty<EquipmentSuite>();

		public Enhancer GetEnhancer(int slotIndex)
		{
			// slotIndex is a position in the Enhancers sequence; an index past its end throws, and
			// with no inventory attached every index does.
			var a = Enhancers.ToArray();
			return a[slotIndex].Item;
		}

		IEnumerable<int?> GetEnhancerIds() => EnhancerSlots.Select(x => x.Id);

		public IEnumerable<InventoryItemHolder<Enhancer>> Enhancers => _inventories?.Enhancers.GetItemHolders(GetEnhancerIds().ToArray()) ?? Enumerable.Empty<InventoryItemHolder<Enhancer>>();

		public bool IsValuable => EquipmentMaster.Rank >= 5;
		public bool HasEnhancer => (EnhancerSlots?.Any(x => x.Id.HasValue) == true);
		/// <summary>
		/// Needs at least one positive price, and the equipment must not be in a selected suite.
		/// </summary>
		public bool CanSell => SellingPrices.Any() && GetStatus() != EquipmentStatus.Current;
		/// <summary>
		/// Uses the same filter as GetRequiredRecipes: a recipe matches when both its required
		/// master id and its required grade equal this equipment's.
		/// </summary>
		public bool CanUpgrade => _masters.EquipmentUpgradeRecipes.Any(x => x.RequiredEquipmentMasterId == MasterId && x.RequiredEquipmentGrade == Grade);
		public bool CanEquip(IValiant valiant) => RequiredLevel <= valiant.Level;

		public IEnumerable<EquipmentRecipeMaster> GetRequiredRecipes() => _masters.EquipmentUpgradeRecipes.Where(x => x.RequiredEquipmentMasterId == MasterId && x.RequiredEquipmentGrade == Grade);

		/// <summary>
		/// Looked up once and cached; when no inventory is attached a holder wrapping null is
		/// returned instead and not cached, so a later read finds the job.
		/// </summary>
		public INotifyItemChangedItem<Job> RelatedJob => _relatedJob ?? (_relatedJob = _inventories?.Jobs.GetItemHolder(x => x.Discriminator == JobType.UpgradeEquipment && ((JobUpgradeEquipment)x).EquipmentId == this.Id)) ?? InventoryItemHolder.GetItemHolder((Job)null);
		/// <summary>
		/// True while an UpgradeEquipment job targets this Id.
		/// </summary>
		public bool IsUpgrading => RelatedJob.Item != null;

		public IEnumerable<EquipmentSuite> GetEquipmentSuites()
		{
			foreach (var suite in EquipmentSuites) {
				if (suite.Equipments?.Any(x => x.EquipmentId == this.Id) != true) continue;
				yield return suite;
			}
		}
		#endregion

		#region IRecordAccessor

		public Int32 Id { get; set; }

		public Int32 MasterId { get; set; }

		public Int32 Grade { get; set; }

		public EnhancerSlot[] EnhancerSlots { get; set; }

		public EquipmentInstanceAbility InstanceAbility { get; set; }

		static Equipment()
		{
			// Field indices here must match the Get and Set switches below.
			TypeRepository.Register(typeof(Equipment), new ComplexTypeInfo(typeof(Equipment), new RecordFieldInfo[]{
				new RecordFieldInfo(typeof(Int32), "id", 0),
				new RecordFieldInfo(typeof(Int32), "master_id", 1),
				new RecordFieldInfo(typeof(Int32), "grade", 2),
				new RecordFieldInfo(typeof(EnhancerSlot[]), "enhancer_slots", 3),
				new RecordFieldInfo(typeof(EquipmentInstanceAbility), "instance_ability", 4),
			}, -1825417584, New, null));
		}

		static Equipment New() => new Equipment();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Id;
				case 1: return this.MasterId;
				case 2: return this.Grade;
				case 3: return this.EnhancerSlots;
				case 4: return this.InstanceAbility;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Unboxing null or a different type throws; unknown indices are ignored.
				case 0: this.Id = (Int32)value; break;
				case 1: this.MasterId = (Int32)value; break;
				case 2: this.Grade = (Int32)value; break;
				case 3: this.EnhancerSlots = (EnhancerSlot[])value; break;
				case 4: this.InstanceAbility = (EquipmentInstanceAbility)value; break;
			}
		}
		#endregion

		/// <summary>
		/// Only stored; unlike the SyncRepository overload, nothing is forwarded to EnhancerSlots.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (EnhancerSlots != null) EnhancerSlots.SetRepository(repository);
		}

		Identity IIdentifiable.Id => (Identity)Id;
		}
}
