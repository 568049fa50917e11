/*
 * Reduces rally-related jobs to RallyStatus values. Each value says whether the user promotes the
 * rally, which battle type the job is, and the rally id, and teleport and barrier permissions
 * follow from these. ToRallyStatuses maps each job and drops those that yield null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    /// <summary>
    /// CanTeleport is false only for a promoter in RallyAttack or a non-promoter in RallyMarshal,
    /// so every RallyPreparation status may teleport; CanUseBarrier needs a promoter in any type
    /// but RallyAttack.
    /// </summary>
    public class RallyStatus
    {
        // ユーザーがそのジョブの発起者かどうか
        public bool IsPromoters { get; }
        public Belsavio.DataModels.BattleType BattleType { get; }
        public int Id { get; }

        public RallyStatus(bool isPromoters, Belsavio.DataModels.BattleType battleType, int id)
        {
            IsPromoters = isPromoters;
            BattleType = battleType;
            Id = id;
        }

        /// <summary>
        /// 瞬間移動使用可能フラグ
        /// </summary>
        /// <remarks>
        /// 【仕様書】05_各画面 クライアント/マップ/行軍隊列/行軍ダイアログ/行軍状況ダイアログ/リアルタイムで更新データの受信
        /// </remarks>
        public bool CanTeleport => !(
            (IsPromoters && BattleType == BattleType.RallyAttack)
            || (!IsPromoters && BattleType == BattleType.RallyMarshal));

        /// <summary>
        /// RallyBarrier使用可能フラグ
        /// </summary>
        public bool CanUseBarrier => IsPromoters && !(BattleType == BattleType.RallyAttack);
    }

    public static class JobExtensions
    {
        public static IEnumerable<RallyStatus> ToRallyStatuses(this IEnumerable<Job> jobs, int userId) =>
              jobs.Select(x => x.ToRallyStatus(userId)).Where(x => x != null);

        /// <summary>
        /// Only March and RallyPreparation jobs can yield a status; other discriminators return
        /// null.
        /// </summary>
        public static RallyStatus ToRallyStatus(this Job job, int userId)
        {
            switch (job.Discriminator)
            {
                case JobType.March:
                    return ToRallyStatus((JobMarch) job, userId);
                case JobType.RallyPreparation:
                    return ToRallyStatus((JobRallyPreparation) job, userId);
            }

            return null;
        }

        /// <summary>
        /// Returns null when the march has no rally attack, its item is null, or its march type has
        /// no BattleType; the user is the promoter when the promoter's user id equals userId.
        /// </summary>
        private static RallyStatus ToRallyStatus(JobMarch job, int userId)
        {
            if (job.RallyAttack == null)
                return null;

            var info = job.RallyAttack.Item;

            if (info == null)
                return null;

            var isPromoters = info.Promoter.User.Id == userId;
            var battleType = job.MarchType.ToBattleType();

            if (battleType == null)
                return null;

            return new RallyStatus(isPromoters, battleType.Value, info.Id);
        }

        private static RallyStatus ToRallyStatus(JobRallyPreparation job, int userId)
        {
            // The battle type is fixed to RallyPreparation here.
            var info = job.RallyAttack.Item;

            if (info == null)
                return null;

            var isPromoters = info.Promoter.User.Id == userId;

            return new RallyStatus(isPromoters, BattleType.RallyPreparation, info.Id);
        }

    }
}
