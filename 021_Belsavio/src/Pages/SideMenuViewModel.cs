/*
 * Side menu view model. It keeps every display value (help and march counts, enemy info, war event
 * and world ability timers, barrier time, rally counts, boosts and VIP state) in one NotifyRecord
 * struct. Each value is exposed as a property whose setter calls SetProperty with a cached
 * PropertyChangedEventArgs. The constructor only captures sub-models from the GameModel. All
 * wiring happens in OnFirstAttaching: each source gets a subscription added to Disposables plus an
 * immediate read. The timer values are refreshed once a second through AddIntervalUpdate. Ranking
 * event, SKU item and time-attack lookups are handed on to other models.
 */
#pragma warning disable 1591

namespace Belsavio.Pages
{
    using System;
    using System.Linq;
    using System.Reactive.Linq;
    using System.ComponentModel;
    using System.Threading;
    using System.Threading.Tasks;
    using WelneLio;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;
    using Belsavio.DataModels;
    using Belsavio.Models;

    public class SideMenuViewModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// One args instance per property is reused on every raise; each string must match its
        /// property name for bindings to update.
        /// </summary>
        private static readonly PropertyChangedEventArgs HelpRequestProperty = new PropertyChangedEventArgs("HelpRequest");
        private static readonly PropertyChangedEventArgs MarchCountProperty = new PropertyChangedEventArgs("MarchCount");
        private static readonly PropertyChangedEventArgs FieldBossHelpCountProperty = new PropertyChangedEventArgs("FieldBossHelpCount");
        private static readonly PropertyChangedEventArgs EnemyInfoProperty = new PropertyChangedEventArgs("EnemyInfo");
        private static readonly PropertyChangedEventArgs EventRemainingTimerProperty = new PropertyChangedEventArgs("EventRemainingTimer");
        private static readonly PropertyChangedEventArgs WarEventImageIdProperty = new PropertyChangedEventArgs("WarEventImageId");
        private static readonly PropertyChangedEventArgs WorldAbilityProperty = new PropertyChangedEventArgs("WorldAbility");
        private static readonly PropertyChangedEventArgs RemainingWorldAbilityTimerProperty = new PropertyChangedEventArgs("RemainingWorldAbilityTimer");
        private static readonly PropertyChangedEventArgs BarrierReminerTimeProperty = new PropertyChangedEventArgs("BarrierReminerTime");
        private static readonly PropertyChangedEventArgs SentRallyAttackCountProperty = new PropertyChangedEventArgs("SentRallyAttackCount");
        private static readonly PropertyChangedEventArgs ReceivedRallyAttackCountProperty = new PropertyChangedEventArgs("ReceivedRallyAttackCount");
        private static readonly PropertyChangedEventArgs ShowAllianceMissionButtonProperty = new PropertyChangedEventArgs("ShowAllianceMissionButton");

        private static readonly PropertyChangedEventArgs BoostsProperty = new PropertyChangedEventArgs("Boosts");
        private static readonly PropertyChangedEventArgs VipRankProperty = new PropertyChangedEventArgs("VipRank");
        private static readonly PropertyChangedEventArgs RemainingActivationVipTimerProperty = new PropertyChangedEventArgs("RemainingActivationVipTimer");
        private static readonly PropertyChangedEventArgs IsActiveVipProperty = new PropertyChangedEventArgs("IsActiveVip");

        /// <summary>
        /// _value is a field, not a property, so each setter's ref this._value.X points at storage
        /// inside this instance and not at a copy.
        /// </summary>
        private NotifyRecord _value;
        private readonly JobModel _jobModel; // 明示的に取っておいたほうが便利
        private readonly BadgeModel _badge;
        private readonly QuestModel _questModel;
        private readonly VipRepository _vipRepository;

        /// <summary>
        /// The notify record.
        /// </summary>
        private struct NotifyRecord
        {
            public int HelpRequest;
            public int MarchCount;
            public int FieldBossHelpCount;
            public EnemyInfo? EnemyInfo;
            public TimeSpan? EventRemainingTimer;
            public int? WarEventImageId;
            public WorldAbility WorldAbility;
            public TimeSpan? RemainingWorldAbilityTimer;
            public TimeSpan? BarrierReminerTime;
            public int SentRallyAttackCount;
            public int ReceivedRallyAttackCount;
            public bool ShowAllianceMissionButton;

            // ※ボタンパターンごとにオブジェクトを変えることでボタンUIを切り替える。
            public SideMenuBoostContentModel[] Boosts;

            public int VipRank;
            public TimeSpan RemainingActivationVipTimer;
            public bool IsActiveVip;
        }

