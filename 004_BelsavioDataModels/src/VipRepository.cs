/*
 * Derives VIP state from the parent sync repository: whether a VIP activation job is running, the
 * rank computed from VIP points, and the consumables the current rank grants minus what has been
 * used. Each observable property starts with the current value, then re-evaluates on changes to
 * the job list, VIP points or badges. Apart from the parent reference nothing is stored, so every
 * property reads the parent again.
 */
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Linq;

namespace Belsavio.DataModels
{
    public partial class VipRepository
    {
        private readonly SyncRepository _parent;

        INotifyItemChangedInventory<Consumable> UsedVipConsumables { get { return _parent.UsedVipConsumables; } }

        public IEnumerable<VipRankMaster> VipRankMasters { get { return _parent.Masters.VipRanks; } }

        public bool HasActivatingVip { get { return ActivatingVipJob != null; } }

        public IObservable<bool> HasActivatingVipChanged
        {
            get
            {
                // A new observable is built on every read. The first value is taken when the
                // property is read, not when it is subscribed, and DistinctUntilChanged drops
                // repeated values.
                return Observable.Concat(
                    Observable.Return(HasActivatingVip),
                    _parent.Jobs.Changed.Select(_ => HasActivatingVip)
                ).DistinctUntilChanged();
            }
        }

        public JobBoost ActivatingVipJob
        {
            get
            {
                // A VIP counts as active when any boost job carries the ActivateVip parameter
                // code; the first such job is returned.
                return _parent.Jobs.Items.OfType<JobBoost>().FirstOrDefault(x => x.Code.ParameterCode == ParameterCode.ActivateVip);
            }
        }

        /// <summary>
        /// Null while no VIP is active, even though a rank can still be computed from points.
        /// </summary>
        public int? VipRank { get { return HasActivatingVip ? (int?)VipRankFromPoint : null; } }

        public int VipRankFromPoint { get { return CurrentVipRankMaster.Rank; } }

        public VipRankMaster CurrentVipRankMaster { get { return GetVipRankMasterFromPoint(_parent.VipPoint.Item); } }

        public IObservable<int> VipRankFromPointChanged
        {
            get
            {
                return Observable.Concat(
                    Observable.Return(VipRankFromPoint),
                    _parent.VipPoint.Changed.Select(_ => VipRankFromPoint)
                ).DistinctUntilChanged();
            }
        }

        internal VipRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        public VipRankMaster GetVipRankMasterFromRank(int rank)
        {
            return _parent.Masters.GetVipRank(rank);
        }

        public VipRankMaster GetVipRankMasterFromPoint(long vipPoint)
        {
            return _parent.Masters.GetVipRankMasterFromPoint(vipPoint);
        }

        public ILevelParameter GetVipRankParameter(long? vipPoint = null)
        {
            // Defaults to the VIP point from parent.Current, whereas CurrentVipRankMaster reads
            // parent.VipPoint.
            return new VipRankParameter(_parent.Masters, vipPoint ?? _parent.Current.VipPoint.Item);
        }

        public IObservable<Badge> DeliveredVipRankRewardBadgeChanged
        {
            get
            {
                const int ItemId = 14;
                // Starts with the stored badge for ItemId, or a new VipRankReward badge built with
                // 0 if none exists, then passes on every VipRankReward badge change; repeated
                // values are not filtered here.
                var init = Observable.Return(_parent.Badges.GetItem(ItemId) ?? new Badge(BadgeType.VipRankReward, 0));
                var changed = _parent.Badges.ItemChanged().Where(x => x.Type == BadgeType.VipRankReward);
                return init.Concat(changed);
            }
        }

        public IEnumerable<Consumable> GetVipConsumables()
        {
            var vipRankMaster = this.CurrentVipRankMaster;

            if (vipRankMaster.Consumables == null)
                return Enumerable.Empty<Consumable>();

            // Each granted consumable becomes one entry holding its remaining quantity, sorted by
            // master id through ItemSortHelper.AscendingOrder.
            var result = vipRankMaster.Consumables.Select(CreateVipConsumable).ToArray();

            Array.Sort(result, (x, y) =>
            {
                return ItemSortHelper.AscendingOrder(x.MasterId, y.MasterId);

            });
            return result;
        }

        private Consumable CreateVipConsumable(int masterId, long maxQuantity)
        {
            var usedConsumable = UsedVipConsumables.GetItem(masterId);
            // Remaining quantity is the rank's grant minus the used quantity, so a grant of 5 with
            // 2 used gives 3. A consumable that was never used starts at the full grant.
            var result = usedConsumable != null ? usedConsumable.Create(maxQuantity - usedConsumable.Quantity) : new Consumable(masterId, maxQuantity);
            result.SetRepository(_parent.Masters);
            return result;
        }

        public Consumable GetVipConsumable(int masterId)
        {
            var vipRankMaster = this.CurrentVipRankMaster;

            if (vipRankMaster.Consumables == null)
                return null;

            var rewardPlanConsumable = vipRankMaster.Consumables.FirstOrDefault(x => x.MasterId == masterId);

            // A master id the rank does not grant gets a maximum of 0, so the result is 0 minus
            // any used quantity, or 0 when none was used.
            return CreateVipConsumable(masterId, rewardPlanConsumable?.Quantity ?? 0);
        }

        private Consumable CreateVipConsumable(RewardPlanConsumable x)
        {
            return CreateVipConsumable(x.MasterId, x.Quantity);
        }
    }
}
