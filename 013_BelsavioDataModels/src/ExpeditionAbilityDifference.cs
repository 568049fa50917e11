/*
 * Turns an ordered list of expedition ability tiers into the ability gains for each step from one
 * tier to the next. ExtractExpeditionAbilityDifferences pairs each source with the one after it
 * and asks AbilityUpgradeItem for both tiers' values. For each step where something changes, it
 * emits an ExpeditionAbilityDifference that holds only the nonzero deltas, tagged with the later
 * tier's collection count, unlock state and hidden flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Read-only result for one tier step; Abilities holds deltas between the two tiers, not
    /// absolute values, as built by ExtractExpeditionAbilityDifferences.
    /// </summary>
    public class ExpeditionAbilityDifference
    {
        public int RequiredCollectionCount { get; }
        public IEnumerable<AbilityDisplay> Abilities { get; }
        public bool IsUnlocked { get; }
        public bool IsHideen { get; }

        public ExpeditionAbilityDifference(int requiredCollectionCount, IEnumerable<AbilityDisplay> abilities, bool isUnlocked, bool isHidden)
        {
            this.RequiredCollectionCount = requiredCollectionCount;
            this.Abilities = abilities;
            this.IsUnlocked = isUnlocked;
            this.IsHideen = isHidden;
        }
    }

    internal struct ExpeditionAbilitySource
    {
        public IEnumerable<AbilityIndexedValue> Abilities { get; }
        public int RequiredCollectionCount { get; }
        public bool IsHidden { get; }

        internal ExpeditionAbilitySource(IEnumerable<AbilityIndexedValue> abilities, int requiredCollectionCount, bool isHidden = false)
        {
            this.Abilities = abilities;
            this.RequiredCollectionCount = requiredCollectionCount;
            this.IsHidden = isHidden;
        }
    }

    static class IExpeditionAbilityExtensions
    {
        /// <summary>
        /// Carries an adjacent pair plus the unlock flag, which is computed for Next, the tier
        /// being reached, not for Current.
        /// </summary>
        private struct SourcePair
        {
            public ExpeditionAbilitySource Current { get; }
            public ExpeditionAbilitySource Next { get; }
            public bool IsUnlocked { get; }
            public SourcePair(ExpeditionAbilitySource current, ExpeditionAbilitySource next, bool isUnlocked)
            {
                this.Current = current;
                this.Next = next;
                this.IsUnlocked = isUnlocked;
            }
        }

        [SuppressMessage("ReSharper", "ExceptionNotDocumentedOptional"), SuppressMessage("ReSharper", "ParameterTypeCanBeEnumerable.Local")]
        internal static IEnumerable<ExpeditionAbilityDifference> ExtractExpeditionAbilityDifferences(this IEnumerable<ExpeditionAbilitySource> source, Func<ExpeditionAbilitySource, bool> isUnlocked, IAbilityRepository repository)
        {
            // source is enumerated twice, once in full and once shifted by one, so for sources [A,
            // B, C] the arrays are [A, B, C] and [B, C], letting ZipEx line each tier up with its
            // successor.
            var sources = source.ToArray();
            var nextSources = source.Skip(1).ToArray();
            foreach (var pair in EnumerableEx.ZipEx(sources, nextSources, (current, next) => new SourcePair(current, next, isUnlocked(next))))
            {
                var differences = AbilityUpgradeItem
                    .Create(pair.Current.Abilities, pair.Next.Abilities, pair.Next.Abilities, repository.MasterRepository)
                    .ToArray();
                // A step where every ability keeps its value produces no entry at all.
                if (differences.All(x => x.CurrentValue == x.NextValue))
                    continue;
                yield return new ExpeditionAbilityDifference(
                    pair.Next.RequiredCollectionCount,
                    repository.CreateAbilityDisplays(differences.Select(x => new AbilityIndexedValue(x.AbilityCode, x.NextValue - x.CurrentValue)).Where(x => x.Value != 0)),
                    pair.IsUnlocked,
                    pair.Next.IsHidden);
            }
        }
    }
}
