/*
 * Detects whether a march's arrival result or status type has changed since the previous check.
 * Check compares the march against the two cached values and, on any difference, stores the new
 * ones and returns true, so callers refresh only on change. Clear empties both caches, which
 * IsCleared reports. The private Equals decides what counts as the same arrival result: city
 * attacks compare only victory, and field boss attacks compare availability, boss id and a summary
 * of the damage list.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    public class FieldMarchSoldierUpdateChecker
    {
        private MarchArrivalResult _arrivalResultCache;
        private JobMarchStatusType? _marchTypeCache;

        /// <summary>
        /// True only after Clear, or before the first Check stores anything.
        /// </summary>
        public bool IsCleared => _arrivalResultCache == null && _marchTypeCache == null;

        public bool Check(IMarchSoldier march)
        {
            // The result and the type are both compared, so a change in either one makes Check
            // return true.
            if (Equals(_arrivalResultCache, march.ArrivalResult) && _marchTypeCache == march.Type)
            {
                return false;
            }

            _arrivalResultCache = march.ArrivalResult;
            _marchTypeCache = march.Type;
            return true;
        }

        public void Clear()
        {
            _arrivalResultCache = null;
            _marchTypeCache = null;
        }

        private static bool Equals(
            MarchArrivalResult a,
            MarchArrivalResult b
        )
        {
            if (a == null && b == null)
            {
                return true;
            }

            if (a == null && b != null)
            {
                return false;
            }

            if (a != null && b == null)
            {
                return false;
            }

            // Both sides are non-null from here on. A discriminator of any other kind falls
            // through the switch and compares equal, whatever its contents.
            switch (a.Discriminator)
            {
                case MarchArrivalResultType.AttackCity:
                    // A result of another type differs; otherwise both sides cast.
                    if (a.Discriminator != b.Discriminator)
                    {
                        return false;
                    }
                    var cityA = (MarchArrivalResultAttackCity)a;
                    var cityB = (MarchArrivalResultAttackCity)b;
                    //内容はあまり使わないのでこれだけでいい
                    if (cityA.IsVictory != cityB.IsVictory)
                    {
                        return false;
                    }
                    break;
                case MarchArrivalResultType.AttackFieldBoss:
                case MarchArrivalResultType.AttackFieldBossDummy:
                    // Two dummy boss results always count as equal, with no further checks.
                    if (a.Discriminator == MarchArrivalResultType.AttackFieldBossDummy &&
                        b.Discriminator == MarchArrivalResultType.AttackFieldBossDummy)
                    {
                        return true;
                    }

                    if (a.Discriminator != b.Discriminator)
                    {
                        return false;
                    }

                    var bossA = a as IMarchArrivalResultAttackFieldBoss;
                    var bossB = b as IMarchArrivalResultAttackFieldBoss;
                    // The casts give null when the result does not implement the boss interface;
                    // both null compares as different.
                    if (bossA == null && bossB == null)
                    {
                        return false;
                    }

                    // When both sides are available, the boss id and the damages are compared;
                    // otherwise the results are equal only if neither side is available.
                    if (bossA.IsAvailable() && bossB.IsAvailable())
                    {
#pragma warning disable 618
                        // Warning 618 is the compiler's obsolete-member warning, suppressed around
                        // this Id access.
                        if (((WelneLio.Inventories.IIdentifiable)bossA.FieldBossMaster).Id != ((WelneLio.Inventories.IIdentifiable)bossB.FieldBossMaster).Id)
#pragma warning restore 618
                        {
                            return false;
                        }

                        IList<LifeDamage> damagesA = bossA.LifeDamages;
                        IList<LifeDamage> damagesB = bossB.LifeDamages;
                        // Lists of different lengths differ; otherwise the loop compares them
                        // entry by entry.
                        if (damagesA.EmptyIfNull().Count() != damagesB.EmptyIfNull().Count())
                        {
                            return false;
                        }
                        // The counts already match, so indexing damagesB with damagesA's range
                        // stays in bounds.
                        for (int i = 0; damagesA != null && i < damagesA.Count; i++)
                        {
                            if (damagesA[i].EffectType != damagesB[i].EffectType)
                            {
                                return false;
                            }
                        }

                        // Only the total damage is compared, not each value: [(t1,10),(t2,5)]
                        // against [(t1,12),(t2,3)] passes the count, type and order checks, both
                        // sum to 15, and so they are equal.
                        if (
                            damagesA.EmptyIfNull().Select(x => x.Value).Sum() !=
                            damagesB.EmptyIfNull().Select(x => x.Value).Sum())
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return !bossA.IsAvailable() && !bossB.IsAvailable();
                    }
                    break;
            }

            return true;
        }
    }
}
