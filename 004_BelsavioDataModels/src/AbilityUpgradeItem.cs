/*
 * Turns three ability lists (current grade, next grade and maximum grade) into display rows for an
 * upgrade preview. Create walks the next-grade list, looks up the current and maximum value for
 * each ability code, and builds an item through the private constructor, which receives the master
 * repository. Items without a display master, or marked hidden, are dropped. Callers therefore
 * only see rows that can be named and formatted. GetDifferenceString then formats either the gain
 * or, for unlock abilities, the next value itself.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon;
using WelneLio.Reflection;

namespace Belsavio.DataModels
{
    public class AbilityUpgradeItem : IDependent<MasterRepository>
	{
		MasterRepository _masters;

		public AbilityCode AbilityCode { get; }
        /// <summary>
        /// Filled only in SetRepository. An item made with the public constructor keeps it null
        /// until a repository is set, and Name and GetDifferenceString return null meanwhile.
        /// </summary>
        public AbilityDisplayMaster Master { get; private set; }
        public int CurrentValue { get; }
		public int NextValue { get;  }
		public int MaxValue { get; }

        public string UnlockedItemName { get; set; }

        public bool IsAmenity => AbilityCode.IsAmenity;

		public AbilityUpgradeItem(AbilityCode abilityCode, int current, int next, int max)
		{
			AbilityCode = abilityCode;
			CurrentValue = current;
			NextValue = next;
			MaxValue = max;
		}

        AbilityUpgradeItem(MasterRepository masters, AbilityCode abilityCode, int current, int next, int max)
            : this(abilityCode, current, next, max)
		{
			// Create reads item.Master immediately after this constructor returns, so the
			// repository has to be attached here rather than later.
			this.With(masters);
		}

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;

            Master = _masters.GetAbilityDisplay(AbilityCode);
		}

        public string Name => Master == null ? null : Master.Name;

        /// <summary>
        /// Amount: 建物最大 -- アップグレードによる上昇量/量
        /// </summary>
        public string GetDifferenceString()
        {
            // Example: with current 3 and next 5, Format receives 2. For UnlockSoldier or
            // UnlockBuilding, Format receives 5.
            if (Master == null) return null;
            else if (Master.Code.Type == AbilityType.UnlockSoldier || Master.Code.Type == AbilityType.UnlockBuilding)
            {
                // 解禁系は差分を出さない
                return Master.Format(NextValue);
            }
            else return Master.Format(NextValue - CurrentValue);
        }

        public static IEnumerable<AbilityUpgradeItem> Create(
            IEnumerable<AbilityIndexedValue> currentAbilities,
            IEnumerable<AbilityIndexedValue> nextAbilities,
            IEnumerable<AbilityIndexedValue> maxAbilities,
            MasterRepository masters)
        {
            if (nextAbilities == null) yield break;

            foreach (var ability in nextAbilities)
            {
                // GetAbilityValue yields 0 for a null list or a missing code. When there is no
                // current grade master, the whole next value therefore counts as the gain.
                var current = currentAbilities.GetAbilityValue(ability.Index);
                var next = ability.Value;
                var max = maxAbilities.GetAbilityValue(ability.Index);

                var item = new AbilityUpgradeItem(masters, ability.Index, current, next, max);

                // Hidden abilities and abilities without a display master are skipped.
                if (item.Master == null || (item.Master.IsHidden ?? false)) continue;

                yield return item;
            }

            yield break;
        }
	}
}
