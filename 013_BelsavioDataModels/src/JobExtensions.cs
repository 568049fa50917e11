/*
 * Turns jobs into RallyStatus values for one user id, telling which rallies that user is in and
 * whether they promoted them. Only march and rally-preparation jobs map. Every other job, and any
 * job whose rally record is gone, yields null and is dropped from the sequence.
 */
using System.Collections.Generic;
using System.Linq;

using GeneratedCommon.Dependency;
using JetBrains.Annotations;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ジョブの拡張
    /// </summary>
    public static class JobExtensions
    {
        public static IEnumerable<RallyStatus> ToRallyStatuses(this IEnumerable<Job> jobs, int userId)
        {
            // Deferred: the mapping reruns each time the result is enumerated, so it reflects the
            // jobs' current rally records.
            return jobs.Select(x => x.ToRallyStatus(userId))
                       .Where(x => x != null);
        }

        [CanBeNull]
        public static RallyStatus ToRallyStatus(this Job job, int userId)
        {
            // Dispatches on Discriminator rather than on type tests; the casts rely on each
            // subclass reporting its own JobType.
            switch (job.Discriminator)
            {
                case JobType.March:
                    return ((JobMarch)job).ToRallyStatus(userId);
                case JobType.RallyPreparation:
                    return ((JobRallyPreparation)job).ToRallyStatus(userId);
            }

            return null;
        }

        [CanBeNull]
        static RallyStatus ToRallyStatus(this JobMarch job, int userId)
        {
            if (job.RallyAttack == null) return null;// 出撃集結以外では処理を受けないので無いはず
            var attack = job.RallyAttack.Item;
            if (attack == null) return null;// 消失しているならジョブ消失待ちのはず

            var isPromoters = attack.Promoter.User.Id == userId;
            var battleType = job.MarchType.ToBattleType();
            // March types that ToBattleType cannot map get no status.
            if (battleType == null) return null;
            var id = attack.Id;

            return new RallyStatus(isPromoters, battleType.Value, id);
        }

        [CanBeNull]
        static RallyStatus ToRallyStatus(this JobRallyPreparation job, int userId)
        {
            var attack = job.RallyAttack.Item;
            if (attack == null) return null;// 消失しているならジョブ消失待ちのはず

            var isPromoters = attack.Promoter.User.Id == userId;
            var battleType = BattleType.RallyPreparation;
            var id = attack.Id;

            return new RallyStatus(isPromoters, battleType, id);
        }
    }
}
