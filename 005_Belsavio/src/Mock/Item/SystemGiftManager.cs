/*
 * Builds a fixed set of mock system gifts from a master repository, each holding one reward and an
 * expiry counted from the device clock, and lets callers open gifts by id. Opening first collects
 * the rewards of matching gifts from the current set, then replaces the set with the gifts left
 * unopened.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using Belsavio.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Belsavio.Mock.Item
{
    /// <summary>
    /// システム贈答品を監理するクラス
    /// </summary>
    internal class SystemGiftManager
    {
        /// <summary>
        /// エヴォキシマでは非対応対応する場合はPlayerDataで持っておく
        /// </summary>
        public IEnumerable<SystemGift> SystemGifts => _systemGifts;

        public int GiftCount => _systemGifts?.Count() ?? 0;

        private Random _random = new Random();

        private IEnumerable<SystemGift> _systemGifts = null;

        public SystemGiftManager(MasterRepository repository)
        {
            // ToArray runs the iterator once, so rewards and expiry times are fixed at
            // construction instead of being recreated on each enumeration.
            _systemGifts = this.CreateSystemGifts(repository).With(repository).ToArray();
        }

        /// <summary>
        /// 贈答品は、期限が短いものから開けるので、期限を逆算して設定する
        /// 原則、期間は端末の時刻で行う予定
        /// </summary>
        private IEnumerable<SystemGift> CreateSystemGifts(MasterRepository repository)
        {
            // Ids fall as expiry shortens: gift 9 expires in 72 hours and gift 1 in 10 seconds.
            yield return new SystemGift(9, "ログインボーナス９", repository.CreateRewards(RewardPlanType.Resource, 1).First(), DateTime.Now.AddHours(72));
            yield return new SystemGift(8, "ログインボーナス８", repository.CreateRewards(RewardPlanType.Enhancer, 1).First(), DateTime.Now.AddHours(48));
            yield return new SystemGift(7, "ログインボーナス７", repository.CreateRewards(RewardPlanType.Material, 1).First(), DateTime.Now.AddHours(24));
            // An equipment reward may be missing, so gift 6 is skipped in that case and the set
            // holds eight or nine gifts; the other calls use First, which throws if no reward
            // comes back.
            var commons = repository.CreateRewards(RewardPlanType.Equipment, 1).FirstOrDefault();
            if (null != commons)
                yield return new SystemGift(6, "ログインボーナス６", commons, DateTime.Now.AddHours(12));
            yield return new SystemGift(5, "ログインボーナス５", repository.CreateRewards(RewardPlanType.Resource, 1).First(), DateTime.Now.AddHours(3));
            yield return new SystemGift(4, "ログインボーナス４", repository.CreateRewards(RewardPlanType.Resource, 1).First(), DateTime.Now.AddHours(1));
            yield return new SystemGift(3, "ログインボーナス３", repository.CreateRewards(RewardPlanType.Resource, 1).First(), DateTime.Now.AddMinutes(10));
            yield return new SystemGift(2, "ログインボーナス２", repository.CreateRewards(RewardPlanType.Consumable, 1).First(), DateTime.Now.AddMinutes(1));
            yield return new SystemGift(1, "ログインボーナス１", repository.CreateRewards(RewardPlanType.TreasureBox, 1).First(), DateTime.Now.AddSeconds(10));
        }

        /// <summary>
        /// 贈答品を開ける
        /// </summary>
        public IEnumerable<RewardPlan> OpenSystemGifts(IEnumerable<int> ids)
        {
            // ToArray forces the reward lookup now, while _systemGifts still holds the gifts being
            // opened.
            var rewards = OpenSystemGiftsInternal(ids).ToArray();
            _systemGifts = RemoveSystemGifts(ids).ToArray();
            return rewards;
        }

        private IEnumerable<RewardPlan> OpenSystemGiftsInternal(IEnumerable<int> ids)
        {
            foreach (var id in ids)
            {
                // Unknown ids yield nothing, and a repeated id yields its reward again.
                var gift = _systemGifts.FirstOrDefault(x => x.Id == id);
                if (null != gift)
                    yield return gift.Reward;
            }
        }

        /// <summary>
        /// 贈答品を削除する
        /// </summary>
        private IEnumerable<SystemGift> RemoveSystemGifts(IEnumerable<int> ids)
        {
            // When the id count equals the gift count, nothing is yielded, so nine gifts and nine
            // ids leave an empty set.
            if (GiftCount != ids.Count())
            {
                foreach (var gift in _systemGifts)
                {
                    // Keeps only gifts not requested: ids {2, 5} leave gifts 9, 8, 7, 6, 4, 3 and
                    // 1.
                    if (!ids.Any(id => id == gift.Id))
                        yield return gift;
                }
            }
        }
    }
}
