/*
 * Checks whether a drama trigger's conditions agree with another set of conditions, one condition
 * type at a time. Matches requires every condition on the trigger to be satisfied by the supplied
 * collection. The single-condition Matche instead checks one supplied condition against the
 * trigger's own list, so the two entry points hand the sides to the private Matche in opposite
 * roles. The private Matche picks a rule by discriminator, searches the other side for a same-type
 * entry that satisfies it, and compares that result with the condition's Exists flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public static class DramaTriggerExtensions
    {
        #region イベント開始条件判定

        /// <summary>
        /// 「任務が指定されたステータスになった → villageQuestStateChanged」
        /// で使われる条件判定
        /// </summary>
        public static bool Matches(this DramaTrigger dramaTrigger, IEnumerable<DramaTriggerCondition> conditions)
        {
            // A trigger with null conditions accepts any input; an empty list also returns true
            // because the loop never runs.
            if (dramaTrigger.Conditions == null) return true;
            foreach (var item in dramaTrigger.Conditions)
            {
                // Stops at the first trigger condition the supplied set cannot satisfy, so every
                // condition must hold.
                if (!Matche(conditions, item)) return false;
            }

            return true;
        }

        /// <summary>
        /// 「興隆値が上がった → valiantAdded, valiantSubtracted」
        /// 「部隊数（行軍数）が変化した → marchAdded, marchRemoved」
        /// 「指揮官のステータスが変化した → heroStatusTypeChanged」
        /// で使われる情報判定
        /// </summary>
        public static bool Matche(this DramaTrigger dramaTrigger, DramaTriggerCondition condition)
        {
            if (dramaTrigger.Conditions == null) return true;
            // Here the trigger's list is searched for the single supplied condition, the reverse
            // of Matches.
            return Matche(dramaTrigger.Conditions, condition);
        }

        private static bool Matche(IEnumerable<DramaTriggerCondition> conditions, DramaTriggerCondition condition)
        {
            // A discriminator without a case below falls through to the final return true and so
            // always matches.
            switch (condition.Discriminator)
            {
                case DramaTriggerConditionType.Job:
                    {
                        var item = (DramaTriggerConditionJob)condition;
                        // Exists true demands at least one matching entry, Exists false demands
                        // none; any disagreement fails the whole check.
                        if (item.Exists != conditions.OfType<DramaTriggerConditionJob>().Any(x => DramaTriggerExtensions.Matches(x, item))) return false;
                        break;
                    }

                case DramaTriggerConditionType.Building:
                    {
                        var item = (DramaTriggerConditionBuilding)condition;
                        if (item.Exists != conditions.OfType<DramaTriggerConditionBuilding>().Any(x => DramaTriggerExtensions.Matches(x, item))) return false;
                        break;
                    }

                case DramaTriggerConditionType.ValiantTemplate:
                    {
                        var item = (DramaTriggerConditionValiantTemplate)condition;
                        // A null IsFirstValiant on either side is read as false, so null and false
                        // compare equal.
                        if (item.Exists != conditions.OfType<DramaTriggerConditionValiantTemplate>()
                            .Any(x => x.TemplateId == item.TemplateId && (x.IsFirstValiant ?? false) == (item.IsFirstValiant ?? false))) return false;
                        break;
                    }

                case DramaTriggerConditionType.QuestCompleted:
                    {
                        var item = (DramaTriggerConditionQuestCompleted)condition;
                        // Only the other side's Exists flag is looked at; no quest identity is
                        // compared.
                        if (item.Exists != conditions.OfType<DramaTriggerConditionQuestCompleted>().Any(x => x.Exists)) return false;
                        break;
                    }

                case DramaTriggerConditionType.EquipmentDelivered:
                    {
                        var item = (DramaTriggerConditionEquipmentDelivered)condition;
                        if (item.Exists != conditions.OfType<DramaTriggerConditionEquipmentDelivered>().Any(x => x.Exists)) return false;
                        break;
                    }

                case DramaTriggerConditionType.HeroStatusType:
                    {
                        var item = (DramaTriggerConditionHeroStatusType)condition;
                        if (item.Exists != conditions.OfType<DramaTriggerConditionHeroStatusType>().Any(x => DramaTriggerExtensions.Matches(x, item))) return false;
                        break;
                    }

                case DramaTriggerConditionType.Badge:
                    {
                        var item = (DramaTriggerConditionBadge)condition;
                        if (item.Exists != conditions.OfType<DramaTriggerConditionBadge>().Any(x => x.BadgeType == item.BadgeType)) return false;
                        break;
                    }

                case DramaTriggerConditionType.EmptyMarchCount:
                    {
                        var item = (DramaTriggerConditionEmptyMarchCount)condition;
                        // Threshold rule: an entry counts when its count is at least the required
                        // one, e.g. 5 against 3 matches, 2 against 3 does not.
                        if (item.Exists != conditions.OfType<DramaTriggerConditionEmptyMarchCount>().Any(x => x.EmptyMarchCount >= item.EmptyMarchCount)) return false;
                        break;
                    }

                case DramaTriggerConditionType.SoldierCount:
                    {
                        var item = (DramaTriggerConditionSoldierCount)condition;
                        if (item.Exists != conditions.OfType<DramaTriggerConditionSoldierCount>().Any(x => x.SoldierCount >= item.SoldierCount)) return false;
                        break;
                    }

                case DramaTriggerConditionType.WoundedSoldierCount:
                    {
                        var item = (DramaTriggerConditionWoundedSoldierCount)condition;
                        if (item.Exists != conditions.OfType<DramaTriggerConditionWoundedSoldierCount>().Any(x => x.WoundedSoldierCount >= item.WoundedSoldierCount)) return false;
                        break;
                    }
                case DramaTriggerConditionType.TreasureBox:
                    {
                        var item = (DramaTriggerConditionTreasureBox)condition;
                        // Needs the same MasterId and at least the requested box count.
                        if (item.Exists != conditions.OfType<DramaTriggerConditionTreasureBox>()
                        .Any(x => x.MasterId==item.MasterId && x.TreasureBoxCount>=item.TreasureBoxCount))
                            return false;
                        break;
                    }
                case DramaTriggerConditionType.RecommendedSkuGroupID:
                    {
                        var item = (DramaTriggerConditionRecommendedSkuGroupID)condition;
                        if (item.Exists != conditions.OfType<DramaTriggerConditionRecommendedSkuGroupID>()
                            .Any(x => x.SkuGroupID == item.SkuGroupID))
                            return false;
                        break;
                    }

                case DramaTriggerConditionType.Period:
                    {
                        var item = (DramaTriggerConditionPeriod)condition;
                        // The other entry's period must lie inside this condition's StartDate to
                        // EndDate range.
                        if (item.Exists != conditions.OfType<DramaTriggerConditionPeriod>()
                            .Any(x => x.StartDate >= item.StartDate && x.EndDate <= item.EndDate))
                            return false;
                        break;
                    }
                case DramaTriggerConditionType.RankingEvent:
                    {
                        var item = (DramaTriggerConditionRankingEvent)condition;
                        if (item.Exists != conditions.OfType<DramaTriggerConditionRankingEvent>()
                            .Any(x => x.SlotId == item.SlotId && x.EventId == item.EventId))
                            return false;
                        break;
                    }
                case DramaTriggerConditionType.LanguageCode:
                    {
                        var item = (DramaTriggerConditionLanguageCode)condition;
                        // Unlike the other cases, Exists is not compared here; its meaning is
                        // handled inside the language-code Matches.
                        if (!conditions.OfType<DramaTriggerConditionLanguageCode>()
                            .Any(x => DramaTriggerExtensions.Matches(item, x)))
                            return false;
                        break;
                    }
            }

            return true;
        }

        /// <summary>
        /// Null fields on p2 act as wildcards; a null CanRequestAllianceHelp on p1 is read as
        /// false.
        /// </summary>
        private static bool Matches(DramaTriggerConditionJob p1, DramaTriggerConditionJob p2)
        {
            return p1.JobType == p2.JobType
                && ((p1.MarchType == p2.MarchType) || (p2.MarchType == null))
                && ((p1.Value == p2.Value) || (p2.Value == null))
                && ((p2.CanRequestAllianceHelp == null) || (p2.CanRequestAllianceHelp == (p1.CanRequestAllianceHelp ?? false)))
                ;
        }

        private static bool Matches(DramaTriggerConditionBuilding p1, DramaTriggerConditionBuilding p2)
        {
            // Nullable comparisons are false when p1's value is null and p2's is not, so such an
            // entry fails the minimum or maximum check.
            return p1.MasterId == p2.MasterId
                && ((p2.Value == null) || (p1.Value >= p2.Value))
                && ((p2.MinGrade == null) || (p1.MinGrade >= p2.MinGrade))
                && ((p2.MaxGrade == null) || (p1.MaxGrade <= p2.MaxGrade))
                ;
        }

        private static bool Matches(DramaTriggerConditionHeroStatusType p1, DramaTriggerConditionHeroStatusType p2)
        {
            // As with buildings, a null ratio on p2 skips that check, while a null ratio on p1
            // fails it.
            return p1.StatusType == p2.StatusType
                && ((p2.BattleIncrementsRatio == null) || (p1.BattleIncrementsRatio >= p2.BattleIncrementsRatio))
                && ((p2.BossIncrementsRatio == null) || (p1.BossIncrementsRatio >= p2.BossIncrementsRatio))
                ;
        }

        private static bool Matches(DramaTriggerConditionLanguageCode p1, DramaTriggerConditionLanguageCode p2)
        {
            // Swaps so that when exactly one side has Exists set, it ends up in p1.
            if(!p1.Exists && p2.Exists)
            {
                var tmp = p1;
                p1 = p2;
                p2 = tmp;
            }
            if (p2.Exists)
            {
                // Both sides exist: they match when their code lists share any code.
                return p1.LanguageCodes.Any(x => p2.LanguageCodes.Contains(x));
            }
            else if (p1.Exists)
            {
                // Only p1 exists: they match when the lists share no code, e.g. existing {ja, en}
                // against non-existing {en} gives false.
                return !(p1.LanguageCodes.Any(x => p2.LanguageCodes.Contains(x)));
            }
            else
            {
                // Neither side has Exists set, which this comparison rejects with an exception.
                throw new ArgumentException();
            }
        }

        #endregion
    }
}
