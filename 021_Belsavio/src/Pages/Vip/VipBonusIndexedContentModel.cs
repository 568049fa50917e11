/*
 * Turns one VIP rank master record into a flat sequence of label/value rows for display. Each row
 * comes from one of three private constructors: an ability row, a fixed feature row chosen by
 * ExtraType, or a daily consumable row. GetBonusContents decides which rows appear and in what
 * order: abilities first, then one feature row for each enabled flag, then consumables. Only
 * ability rows carry a Code. Index is left for the caller to fill in.
 */
using System;
using System.Collections.Generic;
using WelneLio;
using Belsavio.DataModels;
using GeneratedCommon.Data;

namespace Belsavio.Pages.Vip
{
    public class VipBonusIndexedContentModel : BindableBase, IIndexedContentModel
    {
        /// <summary>
        /// Features that have no numeric value. Each maps to a fixed localized label, and all share
        /// the common "Release" text as their value.
        /// </summary>
        private enum ExtraType
        {
            OpenAllAllianceGifts,
            SearchRecommendedFieldBoss,
            RepeatAttackSummonedFieldBoss,
            RepeatAttackUniqueFieldBoss,
            SearchRecommendedSameTypeFieldBoss,
        }

        /// <summary>
        /// The Code comes from the ability's index parameter code. The value text is used exactly
        /// as the ability already formatted it.
        /// </summary>
        private VipBonusIndexedContentModel(AbilityDisplay ability)
        {
            Code = ability.Index.ParameterCode;
            BonusLabel = ability.Name;
            BonusValue = ability.FormattedValue;
        }

        /// <summary>
        /// Code is not assigned here, so consumable rows keep a null Code. The value is the
        /// quantity, converted with ToSeparateString and placed into the daily-quantity format.
        /// </summary>
        private VipBonusIndexedContentModel(RewardPlanConsumable consumable)
        {
            BonusLabel = consumable.Name;
            BonusValue = string.Format(I2.Loc.ScriptLocalization.TermDefinition_VipBonusIndexedContent.DailyQuantityFormat, consumable.Quantity.ToSeparateString());
        }

        /// <summary>
        /// Each case sets Code to null explicitly. The default case throws with the value's name,
        /// so a new enum member without a case fails as soon as a row is built.
        /// </summary>
        private VipBonusIndexedContentModel(ExtraType extraType)
        {
            switch (extraType)
            {
                case ExtraType.OpenAllAllianceGifts:
                    Code = default(ParameterCode?);
                    BonusLabel = I2.Loc.ScriptLocalization.TermDefinition_VipBonusIndexedContent.OpenAllAllianceGift;
                    BonusValue = I2.Loc.ScriptLocalization.TermDefinition_Common.Release;
                    break;
                case ExtraType.SearchRecommendedFieldBoss:
                    Code = default(ParameterCode?);
                    BonusLabel = I2.Loc.ScriptLocalization.TermDefinition_VipBonusIndexedContent.RecommendFieldBoss;
                    BonusValue = I2.Loc.ScriptLocalization.TermDefinition_Common.Release;
                    break;
                case ExtraType.RepeatAttackSummonedFieldBoss:
                    Code = default(ParameterCode?);
                    BonusLabel = I2.Loc.ScriptLocalization.TermDefinition_VipBonusIndexedContent.AutoRepeatAttackForSelfSummonedFieldBoss;
                    BonusValue = I2.Loc.ScriptLocalization.TermDefinition_Common.Release;
                    break;
                case ExtraType.RepeatAttackUniqueFieldBoss:
                    Code = default(ParameterCode?);
                    BonusLabel = I2.Loc.ScriptLocalization.TermDefinition_VipBonusIndexedContent.AutoRepeatAttackForUniqueFieldBoss;
                    BonusValue = I2.Loc.ScriptLocalization.TermDefinition_Common.Release;
                    break;
                case ExtraType.SearchRecommendedSameTypeFieldBoss:
                    Code = default(ParameterCode?);
                    BonusLabel = I2.Loc.ScriptLocalization.TermDefinition_VipBonusIndexedContent.RecommendSameTypeFieldBoss;
                    BonusValue = I2.Loc.ScriptLocalization.TermDefinition_Common.Release;
                    break;
                default:
                    throw new NotImplementedException(extraType.ToString());
            }
        }

        /// <summary>
        /// Null for every row that was not built from an ability.
        /// </summary>
        public ParameterCode? Code
        {
            get;
            private set;
        }

        public string BonusLabel
        {
            get;
            private set;
        }

        public string BonusValue
        {
            get;
            private set;
        }

        /// <summary>
        /// No constructor here sets Index, so it stays 0 until the caller assigns it.
        /// </summary>
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// This is a lazy iterator, so rows are built again on each enumeration. For example, a
        /// master with two abilities, only CanOpenAllAllianceGifts set and one consumable gives
        /// four rows: ability, ability, open-all-gifts, consumable.
        /// </summary>
        public static IEnumerable<VipBonusIndexedContentModel> GetBonusContents(VipRankMaster m)
        {
            foreach (var x in m.AbilityDisplays)
            {
                yield return new VipBonusIndexedContentModel(x);
            }

            if (m.CanOpenAllAllianceGifts)
            {
                yield return new VipBonusIndexedContentModel(ExtraType.OpenAllAllianceGifts);
            }

            if (m.CanSearchRecommendedFieldBoss)
            {
                yield return new VipBonusIndexedContentModel(ExtraType.SearchRecommendedFieldBoss);
            }

            // The same-type search row is yielded before the repeat-attack rows. Display order
            // therefore follows these if-blocks, not the enum's declaration order.
            if (m.CanSearchRecommendedSameTypeFieldBoss)
            {
                yield return new VipBonusIndexedContentModel(ExtraType.SearchRecommendedSameTypeFieldBoss);
            }

            if (m.CanAutoRepeatAttackSummonedFieldBoss)
            {
                yield return new VipBonusIndexedContentModel(ExtraType.RepeatAttackSummonedFieldBoss);
            }

            if (m.CanAutoRepeatAttackUniqueFieldBoss)
            {
                yield return new VipBonusIndexedContentModel(ExtraType.RepeatAttackUniqueFieldBoss);
            }

            // 消化アイテムは後ろに
            if (m.Consumables != null)
            {
                // When Consumables is null, the sequence simply ends after the feature rows.
                foreach (var x in m.Consumables)
                {
                    yield return new VipBonusIndexedContentModel(x);
                }
            }
        }
    }
}
