/*
 * Holds the read-only inputs for starting a rally attack: troop count, soldier capacity, cost, and
 * the preparation duration choices in one of two forms, set once by whichever constructor is used.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    public class RallyAttackPromoterInfo
    {
        public int TroopsCount { get; }
        public int SoldierCapacity { get; }
        public ParameterIndexedValue RallyAttackCost { get; }
        public IEnumerable<RallyPreparationDurationMaster> DurationMasters { get; }

        /// <summary>
        /// Built this way, Durations stays null, so callers read the options from DurationMasters.
        /// </summary>
        public RallyAttackPromoterInfo(int troopsCount, int soldierCapacity, ParameterIndexedValue rallyAttackCost,
                                       IEnumerable<RallyPreparationDurationMaster> durationMasters)
        {
            TroopsCount = troopsCount;
            SoldierCapacity = soldierCapacity;
            RallyAttackCost = rallyAttackCost;
            DurationMasters = durationMasters;
        }

        /// <summary>
        /// The duration options already adjusted by the city's skills, when built from them.
        /// </summary>
        public IEnumerable<RallyAttackPromotionDurationInfo> Durations { get; }

        /// <summary>
        /// Chains with DurationMasters set to null, and only Durations is set afterward. The cast
        /// picks the first constructor, since a bare null would match both overloads and not
        /// compile.
        /// </summary>
        public RallyAttackPromoterInfo(int troopsCount, int soldierCapacity, ParameterIndexedValue rallyAttackCost,
                                       IEnumerable<RallyAttackPromotionDurationInfo> durations)
            : this(troopsCount, soldierCapacity, rallyAttackCost, (IEnumerable<RallyPreparationDurationMaster>)null)
        {
            Durations = durations;
        }
    }
}
