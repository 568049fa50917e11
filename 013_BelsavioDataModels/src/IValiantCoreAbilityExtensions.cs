/*
 * Turns a sequence of core ability stages into the gains gained at each step between consecutive
 * stages. Each stage is paired with the one after it, and the step's unlock state is taken from
 * the later stage. Steps that change no ability value are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels {
    internal static class IValiantCoreAbilityExtensions {
        /// <summary>
        ///  Abilityの始点となる <see cref="ValiantCoreAbility"/> を抜き取る。
        /// </summary>
        /// <param name="source">対象のソース</param>
        /// <param name="templateMaster">ValiantTemplateMaster</param>
        /// <param name="isUnlocked">解除フラグ</param>
        internal static IEnumerable<ValiantCoreAbility> ExtractCoreAbilities(this IEnumerable<IValiantCoreAbilitySource> source, ValiantTemplateMaster templateMaster, Func<IValiantCoreAbilitySource, bool> isUnlocked, IAbilityRepository repository) {
            var items = source.ToArray();
            // This is offset by one from items, so position i pairs with i+1 and gives one pair
            // per step. The source is enumerated twice.
            var sources = source.Skip(1).ToArray();

            Func<IValiantCoreAbilitySource, IValiantCoreAbilitySource, SourcePair> convert = (current, next) => new SourcePair(current, next, isUnlocked(next));

            foreach (var pair in items.ZipEx(sources, convert)) {
                var upgradeItems = AbilityUpgradeItem.Create(pair.Current.Abilities, pair.Next.Abilities, pair.Next.Abilities, repository.MasterRepository).ToArray();
                if (upgradeItems.All(x => x.CurrentValue == x.NextValue))
                {
                    continue;
                }

                yield return new ValiantCoreAbility(templateMaster,
                    repository.CreateAbilityDisplays(
                        upgradeItems.Select(x => new AbilityIndexedValue(x.AbilityCode, x.NextValue - x.CurrentValue))
                              .Where(x => x.Value != 0)),
                    pair.IsUnlocked,
                    pair.Next.RequiredCondition,
                    pair.Current.RequiredFriendshipPointLevelLevel == null ? ValiantCoreAbility.ProviderType.TemplateGrade : ValiantCoreAbility.ProviderType.FriendshipPointLevel,
                    pair.Next.RequiredFriendshipPointLevelLevel,
                    null,
                    null);
            }
        }

        /// <summary>
        /// Holds one step: the earlier stage, the later one, and whether the later one is unlocked.
        /// </summary>
        private struct SourcePair {
            public IValiantCoreAbilitySource Current { get; }
            public IValiantCoreAbilitySource Next { get; }
            public bool IsUnlocked { get; }

            public SourcePair(IValiantCoreAbilitySource current, IValiantCoreAbilitySource next, bool isUnlocked) {
                this.Current = current;
                this.Next = next;
                this.IsUnlocked = isUnlocked;
            }
        }
    }
}
