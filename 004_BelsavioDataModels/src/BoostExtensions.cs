/*
 * Gathers boosts from the sync repository's boost jobs and its world ability. It merges their
 * change notifications into one signal, and reduces several boosts on the same parameter to the
 * one with the most time left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Belsavio.Repositories.Inventories;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class BoostExtensions
    {
        internal static IObservable<Null> BoostChanged(this SyncRepository repository)
        {
            var jobChanged = repository.Jobs
                .Where(x => x.Discriminator == JobType.Boost).Changed
                .Select(x => default(Null));
            var barrierChanged = repository.WorldAbilityChanged(ParameterCode.Barrier)
                .Select(x => default(Null));

            return Observable.Merge(
                jobChanged,
                barrierChanged
            );
        }

        /// <summary>
        /// A null side yields the other; on equal remaining time b wins.
        /// </summary>
        private static IBoost GetLater(IBoost a, IBoost b)
        {
            if (a == null) return b;
            if (b == null) return a;

            return a.RemainderTime > b.RemainderTime ? a : b;
        }

        /// <summary>
        /// One boost per BoostParameter survives. For example, 5-minute and 10-minute boosts on the
        /// same parameter leave only the 10-minute one; the result is materialized with ToArray.
        /// </summary>
        public static IEnumerable<IBoost> GetLatestBoosts(this IEnumerable<IBoost> boosts)
        {
            var grouping = boosts
                .GroupBy(x => x.BoostParameter);

            return grouping
                .Select(x => x.Count() >= 2 ? x.Aggregate(GetLater) : x.First())
                .ToArray();
        }

        public static IEnumerable<IBoost> GetAllBoosts(this SyncRepository repository)
        {
            var global = repository.WorldAbility.Item?.ToBoost();
            var jobs = repository.Jobs.Items.OfType<IBoost>();

            return jobs.Concat(global.SingletonOrEmpty());
        }

        internal static INotifyItemChangedItem<IBoost> GetBoostHolder(this SyncRepository repository, ParameterCode code)
        {
            var jobHolder = repository.Jobs
                .Where(x => x.Discriminator == JobType.Boost)
                .GetItemHolder(j => ((IBoost)j).BoostParameter == code, j => (IBoost)j);
            // Produces a boost only when the world ability's displayed parameter matches code, and
            // null otherwise, including when there is no world ability.
            var globalHolder = repository.WorldAbility.CachedSelect(x => x?.DisplayBoostParameterCode == code ? x?.ToBoost() : null);

            // GetLater is the rule for combining the two holders, so the longer-lasting boost is
            // preferred when both exist.
            return jobHolder.Merge(globalHolder, GetLater);
        }

        public static bool IsJobBarrier(this IBoost boost) => boost.Job != null;
    }
}
