/*
 * Holds one equipment item's master record and its per-grade data, and exposes that record to the
 * record layer by field index. The static constructor registers a fourteen-field layout whose
 * indexes 0 to 13 match the Get and Set switches, so a record reader can create a blank instance
 * through New and fill it field by field. After loading, SetRepository must run before the two
 * lookup properties are read, because they resolve ids through the stored repository.
 * SetRepository also hands that repository to every grade master.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class EquipmentMaster :
		IItemMaster,
		IRecordAccessor,
		IDependent<MasterRepository>,
		IIdentifiable
	{
		/// <summary>
		/// Only SetRepository assigns this, and no constructor does, so a copy made with the copy
		/// constructor needs SetRepository again before the lookup properties work.
		/// </summary>
		protected MasterRepository _masters;

		/// <summary>
		/// Returns the abilities of the first grade master whose Grade equals grade. First throws
		/// InvalidOperationException when no grade matches, so callers must pass a grade that is
		/// present in GradeMasters.
		/// </summary>
		public IEnumerable<AbilityIndexedValue> GetAbilities(int grade)
		{
			return GradeMasters.First(x => x.Grade == grade).Abilities;
		}

		public ItemMasterType ItemType { get { return ItemMasterType.Equipment; } }

		public ConsumableGroupType GroupType { get { return ConsumableGroupType.None; } }

		public EquipmentGradeMaster GetGradeMaster(int grade)
		{
			return GradeMasters.First(x => x.Grade == grade);
		}

		/// <summary>
		/// Sorts by Grade in descending order and takes the first entry, so grades 1, 3, 2 give
		/// grade 3. An empty array throws, and when several entries share the top grade the stable
		/// sort keeps the earlier one.
		/// </summary>
		public EquipmentGradeMaster GetMaxGradeMaster()
		{
			return GradeMasters.OrderByDescending(x => x.Grade).First();
		}

		/// <summary>
		/// Combines Order and grade with bitwise OR rather than addition. Order 100 with grade 3
		/// gives 103, but Order 101 with grade 1 stays 101, so the grade only shows when it fits in
		/// Order's zero low bits.
		/// </summary>
		public long GetOrder(int grade)
		{
			return Order | grade;
		}

		public int Id { get; set; }

		public ItemInfo Info { get; set; }

		public EquipmentGradeMaster[] GradeMasters { get; set; }

		public int AbilityGroupId { get; set; }

		public int GreatSuccessGradeProbabilityMasterId { get; set; }

		public int EnhancerLotteryGradeProbabilityMasterId { get; set; }

		public int InstanceAbilityLotteryGradeProbabilityMasterId { get; set; }

		public int? InstanceAbilityRedrawRecipeMasterId { get; set; }

		public int RequiredLevel { get; set; }

		public int Rarity { get; set; }

		public BodyPart Part { get; set; }

		public int EnhancerSlot { get; set; }

		public int Rank { get; set; }

		public int Order { get; set; }

		public EquipmentMaster()
		{
		}

		/// <summary>
		/// Info and each grade master are deep-cloned, so later changes to the arguments don't
		/// reach this instance. A null info or gradeMasters leaves that property null.
		/// </summary>
		public EquipmentMaster(int id, ItemInfo info, IEnumerable<EquipmentGradeMaster> gradeMasters, int abilityGroupId, int greatSuccessGradeProbabilityMasterId, int enhancerLotteryGradeProbabilityMasterId, int instanceAbilityLotteryGradeProbabilityMasterId, int? instanceAbilityRedrawRecipeMasterId, int requiredLevel, int rarity, BodyPart part, int enhancerSlot, int rank, int order)
		{
			Id = id;
			if (info != null) Info = info.DeepClone();
			if (gradeMasters != null) GradeMasters = gradeMasters.Select(a => a.DeepClone()).ToArray();
			AbilityGroupId = abilityGroupId;
			GreatSuccessGradeProbabilityMasterId = greatSuccessGradeProbabilityMasterId;
			EnhancerLotteryGradeProbabilityMasterId = enhancerLotteryGradeProbabilityMasterId;
			InstanceAbilityLotteryGradeProbabilityMasterId = instanceAbilityLotteryGradeProbabilityMasterId;
			InstanceAbilityRedrawRecipeMasterId = instanceAbilityRedrawRecipeMasterId;
			RequiredLevel = requiredLevel;
			Rarity = rarity;
			Part = part;
			EnhancerSlot = enhancerSlot;
			Rank = rank;
			Order = order;
		}

		/// <summary>
		/// Goes through the main constructor, so the copy gets its own clones of Info and
		/// GradeMasters but not the repository in _masters.
		/// </summary>
		public EquipmentMaster(EquipmentMaster x)
			: this(x.Id, x.Info, x.GradeMasters, x.AbilityGroupId, x.GreatSuccessGradeProbabilityMasterId, x.EnhancerLotteryGradeProbabilityMasterId, x.InstanceAbilityLotteryGradeProbabilityMasterId, x.InstanceAbilityRedrawRecipeMasterId, x.RequiredLevel, x.Rarity, x.Part, x.EnhancerSlot, x.Rank, x.Order)
		{
		}

		static EquipmentMaster()
		{
			// The field indexes here are the same numbers the Get and Set switches use, so adding
			// or reordering a field means changing all three places together.
			TypeRepository.Register(typeof(EquipmentMaster), new ComplexTypeInfo(
				typeof(EquipmentMaster),
				new[]
				{
					new RecordFieldInfo(typeof(int), "id", 0),
					new RecordFieldInfo(typeof(ItemInfo), "info", 1),
					new RecordFieldInfo(typeof(EquipmentGradeMaster[]), "grade_masters", 2),
					new RecordFieldInfo(typeof(int), "ability_group_id", 3),
					new RecordFieldInfo(typeof(int), "great_success_grade_probability_master_id", 4),
					new RecordFieldInfo(typeof(int), "enhancer_lottery_grade_probability_master_id", 5),
					new RecordFieldInfo(typeof(int), "instance_ability_lottery_grade_probability_master_id", 6),
					new RecordFieldInfo(typeof(int?), "instance_ability_redraw_recipe_master_id", 7),
					new RecordFieldInfo(typeof(int), "required_level", 8),
					new RecordFieldInfo(typeof(int), "rarity", 9),
					new RecordFieldInfo(typeof(BodyPart), "part", 10),
					new RecordFieldInfo(typeof(int), "enhancer_slot", 11),
					new RecordFieldInfo(typeof(int), "rank", 12),
					new RecordFieldInfo(typeof(int), "order", 13),
				},
				147179329,
				New,
				(Func<object, IRecordAccessor>)null));
		}

		private static EquipmentMaster New()
		{
			return new EquipmentMaster();
		}

		/// <summary>
		/// Returns the property for a registered field index, boxing value types. Any index outside
		/// 0 to 13 yields null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Info;
				case 2: return GradeMasters;
				case 3: return AbilityGroupId;
				case 4: return GreatSuccessGradeProbabilityMasterId;
				case 5: return EnhancerLotteryGradeProbabilityMasterId;
				case 6: return InstanceAbilityLotteryGradeProbabilityMasterId;
				case 7: return InstanceAbilityRedrawRecipeMasterId;
				case 8: return RequiredLevel;
				case 9: return Rarity;
				case 10: return Part;
				case 11: return EnhancerSlot;
				case 12: return Rank;
				case 13: return Order;
				default: return null;
			}
		}

		/// <summary>
		/// Unboxes value into the property for that index. A null or mismatched value throws for
		/// the int and BodyPart fields, indexes 1, 2 and 7 accept null, and unknown indexes are
		/// ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Info = (ItemInfo)value; break;
				case 2: GradeMasters = (EquipmentGradeMaster[])value; break;
				case 3: AbilityGroupId = (int)value; break;
				case 4: GreatSuccessGradeProbabilityMasterId = (int)value; break;
				case 5: EnhancerLotteryGradeProbabilityMasterId = (int)value; break;
				case 6: InstanceAbilityLotteryGradeProbabilityMasterId = (int)value; break;
				case 7: InstanceAbilityRedrawRecipeMasterId = (int?)value; break;
				case 8: RequiredLevel = (int)value; break;
				case 9: Rarity = (int)value; break;
				case 10: Part = (BodyPart)value; break;
				case 11: EnhancerSlot = (int)value; break;
				case 12: Rank = (int)value; break;
				case 13: Order = (int)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// The grade masters receive the same repository so their own lookups resolve against
			// it. This step is skipped when GradeMasters is null.
			if (GradeMasters != null) DependentExtensions.SetRepository<EquipmentGradeMaster, MasterRepository>(GradeMasters, repository);
		}

		public AbilityGroupDisplayMaster AbilityGroupDisplayMaster { get { return _masters.GetAbilityGroupDisplay(AbilityGroupId); } }

		/// <summary>
		/// Passes the nullable id straight to the repository lookup. Reading this property or
		/// AbilityGroupDisplayMaster before SetRepository throws NullReferenceException, because
		/// _masters is still null.
		/// </summary>
		public InstanceAbilityRedrawRecipeMaster InstanceAbilityRedrawRecipeMaster { get { return _masters.GetInstanceAbilityRedrawRecipe(InstanceAbilityRedrawRecipeMasterId); } }

		Identity IIdentifiable.Id { get { return (Identity)Id; } }
	}
}
