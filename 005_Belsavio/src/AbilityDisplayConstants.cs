/*
 * Builds the ordered lists of ability codes that a display shows: the three overview groups, plus
 * city-summary lists per soldier type, for the economy, and per resource. Every entry goes through
 * one of the two private AC overloads. Each overload tags a parameter code with the Soldier
 * ability type and either a soldier option or a zeroed boss option. The public methods are lazy
 * iterators, so their bodies run again on each enumeration, and the order of the yields is the
 * display order.
 */
namespace Belsavio {
    using System.Collections.Generic;
    using System.Linq;
    using Belsavio.DataModels;

    /// <summary>
    /// Builds the overview groups in a fixed order: Battle, Economy, then Valiant. Each group's entries
    /// keep the order their iterator yields.
    /// </summary>
    public class AbilityDisplayConstants {
        public static IEnumerable<AbilityDisplayGroup> GetAllTypes(IEnumerable<int> soldierTiers) {
            var groups = new List<AbilityDisplayGroup>();
            // ToArray runs each iterator once here, so every group holds a fixed snapshot rather
            // than a lazy sequence that would run again each time it is read.
            groups.Add(new AbilityDisplayGroup(AbilityDisplayCategory.Battle, CombatTypes().ToArray()));
            groups.Add(new AbilityDisplayGroup(AbilityDisplayCategory.Economy, CityTypes(soldierTiers).ToArray()));
            groups.Add(new AbilityDisplayGroup(AbilityDisplayCategory.Valiant, ValiantTypes().ToArray()));
            return groups;
        }
        /// <summary>
        /// Chosen whenever a SoldierType argument is passed; tier defaults to 0, so AC(Attack,
        /// type) targets that soldier type at tier 0.
        /// </summary>
        private static Belsavio.DataModels.AbilityCode AC(ParameterCode pc, SoldierType type, int tier = 0) =>
            pc.Ability(AbilityType.Soldier, Belsavio.DataModels.AbilityOptionalCode.Soldier(type, tier));
        /// <summary>
        /// With only a parameter code, the first overload cannot apply because its type argument
        /// has no default, so this one is chosen. AC(Attack) therefore builds Boss(0, 0, 0).
        /// </summary>
        private static Belsavio.DataModels.AbilityCode AC(ParameterCode pc, int weaponType = 0, int bossType = 0) =>
            pc.Ability(AbilityType.Soldier, Belsavio.DataModels.AbilityOptionalCode.Boss(weaponType, bossType, 0));
        public static IEnumerable<Belsavio.DataModels.AbilityCode> CombatTypes() {
            // These two general entries come first, before any per-type entries.
            yield return AC(ParameterCode.Attack);
            yield return AC(ParameterCode.Defense);
            // Each soldier type adds an Attack and a Defense entry. With n types this method
            // yields 2 + 2n + 3 entries, and ViewConstants.SoldierTypes is read again on every
            // enumeration.
            foreach (var type in ViewConstants.SoldierTypes) {
                yield return AC(ParameterCode.Attack, type);
                yield return AC(ParameterCode.Defense, type);
            }
            yield return AC(ParameterCode.MarchSpeed);
            yield return AC(ParameterCode.Payload);
            yield return AC(ParameterCode.MarchSoldierCapacity).With(AbilityType.Union); //行軍可能数だけ連合
        }

        public static IEnumerable<Belsavio.DataModels.AbilityCode> CityTypes(IEnumerable<int> tiers) {
            yield return AC(ParameterCode.BuildingSpeed);
            yield return AC(ParameterCode.ResearchSpeed);
            yield return AC(ParameterCode.CollectionSpeed);
            yield return AC(ParameterCode.CraftSpeed);
            yield return AC(ParameterCode.CraftCost);
            // In CityTypes only CraftReward and SoldierHealingCapacity are switched to the Union
            // ability type; every other entry keeps the Soldier type set by AC.
            yield return AC(ParameterCode.CraftReward).With(AbilityType.Union);

            yield return AC(ParameterCode.Wood);
            yield return AC(ParameterCode.Stone);
            yield return AC(ParameterCode.Ore);
            yield return AC(ParameterCode.Food);
            yield return AC(ParameterCode.Coin);
            yield return AC(ParameterCode.ResourceCapacity);
            yield return AC(ParameterCode.ResourceProtection);

            // The general creation speed and cost come before the per-type pairs below, which
            // repeat them for each soldier type at tier 0.
            yield return AC(ParameterCode.SoldierCreationSpeed);
            yield return AC(ParameterCode.SoldierCreationCost);
            foreach (var type in ViewConstants.SoldierTypes) {
                yield return AC(ParameterCode.SoldierCreationSpeed, type);
                yield return AC(ParameterCode.SoldierCreationCost, type);
                }
            yield return AC(ParameterCode.SoldierHealingSpeed);
            yield return AC(ParameterCode.SoldierHealingCapacity).With(AbilityType.Union);
            yield return AC(ParameterCode.SoldierCost);
        }

