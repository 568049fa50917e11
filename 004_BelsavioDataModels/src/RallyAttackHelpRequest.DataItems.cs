/*
 * Bundles the figures shown for joining a rally attack: troop count, soldier capacity, cost and
 * the available preparation durations, all fixed at construction.
 */
using System.Reactive.Linq;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System.Collections;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 援軍（集結攻撃）情報
    /// </summary>
    public class RallyAttackPromoterInfo
    {
        /// <summary>
        /// 参加可能な常駐兵士数
        /// </summary>
        public int TroopsCount { get; }

        /// <summary>
        /// 兵士搬送容量
        /// </summary>
        public int SoldierCapacity { get; }

        /// <summary>
        /// 発起対象への集結攻撃費用
        /// </summary>
        public ParameterIndexedValue RallyAttackCost { get; }

        /// <summary>
        /// 集結攻撃所要時間
        /// </summary>
        public IEnumerable<RallyAttackPromotionDurationInfo> Durations { get; }

        /// <summary>
        /// Durations is kept as the given sequence, not copied. A lazy query is therefore
        /// re-evaluated on each enumeration, and later changes to a passed collection show through.
        /// </summary>
        public RallyAttackPromoterInfo(int troopsCount, int soldierCapacity, ParameterIndexedValue rallyAttackCost, IEnumerable<RallyAttackPromotionDurationInfo> durations)
        {
            this.TroopsCount = troopsCount;
            this.SoldierCapacity = soldierCapacity;
            this.RallyAttackCost = rallyAttackCost;
            this.Durations = durations;
        }
    }
}
