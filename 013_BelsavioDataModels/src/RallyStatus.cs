/*
 * Summarizes one rally a user takes part in, and derives what that user may do from whether they
 * promoted it and from its battle type.
 */
namespace Belsavio.DataModels
{
    public class RallyStatus
    {
        /// <summary>
        /// 城主が起こした出撃出撃
        /// </summary>
        public bool IsPromoters { get; }
        /// <summary>
        /// 出撃の種類
        /// </summary>
        public BattleType BattleType { get; }
        /// <summary>
        /// 出撃ID
        /// </summary>
        public int Id { get; }

        public RallyStatus(bool isPromoters, BattleType battleType, int id)
        {
            IsPromoters = isPromoters;
            BattleType = battleType;
            Id = id;
        }

        /// <summary>
        /// テレポート可能か
        /// </summary>
        public bool CanTeleport
        {
            get
            {
                // A promoter may teleport except during RallyAttack, and anyone else except during
                // RallyPreparation; for example, a non-promoter in a RallyAttack gets true.
                return (IsPromoters && BattleType != BattleType.RallyAttack)
                    || (!IsPromoters && BattleType != BattleType.RallyPreparation);
            }
        }

        /// <summary>
        /// 都市防御柵を使えるか
        /// </summary>
        public bool CanUseBarrier
        {
            get
            {
                // Non-promoters never may use it.
                return IsPromoters && BattleType != BattleType.RallyAttack;
            }
        }
    }
}
