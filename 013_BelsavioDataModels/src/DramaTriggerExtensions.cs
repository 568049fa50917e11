/*
 * Decides whether a drama trigger's conditions hold against the current game state supplied by an
 * IDramaTriggerConditionProvider. Matches requires every condition to pass. Match dispatches on
 * each condition's discriminator, fetches the provider's entries of that same type and checks
 * whether any entry satisfies the condition. The private overloads hold the per-type rules: for
 * jobs, buildings and hero status, the provider's entry comes first and the trigger's condition
 * second, while the language and platform comparisons give the same result in either order.
 */
using System;
using System.Linq;

namespace Belsavio.DataModels
{
	public static class DramaTriggerExtensions
	{
		/// <summary>
		/// Conditions are combined with AND: a null or empty array passes, and the first failing
		/// condition ends the loop with false.
		/// </summary>
		public static bool Matches(this DramaTrigger dramaTrigger, IDramaTriggerConditionProvider conditionProvider)
		{
			if (dramaTrigger.Conditions == null)
				return true;

			foreach (var condition in dramaTrigger.Conditions)
			{
				if (!Match(conditionProvider, condition))
					return false;
			}

			return true;
		}

		/// <summary>
		/// For most types the result is IsPositive == (some provider entry matches), so a positive
		/// condition needs at least one match and a negative one needs none. Example: a negative
		/// Badge condition against a provider holding that BadgeType gives false == true, so it
		/// fails. The provider must return entries of the requested type, or Cast throws
		/// InvalidCastException.
		/// </summary>
		private static bool Match(IDramaTriggerConditionProvider conditionProvider, DramaTriggerCondition condition)
		{
			switch (condition.Discriminator)
			{
				case DramaTriggerConditionType.Job:
					var job = (DramaTriggerConditionJob)condition;
					return job.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.Job)
						.Cast<DramaTriggerConditionJob>()
						.Any(x => Matches(x, job));
				case DramaTriggerConditionType.Building:
					var building = (DramaTriggerConditionBuilding)condition;
					return building.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.Building)
						.Cast<DramaTriggerConditionBuilding>()
						.Any(x => Matches(x, building));
				case DramaTriggerConditionType.ValiantTemplate:
					var valiantTemplate = (DramaTriggerConditionValiantTemplate)condition;
					// A null IsFirstValiant counts as false on both sides, so null and false match
					// each other.
					return valiantTemplate.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.ValiantTemplate)
						.Cast<DramaTriggerConditionValiantTemplate>()
						.Any(x => x.TemplateId == valiantTemplate.TemplateId && (x.IsFirstValiant ?? false) == (valiantTemplate.IsFirstValiant ?? false));
				case DramaTriggerConditionType.QuestCompleted:
					var questCompleted = (DramaTriggerConditionQuestCompleted)condition;
					// Only the provider entries' own IsPositive flags are checked here: a positive
					// condition passes when some entry is positive, and a negative one passes when
					// none is, including when there are no entries.
					return questCompleted.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.QuestCompleted)
						.Cast<DramaTriggerConditionQuestCompleted>()
						.Any(x => x.IsPositive);
				case DramaTriggerConditionType.EquipmentDelivered:
					var equipmentDelivered = (DramaTriggerConditionEquipmentDelivered)condition;
					return equipmentDelivered.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.EquipmentDelivered)
						.Cast<DramaTriggerConditionEquipmentDelivered>()
						.Any(x => x.IsPositive);
				case DramaTriggerConditionType.HeroStatusType:
					var heroStatusType = (DramaTriggerConditionHeroStatusType)condition;
					return heroStatusType.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.HeroStatusType)
						.Cast<DramaTriggerConditionHeroStatusType>()
						.Any(x => Matches(x, heroStatusType));
				case DramaTriggerConditionType.Badge:
					var badge = (DramaTriggerConditionBadge)condition;
					return badge.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.Badge)
						.Cast<DramaTriggerConditionBadge>()
						.Any(x => x.BadgeType == badge.BadgeType);
				case DramaTriggerConditionType.EmptyMarchCount:
					var emptyMarchCount = (DramaTriggerConditionEmptyMarchCount)condition;
					// Counts are minimums: a required EmptyMarchCount of 2 is met by an entry with
					// 3 but not with 1. The soldier, wounded and treasure box counts follow the
					// same rule.
					return emptyMarchCount.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.EmptyMarchCount)
						.Cast<DramaTriggerConditionEmptyMarchCount>()
						.Any(x => x.EmptyMarchCount >= emptyMarchCount.EmptyMarchCount);
				case DramaTriggerConditionType.SoldierCount:
					var soldierCount = (DramaTriggerConditionSoldierCount)condition;
					return soldierCount.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.SoldierCount)
						.Cast<DramaTriggerConditionSoldierCount>()
						.Any(x => x.SoldierCount >= soldierCount.SoldierCount);
				case DramaTriggerConditionType.WoundedSoldierCount:
					var woundedSoldierCount = (DramaTriggerConditionWoundedSoldierCount)condition;
					return woundedSoldierCount.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.WoundedSoldierCount)
						.Cast<DramaTriggerConditionWoundedSoldierCount>()
						.Any(x => x.WoundedSoldierCount >= woundedSoldierCount.WoundedSoldierCount);
				case DramaTriggerConditionType.TreasureBox:
					var treasureBox = (DramaTriggerConditionTreasureBox)condition;
					return treasureBox.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.TreasureBox)
						.Cast<DramaTriggerConditionTreasureBox>()
						.Any(x => x.MasterId == treasureBox.MasterId && x.TreasureBoxCount >= treasureBox.TreasureBoxCount);
				case DramaTriggerConditionType.RecommendedSkuGroupID:
					var recommendedSkuGroupID = (DramaTriggerConditionRecommendedSkuGroupID)condition;
					return recommendedSkuGroupID.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.RecommendedSkuGroupID)
						.Cast<DramaTriggerConditionRecommendedSkuGroupID>()
						.Any(x => x.SkuGroupID == recommendedSkuGroupID.SkuGroupID);
				case DramaTriggerConditionType.Period:
					var period = (DramaTriggerConditionPeriod)condition;
					// The provider entry's span must lie inside the condition's span, starting no
					// earlier and ending no later.
					return period.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.Period)
						.Cast<DramaTriggerConditionPeriod>()
						.Any(x => x.StartDate >= period.StartDate && x.EndDate <= period.EndDate);
				case DramaTriggerConditionType.RankingEvent:
					var rankingEvent = (DramaTriggerConditionRankingEvent)condition;
					return rankingEvent.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.RankingEvent)
						.Cast<DramaTriggerConditionRankingEvent>()
						.Any(x => x.SlotId == rankingEvent.SlotId && x.EventId == rankingEvent.EventId);
				case DramaTriggerConditionType.LanguageCode:
					var languageCode = (DramaTriggerConditionLanguageCode)condition;
					// No IsPositive comparison here; polarity is handled inside the overload, and
					// with no provider entries the result is false whatever the condition says.
					return conditionProvider
						.GetConditions(DramaTriggerConditionType.LanguageCode)
						.Cast<DramaTriggerConditionLanguageCode>()
						.Any(x => Matches(languageCode, x));
				case DramaTriggerConditionType.Platform:
					var platform = (DramaTriggerConditionPlatform)condition;
					return conditionProvider
						.GetConditions(DramaTriggerConditionType.Platform)
						.Cast<DramaTriggerConditionPlatform>()
						.Any(x => Matches(platform, x));
				case DramaTriggerConditionType.Transmigrated:
					var transmigrated = (DramaTriggerConditionTransmigrated)condition;
					return transmigrated.IsPositive == conditionProvider
						.GetConditions(DramaTriggerConditionType.Transmigrated)
						.Cast<DramaTriggerConditionTransmigrated>()
						.Any(x => x.IsPositive);
			}

			// Discriminators without a case put no restriction on the trigger.
			return true;
		}

		/// <summary>
		/// A null field in the condition p2 acts as a wildcard. A provider entry with no
		/// CanRequestAllianceHelp counts as false, so a condition requiring false matches it.
		/// </summary>
		private static bool Matches(DramaTriggerConditionJob p1, DramaTriggerConditionJob p2)
			=> p1.JobType == p2.JobType
			&& (p2.MarchType == null || p1.MarchType == p2.MarchType)
			&& (p2.Value == null || p1.Value == p2.Value)
			&& (p2.CanRequestAllianceHelp == null || p2.CanRequestAllianceHelp == (p1.CanRequestAllianceHelp ?? false));

		/// <summary>
		/// Value and MinGrade are lower bounds and MaxGrade an upper bound on the provider entry; a
		/// null provider field against a set condition field compares as false.
		/// </summary>
		private static bool Matches(DramaTriggerConditionBuilding p1, DramaTriggerConditionBuilding p2)
			=> p1.MasterId == p2.MasterId
			&& (p2.Value == null || p1.Value >= p2.Value)
			&& (p2.MinGrade == null || p1.MinGrade >= p2.MinGrade)
			&& (p2.MaxGrade == null || p1.MaxGrade <= p2.MaxGrade);

		/// <summary>
		/// Unset ratios in the condition are ignored; set ones are minimums, and a null provider
		/// ratio fails them.
		/// </summary>
		private static bool Matches(DramaTriggerConditionHeroStatusType p1, DramaTriggerConditionHeroStatusType p2)
			=> p1.StatusType == p2.StatusType
			&& (!p2.BattleIncrementsRatio.HasValue || p1.BattleIncrementsRatio >= p2.BattleIncrementsRatio)
			&& (!p2.BossIncrementsRatio.HasValue || p1.BossIncrementsRatio >= p2.BossIncrementsRatio);

		/// <summary>
		/// Example: a condition excluding ["ja"] against an entry including ["en"] is swapped so
		/// the positive side is p1, then passes because the lists share nothing.
		/// </summary>
		private static bool Matches(DramaTriggerConditionLanguageCode p1, DramaTriggerConditionLanguageCode p2)
		{
			// After this swap, if exactly one side is positive it is p1.
			if (!p1.IsPositive && p2.IsPositive)
			{
				var temp = p1;
				p1 = p2;
				p2 = temp;
			}

			if (p2.IsPositive)
			{
				// p2が = "ja" p1に含まれている
				return p1.LanguageCodes.Any(x => p2.LanguageCodes.Contains(x));
			}
			else if (p1.IsPositive)
			{
				// p1が = "ja" p2に含まれていない
				return !p1.LanguageCodes.Any(x => p2.LanguageCodes.Contains(x));
			}

			// Two negative sides cannot be compared; the exception propagates out of Matches.
			throw new ArgumentException();
		}

		/// <summary>
		/// Same polarity rules as the language overload, applied to platform type lists.
		/// </summary>
		private static bool Matches(DramaTriggerConditionPlatform p1, DramaTriggerConditionPlatform p2)
		{
			if (!p1.IsPositive && p2.IsPositive)
			{
				var temp = p1;
				p1 = p2;
				p2 = temp;
			}

			if (p2.IsPositive)
			{
				return p1.PlatformTypes.Any(x => p2.PlatformTypes.Contains(x));
			}
			else if (p1.IsPositive)
			{
				return !p1.PlatformTypes.Any(x => p2.PlatformTypes.Contains(x));
			}

			throw new ArgumentException();
		}
	}
}