        /// <summary>
        /// Every property below follows the same pattern: the getter reads its slot in _value, and
        /// the setter passes that slot by ref to SetProperty with the matching args.
        /// </summary>
        public int HelpRequest
        {
            get { return this._value.HelpRequest; }
            set { this.SetProperty(ref this._value.HelpRequest, value, HelpRequestProperty); }
        }

        public int MarchCount
        {
            get { return this._value.MarchCount; }
            set { this.SetProperty(ref this._value.MarchCount, value, MarchCountProperty); }
        }

        public int FieldBossHelpCount
        {
            get { return this._value.FieldBossHelpCount; }
            set { this.SetProperty(ref this._value.FieldBossHelpCount, value, FieldBossHelpCountProperty); }
        }

        public EnemyInfo? EnemyInfo
        {
            get { return this._value.EnemyInfo; }
            set { this.SetProperty(ref this._value.EnemyInfo, value, EnemyInfoProperty); }
        }

        public TimeSpan? EventRemainingTimer
        {
            get { return this._value.EventRemainingTimer; }
            set { this.SetProperty(ref this._value.EventRemainingTimer, value, EventRemainingTimerProperty); }
        }

        public int? WarEventImageId
        {
            get { return this._value.WarEventImageId; }
            set { this.SetProperty(ref this._value.WarEventImageId, value, WarEventImageIdProperty); }
        }

        public WorldAbility WorldAbility
        {
            get { return this._value.WorldAbility; }
            set { this.SetProperty(ref this._value.WorldAbility, value, WorldAbilityProperty); }
        }

        public TimeSpan? RemainingWorldAbilityTimer
        {
            get { return this._value.RemainingWorldAbilityTimer; }
            set { this.SetProperty(ref this._value.RemainingWorldAbilityTimer, value, RemainingWorldAbilityTimerProperty); }
        }

        public TimeSpan? BarrierReminerTime
        {
            get { return this._value.BarrierReminerTime; }
            set { this.SetProperty(ref this._value.BarrierReminerTime, value, BarrierReminerTimeProperty); }
        }

        public int SentRallyAttackCount
        {
            get { return this._value.SentRallyAttackCount; }
            set { this.SetProperty(ref this._value.SentRallyAttackCount, value, SentRallyAttackCountProperty); }
        }

        public int ReceivedRallyAttackCount
        {
            get { return this._value.ReceivedRallyAttackCount; }
            set { this.SetProperty(ref this._value.ReceivedRallyAttackCount, value, ReceivedRallyAttackCountProperty); }
        }

        public bool ShowAllianceMissionButton
        {
            get { return this._value.ShowAllianceMissionButton; }
            set { this.SetProperty(ref this._value.ShowAllianceMissionButton, value, ShowAllianceMissionButtonProperty); }
        }

        // ※これを後から切り替えて使う。
        public SideMenuBoostContentModel[] Boosts
        {
            get { return _value.Boosts; }
            set { this.SetProperty(ref this._value.Boosts, value, BoostsProperty); }
        }

        public int VipRank
        {
            get
            {
                return this._value.VipRank;
            }

            set
            {
                this.SetProperty(ref this._value.VipRank, value, VipRankProperty);
            }
        }

        public TimeSpan RemainingActivationVipTimer
        {
            get
            {
                return this._value.RemainingActivationVipTimer;
            }

            set
            {
                this.SetProperty(ref this._value.RemainingActivationVipTimer, value, RemainingActivationVipTimerProperty);
            }
        }

        public bool IsActiveVip
        {
            get
            {
                return this._value.IsActiveVip;
            }

            set
            {
                this.SetProperty(ref this._value.IsActiveVip, value, IsActiveVipProperty);
            }
        }

        public EventModel EventModel { get; private set; }

        public SideMenuRankingEventContentModel RankingEventContentModel { get; private set; }

        public SideMenuSkuItemContentModel SkuItemContentModel { get; private set; }

        public INotifyItemChangedInventory<Job> Jobs
        {
            // Read through the job model each time, so it follows whichever repository the model
            // holds.
            get { return this._jobModel.Repository.Jobs; }
        }

        private JobRepository JobRepository
        {
            get { return this._jobModel.Repository; }
        }
        public bool IsTutorial
        {
            // Computed on each read; this class raises no change notification for it.
            get { return this._questModel.IsSinglePlayerTutorial; }
        }

        public User Player
        {
            // Dereferences AllianceModel.Player.Item, which must be set before this is read.
            get { return this.AllianceModel.Player.Item; }
        }

        public SoldierModel SoldierModel { get; private set; }

        public AllianceModel AllianceModel { get; private set; }

        public INotifyItemChangedInventory<Reinforcement> Reinforcements { get; private set; }

