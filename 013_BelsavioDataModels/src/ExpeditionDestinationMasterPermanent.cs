/*
 * Describes the permanent kind of expedition destination as a record of seventeen fields that a
 * generic serializer can read and write by index. A static constructor registers the field layout
 * once with TypeRepository. Get and Set then move each field by its index as a boxed object, while
 * GetNumber and SetNumber move only the numeric fields through the Number type. SetRepository
 * stores the shared MasterRepository and hands it down to nested records that depend on it, so it
 * belongs after the fields are filled.
 */
using WelneLio;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	public class ExpeditionDestinationMasterPermanent : ExpeditionDestinationMaster, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
	{
		/// <summary>
		/// Always returns Permanent for this class, so code holding the base type can tell this
		/// subtype apart without a type test.
		/// </summary>
		public override ExpeditionDestinationMasterType Discriminator
		{
			get { return ExpeditionDestinationMasterType.Permanent; }
		}

		/// <summary>
		/// The registration factory in the static constructor calls this constructor, so it has to
		/// stay parameterless.
		/// </summary>
		public ExpeditionDestinationMasterPermanent()
		{
		}
		/// <summary>
		/// Assigns every field directly but does not call SetRepository, so nested records have no
		/// repository until that is done separately.
		/// </summary>
		public ExpeditionDestinationMasterPermanent(int id, string name, string description, int iconImageId, int frameImageId, int expeditionDestinationType, int displayGrade, long requiredSeconds, int lotteryCount, int[] allianceGiftMasterIds, ExpeditionAbility[] abilities, ConditionAbilityNode requiredCondition, RewardPlanConsumable[] requiredConsumables, RewardPlanMaterial[] requiredMaterials, ParameterIndexedValue[] requiredResources, ExpeditionCompanionInfo companionInfo, bool isHidden)
		{
			Id = id;
			Name = name;
			Description = description;
			IconImageId = iconImageId;
			FrameImageId = frameImageId;
			ExpeditionDestinationType = expeditionDestinationType;
			DisplayGrade = displayGrade;
			RequiredSeconds = requiredSeconds;
			LotteryCount = lotteryCount;
			AllianceGiftMasterIds = allianceGiftMasterIds;
			Abilities = abilities;
			RequiredCondition = requiredCondition;
			RequiredConsumables = requiredConsumables;
			RequiredMaterials = requiredMaterials;
			RequiredResources = requiredResources;
			CompanionInfo = companionInfo;
			IsHidden = isHidden;
		}

		/// <summary>
		/// Runs once, before the type is first used, so the layout is registered on first access
		/// rather than at program start. Each RecordFieldInfo pairs a CLR type and snake_case name
		/// with an index that must match the cases in Get and Set. The last flag is true for
		/// exactly the int, long and bool fields, which are the ones GetNumber and SetNumber
		/// handle. Adding a field means extending this array, both object switches and, for a
		/// numeric field, both number switches together.
		/// </summary>
		static ExpeditionDestinationMasterPermanent()
		{
			TypeRepository.Register(typeof(ExpeditionDestinationMasterPermanent), new MergedChildTypeInfo(typeof(ExpeditionDestinationMasterPermanent), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(string), "name", 1, false), new RecordFieldInfo(typeof(string), "description", 2, false), new RecordFieldInfo(typeof(int), "icon_image_id", 3, true), new RecordFieldInfo(typeof(int), "frame_image_id", 4, true), new RecordFieldInfo(typeof(int), "expedition_destination_type", 5, true), new RecordFieldInfo(typeof(int), "display_grade", 6, true), new RecordFieldInfo(typeof(long), "required_seconds", 7, true), new RecordFieldInfo(typeof(int), "lottery_count", 8, true), new RecordFieldInfo(typeof(int[]), "alliance_gift_master_ids", 9, false), new RecordFieldInfo(typeof(ExpeditionAbility[]), "abilities", 10, false), new RecordFieldInfo(typeof(ConditionAbilityNode), "required_condition", 11, false), new RecordFieldInfo(typeof(RewardPlanConsumable[]), "required_consumables", 12, false), new RecordFieldInfo(typeof(RewardPlanMaterial[]), "required_materials", 13, false), new RecordFieldInfo(typeof(ParameterIndexedValue[]), "required_resources", 14, false), new RecordFieldInfo(typeof(ExpeditionCompanionInfo), "companion_info", 15, false), new RecordFieldInfo(typeof(bool), "is_hidden", 16, true) }, 17493009, () => new ExpeditionDestinationMasterPermanent(), 1));
		}

		/// <summary>
		/// Returns the field at the given index boxed as object; for example, index 7 gives
		/// RequiredSeconds as a boxed long. An index outside 0 to 16 falls through to null, which
		/// looks the same as a field holding a null reference.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return Id;
				case 1:
					return Name;
				case 2:
					return Description;
				case 3:
					return IconImageId;
				case 4:
					return FrameImageId;
				case 5:
					return ExpeditionDestinationType;
				case 6:
					return DisplayGrade;
				case 7:
					return RequiredSeconds;
				case 8:
					return LotteryCount;
				case 9:
					return AllianceGiftMasterIds;
				case 10:
					return Abilities;
				case 11:
					return RequiredCondition;
				case 12:
					return RequiredConsumables;
				case 13:
					return RequiredMaterials;
				case 14:
					return RequiredResources;
				case 15:
					return CompanionInfo;
				case 16:
					return IsHidden;
			}

			return null;
		}

		/// <summary>
		/// Covers only indices 0, 3 to 8 and 16, whose registration flag is true. The string, array
		/// and object fields return default(Number) here. IsHidden at 16 goes through the same
		/// conversion to Number as the integers.
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return Id;
				case 3:
					return IconImageId;
				case 4:
					return FrameImageId;
				case 5:
					return ExpeditionDestinationType;
				case 6:
					return DisplayGrade;
				case 7:
					return RequiredSeconds;
				case 8:
					return LotteryCount;
				case 16:
					return IsHidden;
			}

			return default(GeneratedCommon.Serialization.Number);
		}

		/// <summary>
		/// Each cast unboxes, so value must carry the exact field type: a boxed int passed for
		/// index 7 throws InvalidCastException because RequiredSeconds is long. Unknown indices are
		/// ignored without error. A nested record set here after SetRepository has run gets no
		/// repository.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Id = (int)value;
					break;
				case 1:
					Name = (string)value;
					break;
				case 2:
					Description = (string)value;
					break;
				case 3:
					IconImageId = (int)value;
					break;
				case 4:
					FrameImageId = (int)value;
					break;
				case 5:
					ExpeditionDestinationType = (int)value;
					break;
				case 6:
					DisplayGrade = (int)value;
					break;
				case 7:
					RequiredSeconds = (long)value;
					break;
				case 8:
					LotteryCount = (int)value;
					break;
				case 9:
					AllianceGiftMasterIds = (int[])value;
					break;
				case 10:
					Abilities = (ExpeditionAbility[])value;
					break;
				case 11:
					RequiredCondition = (ConditionAbilityNode)value;
					break;
				case 12:
					RequiredConsumables = (RewardPlanConsumable[])value;
					break;
				case 13:
					RequiredMaterials = (RewardPlanMaterial[])value;
					break;
				case 14:
					RequiredResources = (ParameterIndexedValue[])value;
					break;
				case 15:
					CompanionInfo = (ExpeditionCompanionInfo)value;
					break;
				case 16:
					IsHidden = (bool)value;
					break;
			}
		}

		/// <summary>
		/// Converts the Number implicitly into each field's type; indices not flagged as numeric in
		/// the registration are ignored.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0:
					Id = value;
					break;
				case 3:
					IconImageId = value;
					break;
				case 4:
					FrameImageId = value;
					break;
				case 5:
					ExpeditionDestinationType = value;
					break;
				case 6:
					DisplayGrade = value;
					break;
				case 7:
					RequiredSeconds = value;
					break;
				case 8:
					LotteryCount = value;
					break;
				case 16:
					IsHidden = value;
					break;
			}
		}

		/// <summary>
		/// Stores the repository in _masters, which is declared in the base class, then passes it
		/// to Abilities, RequiredCondition, RequiredConsumables and RequiredMaterials, skipping
		/// each one that is null. AllianceGiftMasterIds, RequiredResources and CompanionInfo are
		/// not given the repository here.
		/// </summary>
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Abilities != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Abilities, repository);
			if (RequiredCondition != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(RequiredCondition, repository);
			if (RequiredConsumables != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(RequiredConsumables, repository);
			if (RequiredMaterials != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(RequiredMaterials, repository);
		}
	}
}
