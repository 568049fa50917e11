/*
 * Abstract base for timed jobs whose start and finish dates come from the server. It works out
 * remaining time, progress, cancel state and instant-completion price from the synced clock and
 * the job repository. Both of these are reached through `_inventories`, so the `SyncRepository`
 * must be injected through `SetRepository` before any time-dependent member is read. The record
 * accessors map slots 0–6 to the shared fields, and the static constructor registers that layout
 * together with the list of subclasses. `New` picks the concrete subclass for a `JobType`.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
 
namespace Belsavio.DataModels
{
    public abstract class Job : IExpiration, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Cutoff under which cancelling is reported as impossible, whatever the server sent: a job
        /// with 0.5 s left gets `JobCancelType.Impossible`.
        /// </summary>
        static readonly TimeSpan CancelThresholdSeconds = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Cache for `Relationship`. It is filled on the first read and never cleared, so later
        /// changes to the user's relationships are not picked up by this instance.
        /// </summary>
        UserRelationship? _relationship;

        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        public BuildingOutline Building
        {
            get
            {
                // Only jobs implementing `IJobBuilding` have a building; any other job returns
                // null. Otherwise the outline is looked up by `PlaceId`.
                var builderId = this as IJobBuilding;
                if (builderId == null) return null;
                return _jobRepository.Buildings.BuildingOutlines.GetItem(builderId.PlaceId.ToIdentity());
            }
        }

        public bool IsCraftEquipment
        {
            get { return this is IJobCraftEquipment; }
        }

        private SyncTime _time
        {
            get { return _inventories.Time; }
        }

        private JobRepository _jobRepository
        {
            get { return _inventories.JobRepository; }
        }

        public int Id
        {
            // Goes through the explicit `IIdentifiable.Id`, which is `OriginalId` turned into an
            // `Identity`, and converts it back to an int.
            get { return ((IIdentifiable)this).Id.AsInt(); }
        }

        public TimeSpan RemainderTime
        {
            get
            {
                var time = FinishDate - _time.CurrentServerTime;
                // Clamps at zero, so a job past its finish date reports zero rather than a
                // negative span.
                return (time.Ticks <= 0) ? TimeSpan.Zero : time;
            }
        }

        public float Progress
        {
            get { return GetProgress(_time.CurrentServerTime); }
        }

        private float GetProgress(DateTimeOffset now)
        {
            if(OriginalFinishDate.HasValue)
            {
                // When the finish date was moved earlier, progress is still measured over the
                // original span. The amount cut off is added to `now`. For example, start 0 s,
                // original finish 100 s, finish moved to 60 s: at now = 30 s the shift is 40 s, so
                // `now` is treated as 70 s of the 100 s span.
                var cancelTime = OriginalFinishDate.Value - FinishDate;
                var replacedNow = now + cancelTime;
                return MyMath.Normalize(replacedNow, StartDate, OriginalFinishDate.Value);
            }

            return MyMath.Normalize(now, StartDate, FinishDate);
        }
        
        /// <summary>
        /// Previews progress as if the job had been shortened by `shorteningTime` from the current
        /// server time.
        /// </summary>
        public float GetProgress(TimeSpan shorteningTime)
        {
            return GetProgress(_time.CurrentServerTime.Add(shorteningTime));
        }

        public TimeSpan TimeToInstantCompletion
        {
            get
            {
                var time = RemainderTime;
                // For job types that qualify, the repository's free-completion allowance is taken
                // off first. With 10 min left and a 5 min allowance, the result is 5 min; an
                // allowance of 12 min gives zero after the clamp.
                if (CanCompleteInstantly) time -= _jobRepository.JobInstantlyCompletionTime;
                return (time.Ticks <= 0) ? TimeSpan.Zero : time;
            }
        }

        /// <summary>
        /// リソースマイニング査察以外は、残り0になったところでジョブが消えるので、原則どのジョブも以下の状態になることはないと考えて良い。
        /// (FinishDate更新タイミングや、ラグ等の影響でここにぶつかる可能性はあり)
        /// </summary>
        public bool IsEnabled
        {
            // A job finishing at `Eternal` stays enabled even though its remainder may clamp to
            // zero.
            get { return FinishDate == ExpirationExtensions.Eternal || RemainderTime != TimeSpan.Zero; }
        }

        private bool CanCompleteInstantly
        {
            get { return _jobRepository.CheckCompleteInstantlyType(this); }
        }

        public JobCancelType? CancelType
        {
            // A null result means free cancel. Because of the threshold, a job with under one
            // second left can never be cancelled for free.
            get { return (this.RemainderTime < CancelThresholdSeconds) ? JobCancelType.Impossible :CancelTypeInternal; }
        }

        /// <summary> 
        /// ジョブのキャンセル可否
        /// タイムマッチ以外は使い側の独自判定を持つ。
        /// </summary>
        public bool CanCancel 
        {
            // True when cancelling is either free or possible by spending a consumable.
            // `Impossible` gives false.
            get { return this.CanFreeCancel || this.RequiresCancellationConsumable; } 
        }

        public bool CanFreeCancel
        {
            get { return !this.CancelType.HasValue; }
        }

        public bool RequiresCancellationConsumable
        {
            get
            {
                // The null check is implied by the equality against an enum value; both parts are
                // kept as written.
                return this.CancelType != null && this.CancelType == JobCancelType.RequiredItem;
            }
        }

        public UserRelationship Relationship
        {
            // The assignment inside the expression fills the cache on the first read, so
            // `GetRelationship` runs at most once per instance.
            get { return _relationship.HasValue ? _relationship.Value : (_relationship = GetRelationship()).Value; }
        }

        private UserRelationship GetRelationship()
        {
            // Jobs that are not `IBattleJob` have no other party and report `None`.
            var battle = this as IBattleJob;
            if (battle == null) return UserRelationship.None;

            var user = _inventories.User.Item;
            var relationship = user.GetRelationship(battle.User);

            // 集結攻撃は自身のジョブとして登録される
            var marchJob = _inventories.Jobs.GetItem(battle.Id) as JobMarch;
            // A rally attack shows up as allied by user relationship. If this job's Id is also
            // found in the user's own `Jobs` as a `RallyAttack` march, it is treated as `Self`
            // instead.
            if (marchJob != null && marchJob.MarchType == MarchType.RallyAttack && relationship == UserRelationship.Allied)
                return UserRelationship.Self;

            return relationship;
        }

        public bool IsDestinated(Position pos)
        {
            var opr = this as IOperationalJob;
            if (opr == null) return false;
            // Jobs without an operational destination never match. Otherwise the destination is
            // compared with the position converted to an index.
            return opr.Destination.Equals(pos.AsIndex());
        }

        public InventoryItemHolder<Job> ToItemHolder()
        {
            // Fetches the holder from the synced `Jobs` inventory by this job's Id, not a holder
            // built around this instance.
            return _inventories.Jobs.GetItemHolder(Id);
        }
        
        public JobShorteningAbility ShorteningAbility { get { return _jobRepository.GetShorteningAbility(this); } }

        public ConsumableCode? GetShorteningConsumableCode()
        {
            // In C# the position of `default` does not matter. `March` and `ExpeditionPreparation`
            // get their own consumable, the six listed types return null (cannot be shortened),
            // and every other type uses the generic shortening consumable.
            switch(Discriminator)
            {
                case JobType.March : return new ConsumableCode?(ConsumableCode.MarchShortening());
                case JobType.ExpeditionPreparation : return new ConsumableCode?(ConsumableCode.JobExpeditionPreparationForceFinish());
                default : return new ConsumableCode?(ConsumableCode.Shortening());
                case JobType.Collection :
                case JobType.Boost :
                case JobType.Postwar :
                case JobType.CrystalCastleProtection :
                case JobType.Captured :
                case JobType.Capturing :
                    return null;
            }
        }

        DateTimeOffset IExpiration.ExpiredDate
        {
            // Expiry is one second after `FinishDate`, so a job at exactly zero remaining still
            // exists for that second.
            get { return this.FinishDate + TimeSpan.FromSeconds(1); }
        }

        public bool InstantlyPriceSufficiency
        {
            // The remaining seconds are truncated by the int cast, so 90.9 s is priced as 90 s;
            // `InstantlyPrice` below uses the same rule.
            get { return _inventories.JobRepository.InstantlyPriceSufficiency((int)RemainderTime.TotalSeconds, Discriminator); }
        }

        public long InstantlyPrice
        {
            get { return _inventories.JobRepository.GetInstantlyPrice((int)RemainderTime.TotalSeconds, Discriminator); }
        }

        public Troops Troops
        {
            get
            {
                var jobSoldier = this as IJobSoldier;
                // Jobs without soldiers return `default(Troops)`, not null.
                if (jobSoldier == null) return default(Troops);

                return new Troops(jobSoldier.Soldiers, _jobRepository.OffenseSoldiers);
            }
        }

        public bool IsOnMarch(Valiant valiant)
        {
            return IsOnMarch(valiant.Id);
        }

        public bool IsOnMarch(int valiantId)
        {
            var opr = this as IOperationalJob;
            if (opr == null) return false;
            // Only the current user's own operational jobs can carry a march for the given
            // valiant.
            if (Relationship != UserRelationship.Self) return false;

            var valiant = opr.GetValiant();
            // The valiant must also belong to the current user. When there is no user item, the
            // null-conditional yields null and the comparison is false.
            return valiant != null && valiant.Id == valiantId && valiant.OwnerUserId == _inventories.User.Item?.Id;
        }

        /// <summary>
        /// The base reports `default(JobType)`; each subclass overrides it with its own type.
        /// </summary>
        public virtual JobType Discriminator { get { return default(JobType); } }

        public int OriginalId { get; set; }

        public DateTimeOffset StartDate { get; set; }

        public DateTimeOffset FinishDate { get; set; }

        public DateTimeOffset? OriginalFinishDate { get; set; }

        internal JobCancelType? CancelTypeInternal { get; set; }

        public bool? CanHelpRequest { get; set; }

        public AllianceHelpInfo HelpInfo { get; set; }

        public Job()
        {
        }

        public Job(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            HelpInfo = helpInfo;
        }

        /// <summary>
        /// Any `JobType` not listed falls back to `JobMarch`.
        /// </summary>
        public static Job New(JobType disc)
        {
            switch (disc)
            {
                case JobType.March: return new JobMarch();
                case JobType.Collection: return new JobCollection();
                case JobType.Building: return new JobBuilding();
                case JobType.SoldierCreation: return new JobSoldierCreation();
                case JobType.Research: return new JobResearch();
                case JobType.CreateEquipment: return new JobCreateEquipment();
                case JobType.Boost: return new JobBoost();
                case JobType.Healing: return new JobHealing();
                case JobType.Postwar: return new JobPostwar();
                case JobType.CrystalCastleProtection: return new JobCrystalCastleProtection();
                case JobType.Captured: return new JobCaptured();
                case JobType.Capturing: return new JobCapturing();
                case JobType.UpgradeEquipment: return new JobUpgradeEquipment();
                case JobType.RallyPreparation: return new JobRallyPreparation();
                case JobType.Expedition: return new JobExpedition();
                case JobType.ExpeditionPreparation:  return new JobExpeditionPreparation();
                default: return new JobMarch();
            }
        }

        // IRecordNumberAccessor
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Only the numeric slots 0, 4 and 5 are served here. Other indices return
            // `default(Number)`; the dates and help info go through `IRecordAccessor` instead.
            switch(index)
            {
                case 0: return this.OriginalId;
                // The cancel type travels as a nullable int, with null kept as null.
                case 4: return CancelTypeInternal.HasValue ? new int?((int)CancelTypeInternal.Value) : null;
                case 5: return this.CanHelpRequest;
            }
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
                case 0: OriginalId = (int)value; break;
                // A null number clears the cancel type; otherwise the int is cast back to
                // `JobCancelType`.
                case 4: CancelTypeInternal = (int?)value != null ? new JobCancelType?((JobCancelType)((int?)value).Value) : null; break;
                case 5: CanHelpRequest = (bool?)value; break;
            }
        }

        // RecordAccessor
        object IRecordAccessor.Get(int index)
        {
            // Indices match the ordinals in the static registration; an unknown index yields null.
            switch(index)
            {
                case 0: return this.OriginalId;
                case 1: return this.StartDate;
                case 2: return this.FinishDate;
                case 3: return this.OriginalFinishDate;
                case 4: return this.CancelTypeInternal;
                case 5: return this.CanHelpRequest;
                case 6: return this.HelpInfo;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Unknown indices are ignored. Each cast must match the type registered for that slot,
            // or it throws.
            switch(index)
            {
                case 0: OriginalId = (int)value; break;
                case 1: StartDate = (DateTimeOffset)value; break;
                case 2: FinishDate = (DateTimeOffset)value; break;
                case 3: OriginalFinishDate = (DateTimeOffset?)value; break;
                case 4: CancelTypeInternal = (JobCancelType?)value; break;
                case 5: CanHelpRequest = (bool?)value; break;
                case 6: HelpInfo = (AllianceHelpInfo)value; break;
            }
        }

        static Job()
        {
            // The fields flagged true are exactly the ones `GetNumber`/`SetNumber` handle. The
            // type array lists the sixteen subclasses that `New` can create. Adding a field means
            // updating this list and both accessor pairs together.
            TypeRepository.Register(typeof(Job), new MergedBaseTypeInfo(
                typeof(Job),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                    new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
                    new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
                    new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
                    new RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
                    new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
                },
                1115579315, new[] { typeof(JobMarch), typeof(JobCollection), typeof(JobBuilding), typeof(JobSoldierCreation), typeof(JobResearch), typeof(JobCreateEquipment), typeof(JobBoost), typeof(JobHealing), typeof(JobPostwar), typeof(JobCrystalCastleProtection), typeof(JobCaptured), typeof(JobCapturing), typeof(JobUpgradeEquipment), typeof(JobRallyPreparation), typeof(JobExpedition), typeof(JobExpeditionPreparation)}, null
            ));
        }

        // IIdentifiable
        Identity IIdentifiable.Id { get { return OriginalId.ToIdentity(); } }

        // IDependent<SyncRepository>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Needed before `RemainderTime`, `Progress`, `Relationship` and every other member
            // that reads the clock or job repository.
            this._inventories = repository;
        }

        // IDependent<MasterRepository>
        protected MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Backs the protected `MasterRepository` property that subclasses use for master
            // lookups.
            this._masters = repository;
        }
    }
}