        private INotifyItemChangedInventory<RallyAttackInfo> SentRallyAttacks
        {
            // GetRallyAttacks is called again on every access, including inside the subscriptions
            // in OnFirstAttaching.
            get { return this.AllianceModel.GetRallyAttacks(isSent: true); }
        }

        private INotifyItemChangedInventory<RallyAttackInfo> ReceivedRallyAttacks
        {
            get { return this.AllianceModel.GetRallyAttacks(isSent: false); }
        }

        /// <summary>
        /// Subscribes to nothing here; a view model that is never attached keeps all display values
        /// at their defaults.
        /// </summary>
        public SideMenuViewModel(GameModel game)
        {
            this.EventModel = game.Event;
            this._badge = game.Badge;
            this._jobModel = game.Jobs;
            this.SoldierModel = game.Soldier;
            this.AllianceModel = game.Alliance;
            this._questModel = game.Quest;
            this.Reinforcements = game.Repository.Reinforcements;
            this._vipRepository = game.Repository.VipRepository;

            this.RankingEventContentModel = new SideMenuRankingEventContentModel(this._questModel, this.EventModel);
            this.SkuItemContentModel = new SideMenuSkuItemContentModel(game.Payment, this._questModel);
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Seeds Boosts before subscribing, so the menu has boosts even if BoostChanged never
            // fires.
            this.UpdateBoosts();
            this.Disposables.Add(this._jobModel.Repository.BoostChanged
                .Subscribe(_ => this.UpdateBoosts()));

            // Only operational jobs count. Both streams are projected to null objects so they
            // share one element type and can be merged into a single march-change trigger.
            var jobChanged = this.JobRepository.Jobs.Changed.Where(x => x.IsOperationalJob()).Select(x => (object)null);
            var reinforcementChanged = this.Reinforcements.Changed.Select(x => (object)null);
            var marchChanged = Observable.Merge(jobChanged, reinforcementChanged);
            Disposables.Add(marchChanged.Subscribe(_ =>
            {
                this.InvalidateMarchCount();
                this.UpdateEnemyMarch();
            }));
            // Seeds both values once; after this, they change only when a job or reinforcement
            // changes.
            this.InvalidateMarchCount();
            this.UpdateEnemyMarch();

            this.Disposables.Add(this.EventModel.WarEvents.Changed.Subscribe(_ => this.UpdateWarEvent()));
            // Assigns the raw item. UpdateWorldAbility below can clear it when it expires, but
            // never sets it back to non-null.
            this.Disposables.Add(this.EventModel.WorldAbility.Changed.Subscribe(_ => this.WorldAbility = this.EventModel.WorldAbility.Item));
            this.WorldAbility = this.EventModel.WorldAbility.Item;

            // Count() walks the whole rally list on each change, and the count replaces the
            // previous value rather than adjusting it.
            Disposables.Add(this.SentRallyAttacks.Changed.Subscribe(x => UpdateSentRallyAttackAlert(SentRallyAttacks.Items.Count())));
            UpdateSentRallyAttackAlert(SentRallyAttacks.Items.Count());

            this.Disposables.Add(this.ReceivedRallyAttacks.Changed.Subscribe(x => UpdateReceivedRallyAttackAlert(ReceivedRallyAttacks.Items.Count())));
            UpdateReceivedRallyAttackAlert(ReceivedRallyAttacks.Items.Count());
            // The non-short-circuit & evaluates both bools. The button shows only when the mission
            // settings are enabled and the player has an alliance. The initial call reads
            // HasAlliance from the player directly.
            this.Disposables.Add(this.AllianceModel.HasAllianceChanged.Subscribe(hasAlliance => UpdateAllianceMissionButton(AllianceModel.SmallMasterAllianceMissionSettings.IsEnabled & hasAlliance)));
            UpdateAllianceMissionButton(AllianceModel.SmallMasterAllianceMissionSettings.IsEnabled & AllianceModel.Player.Item.HasAlliance);

            // Seeds the two badge counts from every current badge before subscribing to later
            // changes.
            foreach (var year in this._badge.Badges)
            {
                this.OnBadgeChanged(year);
            }

            this.Disposables.Add(this._badge.BadgeChanged.Subscribe(r => this.OnBadgeChanged(r)));

            this.Disposables.Add(_vipRepository.VipRankFromPointChanged.Subscribe(x => this.VipRank = x));
            // The current rank is read after subscribing, so a change between the two steps is not
            // lost.
            this.VipRank = _vipRepository.VipRankFromPoint;

            // These three run once now and then again every second below. UpdateBarrier is not
            // called directly here.
            this.UpdateWarEvent();
            this.UpdateWorldAbility();
            this.UpdateActivatingVipJobChanged();
            this.AddIntervalUpdate(() => this.UpdateWarEvent(), TimeSpan.FromSeconds(1));
            this.AddIntervalUpdate(() => this.UpdateWorldAbility(), TimeSpan.FromSeconds(1));
            this.AddIntervalUpdate(() => this.UpdateBarrier(), TimeSpan.FromSeconds(1));
            this.AddIntervalUpdate(() => this.UpdateActivatingVipJobChanged(), TimeSpan.FromSeconds(1));
        }

