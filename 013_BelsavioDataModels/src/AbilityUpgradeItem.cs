/*
 * Pairs an ability's current, next and max values with its display master so the step to the next
 * level can be shown. Create walks the next-level values, looks up the current and max values for
 * the same ability, and builds each item with the master repository attached, dropping items whose
 * display master is missing or hidden. Master stays null until the repository is injected, and
 * Name and GetDifferenceString depend on it.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class AbilityUpgradeItem : IDependent<MasterRepository>
    {
        private MasterRepository _masters = null;

        public AbilityCode AbilityCode { get; }
        public AbilityDisplayMaster Master { get; private set; }
        public int CurrentValue { get; }
        public int NextValue { get; }
        public int MaxValue { get; }

        public string UnlockedItemName { get; set; }

        public bool IsAmenity => AbilityCode.IsAmenity;

        /// <summary>
        /// This public constructor does not look up Master, so an item made this way returns null
        /// from Name and GetDifferenceString until a repository is injected.
        /// </summary>
        public AbilityUpgradeItem(AbilityCode abilityCode, int current, int next, int max)
        {
            AbilityCode = abilityCode;
            CurrentValue = current;
            NextValue = next;
            MaxValue = max;
        }

        private AbilityUpgradeItem(MasterRepository masters, AbilityCode abilityCode, int current, int next, int max)
            : this(abilityCode, current, next, max)
        {
            this.With<AbilityUpgradeItem, MasterRepository>(masters);
        }

        /// <summary>
        /// Explicit interface member and the only place Master is assigned, resolved from the
        /// repository by AbilityCode.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            Master = _masters.GetAbilityDisplay(AbilityCode);
        }

        public string Name => Master?.Name;

        /// <summary>
        /// 差分文字列を生成する。
        /// </summary>
        /// <remarks>
        /// 解放アビリティは増減分ではなく所定の文言を返す。
        /// </remarks>
        /// <returns>差分文字列。</returns>
        public string GetDifferenceString()
        {
            if (Master == null)
            {
                return null;
            }
            else if (Master.Code.Type == AbilityType.UnlockSoldier || Master.Code.Type == AbilityType.UnlockBuilding)
            {
                return Master.Format(NextValue);
            }
            else
            {
                return Master.Format(NextValue - CurrentValue);
            }
        }

        /// <summary>
        /// Runs lazily as an iterator, so nothing is built until the result is enumerated, and a
        /// null nextAbilities yields an empty sequence.
        /// </summary>
        public static IEnumerable<AbilityUpgradeItem> Create(IEnumerable<AbilityIndexedValue> currentAbilities, IEnumerable<AbilityIndexedValue> nextAbilities, IEnumerable<AbilityIndexedValue> maxAbilities, MasterRepository masters)
        {
            if (nextAbilities != null)
            {
                foreach (var item in nextAbilities)
                {
                    var current = currentAbilities.GetAbilityValue(item.Index);
                    var next = item.Value;
                    var max = maxAbilities.GetAbilityValue(item.Index);
                    var upgradeItem = new AbilityUpgradeItem(masters, item.Index, current, next, max);
                    // Items without a display master, or whose display master is marked hidden,
                    // are skipped; a null IsHidden counts as visible.
                    if (upgradeItem.Master == null || (upgradeItem.Master.IsHidden is bool b && b)) { continue; }
                    yield return upgradeItem;
                }
            }
        }
    }
}
