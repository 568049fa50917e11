/*
 * Extension methods that reshape sequences of RewardPlan entries. Fold merges entries of one kind
 * and key into a single entry with the summed quantity, Unfold splits entries into quantity-one
 * copies, and Sort orders by Discriminator and then Order. Fold and Unfold read Masters from the
 * first element only and pass it through With to every entry they build. Both are lazy iterators,
 * so nothing runs until the result is enumerated, and they enumerate the input more than once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public static class RewardPlanExtensions
    {
        /// <summary>
        /// Groups by Discriminator, then either passes a group's items through or regroups them by
        /// their identifying key and sums Quantity. For example, Consumable entries with MasterId 5
        /// and quantities 2 and 3 become one entry with quantity 5. A discriminator that no case
        /// matches yields nothing for its group.
        /// </summary>
        public static IEnumerable<RewardPlan> Fold(this IEnumerable<RewardPlan> rewards)
        {
            // Checking Any first keeps First below from throwing on an empty sequence.
            if (rewards == null || !rewards.Any())
                yield break;

            // Every entry built below gets this first element's Masters, whatever the other
            // elements carry.
            var masters = rewards.First().Masters;

            var group = rewards.GroupBy(r => r.Discriminator);
            foreach (var g in group)
            {
                switch (g.Key)
                {
                    // These kinds are yielded one by one without merging, so repeated entries stay
                    // separate.
                    case RewardPlanType.Equipment:
                    case RewardPlanType.AllianceGift:
                    case RewardPlanType.UserIcon:
                    case RewardPlanType.ValiantUnlock:
                        foreach (var item in g)
                            yield return item;
                        break;

                    case RewardPlanType.Consumable:
                        {
                            // Cast throws if an element with this discriminator is not a
                            // RewardPlanConsumable.
                            var folded = g.Cast<RewardPlanConsumable>()
                                .GroupBy(item => item.MasterId)
                                .Select(grp => new RewardPlanConsumable(grp.Sum(x => x.Quantity), grp.Key).With(masters));
                            foreach (var item in folded)
                                yield return item;
                        }
                        break;

                    case RewardPlanType.Resource:
                        {
                            var folded = g.Cast<RewardPlanResource>()
                                .GroupBy(item => item.ParameterCode)
                                .Select(grp => new RewardPlanResource(grp.Sum(x => x.Quantity), grp.Key).With(masters));
                            foreach (var item in folded)
                                yield return item;
                        }
                        break;
                    // Exp has no key, so the whole group becomes one entry; quantities 100 and 50
                    // give a single entry of 150.
                    case RewardPlanType.Exp:
                        yield return new RewardPlanExp(g.Sum(x => x.Quantity)).With(masters);
                        break;

                    case RewardPlanType.Material:
                        {
                            var folded = g.Cast<RewardPlanMaterial>()
                                .GroupBy(item => item.MasterId)
                                .Select(grp => new RewardPlanMaterial(grp.Sum(x => x.Quantity), grp.Key).With(masters));
                            foreach (var item in folded)
                                yield return item;
                        }
                        break;
                    case RewardPlanType.Enhancer:
                        {
                            // Grouping on MasterId and Grade together keeps the same master at
                            // different grades in separate entries.
                            var folded = g.Cast<RewardPlanEnhancer>()
                                .GroupBy(item => new { item.MasterId, item.Grade })
                                .Select(grp => new RewardPlanEnhancer(grp.Sum(x => x.Quantity), grp.Key.MasterId, grp.Key.Grade).With(masters));
                            foreach (var item in folded)
                                yield return item;
                        }
                        break;

                    case RewardPlanType.TreasureBox:
                        {
                            var folded = g.Cast<RewardPlanTreasureBox>()
                                .GroupBy(item => item.MasterId)
                                .Select(grp => new RewardPlanTreasureBox(grp.Sum(x => x.Quantity), grp.Key).With(masters));
                            foreach (var item in folded)
                                yield return item;
                        }
                        break;

                    case RewardPlanType.FriendshipPoint:
                        // Like Exp, all FriendshipPoint entries collapse into one with the total
                        // quantity.
                        yield return new RewardPlanFriendshipPoint(g.Sum(x => x.Quantity)).With(masters);
                        break;
                }
            }
        }
        /// <summary>
        /// Each entry of a listed kind expands into Quantity entries of quantity one with the same
        /// key; other kinds pass through unchanged. For example, a Material with quantity 3 becomes
        /// three Material entries of quantity 1.
        /// </summary>
        public static IEnumerable<RewardPlan> Unfold(this IEnumerable<RewardPlan> rewards)
        {
            if (rewards == null || !rewards.Any())
                yield break;

            var masters = rewards.First().Masters;
            foreach (var item in rewards)
            {
                // create stays null in the default case, which has already yielded the item, so
                // the expansion below is skipped for it.
                Func<RewardPlan, RewardPlan> create = null;
                switch (item.Discriminator)
                {
                    case RewardPlanType.Consumable:
                        create = c => new RewardPlanConsumable(1, ((RewardPlanConsumable)c).MasterId);
                        break;
                    case RewardPlanType.Equipment:
                        // Equipment keeps its Grade when split, although Fold never merges
                        // Equipment back together.
                        create = c => new RewardPlanEquipment(1, ((RewardPlanEquipment)c).MasterId, ((RewardPlanEquipment)c).Grade);
                        break;
                    case RewardPlanType.Material:
                        create = c => new RewardPlanMaterial(1, ((RewardPlanMaterial)c).MasterId);
                        break;
                    case RewardPlanType.Enhancer:
                        create = c => new RewardPlanEnhancer(1, ((RewardPlanEnhancer)c).MasterId, ((RewardPlanEnhancer)c).Grade);
                        break;
                    case RewardPlanType.TreasureBox:
                        create = c => new RewardPlanTreasureBox(1, ((RewardPlanTreasureBox)c).MasterId);
                        break;
                    case RewardPlanType.AllianceGift:
                        create = c => new RewardPlanAllianceGift(1, ((RewardPlanAllianceGift)c).MasterId);
                        break;
                    default:
                        yield return item;
                        break;
                }
                if (create != null)
                {
                    // A quantity of 0 yields no entries, and a negative one makes Enumerable.Range
                    // throw.
                    var reward = Enumerable.Range(0, (int)item.Quantity)
                        .Select(a => create(item).With(masters));
                    foreach (var r in reward)
                        yield return r;
                }
            }
        }

        /// <summary>
        /// OrderBy is stable, so entries equal in both Discriminator and Order keep their input
        /// order; a null sequence throws here, unlike Fold and Unfold.
        /// </summary>
        public static IEnumerable<RewardPlan> Sort(this IEnumerable<RewardPlan> rewards) =>
            rewards
                .OrderBy(x => x.Discriminator)
                .ThenBy(x => x.Order);
    }
}