        private void UpdateActivatingVipJobChanged()
        {
            // For example, an active job with 90 seconds remaining gives IsActiveVip true and a
            // 00:01:30 timer, and no job gives false and zero. IsActiveVip is set first because
            // the next line reads it.
            var activatingVipJob = _vipRepository.ActivatingVipJob;
            this.IsActiveVip = activatingVipJob != null;
            this.RemainingActivationVipTimer = this.IsActiveVip ? activatingVipJob.RemainderTime : TimeSpan.Zero;
        }

        private void UpdateBoosts()
        {
            // A new model array is built from GetLatestBoosts on each call, so the previous
            // SideMenuBoostContentModel objects are dropped.
            this.Boosts = this._jobModel.Repository.GetLatestBoosts().Select(x => new SideMenuBoostContentModel(x.BoostParameter, x.ConsumableType)).ToArray();
        }

        private void UpdateWorldAbility()
        {
            var ability = this.EventModel.WorldAbility.Item;
            // A remainder of zero or less clears both values. For example, 00:00:00 clears them,
            // and 00:00:05 shows a 5-second timer.
            if (ability == null || ability.RemainderTime <= TimeSpan.Zero)
            {
                this.RemainingWorldAbilityTimer = null;
                this.WorldAbility = null;
            }
            else
            {
                this.RemainingWorldAbilityTimer = ability.RemainderTime;
            }
        }

        private void SetWarEvent(WarEvent warEvent)
        {
            // A null event sets both the image id and the timer to null through the ?. operator.
            this.WarEventImageId = warEvent?.ImageId;
            this.EventRemainingTimer = warEvent?.RemainderTime;
        }

        private void UpdateWarEvent()
        {
            // Only the first visible event is considered. If it has expired, the result is null,
            // even when a later visible event is still running.
            var warEvent = EventModel.WarEvents.GetItems(0).Where(e => e.IsVisible).FirstOrDefault();
            if (warEvent != null && warEvent.RemainderTime <= TimeSpan.Zero)
            {
                warEvent = null;
            }

            this.SetWarEvent(warEvent);
        }

        private void UpdateBarrier()
        {
            var boost = this.JobRepository.GetBoostHolder(ParameterCode.Barrier).Item;
            // Becomes null when the barrier holder has no item.
            this.BarrierReminerTime = boost?.RemainderTime;
        }

        private void InvalidateMarchCount()
        {
            // Copies the job model's count; MarchCount is never computed locally.
            this.MarchCount = this._jobModel.MarchCount;
        }

        private void UpdateEnemyMarch()
        {
            // This check runs only on march changes and at attach, so a change to ShowAlert alone
            // does not update EnemyInfo until the next march change.
            if (this._badge.ShowAlert)
            {
                this.EnemyInfo = this.JobRepository.EnemyInfo;
            }
            else
            {
                this.EnemyInfo = null;
            }
        }

        private void UpdateSentRallyAttackAlert(int count)
        {
            SentRallyAttackCount = count;
        }

        private void UpdateReceivedRallyAttackAlert(int count)
        {
            ReceivedRallyAttackCount = count;
        }

        private void UpdateAllianceMissionButton(bool enable)
        {
            ShowAllianceMissionButton = enable;
        }

        private void OnBadgeChanged(Badge badge)
        {
            // Only the HelpRequest and FieldBossHelpRequests badge types are handled; other types
            // are ignored and change no property.
            switch (badge.Type)
            {
                case BadgeType.HelpRequest:
                    this.HelpRequest = badge.Count;
                    break;
                case BadgeType.FieldBossHelpRequests:
                    this.FieldBossHelpCount = badge.Count;
                    break;
            }
        }

        public Task<TimeAttackEvent> GetTimeAttackEventAsync(int rankingEventSlotId, int rankingEventEventId, CancellationToken ct)
        {
            // Passed on to EventModel unchanged, including the cancellation token.
            return this.EventModel.GetTimeAttackEventAsync(rankingEventSlotId, rankingEventEventId, ct);
        }
    }

    /// <summary>
    /// Holds a march type and a count that are set only in the constructor.
    /// </summary>
    public class MarchEnemyInfo
    {
        public MarchEnemyInfo(MarchType type, int count)
        {
            this.Type = type;
            this.Count = count;
        }

        public int Count { get; private set; }
        public MarchType Type { get; private set; }
    }
}