        public static IEnumerable<Belsavio.DataModels.AbilityCode> ValiantTypes() {
            yield return AC(ParameterCode.ValiantAttack);
            yield return AC(ParameterCode.ValiantDefense);
            yield return AC(ParameterCode.ValiantMarchSpeed);
            yield return AC(ParameterCode.ValiantPayload);
            yield return AC(ParameterCode.Life);
            yield return AC(ParameterCode.Energy);
            yield return AC(ParameterCode.EnergyMax);
            yield return AC(ParameterCode.EnergyCost);
            yield return AC(ParameterCode.BossAttack);
            yield return AC(ParameterCode.Critical);
            yield return AC(ParameterCode.BossReward).With(AbilityType.Union);
            yield return AC(ParameterCode.Exp);
            yield return AC(ParameterCode.FriendshipPoint);
        }

        /// <summary>
        /// For a non-Valiant type this yields the 4 type entries plus 2 per tier, then SoldierCost and
        /// SoldierHealingSpeed. With 3 tiers that is 12 entries.
        /// </summary>
        public static IEnumerable<Belsavio.DataModels.AbilityCode> GetCitySummarySoldierDisplayTypes(SoldierType type, IEnumerable<int> tiers) {
            yield return AC(ParameterCode.Attack, type);
            yield return AC(ParameterCode.Defense, type);
            yield return AC(ParameterCode.SoldierCreationSpeed, type);
            yield return AC(ParameterCode.SoldierCreationCost, type);
            // An empty tiers sequence leaves the 4 type entries and the trailing 2.
            if (type != SoldierType.Valiant) {
                foreach (var tier in tiers) {
                    foreach (var ac in GetSoldierDetailDisplayTypes(type, tier)) yield return ac;
                }
            } else {
                // The Valiant branch never reads tiers and yields three fixed entries instead.
                // This gives 4 + 3 + 2 = 9 entries for every tiers value.
                yield return AC(ParameterCode.MarchSpeed);
                yield return AC(ParameterCode.Payload);
                yield return AC(ParameterCode.CollectionSpeed);
            }
            yield return AC(ParameterCode.SoldierCost);
            yield return AC(ParameterCode.SoldierHealingSpeed);
        }

        /// <summary>
        /// Yields one speed and cost pair for the given tier. The summary method above calls it
        /// once per tier to build its tier rows.
        /// </summary>
        public static IEnumerable<Belsavio.DataModels.AbilityCode> GetSoldierDetailDisplayTypes(SoldierType type, int tier) {
            yield return AC(ParameterCode.SoldierCreationSpeed, type, tier);
            yield return AC(ParameterCode.SoldierCreationCost, type, tier);
        }

        public static IEnumerable<Belsavio.DataModels.AbilityCode> GetCitySummaryEconomyDisplayTypes() {
            yield return AC(ParameterCode.BuildingSpeed);
            yield return AC(ParameterCode.ResearchSpeed);
            yield return AC(ParameterCode.SoldierHealingSpeed);
            yield return AC(ParameterCode.CraftSpeed);
            yield return AC(ParameterCode.CraftCost);
        }

        public static IEnumerable<Belsavio.DataModels.AbilityCode> GetCitySummaryResourceDisplayTypes(ResourceType type) {
            // Converts the resource type into its own parameter code, so every resource yields its
            // own matching entry.
            yield return AC(new ParameterCode(type));
            // Coin alone adds SoldierCost, giving two entries; every other resource yields one.
            if (type == ResourceType.Coin) {
                yield return AC(ParameterCode.SoldierCost);
            }
        }
    }
}
