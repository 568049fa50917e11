/*
 * Holds one ability upgrade: its time, requirements, rewards and the affected abilities. The
 * abilities are also split into amenity and non-amenity lists so they can be shown apart.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class AbilityUpgradeInfo
    {
        public IEnumerable<AbilityUpgradeItem> Abilities { get; }
        public int RequiredSeconds { get; }
        public int OriginalRequiredSeconds { get; }
        public IEnumerable<Requirement> Requirements { get; }
        public IEnumerable<RewardPlan> Rewards { get; }

        public IEnumerable<AbilityUpgradeItem> UpgradeAbilities { get; }
        public IEnumerable<AbilityUpgradeItem> UpgradeAmenities { get; }

        public AbilityUpgradeInfo(IEnumerable<AbilityUpgradeItem> abilities, int requiredSeconds, int originalRequiredSeconds, IEnumerable<Requirement> requirements, IEnumerable<RewardPlan> rewards)
        {
            Abilities = abilities;
            RequiredSeconds = requiredSeconds;
            OriginalRequiredSeconds = originalRequiredSeconds;
            Requirements = requirements;
            // Null rewards become an empty sequence, while abilities and requirements are stored
            // as given.
            Rewards = rewards ?? Enumerable.Empty<RewardPlan>();

            //  施設の表示と能力の表示で分けるものがある。
            var group = abilities.GroupBy(x => x.IsAmenity);
            // GroupBy gives at most two groups keyed by IsAmenity. Amenities keep only entries
            // whose value actually changes, and non-amenity abilities are kept even when
            // unchanged.
            foreach (var item in group)
            {
                if (item.Key)
                    UpgradeAmenities = item.Where(x => x.CurrentValue != x.NextValue).ToArray();
                else
                    UpgradeAbilities = item.ToArray();
            }

            // If a group is absent, for example when there are no amenity entries, its list is
            // still null after the loop. Falling back to empty lets callers enumerate without null
            // checks.
            if (UpgradeAmenities == null)
                UpgradeAmenities = Enumerable.Empty<AbilityUpgradeItem>();

            if (UpgradeAbilities == null)
                UpgradeAbilities = Enumerable.Empty<AbilityUpgradeItem>();

        }
    }
}
