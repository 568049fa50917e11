/*
 * Holds one equipment item record: its id, item info, grade records, ability group, several
 * probability and recipe ids, level and rarity limits, body part, enhancer slot, rank, order and
 * an increment ratio. The static constructor registers sixteen indexed fields. The accessors
 * address those fields by the same numbers, and the number accessors skip the three non-numeric
 * ones. SetRepository stores the MasterRepository and passes it to the grade records. The lookup
 * properties in the other part of the class need that repository to be set first.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
	// C#0000 Class
	public partial class EquipmentMaster : Belsavio.DataModels.IItemMaster, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable, GeneratedCommon.IDependent<MasterRepository> {
		/// <summary>
		/// Null until SetRepository runs; every lookup property reads it through the private
		/// MasterRepository property.
		/// </summary>
		protected MasterRepository _masters;
		public int Id {
			get;
			set;
		}
		public Belsavio.DataModels.ItemInfo Info {
			get;
			set;
		}
		/// <summary>
		/// GetAbilities, GetGradeMaster and GetMaxGradeMaster all search this array. It also
		/// receives the repository in SetRepository.
		/// </summary>
		public Belsavio.DataModels.EquipmentGradeMaster[] GradeMasters {
			get;
			set;
		}
		public int AbilityGroupId {
			get;
			set;
		}
		public int GreatSuccessGradeProbabilityMasterId {
			get;
			set;
		}
		public int EnhancerLotteryGradeProbabilityMasterId {
			get;
			set;
		}
		public int InstanceAbilityLotteryGradeProbabilityMasterId {
			get;
			set;
		}
		/// <summary>
		/// May be null; it is passed to the repository lookup as it is.
		/// </summary>
		public int? InstanceAbilityRedrawRecipeMasterId {
			get;
			set;
		}
		/// <summary>
		/// May be null, like the redraw recipe id, and is passed on unchanged.
		/// </summary>
		public int? InstanceAbilityAdditionalRedrawRecipeMasterId {
			get;
			set;
		}
		public int RequiredLevel {
			get;
			set;
		}
		public int Rarity {
			get;
			set;
		}
		/// <summary>
		/// Stored as an enum, but exposed to the number accessors as its int value.
		/// </summary>
		public Belsavio.DataModels.BodyPart Part {
			get;
			set;
		}
		public int EnhancerSlot {
			get;
			set;
		}
		public int Rank {
			get;
			set;
		}
		/// <summary>
		/// GetOrder ORs a grade into this value to form the sort key.
		/// </summary>
		public int Order {
			get;
			set;
		}
		/// <summary>
		/// Nullable; the number accessors pass null through the Number conversion.
		/// </summary>
		public int? InstanceAbilityIncrementRatio {
			get;
			set;
		}
		/// <summary>
		/// The factory registered below calls this constructor to build blank records.
		/// </summary>
		public EquipmentMaster() {
		}
		/// <summary>
		/// Assigns each argument to the property of the same name, in the order the fields are
		/// registered.
		/// </summary>
		public EquipmentMaster(
			int id,
			Belsavio.DataModels.ItemInfo info,
			Belsavio.DataModels.EquipmentGradeMaster[] gradeMasters,
			int abilityGroupId,
			int greatSuccessGradeProbabilityMasterId,
			int enhancerLotteryGradeProbabilityMasterId,
			int instanceAbilityLotteryGradeProbabilityMasterId,
			int? instanceAbilityRedrawRecipeMasterId,
			int? instanceAbilityAdditionalRedrawRecipeMasterId,
			int requiredLevel,
			int rarity,
			Belsavio.DataModels.BodyPart part,
			int enhancerSlot,
			int rank,
			int order,
			int? instanceAbilityIncrementRatio
		) {
			this.Id = id;
			this.Info = info;
			this.GradeMasters = gradeMasters;
			this.AbilityGroupId = abilityGroupId;
			this.GreatSuccessGradeProbabilityMasterId = greatSuccessGradeProbabilityMasterId;
			this.EnhancerLotteryGradeProbabilityMasterId = enhancerLotteryGradeProbabilityMasterId;
			this.InstanceAbilityLotteryGradeProbabilityMasterId = instanceAbilityLotteryGradeProbabilityMasterId;
			this.InstanceAbilityRedrawRecipeMasterId = instanceAbilityRedrawRecipeMasterId;
			this.InstanceAbilityAdditionalRedrawRecipeMasterId = instanceAbilityAdditionalRedrawRecipeMasterId;
			this.RequiredLevel = requiredLevel;
			this.Rarity = rarity;
			this.Part = part;
			this.EnhancerSlot = enhancerSlot;
			this.Rank = rank;
			this.Order = order;
			this.InstanceAbilityIncrementRatio = instanceAbilityIncrementRatio;
		}
		static EquipmentMaster() {
			// Indices 0 to 15 here must match the case labels in all four accessor switches. Info
			// and GradeMasters pass false as the last argument; the int, nullable int and BodyPart
			// fields pass true.
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(Belsavio.DataModels.EquipmentMaster), new GeneratedCommon.Reflection.ComplexTypeInfo(
				typeof(Belsavio.DataModels.EquipmentMaster),
				new GeneratedCommon.Reflection.RecordFieldInfo[]{
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"id",
						(int)0,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(Belsavio.DataModels.ItemInfo),
						"info",
						(int)1,
						false
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(Belsavio.DataModels.EquipmentGradeMaster[]),
						"grade_masters",
						(int)2,
						false
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"ability_group_id",
						(int)3,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"great_success_grade_probability_master_id",
						(int)4,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"enhancer_lottery_grade_probability_master_id",
						(int)5,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"instance_ability_lottery_grade_probability_master_id",
						(int)6,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int?),
						"instance_ability_redraw_recipe_master_id",
						(int)7,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int?),
						"instance_ability_additional_redraw_recipe_master_id",
						(int)8,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"required_level",
						(int)9,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"rarity",
						(int)10,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(Belsavio.DataModels.BodyPart),
						"part",
						(int)11,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"enhancer_slot",
						(int)12,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"rank",
						(int)13,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int),
						"order",
						(int)14,
						true
					),
					new GeneratedCommon.Reflection.RecordFieldInfo(
						typeof(int?),
						"instance_ability_increment_ratio",
						(int)15,
						true
					)
				},
				(int)46109213,
				() => new Belsavio.DataModels.EquipmentMaster(),
				null
			));
		}
		// C#0003 RecordAccessor
		object GeneratedCommon.Reflection.IRecordAccessor.Get(
			int index
		) {
			// Part is returned as a boxed BodyPart and the nullable ids as boxed ints or null. An
			// index above 15 gives null.
			switch (index) {
				case 0:
					return Id;
				case 1:
					return Info;
				case 2:
					return GradeMasters;
				case 3:
					return AbilityGroupId;
				case 4:
					return GreatSuccessGradeProbabilityMasterId;
				case 5:
					return EnhancerLotteryGradeProbabilityMasterId;
				case 6:
					return InstanceAbilityLotteryGradeProbabilityMasterId;
				case 7:
					return InstanceAbilityRedrawRecipeMasterId;
				case 8:
					return InstanceAbilityAdditionalRedrawRecipeMasterId;
				case 9:
					return RequiredLevel;
				case 10:
					return Rarity;
				case 11:
					return Part;
				case 12:
					return EnhancerSlot;
				case 13:
					return Rank;
				case 14:
					return Order;
				case 15:
					return InstanceAbilityIncrementRatio;
				default:
					return null;
			}
		}
		// C#0003 RecordNumberAccessor
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(
			int index
		) {
			// Indices 1 and 2 hold Info and GradeMasters, so they have no case and yield the
			// default Number.
			switch (index) {
				case 0:
					return Id;
				case 3:
					return AbilityGroupId;
				case 4:
					return GreatSuccessGradeProbabilityMasterId;
				case 5:
					return EnhancerLotteryGradeProbabilityMasterId;
				case 6:
					return InstanceAbilityLotteryGradeProbabilityMasterId;
				case 7:
					return InstanceAbilityRedrawRecipeMasterId;
				case 8:
					return InstanceAbilityAdditionalRedrawRecipeMasterId;
				case 9:
					return RequiredLevel;
				case 10:
					return Rarity;
				case 11:
					// The enum is converted to int first, because the Number conversion works on
					// the int.
					return (int)Part;
				case 12:
					return EnhancerSlot;
				case 13:
					return Rank;
				case 14:
					return Order;
				case 15:
					return InstanceAbilityIncrementRatio;
				default:
					return default(GeneratedCommon.Serialization.Number);
			}
		}
		// C#0003 RecordAccessor
		void GeneratedCommon.Reflection.IRecordAccessor.Set(
			int index,
			object value
		) {
			// Non-nullable cases unbox and throw on a null or mistyped value. The int? cases, Info
			// and GradeMasters accept null. Indices outside 0 to 15 are ignored.
			switch (index) {
				case 0:
					Id = (int)value;
					break;
				case 1:
					Info = (Belsavio.DataModels.ItemInfo)value;
					break;
				case 2:
					GradeMasters = (Belsavio.DataModels.EquipmentGradeMaster[])value;
					break;
				case 3:
					AbilityGroupId = (int)value;
					break;
				case 4:
					GreatSuccessGradeProbabilityMasterId = (int)value;
					break;
				case 5:
					EnhancerLotteryGradeProbabilityMasterId = (int)value;
					break;
				case 6:
					InstanceAbilityLotteryGradeProbabilityMasterId = (int)value;
					break;
				case 7:
					InstanceAbilityRedrawRecipeMasterId = (int?)value;
					break;
				case 8:
					InstanceAbilityAdditionalRedrawRecipeMasterId = (int?)value;
					break;
				case 9:
					RequiredLevel = (int)value;
					break;
				case 10:
					Rarity = (int)value;
					break;
				case 11:
					// Unboxes to BodyPart directly, so the value must be a boxed BodyPart or a
					// boxed value of its underlying type.
					Part = (Belsavio.DataModels.BodyPart)value;
					break;
				case 12:
					EnhancerSlot = (int)value;
					break;
				case 13:
					Rank = (int)value;
					break;
				case 14:
					Order = (int)value;
					break;
				case 15:
					InstanceAbilityIncrementRatio = (int?)value;
					break;
			}
		}
		// C#0003 RecordNumberAccessor
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(
			int index,
			GeneratedCommon.Serialization.Number value
		) {
			// Mirrors Set for the numeric fields only. Indices 1 and 2, and any unknown index,
			// change nothing.
			switch (index) {
				case 0:
					Id = (int)value;
					break;
				case 3:
					AbilityGroupId = (int)value;
					break;
				case 4:
					GreatSuccessGradeProbabilityMasterId = (int)value;
					break;
				case 5:
					EnhancerLotteryGradeProbabilityMasterId = (int)value;
					break;
				case 6:
					InstanceAbilityLotteryGradeProbabilityMasterId = (int)value;
					break;
				case 7:
					InstanceAbilityRedrawRecipeMasterId = (int?)value;
					break;
				case 8:
					InstanceAbilityAdditionalRedrawRecipeMasterId = (int?)value;
					break;
				case 9:
					RequiredLevel = (int)value;
					break;
				case 10:
					Rarity = (int)value;
					break;
				case 11:
					// Number is cast to int first and then to the enum, the reverse of GetNumber.
					Part = (Belsavio.DataModels.BodyPart)(int)value;
					break;
				case 12:
					EnhancerSlot = (int)value;
					break;
				case 13:
					Rank = (int)value;
					break;
				case 14:
					Order = (int)value;
					break;
				case 15:
					InstanceAbilityIncrementRatio = (int?)value;
					break;
			}
		}
		// C#0003 IIdentifiable
		WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id {
			get {
				// The interface Id is the int Id converted through the ToIdentity extension.
				return Id.ToIdentity();
			}
		}
		private MasterRepository MasterRepository {
			get {
				return _masters;
			}
		}
		// C#0003 IDependency
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(
			MasterRepository repository
		) {
			// Stores the repository before forwarding it, so the lookup properties work once this
			// returns. A null GradeMasters array is skipped.
			_masters = repository;
			GradeMasters?.SetRepository(repository);
		}
	}
}
