/*
 * Bindable state of the main VIP page: the rank derived from the player's VIP points, that rank's
 * bonus rows, whether a timed VIP boost is running and how long it has left, and the count of
 * delivered rank rewards. The constructor only stores the group. All wiring happens in
 * OnFirstAttaching, which first seeds the values from the current points. It then subscribes to
 * point changes, boost activation changes and reward badge changes, and adds a half-second
 * refresh. Every subscription goes into Disposables.
 */
using System;
using System.ComponentModel;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System.Linq;

namespace Belsavio.Pages.Vip
{
    public class VipPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Backing fields for the notifying properties below.
        /// </summary>
        private struct NotifyRecord
        {
            public int VipRank;
            public ILevelParameter VipRankParameter;
            public VipBonusIndexedContentModel[] ActiveBonuses;
            public bool IsAcvie;
            public TimeSpan RemainderActiveTime;
            public int DeliveredRankRewardQuantity;
        }

        private VipPageModel.NotifyRecord _value;

        public VipPageModel(VipGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        public int VipRank
        {
            get { return _value.VipRank; }

            set { SetProperty(ref _value.VipRank, value, VipRankProperty); }
        }

        private static readonly PropertyChangedEventArgs VipRankProperty = new PropertyChangedEventArgs("VipRank");

        public ILevelParameter VipRankParameter
        {
            get { return _value.VipRankParameter; }

            set { SetProperty(ref _value.VipRankParameter, value, VipRankParameterProperty); }
        }

        private static readonly PropertyChangedEventArgs VipRankParameterProperty = new PropertyChangedEventArgs("VipRankParameter");

        public VipBonusIndexedContentModel[] ActiveBonuses
        {
            get { return _value.ActiveBonuses; }

            set { SetProperty(ref _value.ActiveBonuses, value, ActiveBonusesProperty); }
        }

        private static readonly PropertyChangedEventArgs ActiveBonusesProperty = new PropertyChangedEventArgs("ActiveBonuses");

        public bool IsAcvie
        {
            get { return _value.IsAcvie; }

            set { SetProperty(ref _value.IsAcvie, value, IsAcvieProperty); }
        }

        private static readonly PropertyChangedEventArgs IsAcvieProperty = new PropertyChangedEventArgs("IsAcvie");

        public TimeSpan RemainderActiveTime
        {
            get { return _value.RemainderActiveTime; }

            set { SetProperty(ref _value.RemainderActiveTime, value, RemainderActiveTimeProperty); }
        }

        private static readonly PropertyChangedEventArgs RemainderActiveTimeProperty = new PropertyChangedEventArgs("RemainderActiveTime");

        public int DeliveredRankRewardQuantity
        {
            get { return _value.DeliveredRankRewardQuantity; }

            set { SetProperty(ref _value.DeliveredRankRewardQuantity, value, DeliveredRankRewardQuantityProperty); }
        }

        private static readonly PropertyChangedEventArgs DeliveredRankRewardQuantityProperty = new PropertyChangedEventArgs("DeliveredRankRewardQuantity");

        private VipGroupModel GroupModel
        {
            get;
            set;
        }

        public VipRepository Repository
        {
            get { return GroupModel.Repository; }
        }

        /// <summary>
        /// Forwards to the group's observable point item.
        /// </summary>
        INotifyItemChangedItem<long> VipPoint
        {
            get { return GroupModel.VipPoint; }
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Seeding before subscribing fills the properties even if no change ever arrives.
            OnChangedVipPoint(VipPoint.Item);

            Disposables.Add(VipPoint.Changed.Subscribe(x =>
            {
                OnChangedVipPoint(x.Item);
            }));

            // Refreshes the boost state as soon as activation changes, without waiting for the
            // next interval tick.
            Disposables.Add(GroupModel.Repository.HasActivatingVipChanged.Subscribe(_ =>
            {
                Update();
            }));

            // The badge carries the delivered rewards, and only their count is kept.
            Disposables.Add(Repository.DeliveredVipRankRewardBadgeChanged
                .Subscribe(b => DeliveredRankRewardQuantity = b.Count));

            // Runs Update every 0.5 seconds so the remaining-time countdown keeps moving.
            AddIntervalUpdate(Update, TimeSpan.FromSeconds(0.5));
        }

        /// <summary>
        /// Bonus rows are rebuilt only when the rank changes or on the first call, when
        /// ActiveBonuses is still null. For example, if points rise but stay in rank 3, only
        /// VipRank and VipRankParameter are refreshed. If they move from rank 3 to rank 4, the
        /// bonuses are rebuilt and SelectedDetailRank becomes 4.
        /// </summary>
        private void OnChangedVipPoint(long vipPoint)
        {
            var rank = GroupModel.Repository.GetVipRankMasterFromPoint(vipPoint);
            if (this.VipRank != rank.Rank || this.ActiveBonuses == null)
            {
                this.ActiveBonuses = VipBonusIndexedContentModel.GetBonusContents(rank).ToIndexedArray();

                // ダイアログが起動済みならダイアログを閉じずに表示を切り替えるため
                GroupModel.SelectedDetailRank = rank.Rank;
            }
            // VipRank is assigned after the comparison above, so that comparison sees the old
            // rank.
            this.VipRank = rank.Rank;
            this.VipRankParameter = GroupModel.Repository.GetVipRankParameter(null); // ゲーム内での VIP ポイントはポイント制 VIP でのポイントではないためnullを指定
        }

        /// <summary>
        /// A null job means no boost is running.
        /// </summary>
        void Update()
        {
            var boost = GroupModel.Repository.ActivatingVipJob;
            this.IsAcvie = (boost != null);
            // RemainderTime is read only when the job is non-null; otherwise the value is zero.
            this.RemainderActiveTime = (IsAcvie ? boost.RemainderTime : TimeSpan.Zero);
        }
    }
}
