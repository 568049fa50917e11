/*
 * Serves as the abstract base for the conditions a drama trigger checks, with each condition
 * carrying an Exists flag. It is registered as a merged base type that lists fifteen concrete
 * subtypes in discriminator enum order. New(disc) turns a stored discriminator into the matching
 * empty subtype, whose fields are then filled through IRecordAccessor. Subtypes add fields from
 * index 1 upward, after the shared Exists at index 0.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
	public abstract class DramaTriggerCondition : IRecordAccessor, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		/// <summary>
		/// The base reports the enum's default; concrete conditions override it with their own
		/// value.
		/// </summary>
		public virtual DramaTriggerConditionType Discriminator => default(DramaTriggerConditionType);

		// field index: 0
		public bool Exists { get; set; }


		public DramaTriggerCondition() {}

		/// <summary>
		/// This constructor sets only the shared flag; subtypes assign their own fields after it.
		/// </summary>
		public DramaTriggerCondition(bool exists)
		{
			Exists = exists;
		}

		public DramaTriggerCondition(DramaTriggerCondition x) : this(x.Exists) {}

		static DramaTriggerCondition()
		{
			// Among the shown subtypes, Building, second in this list, registers discriminator 2,
			// and Badge, seventh, registers 7. Each of them therefore uses its one-based position
			// here as its discriminator value.
			TypeRepository.Register(typeof(DramaTriggerCondition), new MergedBaseTypeInfo(
				typeof(DramaTriggerCondition),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(bool), "exists",  0),
				},
				-454686200, // id of Belsavio.DataModels.DramaTriggerCondition
				new Type[] // system ids in discriminator enum order
				{
					typeof(DramaTriggerConditionJob),
					typeof(DramaTriggerConditionBuilding),
					typeof(DramaTriggerConditionValiantTemplate),
					typeof(DramaTriggerConditionQuestCompleted),
					typeof(DramaTriggerConditionEquipmentDelivered),
					typeof(DramaTriggerConditionHeroStatusType),
					typeof(DramaTriggerConditionBadge),
					typeof(DramaTriggerConditionEmptyMarchCount),
					typeof(DramaTriggerConditionSoldierCount),
					typeof(DramaTriggerConditionWoundedSoldierCount),
					typeof(DramaTriggerConditionTreasureBox),
					typeof(DramaTriggerConditionRecommendedSkuGroupID),
					typeof(DramaTriggerConditionPeriod),
					typeof(DramaTriggerConditionRankingEvent),
					typeof(DramaTriggerConditionLanguageCode),
				})
			);
		}

		/// <summary>
		/// Builds the empty instance that the deserializer fills in afterwards.
		/// </summary>
		public static DramaTriggerCondition New(DramaTriggerConditionType disc)
		{
			switch (disc)
			{
				case DramaTriggerConditionType.Job: return new DramaTriggerConditionJob();
				case DramaTriggerConditionType.Building: return new DramaTriggerConditionBuilding();
				case DramaTriggerConditionType.ValiantTemplate: return new DramaTriggerConditionValiantTemplate();
				case DramaTriggerConditionType.QuestCompleted: return new DramaTriggerConditionQuestCompleted();
				case DramaTriggerConditionType.EquipmentDelivered: return new DramaTriggerConditionEquipmentDelivered();
				case DramaTriggerConditionType.HeroStatusType: return new DramaTriggerConditionHeroStatusType();
				case DramaTriggerConditionType.Badge: return new DramaTriggerConditionBadge();
				case DramaTriggerConditionType.EmptyMarchCount: return new DramaTriggerConditionEmptyMarchCount();
				case DramaTriggerConditionType.SoldierCount: return new DramaTriggerConditionSoldierCount();
				case DramaTriggerConditionType.WoundedSoldierCount: return new DramaTriggerConditionWoundedSoldierCount();
				case DramaTriggerConditionType.TreasureBox: return new DramaTriggerConditionTreasureBox();
				case DramaTriggerConditionType.RecommendedSkuGroupID: return new DramaTriggerConditionRecommendedSkuGroupID();
				case DramaTriggerConditionType.Period: return new DramaTriggerConditionPeriod();
				case DramaTriggerConditionType.RankingEvent: return new DramaTriggerConditionRankingEvent();
				case DramaTriggerConditionType.LanguageCode: return new DramaTriggerConditionLanguageCode();
				// Unknown discriminators default to DramaTriggerConditionJob instead of failing.
				default: return new DramaTriggerConditionJob();
			}
		}

		/// <summary>
		/// Returns null because the abstract type has no instance of its own; New(disc) is used
		/// instead.
		/// </summary>
		static DramaTriggerCondition New() => null;

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Exists;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Exists is a non-nullable bool, so a null value fails to unbox.
				case 0: Exists = (bool)value; break;
			}
		}

		/// <summary>
		/// Only stores the repository; no nested objects need it at this level.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}
	}
}
