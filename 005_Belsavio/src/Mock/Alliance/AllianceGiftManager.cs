/*
 * Builds an in-memory set of 80 random alliance gifts and hands out randomly generated rewards
 * when gifts are acquired. Every read of AllianceGiftCollection runs FilterWithExpired over Items
 * and writes the result back, so reads also change state. AcquireGiftRewards gives fresh rewards
 * to the requested gifts, then Invalidate moves them into OpenedItems and drops them, along with
 * expired gifts, from Items. One Random instance is shared by gift creation and reward creation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using Belsavio.DataModels;
using Random = System.Random;

namespace Belsavio.Mock.Alliance
{
    public class AllianceGiftManager
    {
        MasterRepository _masters;
        SyncRepository _repository;
        AllianceGiftCollection _allianceGiftCollection;
        public AllianceGiftCollection AllianceGiftCollection
        {
            get
            {
                // Writing the filtered array back means even GiftCount can reward or remove
                // expired gifts.
                _allianceGiftCollection.Items =
                _allianceGiftCollection
                    .Items
                    .FilterWithExpired(3, CreateRandomRewardPlans)
                    .ToArray();
                return _allianceGiftCollection;
            }
            private set
            {
                _allianceGiftCollection = value;

            }
        }
        public int GiftCount => AllianceGiftCollection.Items.Length;

        Random _random = new Random();

        public AllianceGiftManager(SyncRepository repository, MasterRepository masters)
        {
            _repository = repository;
            _masters = masters;
            var r = CreateAllianceGifts(80).ToArray();
            var all = new AllianceGiftCollection(r, null)
                .With(_masters).With(_repository);
            AllianceGiftCollection = all;
        }

        IEnumerable<AllianceGift> CreateAllianceGifts(int count)
        {
            for (int i = 0; count > i; i++)
            {
                yield return CreateRandomAllianceGift(i);
            }
        }

        AllianceGift CreateRandomAllianceGift(int id)
        {
            // Next(1, 8) returns 1 through 7.
            var imgId = _random.Next(1, 8);
            // Next(24) gives 0 to 23, so EndDate falls between 10 hours before and 13 hours after
            // now, and some gifts start out already past it.
            var date = DateTime.Now + TimeSpan.FromHours(_random.Next(24) - 10);
            return new AllianceGift
            {
                Id = id + 1,
                MasterId = imgId,
                EndDate = date,
                Rewards = null,
            };
        }

        IEnumerable<RewardPlan> CreateRandomRewardPlans()
        {
            yield return SyncResultExtensions
                .CreateRewards(_masters, 1, _random, false)
                .First();

            // Next(3) returns 0, 1 or 2, so the extra loyalty reward is added only on 0, about one
            // call in three.
            if (_random.Next(3) % 3 == 0)
            {
                yield return new RewardPlanResource(
                    ParameterCode.Loyalty.Current(_random.Next(10, 1000)));
            }
        }

        public IEnumerable<RewardPlan> AcquireGiftRewards(IEnumerable<int> Ids)
        {
            // Taken once, so the gifts rewarded here are the ones invalidated and returned below.
            var query = AllianceGiftCollection.Items.Where(x => Ids.Contains(x.Id)).ToArray();
            foreach (var gift in query)
            {
                // Overwrites any rewards FilterWithExpired already assigned to the gift.
                var rewards = CreateRandomRewardPlans().ToArray();
                gift.Rewards = rewards;
            }
            Invalidate(query);
            return query.SelectMany(x => x.Rewards).ToArray();
        }

        void Invalidate(IEnumerable<AllianceGift> receivedAllianceGifts)
        {
            var now = DateTime.Now;
            // Materialising runs the mutating Select once, so Concat and Except below see the
            // updated gifts rather than repeating the mutation.
            receivedAllianceGifts =
                receivedAllianceGifts
                .With(_masters)
                .With(_repository)
                .Select(x => { x.EndDate = null; x.AcquiredDate = now; return x; })
                .ToArray();
            var newList = 
                (AllianceGiftCollection.OpenedItems != null) ?
                receivedAllianceGifts.Concat(AllianceGiftCollection.OpenedItems):
                receivedAllianceGifts;
            AllianceGiftCollection.OpenedItems =
                newList.OrderBy(g => g.EndDate).ToArray();
            // This reads the property again, so the expiry filter runs once more before the
            // received gifts are removed.
            AllianceGiftCollection.Items =
                AllianceGiftCollection.Items
                .Except(receivedAllianceGifts)
                .Where(x => !x.IsExpired).ToArray();
        }
    }

    static class AllianceGiftExtensions
    {
        internal static IEnumerable<AllianceGift> FilterWithExpired(
            this IEnumerable<AllianceGift> gifts,
            int expiredCount,
            Func<IEnumerable<RewardPlan>> rewardsCreator)
        {
            // Counts gifts rewarded during this enumeration only, so the cap restarts on every
            // read.
            var counter = 0;
            foreach (var gift in gifts)
            {
                if (gift.RemainderTime < TimeSpan.Zero && gift.Rewards == null)
                {
                    // Skipping the yield drops the gift from the result. With a cap of 3 and five
                    // gifts in this state, the first three get rewards and the other two disappear
                    // from Items.
                    if (counter >= expiredCount) continue;
                    gift.Rewards = rewardsCreator().ToArray();
                    counter++;
                }
                yield return gift;
            }
        }


    }
}
