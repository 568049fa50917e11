/*
 * Backs the field boss dialog. The constructor takes a boss detail, preferring the updater's
 * current one, and works out life, help-request eligibility, auto-repeat eligibility and the first
 * attack count. One NotifyRecord struct holds the state of every notifying property. On first
 * attach the model marks itself invalid if the boss is gone; otherwise it fetches summon, combo
 * and time-attack info at most once per ten seconds, follows boss and formation changes, and
 * rebuilds the march button every second. Attack count comes from the additional-attack mode and
 * the hero's energy capacity, and the march button reads it. Marching, help requests and rankings
 * are passed on to the field model.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using GeneratedCommon.Api;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models;
using Belsavio.Pages.March;
using Belsavio.Views.Hero;
using UniRx;
using I2.Loc;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// フィールド ボスダイアログ モデル
    /// </summary>
    [Notify]
    public class FieldBossDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Minimum number of seconds between two additional-info fetches in UpdateAdditionalInfo.
        /// </summary>
        private const int CombpoBonusUpdateIntervalSeconds = 10;

        /// <summary>
        /// Holds the state of every notifying property below, each setter passing a ref to one of
        /// its fields into SetProperty.
        /// </summary>
        private NotifyRecord _value;
        /// <summary>
        /// Supplies the boss detail at construction and on first attach, and the change stream that
        /// OnFirstAttaching subscribes to.
        /// </summary>
        private readonly IFieldBossUpdater _updater;
        /// <summary>
        /// Null until the first fetch starts, then the start time of the latest fetch; it is set
        /// before the request completes, so a failed request still counts toward the interval.
        /// </summary>
        private DateTime? _lastComboBonusUpdateDate;
        /// <summary>
        /// Built on first access to HeroMarchInfoModel and reused afterwards.
        /// </summary>
        private HeroMarchInfoModel _heroMarchInfoModel;

        #region フィールド

        public FieldBossDialogModel(GameModel game, int worldId, bool isWatching, FieldDetailFieldBoss bossDetail, IFieldBossUpdater updater)
        {
            Game = game;
            _updater = updater;
            WorldId = worldId;
            IsWatching = isWatching;
            // BossDetail must be assigned before anything below, because Life, the eligibility
            // checks and SetAdditionalAttackMode all read it; the bossDetail argument is used only
            // when the updater has none.
            BossDetail = updater.BossDetail ?? bossDetail;
            // Life is the boss's current life over its master maximum, e.g. 300 of 1000 gives the
            // fraction 300/1000.
            Life = new Fraction<float>(BossDetail.FieldBoss.Life, BossDetail.FieldBoss.FieldBossMaster.MaxLife);
            BossAttackGain = BossDetail.BossAttackGain;

            // TimeAttackInfo is read only when the boss is a time-attack target, since && stops at
            // the first false operand.
            var isAllianceTimeAttack = BossDetail.IsTimeAttackTarget &&
                BossDetail.TimeAttackInfo.Discriminator == FieldDetailFieldBossTimeAttackInfoType.Alliance;
            // Help can be requested only by a user who is not just watching and belongs to an
            // alliance, and never for an alliance-wide time attack.
            CanHelpRequest = !IsWatching &&
                    Game.Repository.User.Item.Alliance != null &&
                    !isAllianceTimeAttack;

            // A watcher cannot attack, so additional attack is forced off, giving an attack count
            // of 1, and auto repeat is disabled.
            if (IsWatching) {
                RequiredCondition = ScriptLocalization.TermDefinition_FieldBossDialogModel.CannotAttackInThisWorld;
                IsAdditionalAttackEnabled = false;
                // Called directly here because the watching branch skips SetAdditionalAttackMode.
                UpdateAttackCount();
                CanAutoRepeatAttack = false;
            }
            else {
                // Uses the saved client option and also builds the first march button and
                // refreshes the hero march info.
                SetAdditionalAttackMode(Game.Option.IsAdditionalAttackEnabled);
                // Auto repeat on a summoned boss requires that the VIP master sets a rank for it
                // and that the current user is the summoner; SummonerInfo is read only after
                // IsSummoned is true.
                var hasAutoRepeatAttackAbilityForSummonedBoss =
                    Game.Masters.Vip.RequiredRankForAutoRepeatAttackSummonedFieldBoss > 0 &&
                    BossDetail.IsSummoned &&
                    BossDetail.SummonerInfo.Summoner.GetRelationship(game.Repository.User.Item) == UserRelationship.Self;
                var hasAutoRepeatAttackAbilityForUniqueBoss =
                    Game.Masters.Vip.RequiredRankForAutoRepeatAttackUniqueFieldBoss > 0 &&
                    BossDetail.FieldBoss.FieldBossMaster.IsUniqueBoss.HasValue ?
                    BossDetail.FieldBoss.FieldBossMaster.IsUniqueBoss.Value : false;
                CanAutoRepeatAttack = BossDetail != null &&
                    (hasAutoRepeatAttackAbilityForSummonedBoss || hasAutoRepeatAttackAbilityForUniqueBoss);
            }
        }

        /// <summary>
        /// Each property caches its PropertyChangedEventArgs in a static field, so every
        /// notification reuses one instance.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs RequiredConditionProperty = new System.ComponentModel.PropertyChangedEventArgs("RequiredCondition");
        /// <summary>
        /// フィールドボスが攻撃に必要な条件
        /// </summary>
        public string RequiredCondition
        {
            get { return _value.RequiredCondition; }
            set { SetProperty(ref _value.RequiredCondition, value, RequiredConditionProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs LifeProperty = new System.ComponentModel.PropertyChangedEventArgs("Life");
        /// <summary>ボスの体力</summary>
        public Fraction<float> Life
        {
            get { return _value.Life; }
            set { SetProperty(ref _value.Life, value, LifeProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs SummonInfoProperty = new System.ComponentModel.PropertyChangedEventArgs("SummonInfo");
        /// <summary>召喚情報</summary>
        public FieldBossSummonInfo SummonInfo
        {
            get { return _value.SummonInfo; }
            set { SetProperty(ref _value.SummonInfo, value, SummonInfoProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs TimeAttackInfoProperty = new System.ComponentModel.PropertyChangedEventArgs("TimeAttackInfo");
        /// <summary>討伐時間情報</summary>
        public FieldBossTimeAttackInfo TimeAttackInfo
        {
            get { return _value.TimeAttackInfo; }
            set { SetProperty(ref _value.TimeAttackInfo, value, TimeAttackInfoProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs ComboBonusProperty = new System.ComponentModel.PropertyChangedEventArgs("ComboBonus");
        /// <summary>連続討伐ボーナス情報</summary>
        public FieldBossComboBonus ComboBonus
        {
            get { return _value.ComboBonus; }
            set { SetProperty(ref _value.ComboBonus, value, ComboBonusProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs BossDetailProperty = new System.ComponentModel.PropertyChangedEventArgs("BossDetail");
        /// <summary>ボス詳細情報</summary>
        public FieldDetailFieldBoss BossDetail
        {
            get { return _value.BossDetail; }
            set { SetProperty(ref _value.BossDetail, value, BossDetailProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs CanHelpRequestProperty = new System.ComponentModel.PropertyChangedEventArgs("CanHelpRequest");
        /// <summary>救援要請ができる場合true</summary>
        public bool CanHelpRequest
        {
            get { return _value.CanHelpRequest; }
            set { SetProperty(ref _value.CanHelpRequest, value, CanHelpRequestProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs BossAttackGainProperty = new System.ComponentModel.PropertyChangedEventArgs("BossAttackGain");
        /// <summary>ボスを攻撃したときの要請獲得ポイント</summary>
        public int BossAttackGain
        {
            get { return _value.BossAttackGain; }
            set { SetProperty(ref _value.BossAttackGain, value, BossAttackGainProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs IsInvalidProperty = new System.ComponentModel.PropertyChangedEventArgs("IsInvalid");
        /// <summary>ボスを攻撃できないときtrue</summary>
        public bool IsInvalid
        {
            get { return _value.IsInvalid; }
            set { SetProperty(ref _value.IsInvalid, value, IsInvalidProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs IsAdditionalAttackEnabledProperty = new System.ComponentModel.PropertyChangedEventArgs("IsAdditionalAttackEnabled");
        /// <summary>
        /// 追加攻撃を有効化する場合true
        /// </summary>
        public bool IsAdditionalAttackEnabled
        {
            get { return _value.IsAdditionalAttackEnabled; }
            set { SetProperty(ref _value.IsAdditionalAttackEnabled, value, IsAdditionalAttackEnabledProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs AttackCountProperty = new System.ComponentModel.PropertyChangedEventArgs("AttackCount");
        /// <summary>
        /// 攻撃回数
        /// </summary>
        public int AttackCount
        {
            get { return _value.AttackCount; }
            set { SetProperty(ref _value.AttackCount, value, AttackCountProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs IsLimitedAdditionalAttackCountProperty = new System.ComponentModel.PropertyChangedEventArgs("IsLimitedAdditionalAttackCount");
        /// <summary>
        /// 追加攻撃回数制限がエナジーによるものである場合true
        /// </summary>
        public bool IsLimitedAdditionalAttackCount
        {
            get { return _value.IsLimitedAdditionalAttackCount; }
            set { SetProperty(ref _value.IsLimitedAdditionalAttackCount, value, IsLimitedAdditionalAttackCountProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs CanAutoRepeatAttackProperty = new System.ComponentModel.PropertyChangedEventArgs("CanAutoRepeatAttack");
        /// <summary>
        /// 自動連続討伐機能の使用が可能である場合true
        /// </summary>
        public bool CanAutoRepeatAttack
        {
            get { return _value.CanAutoRepeatAttack; }
            set { SetProperty(ref _value.CanAutoRepeatAttack, value, CanAutoRepeatAttackProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs IsAutoRepeatAttackEnabledProperty = new System.ComponentModel.PropertyChangedEventArgs("IsAutoRepeatAttackEnabled");
        /// <summary>
        /// 自動連続討伐を有効化する場合true
        /// </summary>
        public bool IsAutoRepeatAttackEnabled
        {
            get { return _value.IsAutoRepeatAttackEnabled; }
            set { SetProperty(ref _value.IsAutoRepeatAttackEnabled, value, IsAutoRepeatAttackEnabledProperty); }
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs ButtonInfoProperty = new System.ComponentModel.PropertyChangedEventArgs("ButtonInfo");
        /// <summary>
        /// 行軍ボタンに関する情報
        /// </summary>
        public MarchButtonInfo ButtonInfo
        {
            get { return _value.ButtonInfo; }
            set { SetProperty(ref _value.ButtonInfo, value, ButtonInfoProperty); }
        }

        /// <summary>
        /// ゲームモデル
        /// </summary>
        private GameModel Game { get; set; }

        /// <summary>
        /// フィールドモデル
        /// </summary>
        private FieldModel Field { get { return Game.Field; } }

        #endregion

        #region プロパティ

        /// <summary>
        /// ワールドID
        /// </summary>
        public int WorldId { get; private set; }

        /// <summary>
        /// 閲覧のみで攻撃できない場合true
        /// </summary>
        public bool IsWatching { get; private set; }

        /// <summary>
        /// 消費エナジー
        /// </summary>
        public int RequiredEnergy { get { return BossDetail.FieldBoss.ActualRequiredEnergy * AttackCount; } }

        /// <summary>
        /// 行軍できる上限数に達している場合true
        /// </summary>
        public bool IsMarchMax { get { return Field.IsMarchMax; } }

        /// <summary>
        /// 選択中の部隊のID
        /// </summary>
        public int ValiantId { get { return Field.Hero.Item.Id; } }

        /// <summary>
        /// 遠すぎるから行軍できない場合true
        /// </summary>
        public bool IsTooFarToMarch { get { return Field.OperationMaster.IsTooFarToMarch(((FieldDetail)BossDetail).Distance); } }

        /// <summary>
        /// 行軍限界距離
        /// </summary>
        public int MaxMarchDistance { get { return Field.MaxMarchDistance; } }

        /// <summary>
        /// エナジー自動使用が有効である場合true
        /// </summary>
        public bool IsAutoEnergyUse
        {
            // True only when energy items are set to be used automatically; manual use reads as
            // false.
            get { return Game.Option.EnergyAcquisitionItemUseType == EnergyAcquisitionItemUseType.Automatic; }
            set
            {
                // The choice is written to the client options and saved right away, so it lasts
                // beyond this dialog.
                Game.Option.EnergyAcquisitionItemUseType = value ? EnergyAcquisitionItemUseType.Automatic : EnergyAcquisitionItemUseType.Manual;
                Game.Option.SaveClientConfig();
            }
        }

        /// <summary>
        /// バリア状態である場合true
        /// </summary>
        public bool IsBarriered
        {
            get
            {
                // Barrier state comes from the boost holder for the Barrier parameter.
                var barrierBoosts = Game.Jobs.Repository.GetBoostHolder(ParameterCode.Barrier);

                // A barrier counts only while a boost exists and has time left; an expired boost
                // with zero ticks reads as false.
                return barrierBoosts.Item != null && barrierBoosts.Item.RemainderTime.Ticks > 0;
            }
        }

        /// <summary>
        /// サマーラーフィールドボスを自動で攻撃する権利を持たない場合true
        /// </summary>
        public bool LacksVipRankForAutoRepeatAttackSummonedFieldBoss { get { return Game.Field.LacksVipRankForAutoRepeatAttackSummonedFieldBoss; } }

        /// <summary>
        /// サマーラーフィールドボスを自動で攻撃する権利を獲得するのに要求されるVIPランク
        /// </summary>
        public int RequiredRankForAutoRepeatAttackSummonedFieldBoss { get { return Game.Masters.Vip.RequiredRankForAutoRepeatAttackSummonedFieldBoss; } }

        /// <summary>
        /// 固有フィールドボスを自動で攻撃する権利を持たない場合true
        /// </summary>
        public bool LacksVipRankForAutoRepeatAttackUniqueFieldBoss { get { return Game.Field.LacksVipRankForAutoRepeatAttackUniqueFieldBoss; } }

        /// <summary>
        /// 固有フィールドボスを自動で攻撃する権利を獲得するのに要求されるVIPランク
        /// </summary>
        public int RequiredRankForAutoRepeatAttackUniqueFieldBoss { get { return Game.Masters.Vip.RequiredRankForAutoRepeatAttackUniqueFieldBoss; } }

        /// <summary>
        /// ユーザーがVIP状態にある場合true
        /// </summary>
        public bool HasActivatingVip { get { return Game.Repository.VipRepository.HasActivatingVip; } }

        /// <summary>
        /// 行軍で使用する勇士モデル
        /// 
        /// UI切り替え時にリセットしたくなかったためキャッシュ化
        /// </summary>
        public HeroMarchInfoModel HeroMarchInfoModel
        {
            get
            {
                // The energy lambda is evaluated at use, so the hero info always sees the current
                // AttackCount times the per-attack energy, not a snapshot.
                return _heroMarchInfoModel ??
                    (_heroMarchInfoModel = new HeroMarchInfoModel(Field.Hero, Field.UserRepository.User.Item, () => RequiredEnergy));
            }
        }

        /// <summary>
        /// フィールドボスに到着するまでの時間
        /// </summary>
        public TimeSpan? MarchTime
        {
            get
            {
                // Field.Hero.Item is cast directly to ValiantHero, so the selected hero must be of
                // that type.
                var valiant = (ValiantHero)Field.Hero.Item;

                // Null when the user is only watching or the hero is missing; otherwise the field
                // model computes the time to the boss's actual position.
                return IsWatching || valiant.IsMissing ? null : (TimeSpan?)Field.GetHeroRequiredTime(BossDetail.ActualPosition, MarchType.GoFieldBoss);
            }
        }

        /// <summary>
        /// 追加攻撃が可能であるかを判定する
        ///
        /// 追加攻撃回数 = 0であれば可能ではない
        /// </summary>
        private bool HasAdditionalAttackAbility { get { return BossDetail.AdditionalBossAttackCount > 0; } }

        /// <summary>
        /// 攻撃回数を更新する
        /// </summary>
        private void UpdateAttackCount()
        {
            // With additional attack switched off, or a boss that allows no extra attacks, one
            // attack is made and no energy limit applies.
            if (!IsAdditionalAttackEnabled || !HasAdditionalAttackAbility) {
                AttackCount = 1;
                IsLimitedAdditionalAttackCount = false;
                return;
            }

            // 追加攻撃回数
            var energy = Field.Hero.Item.Energy;
            // The boss allows one base attack plus its additional attacks, e.g. 3 additional gives
            // 4.
            var actionAttackCount = 1 + BossDetail.AdditionalBossAttackCount;
            // Integer division gives how many attacks the hero's energy capacity covers, e.g.
            // capacity 250 at 100 per attack gives 2.
            var energyAttackCount = energy.Capacity / BossDetail.FieldBoss.ActualRequiredEnergy;
            // The count is capped by the boss and by energy but is never below 1, e.g. min(4,
            // max(1, 2)) = 2; a capacity of 50 gives 0, raised to 1.
            AttackCount = Math.Min(actionAttackCount, Math.Max(1, energyAttackCount));

            // True when energy capacity, not the boss, set the count, as in the 2-of-4 example.
            IsLimitedAdditionalAttackCount = AttackCount != actionAttackCount;
        }

        /// <summary>
        /// ボスの座標がテレポート領域と交差する場合true
        /// </summary>
        public bool IntersectsTeleportAreas { get { return Field.IntersectsTeleportAreas(BossDetail.ActualPosition); } }

        #endregion

        /// <summary>
        /// Runs once when the model first attaches. Subscriptions are made only if the boss is
        /// still visible.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            // When the updater no longer has the boss, the dialog is put in its vanished state and
            // no subscriptions or interval updates are set up.
            if (_updater.BossDetail == null) {
                // ボスが見えなくなった場合、ダイアログを閉じる
                OnBossChanged(null);
                return;
            }

            // Fetches summon, combo and time-attack info for the boss on opening, subject to the
            // ten-second interval.
            UpdateAdditionalInfo();

            // ボス変更検知
            Disposables.Add(_updater.BossDetailChanged.Subscribe(x => {
                // The button is rebuilt after OnBossChanged, so it sees the new detail or, when
                // the boss vanished, IsInvalid set to true.
                OnBossChanged(x);
                UpdateMarchButton();
            }));
            // 艦隊編成変更検知
            Disposables.Add(((INotifyItemChanged<Belsavio.DataModels.Valiant>)Field.Hero).Changed.Subscribe(_ => UpdateMarchButton()));

            // 行軍ボタン再評価確認
            AddIntervalUpdate(UpdateMarchButton, TimeSpan.FromSeconds(1));
        }

        /// <summary>
        /// Builds ButtonInfo from the current state. It runs every second and on boss and formation
        /// changes, so protection countdown text and energy warnings stay current.
        /// </summary>
        private void UpdateMarchButton()
        {
            // A protected boss shows a countdown or a cannot-attack button. If it is protected but
            // neither summoned nor a time-attack target, ButtonInfo keeps its previous value.
            if (BossDetail.IsProtected)
            {
                if (BossDetail.IsSummoned)
                    ButtonInfo = MarchButtonInfo.CreateProtection(BossDetail.SummonerInfo.RemainderProtectionTime);

                else if (BossDetail.IsTimeAttackTarget)
                {
                    // The relationship between the user and the time attack's target decides
                    // whether the user sees the protection countdown.
                    var relationship = BossDetail.TimeAttackInfo.GetRelationship();
                    switch (relationship)
                    {
                        case UserRelationship.Self: // 自分が対象の時間制討伐
                        case UserRelationship.Allied: // 同盟メンバーが対象の時間制討伐
                            ButtonInfo = MarchButtonInfo.CreateProtection(BossDetail.TimeAttackInfo.RemainderProtectionTime);
                            break;

                        // Time attacks aimed at users who are neither self nor allied get a
                        // disabled cannot-attack button.
                        default: // それ以外の時間制討伐
                            //// 出撃不可（選んだらエラー出る）出撃不可ボタンで対応する。
                            ButtonInfo = MarchButtonInfo.CreateCannotAttack();
                            break;
                    }
                }
            }
            else
            {
                // Availability decides only the energy warning; the button is clickable only when
                // the user is not watching and the boss is not invalid.
                var availability = HeroMarchInfoModel.GetAvailabilityForFieldBossMarch();
                // Lacking either current energy or maximum energy turns on the outline of the
                // energy text, and a watcher never gets this warning.
                var isWarningMaxEnergy = !IsWatching && (availability == ValiantAvailability.LackEnergy || availability == ValiantAvailability.LackMaxEnergy);
                ButtonInfo = MarchButtonInfo.CreateAttackable(AttackCount, RequiredEnergy, !IsWatching && !IsInvalid, isWarningMaxEnergy);
            }
        }

        /// <summary>
        /// Fetches extra info only for bosses where it can matter: help is requestable, the boss is
        /// summoned, or it is a time-attack target.
        /// </summary>
        private void UpdateAdditionalInfo()
        {
            // For example, a fetch started 5 seconds ago is skipped, while one started 11 seconds
            // ago lets a new request go out.
            if (CanHelpRequest || BossDetail.IsSummoned || BossDetail.IsTimeAttackTarget) {
                //// 10秒に1回まで取得する
                if (_lastComboBonusUpdateDate == null ||
                    _lastComboBonusUpdateDate.Value.AddSeconds(CombpoBonusUpdateIntervalSeconds) < DateTime.Now)
                {
                    _lastComboBonusUpdateDate = DateTime.Now;
                    // On success the three results replace SummonInfo, ComboBonus and
                    // TimeAttackInfo, each raising its own change notification.
                    Field.GetFieldBossAdditionalInfoAsync(BossDetail.FieldBoss.Id).OnSuccess(r => {
                        SummonInfo = r.SummonInfo;
                        ComboBonus = r.ComboBonus;
                        TimeAttackInfo = r.TimeAttackInfo;
                    }).Then(x => {
                         // Faults for which IsErrorNone is false are rethrown from the
                         // continuation; the rest are ignored.
                         if (x.IsFaulted && !x.Exception.IsErrorNone()) {
                             throw x.Exception;
                         }
                    }).FireAndForget();
                }
            }
        }

        /// <summary>
        /// Applies a boss update from the updater, where null means the boss can no longer be seen.
        /// </summary>
        private void OnBossChanged(FieldDetailFieldBoss bossDetail)
        {
            // Life is recomputed from the new detail so the health display follows the latest life
            // value.
            if (bossDetail != null) {
                UpdateAdditionalInfo();
                BossDetail = bossDetail;
                Life = new Fraction<float>(BossDetail.FieldBoss.Life, BossDetail.FieldBoss.FieldBossMaster.MaxLife);
            }
            else {
                // ボスが見えなくなった場合
                Life = new Fraction<float>(0, 1);
                // BossDetail keeps its last value so later button and property reads still have a
                // detail, while IsInvalid makes the attack button non-interactable.
                IsInvalid = true;
                RequiredCondition = ScriptLocalization.TermDefinition_FieldBossDialogModel.ThisMonsterHasVanished;
            }
        }

        /// <summary>
        /// 召喚情報ダイアログモデルを作成
        /// </summary>
        /// <returns></returns>
        internal FieldBossSummonerInfoDialogModel CreateFieldBossSummonerInfoDialogModel()
        {
            // Passes the boss's summoner info together with the SummonInfo last fetched by
            // UpdateAdditionalInfo, which stays null until a fetch succeeds.
            return new FieldBossSummonerInfoDialogModel(Game, BossDetail.SummonerInfo, SummonInfo);
        }

        /// <summary>
        /// 時間攻撃情報ダイアログモデルを作成
        /// </summary>
        /// <returns></returns>
        internal FieldBossTimeAttackInfoDialogModel CreateFieldBossTimeAttackInfoDialogModel()
        {
            // Passes the TimeAttackInfo last fetched by UpdateAdditionalInfo, which stays null
            // until a fetch succeeds.
            return new FieldBossTimeAttackInfoDialogModel(Game, BossDetail, TimeAttackInfo);
        }



        /// <summary>
        /// 救援要請する
        /// </summary>
        /// <returns></returns>
        public Task RequestFieldBossHelpAsync()
        {
            // Sends the help request for the current boss through the field model.
            return Field.RequestFieldBossHelpAsync(BossDetail.FieldBoss, string.Empty);
        }

        /// <summary>
        /// フィールドボス行軍
        /// </summary>
        /// <param name="isHideLoading">ローディングを非表示とするか</param>
        /// <returns>行軍が登録された場合に結果が設定されるタスク</returns>
        public Task<JobMarch> MarchFieldBossAsync(bool isHideLoading = false)
        {
            // Marches only the currently selected hero to the boss's actual position, sending the
            // additional-attack flag rather than the computed attack count.
            return Field.MarchFieldBossAsync(new[] { ValiantId }, BossDetail.ActualPosition, IsAdditionalAttackEnabled, isHideLoading);
        }

        public Task<GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsAsync(RankingTarget type)
        {
            // Rankings are looked up by this dialog's world id and the boss's id for the given
            // target type.
            return Game.Field.GetFieldBossAttackRankingsAsync(WorldId, BossDetail.FieldBoss.Id, type);
        }

        /// <summary>
        /// 追加攻撃有効状態を設定する
        /// </summary>
        /// <param name="enabled"></param>
        public void SetAdditionalAttackMode(bool enabled)
        {
            // Order matters: the attack count reads the flag, the button reads the new count and
            // energy, and the hero info's energy lambda reads the new RequiredEnergy.
            IsAdditionalAttackEnabled = enabled;
            UpdateAttackCount();
            UpdateMarchButton();
            HeroMarchInfoModel.Update();
        }

        /// <summary>
        /// 通常討伐ダイアログのタイプを取得
        /// </summary>
        /// <returns></returns>
        public static FieldBossMode GetMode(FieldDetailFieldBoss boss)
        {
            // Checks run in priority order, so a summoned boss is Summon even if awakening or
            // time-attack; a null IsAwakening counts as false.
            if (boss.IsSummoned)
            {
                return FieldBossMode.Summon;
            }
            if (boss.FieldBoss.FieldBossMaster.IsAwakening ?? false)
            {
                return FieldBossMode.Awaken;
            }
            if (boss.IsTimeAttackTarget)
            {
                return FieldBossMode.TimeAttack;
            }
            return FieldBossMode.Normal;
        }

        /// <summary>
        /// Describes the march button: its kind, the small text beside it, the label, whether it
        /// can be pressed, and whether the small text is outlined.
        /// </summary>
        public struct MarchButtonInfo
        {
            public enum MarchButtonType
            {
                /// <summary>
                /// 攻撃可能
                /// </summary>
                Attackable,

                /// <summary>
                /// 保護中の討伐
                /// </summary>
                Protection,

                /// <summary>
                /// 出撃不可
                /// 他人の時間制討伐を選んだ時にエラーが出るので
                /// 他人の時間制討伐で使役獣を使った時と同じような対応とした。
                /// </summary>
                CannotAttack,
            }

            /// <summary>
            /// Which of the three factory methods built this value.
            /// </summary>
            public MarchButtonType Type;
            /// <summary>
            /// Energy cost for an attackable button, remaining protection time for a protected one,
            /// and empty for cannot-attack.
            /// </summary>
            public string AdditionalText;
            public string ButtonText;
            public bool Interactable;
            /// <summary>
            /// Only attackable buttons can set this; it is on when the energy warning applies.
            /// </summary>
            public bool AdditionalTextOutlineEnabled;

            /// <summary>
            /// 攻撃可能
            /// </summary>
            public static MarchButtonInfo CreateAttackable(int attackCount, int energy, bool interactable, bool additionalTextOutlineEnabled)
            {
                // Energy text uses the number format from ToSeparateString; the label inserts the
                // attack count into the localized format.
                var energyText = energy.ToSeparateString();
                var attackButtonText = string.Format(ScriptLocalization.TermDefinition_FieldBossDialog.AddtionalAttackFormat, attackCount);

                return new MarchButtonInfo {
                    Type = MarchButtonType.Attackable,
                    AdditionalText = energyText,
                    ButtonText = attackButtonText, 
                    Interactable = interactable,
                    AdditionalTextOutlineEnabled = additionalTextOutlineEnabled,
                };
            }

            /// <summary>
            /// 保護中の討伐対象
            /// </summary>
            public static MarchButtonInfo CreateProtection(TimeSpan reminderTime)
            {
                // The remaining time appears as the small text, and the label is the localized
                // text shown while the boss cannot yet be attacked.
                var timeText = reminderTime.Format();
                var protectionText = ScriptLocalization.TermDefinition_FieldBossDialog.UntilAttackable;

                return new MarchButtonInfo {
                    Type = MarchButtonType.Protection,
                    AdditionalText = timeText,
                    ButtonText = protectionText,
                    Interactable = false,
                    AdditionalTextOutlineEnabled = false,
                };
            }

            /// <summary>
            /// 出撃不可
            /// </summary>
            public static MarchButtonInfo CreateCannotAttack()
            {
                // A disabled button with no small text and the localized cannot-attack label.
                var cannotAttackText = ScriptLocalization.TermDefinition_FieldBossDialog.CantAttack;

                return new MarchButtonInfo {
                    Type = MarchButtonType.CannotAttack,
                    AdditionalText = string.Empty,
                    ButtonText = cannotAttackText,
                    Interactable = false,
                    AdditionalTextOutlineEnabled = false,
                };
            }
        }

        /// <summary>
        /// 討伐ダイアログのモード
        /// </summary>
        public enum FieldBossMode
        {
            /// <summary>
            /// Mode values returned by GetMode.
            /// </summary>
            Normal,
            Awaken,
            Summon,
            TimeAttack,
        }

        /// <summary>
        /// Backing storage for every notifying property. Because it is a struct stored in a field,
        /// passing a ref to one of its fields changes the model's own copy.
        /// </summary>
        private struct NotifyRecord
        {
            public string RequiredCondition;
            public Fraction<float> Life;
            public FieldBossSummonInfo SummonInfo;
            public FieldBossTimeAttackInfo TimeAttackInfo;
            public FieldBossComboBonus ComboBonus;
            public FieldDetailFieldBoss BossDetail;
            public bool CanHelpRequest;
            public int BossAttackGain;
            public bool IsInvalid;
            public bool IsAdditionalAttackEnabled;
            public int AttackCount;
            public bool IsLimitedAdditionalAttackCount;
            public bool CanAutoRepeatAttack;
            public bool IsAutoRepeatAttackEnabled;
            public MarchButtonInfo ButtonInfo;
        }

        /// <summary>
        /// The confirmation that starts the auto-repeat attack: yes starts it, cancel does not.
        /// </summary>
        public FieldBossAutoRepeatAttackConfirmDialogModel GenerateFieldBossAutoRepeatAttackConfirmDialogModel(System.Threading.CancellationToken ct)
        {
            // Message and button labels come from localization, and the cancel label is listed
            // first; the token parameter is not passed to the dialog model.
            return new FieldBossAutoRepeatAttackConfirmDialogModel(
                ScriptLocalization.TermDefinition_FieldBossDialog.ConfirmStartAutoRepeatAttackDescription,
                new[] { ScriptLocalization.TermDefinition.Cancel, ScriptLocalization.TermDefinition_FieldBossDialog.RepeatAttackFieldBoss });
        }

        /// <summary>
        /// The field boss menu (attack settings) dialog's model of a boss.
        /// </summary>
        public Func<FieldBoss, FieldBossMenuDialogModel> FieldBossMenuDialog => boss => new FieldBossMenuDialogModel(Game.Option, boss, Field);
    }

    /// <summary>
    /// What the field boss dialog returns: a result kind and, for a march, the job that was
    /// registered.
    /// </summary>
    public struct FieldBossDialogResult
    {
        /// <summary>
        /// Chaining to this() zero-initializes the struct so the auto-property setters may be used
        /// inside the constructor.
        /// </summary>
        public FieldBossDialogResult(FieldBossDialogResultType type, JobMarch job)
            : this()
        {
            Type = type;
            Job = job;
        }

        /// <summary>
        /// 何もしない設定
        /// </summary>
        public static FieldBossDialogResult Cancel = new FieldBossDialogResult(FieldBossDialogResultType.Cancel, null);

        /// <summary>
        /// 無効になった設定
        /// </summary>
        public static FieldBossDialogResult Invalid = new FieldBossDialogResult(FieldBossDialogResultType.Invalid, null);

        /// <summary>
        /// フィールドボス出撃
        /// </summary>
        public static FieldBossDialogResult MarchFieldBoss(JobMarch job)
        {
            // The only factory that carries a job; Cancel and Invalid carry null.
            return new FieldBossDialogResult(FieldBossDialogResultType.MarchFieldBoss, job);
        }

        /// <summary>
        /// 結果の種類
        /// </summary>
        public FieldBossDialogResultType Type { get; private set; }

        /// <summary>
        /// 出撃情報
        /// </summary>
        public JobMarch Job { get; private set; }
    }
}
