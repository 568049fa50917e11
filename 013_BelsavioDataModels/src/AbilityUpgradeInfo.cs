/*
 * Holds the cost, time, requirements and rewards of one upgrade, and splits the ability items into
 * amenities and other abilities. An amenity is kept only when its value changes, while every
 * non-amenity item is kept. Null rewards become an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels {
	public class AbilityUpgradeInfo {

		public IEnumerable<AbilityUpgradeItem> Abilities { get; }
		public int RequiredSeconds { get; }
		public int OriginalRequiredSeconds { get; }
		public IEnumerable<Requirement> Requirements { get; }
		public IEnumerable<RewardPlan> Rewards { get; }
		public IEnumerable<AbilityUpgradeItem> UpgradeAbilities { get; }
		public IEnumerable<AbilityUpgradeItem> UpgradeAmenities { get; }

		public AbilityUpgradeInfo(IEnumerable<AbilityUpgradeItem> abilities, int requiredSeconds, int originalRequiredSeconds, IEnumerable<Requirement> requirements, IEnumerable<RewardPlan> rewards) {
			Abilities = abilities;
			RequiredSeconds = requiredSeconds;
			OriginalRequiredSeconds = originalRequiredSeconds;
			Requirements = requirements;
			Rewards = rewards ?? Enumerable.Empty<RewardPlan>();

			// GroupBy yields at most one group per IsAmenity value. A group that is absent leaves
			// its property null until the empty fallbacks below are applied. Example: an amenity
			// going from 1 to 1 is dropped, and one going from 1 to 2 is kept.
			var groups = abilities.GroupBy(x => x.IsAmenity);
			foreach(var g in groups) {
				if (g.Key) UpgradeAmenities = g.Where(x => x.CurrentValue != x.NextValue).ToArray();
				else UpgradeAbilities = g.ToArray();
			}
			if (UpgradeAmenities == null) UpgradeAmenities = Enumerable.Empty<AbilityUpgradeItem>();
			if (UpgradeAbilities == null) UpgradeAbilities = Enumerable.Empty<AbilityUpgradeItem>();
		}

	}
}
