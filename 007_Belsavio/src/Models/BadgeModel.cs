/*
 * Exposes badge counts and change notifications from the parent repository's badges, together with
 * watchtower and treasure-box flags. GetBadgesCount sums the Count of every badge whose type is
 * among those passed. IsSystemGiftCountChanged compares the current SystemGift total with a cached
 * total: OnLoggedIn resets the cache to zero, and UpdateSystemGiftCountCache stores the current
 * total. BadgeChanged merges updated badges with removed ones, and reports a removal as a
 * zero-count badge of the same type. HasTreasureBoxChanged gives each subscriber the current
 * treasure-box state first, then a new value on every treasure-box change.
 */
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace Belsavio.Models
{
    /// <summary>
    /// バッジモデル
    /// </summary>
    public class BadgeModel : ChildModelBase
    {
        /// <summary>
        /// バッジのコレクション。
        /// </summary>
        public IEnumerable<Badge> Badges => Parent.Repository.Badges.Items;

        /// <summary>
        /// 前回キャッシュしたシステムギフトのバッジ数
        /// </summary>
        int _systemGiftCountCache = 0;

        /// <summary>
        /// バッジの数を取得する。
        /// </summary>
        public int GetBadgesCount(params BadgeType[] types)
        {
            // With no types passed, no badge matches and the result is 0. For example, two
            // SystemGift badges with counts 2 and 3 give 5.
            return Badges
                .Where(x => types.Any(type => type == x.Type))
                .Select(x => x.Count)
                .Sum();
        }

        /// <summary>
        /// バッジが変更されたら通知する。
        /// </summary>
        public IObservable<Badge> BadgeChanged
        {
            get
            {
                // A removal is turned into a new Badge with count 0, so subscribers handle it like
                // an update that clears the badge.
                return Parent.Repository.Badges.ItemUpdated()
                    .Merge(
                        Parent.Repository.Badges.ItemRemoved()
                                .Select(x => new Badge(x.Type, 0))
                    );
            }
        }

        /// <summary>
        /// 見張り台のアビリティで依頼所が開放されているかどうか
        /// </summary>
        public bool ShowAlert => Parent.Repository.CityAbility.WatchtowerAbility.HasFlag(WatchtowerAbility.ShowAlert);


        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            // The cache resets on every login. Any SystemGift badge then counts as a change until
            // UpdateSystemGiftCountCache runs.
            _systemGiftCountCache = 0;
        }

        /// <summary>
        /// システムギフトのバッジ数が前回の表示時間から増えているかどうか
        /// </summary>
        public bool IsSystemGiftCountChanged => GetBadgesCount(BadgeType.SystemGift) > _systemGiftCountCache;
        /// <summary>
        /// 宝箱ボタンにバッジを付けるか判定
        /// </summary>
        bool HasTreasureBox => Parent.Repository.TreasureBoxes.Items.Where(x => x.Quantity > 0).Any();

        /// <summary>
        /// The initial OnNext makes a late subscriber see the state at once. Disposing the returned
        /// subscription ends the inner Changed subscription.
        /// </summary>
        public IObservable<bool> HasTreasureBoxChanged => Observable.Create<bool>(e =>
        {
            e.OnNext(HasTreasureBox);
            return Parent.Repository.TreasureBoxes.Changed
                .Select(x => HasTreasureBox)
                .Subscribe(hasTreasureBox => e.OnNext(hasTreasureBox));
        });
        /// <summary>
        /// キャッシュを更新する
        /// </summary>
        public void UpdateSystemGiftCountCache()
        {
            // After this call, IsSystemGiftCountChanged stays false until the SystemGift total
            // rises above the stored value.
            _systemGiftCountCache = GetBadgesCount(BadgeType.SystemGift);
        }
    }
}
