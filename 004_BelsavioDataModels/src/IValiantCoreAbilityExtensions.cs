/*
 * Turns an ordered sequence of core-ability sources, one per stage, into one display entry for
 * each step between neighbouring sources. Each neighbouring pair is compared ability by ability,
 * and steps with no change are skipped. The nonzero differences are rendered through the
 * repository together with the next stage's unlock state and requirements.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WelneLio;

namespace Belsavio.DataModels
{
    static class IValiantCoreAbilityExtensions
    {
        ///<summary>元となる<see cref="IValiantCoreAbilitySource"/>のシーケンスから<see cref="ValiantCoreAbility"/> のシーケンスに変換する</summary>
        internal static IEnumerable<ValiantCoreAbility> ExtractCoreAbilities(this IEnumerable<IValiantCoreAbilitySource> source, ValiantTemplateMaster templateMaster, Func<IValiantCoreAbilitySource, bool> isUnlocked, IAbilityRepository repository)
        {
            var sources = new
            {
                isUnlocked
            };

            // The iterator is lazy, so nothing runs until the result is enumerated, and source is
            // then enumerated twice. Zipping it with itself shifted by one gives the pairs
            // (s0,s1), (s1,s2) and so on: n sources give n-1 pairs, and fewer than two give none.
            var allSources = source.ToArray();
            var nextSources = source.Skip(1).ToArray();
            var upgradePairs = allSources.Zip(nextSources, (current, next) => new SourcePair(current, next, sources.isUnlocked(next)));

            foreach (var item in upgradePairs)
            {
                //  現在の能力と次の能力に差がなければスキップする。
                var upgradeAbilities = AbilityUpgradeItem.Create(item.Current.Abilities, item.Next.Abilities, item.Next.Abilities, repository.MasterRepository).ToArray();
                // All() on an empty array is true, so a pair that produces no upgrade items is
                // skipped as well.
                var isSame = upgradeAbilities.All(x => x.CurrentValue == x.NextValue);
                if (isSame)
                    continue;

                // Each gain is next minus current, so 10 going to 15 gives 5, and zero differences
                // are dropped before the displays are built.
                var gains = upgradeAbilities.Select(x => new AbilityIndexedValue(x.AbilityCode, x.NextValue - x.CurrentValue)).Where(x => x.Value != 0);
                var displays = repository.CreateAbilityDisplays(gains);
                // Unlock state and requirements come from the next stage, because the entry
                // describes reaching that stage.
                yield return new ValiantCoreAbility(templateMaster, displays, item.IsUnlocked, item.Next.RequiredCondition, item.Next.RequiredFriendshipPointLevelLevel);
            }
        }

        private struct SourcePair
        {
            public IValiantCoreAbilitySource Current { get; }
            public IValiantCoreAbilitySource Next { get; }
            public bool IsUnlocked { get; }

            public SourcePair(IValiantCoreAbilitySource current, IValiantCoreAbilitySource next, bool isUnlocked)
            {
                Current = current;
                Next = next;
                IsUnlocked = isUnlocked;
            }
        }
    }
}
