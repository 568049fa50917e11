/*
 * Reads and derives job-related state from a parent SyncRepository: job views filtered by type and
 * relationship, enemy-attack info, boosts, and the rules and coin price for shortening a job. Most
 * properties read through _parent at call time. The enemy-info stream, the post-war holder and the
 * capturing-job stream are built once, on first access, and then cached in fields. The shortening
 * price first takes off the city's instant-completion time for eligible job types. It then orders
 * the purchasable shortening consumables by coin per second and recursively lists every candidate
 * purchase mix, keeping the cheapest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using GeneratedCommon;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class JobRepository
    {
        //--------------------------------------------------
        // フィールド
        //--------------------------------------------------

        readonly SyncRepository _parent;

        /// <summary>
        /// Cached merged stream built on the first EnemyInfoChanged access, so every later caller
        /// gets the same observable.
        /// </summary>
        IObservable<EnemyInfo> _enemyInfoChanged;

        /// <summary>
        /// 戦後ジョブ保持
        /// </summary>
        InventoryItemHolder<JobPostwar> _postWarHolder;

        /// <summary>
        /// Cached by HasCapturingJobChanged on first access.
        /// </summary>
        IObservable<bool> _hasCapturingJobChanged;

        /// <summary>
        /// 敵襲連絡の強制通知
        /// </summary>
        Subject<EnemyInfo> _enemyInfoForceChanged = new Subject<EnemyInfo>();

        /// <summary>
        /// ジョブ短縮アイテム利用残り秒数上限
        /// </summary>
        const int ShorteningLimitSeconds = 3;

        //--------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal JobRepository(SyncRepository parent) { _parent = parent; }

        //--------------------------------------------------
        // プロパティ
        //--------------------------------------------------

        /// <summary>
        /// ジョブ
        /// </summary>
        public INotifyItemChangedInventory<Job> Jobs
        {
            get { return _parent.Jobs; }
        }

        /// <summary>
        /// 出征兵士
        /// </summary>
        public OffenseSoldierRepository OffenseSoldiers
        {
            get { return _parent.OffenseSoldierRepository; }
        }

        /// <summary>
        /// 建物
        /// </summary>
        public BuildingRepository Buildings
        {
            get { return _parent.BuildingRepository; }
        }

        /// <summary>
        /// 装備
        /// </summary>
        public EquipmentRepository Equipments
        {
            get { return _parent.EquipmentRepository; }
        }

        /// <summary>
        /// 基地の能力
        /// </summary>
        CityAbility CityAbility
        {
            get { return _parent.CityAbility; }
        }

        /// <summary>
        /// ろくでもないものですが標準時を返します
        /// </summary>
        public SyncTime Time
        {
            get { return _parent.Time; }
        }

        /// <summary>
        /// プレイヤーの作戦行動中のジョブまたは派遣中の援軍があるか
        /// </summary>
        public bool HasPlayersOperation
        {
            // True if any job implementing IOperationalJob belongs to the current user, or if any
            // reinforcement has the Sent discriminator.
            get { return Jobs.Items.Any(x => x is IOperationalJob && x.Relationship == UserRelationship.Self)
                    || _parent.Reinforcements.Items.Any(x => x.Discriminator == ReinforcementType.Sent); }
        }

        /// <summary>
        /// 侵攻中ジョブ
        /// </summary>
        public IEnumerable<JobMarch> EnemyJobs
        {
            get
            {
                // ToArray takes a snapshot of the other players' marches at access time, so each
                // access builds a new array.
                return Jobs.Items.OfType<JobMarch>().Where(x => x.Relationship == UserRelationship.Other).ToArray();
            }
        }

        /// <summary>
        /// 侵攻中ジョブ
        /// </summary>
        public bool HasEnemyJob
        {
            get { return EnemyJobs.Any(); }
        }

        /// <summary>
        /// 自分の拠点に突撃しに来る集結ジョブ
        /// </summary>
        INotifyItemChangedInventory<RallyAttackInfo> GetEnemyRallyAttacks()
        {
            // Keeps only rally attacks whose destination user id matches the current user's id.
            return _parent.GetRallyAttacks(false)
                .Where(x => x.Destination.User.Id == _parent.User.Item.Id);
        }

        /// <summary>
        /// 敵襲連絡
        /// </summary>
        public EnemyInfo EnemyInfo
        {
            get
            {
                // Builds a new EnemyInfo on each access from the enemy marches, the number of
                // rally attacks aimed at this user and the watchtower flag, so callers get a
                // snapshot rather than a live object.
                return new EnemyInfo(EnemyJobs, GetEnemyRallyAttacks().Items.Count(), CityAbility.HasWatchtowerAbility);
            }
        }

        /// <summary>
        /// 敵襲連絡
        /// </summary>
        public IObservable<EnemyInfo> EnemyInfoChanged
        {
            get
            {
                // Merges user changes, changes to other players' marches and enemy rally changes,
                // each recomputed into a fresh EnemyInfo. It also merges values pushed by
                // UpdateEnemyInfo, which pass through unchanged. The ?? assignment means the merge
                // is only built once.
                return _enemyInfoChanged = _enemyInfoChanged ?? Observable.Merge(new[] {
                   _parent.User.Changed.Select(_ => EnemyInfo),
                   MarchJobs.Where(x => x.Relationship == UserRelationship.Other).Changed.Select(x => EnemyInfo),
                   GetEnemyRallyAttacks().Changed.Select(x => EnemyInfo),
               }).Merge(_enemyInfoForceChanged);
            }
        }

        /// <summary>
        /// 行軍ジョブ
        /// </summary>
        public INotifyItemChangedInventory<JobMarch> MarchJobs
        {
            get
            {
                // The cast relies on a March discriminator always meaning a JobMarch instance; a
                // mismatch would throw when the item is projected.
                return Jobs.Where(j => j.Discriminator == JobType.March)
                    .Select(j => (JobMarch)j);
            }
        }

        /// <summary>
        /// 捕縛ジョブ
        /// </summary>
        public INotifyItemChangedInventory<JobCapturing> CapturingJobs
        {
            get
            {
                return Jobs.Where(j => j.Discriminator == JobType.Capturing)
                    .Select(j => (JobCapturing)j);
            }
        }

        /// <summary>
        /// 建築ジョブ
        /// </summary>
        public INotifyItemChangedInventory<JobBuilding> BuildingJobs
        {
            get
            {
                return Jobs.Where(j => j.Discriminator == JobType.Building)
                    .Select(j => (JobBuilding)j);
            }
        }

        /// <summary>
        /// 集結中ジョブ
        /// </summary>
        public INotifyItemChangedInventory<Job> RallyJobs
        {
            // Includes any job that yields a non-null rally status for the current user id.
            get { return Jobs.Where(j => j.ToRallyStatus(_parent.User.Item.Id) != null); }
        }

        /// <summary>
        /// 参加ジョブ
        /// </summary>
        /// <remarks>主催以外。</remarks>
        public INotifyItemChangedInventory<Job> AttendeesJob
        {
            get
            {
                // The != true test also passes when ToRallyStatus returns null, so jobs with no
                // rally status at all are included along with non-promoter rally jobs.
                return Jobs.Where(j => j.ToRallyStatus(_parent.User.Item.Id)?.IsPromoters != true);
            }
        }

        /// <summary>
        /// 主催ジョブ
        /// </summary>
        public INotifyItemChangedInventory<Job> PromotersJobs
        {
            get
            {
                // True only when a rally status exists and IsPromoters is true.
                return Jobs.Where(j => j.ToRallyStatus(_parent.User.Item.Id)?.IsPromoters == true);
            }
        }

        /// <summary>
        /// 投獄したキャラの最大LVを取得します
        /// </summary>
        public int MaxPrisonerLevel
        {
            // DefaultIfEmpty supplies 0 when there are no capturing jobs, so Max returns 0 instead
            // of throwing on an empty sequence.
            get { return CapturingJobs.Items.Select(x => x.Valiant.Level).DefaultIfEmpty().Max(); }
        }

        /// <summary>
        /// 拠点が持っている、ジョブの短縮秒数分の時間
        /// </summary>
        internal TimeSpan JobInstantlyCompletionTime
        {
            get { return _parent.CityAbility.JobInstantlyCompletionTime; }
        }

        /// <summary>
        /// サーバーとの同期をもとにした、ジョブ
        /// </summary>
        IChangeable<Job> _Job
        {
            get { return _parent._Jobs; }
        }

        /// <summary>
        /// 戦後ジョブ
        /// </summary>
        public InventoryItemHolder<JobPostwar> PostWarHolder
        {
            // Created once from Jobs with a Postwar filter and a cast, then reused on later
            // accesses.
            get { return _postWarHolder = _postWarHolder ?? Jobs.GetItemHolder(job => job.Discriminator == JobType.Postwar,
                job => (JobPostwar)job); }
        }

        /// <summary>
        /// 捕縛ジョブに変化した
        /// </summary>
        public IObservable<bool> HasCapturingJobChanged
        {
            get
            {
                // Each subscriber keeps its own previous value, taken when it subscribes. No value
                // is emitted at subscription. A value is emitted only when a CapturingJobs change
                // flips HasCapturingJob, so going from one capturing job to two emits nothing,
                // while going from zero to one emits true.
                return _hasCapturingJobChanged = _hasCapturingJobChanged ?? Observable.Create<bool>(e =>
                {
                    var previous = HasCapturingJob;
                    return CapturingJobs.Changed.Subscribe(_ =>
                    {
                        var current = HasCapturingJob;
                        if (previous != current)
                        {
                            e.OnNext(current);
                            previous = current;
                        }
                    });
                });
            }
        }

        /// <summary>
        /// 捕縛ジョブがあるか
        /// </summary>
        public bool HasCapturingJob { get { return CapturingJobs.Items.Any(); } }

        /// <summary>
        /// ブースト情報の変化を通知します
        /// </summary>
        public IObservable<Null> BoostChanged
        {
            get { return _parent.BoostChanged(); }
        }

        /// <summary>
        /// 有効なブースト情報を取得する
        /// </summary>
        public IEnumerable<IBoost> GetLatestBoosts()
        {
            // Filters all boosts down to the currently effective ones through the GetLatestBoosts
            // extension.
            return _parent.GetAllBoosts().GetLatestBoosts();
        }

        /// <summary>
        /// ブースト情報を取得する
        /// </summary>
        public INotifyItemChangedItem<IBoost> GetBoostHolder(ParameterCode code, ConsumableType[] targetConsumableTypes = null)
        {
            return _parent.GetBoostHolder(code, targetConsumableTypes);
        }

        /// <summary>
        /// ジョブの短縮購入の価格が、現在購入でいているか
        /// </summary>
        public bool InstantlyPriceSufficiency(int requiredSeconds, JobType jobType)
        {
            // The int seconds widen to long for GetInstantlyPrice. The result is affordable when
            // the charge-coin balance is at least the price, so a price of 0 is always affordable.
            var price = GetInstantlyPrice(requiredSeconds, jobType);
            return _parent.Points.ChargeCoinHolder().Item.Value >= price;
        }

        /// <summary>
        /// ジョブを短縮するのに必要な宝石の価格
        /// </summary>
        public long GetInstantlyPrice(long requiredSeconds, JobType jobType)
        {
            // For instant-completion job types, the city's free completion time is subtracted
            // first. For example, 600 s required with 300 s free leaves 300 s to price, while 200
            // s required costs 0.
            if (CheckCompleteInstantlyType(jobType))
            {
                requiredSeconds -= (long)JobInstantlyCompletionTime.TotalSeconds;
                if (requiredSeconds <= 0) return 0;
            }

            // 単価の安い回数券順に並び替える
            var items = _parent.Masters.Consumables
                .Where(x => x.Match(ConsumableType.Shortening, null) && x.Info.ForSaleBy(ParameterCode.ChargeCoin))
                .OrderBy(x => x.Info.SellingInfo.ChargeCoin.Value / (double)((ConsumableValueMasterShortening)x.ValueMaster).ShorteningSeconds)
                .ToArray();
            // With no shortening consumable sold for charge coin there is nothing to buy, and the
            // price is reported as 0.
            if (!items.Any()) return 0;

            // Items arrive sorted by coin per shortening second, cheapest first, and the lowest of
            // all candidate totals is taken.
            return GetInstantlyPriceCandidates(requiredSeconds, items).Min();
        }

        /// <summary>
        /// 価格２パターン化処理に渡す用
        /// </summary>
        IEnumerable<long> GetInstantlyPriceCandidates(long requiredSeconds, ConsumableMaster[] items)
        {
            // Candidate prices come from covering the time with items[0], rounding up or passing
            // the remainder on to the later items. Example with items [300 s for 40, 60 s for 10]
            // and 400 s: first 80 (two of the first item) is yielded. Then 100 s is passed on,
            // where two of the second item cost 20, plus 40, giving 60. The minimum is 60.
            var shorteningSeconds = GetShorteningSeconds(items[0]);
            // A missing SellingInfo or ChargeCoin counts as price 0.
            var price = items[0].Info.SellingInfo?.ChargeCoin ?? 0;
            var quotient = requiredSeconds / shorteningSeconds;
            var remainder = requiredSeconds % shorteningSeconds;

            // An exact division has only one sensible mix, so it yields quotient × price and stops
            // without recursing.
            var isNotRemained = remainder == 0;
            if (isNotRemained)
            {
                yield return price * quotient;
                yield break;
            }

            // 商で割り切れたときはそのまま返す。余りだったときは安いほうと切り上げで比較して、安いほうを返す
            yield return price * (quotient + 1);    // 切り上げをした時の値（少数の宝石）を返す

            // With no cheaper-per-second alternative left, rounding up is the only option for the
            // remainder.
            var last = items.Length == 1; // 最後の要素なら抜ける
            if (last) yield break;

            // 余りが出ても再度購入することができるように Min は使用しない。
            foreach (var result in GetInstantlyPriceCandidates(remainder, items.Skip(1).ToArray()))
                yield return result + (price * quotient);
        }

        /// <summary>
        /// Returns 0 when the consumable has no ValueMaster.
        /// </summary>
        int GetShorteningSeconds(ConsumableMaster m)
        {
            var value = (ConsumableValueMasterShortening)m.ValueMaster;
            if (value == null) return 0;
            return value.ShorteningSeconds;
        }

        /// <summary>
        /// ジョブに適用可能な短縮手段を取得する。
        /// </summary>
        public JobShorteningAbility GetShorteningAbility(Job job)
        {
            // Battle jobs for which IsPlayers() is false cannot be shortened at all.
            if (job is IBattleJob && !((IBattleJob)job).IsPlayers()) return JobShorteningAbility.None;

            // A job with 3 seconds or less remaining (ShorteningLimitSeconds) offers no
            // shortening.
            if (job.RemainderTime <= TimeSpan.FromSeconds(ShorteningLimitSeconds)) return JobShorteningAbility.None;

            // The order sets the priority. Free instant completion wins over alliance help, which
            // wins over using a consumable. Comparing CanHelpRequest with true treats a null value
            // as no.
            if (CanCompleteInstantly(job)) return JobShorteningAbility.CompleteInstantly;
            if (job.CanHelpRequest == true) return JobShorteningAbility.RequestAllianceHelp;
            if (CanUseConsumable(job.Discriminator)) return JobShorteningAbility.UseConsumable;

            return JobShorteningAbility.None;
        }

        /// <summary>
        /// 即完了可能かを調べます
        /// </summary>
        bool CanCompleteInstantly(Job job)
        {
            if (!CheckCompleteInstantlyType(job)) return false;
            // The strict comparison means a remaining time exactly equal to the free completion
            // time does not qualify.
            return job.RemainderTime < JobInstantlyCompletionTime;
        }

        /// <summary>
        /// ジョブの短縮即完了系ジョブかチェックします
        /// </summary>
        internal bool CheckCompleteInstantlyType(JobType jobType, bool isBuildingDeleting = false)
        {
            // Research, CreateEquipment and UpgradeEquipment always qualify. Building qualifies
            // only when it is not a deletion, and every other type returns false.
            switch (jobType)
            {
                case JobType.Research:
                case JobType.CreateEquipment:
                case JobType.UpgradeEquipment:
                    return true;
                case JobType.Building:
                    return !isBuildingDeleting;
            }

            return false;
        }

        /// <summary>
        /// ジョブの短縮即完了系ジョブかチェックします
        /// </summary>
        internal bool CheckCompleteInstantlyType(Job job)
        {
            // For non-building jobs the as-cast gives null, so isBuildingDeleting is false.
            return CheckCompleteInstantlyType(job.Discriminator, (job as JobBuilding)?.IsDeleting == true);
        }

        bool CanUseConsumable(JobType jobType)
        {
            // Only these seven job types accept shortening consumables.
            switch (jobType)
            {
                case JobType.March:
                case JobType.Building:
                case JobType.SoldierCreation:
                case JobType.Research:
                case JobType.CreateEquipment:
                case JobType.Healing:
                case JobType.UpgradeEquipment:
                    return true;
                default:
                    return false;

            }
        }

        /// <summary>
        /// 敵襲連絡を更新する
        /// </summary>
        public void UpdateEnemyInfo(EnemyInfo info)
        {
            // Pushes the given info straight into the subject merged into EnemyInfoChanged, so
            // subscribers receive it without it being recomputed.
            _enemyInfoForceChanged.OnNext(info);
        }

        /// <summary>
        /// アライアンスブーストが有効か
        /// </summary>
        public bool HasAllianceBoost { get { return GetLatestBoosts().Any(x => x.ConsumableType == ConsumableType.AllianceBoost); } }
    }
}
