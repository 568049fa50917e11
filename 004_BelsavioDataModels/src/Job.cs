/*
 * Abstract base for timed jobs whose record fields are filled either by constructors or by
 * IRecordAccessor.Set, by indexes that must match the layout registered in the static constructor.
 * Most computed properties read time, job, user and pricing data from repositories injected
 * through IDependent.SetRepository, so those calls must come before the properties are read.
 * Behaviour that depends on the kind of job is chosen by testing `this` against job interfaces.
 * New maps a JobType to an empty concrete subclass.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public abstract class Job : IExpiration, IRecordAccessor, IIdentifiable, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        public bool IsCraftEquipment => this is IJobCraftEquipment;

        /// <summary>
        /// Expiry falls one second after FinishDate, so an expiration check does not drop the job
        /// at the exact finish instant.
        /// </summary>
        DateTimeOffset IExpiration.ExpiredDate => this.FinishDate + TimeSpan.FromSeconds(1);

        /// <summary>
        /// The remaining time is truncated to whole seconds before pricing, so 90.9 s is priced as
        /// 90.
        /// </summary>
        public bool InstantlyPriceSufficiency => _inventories.JobRepository.InstantlyPriceSufficiency((int)RemainderTime.TotalSeconds, Discriminator);
        public long InstantlyPrice => _inventories.JobRepository.GetInstantlyPrice((int)RemainderTime.TotalSeconds, Discriminator);

        public bool IsOnMarch(Valiant valiant) => IsOnMarch(valiant.Id);
        /// <summary>
        /// True only for an operational job the current user owns as Self, whose battle valiant has
        /// this id and is owned by the logged-in user.
        /// </summary>
        public bool IsOnMarch(int valiantId)
        {
            var job = this as IOperationalJob;
            if (job == null) return false;
            if (Relationship != UserRelationship.Self) return false;

            var valiant = ((IBattleJob)job).GetValiant();
            // When there is no user item, `?.` yields null and the owner comparison fails, so the
            // result is false.
            return (valiant != null && valiant.Id == valiantId && valiant.OwnerUserId == _inventories.User.Item?.Id);
        }

        private SyncTime _time => _inventories.Time;
        private JobRepository _jobRepository => _inventories.JobRepository;

        public int Id => ((IIdentifiable)this).Id.AsInt();
        public TimeSpan RemainderTime
        {
            get
            {
                // Clamped to zero once FinishDate has passed, so callers never see a negative
                // span.
                var remainder = FinishDate - _time.CurrentServerTime;
                return remainder.Ticks <= 0
                    ? TimeSpan.Zero
                    : remainder;
            }
        }

        public float Progress => GetProgress(_time.CurrentServerTime);
        private float GetProgress(DateTimeOffset now)
        {
            // A shortened job is measured against its original span: the saved time is added to
            // now. With start 0, original finish 100, finish 60 and now 30, the gap is 40, so 70
            // is placed on the 0–100 span.
            if (OriginalFinishDate.HasValue)
            {
                var gap = OriginalFinishDate.Value - FinishDate;
                var pretendNow = now + gap;
                return MyMath.Normalize(pretendNow, StartDate, OriginalFinishDate.Value);
            }
            else
            {
                return MyMath.Normalize(now, StartDate, FinishDate);
            }
        }

        /// <summary>
        /// Previews progress as if shorteningTime more had already passed, for example to show the
        /// effect of a shortening item before it is used.
        /// </summary>
        public float GetProgress(TimeSpan shorteningTime) => GetProgress(_time.CurrentServerTime.Add(shorteningTime));


        public TimeSpan TimeToInstantCompletion
        {
            get
            {
                var remainder = RemainderTime;
                if (CanCompleteInstantly)
                    remainder -= _jobRepository.JobInstantlyCompletionTime;
                return remainder.Ticks <= 0
                    ? TimeSpan.Zero
                    : remainder;
            }
        }

        /// <summary>
        /// Jobs with the Eternal finish date count as enabled explicitly; others are enabled while
        /// any time remains.
        /// </summary>
        public bool IsEnabled => FinishDate == ExpirationExtensions.Eternal || RemainderTime != TimeSpan.Zero;
        private bool CanCompleteInstantly => _jobRepository.CheckCompleteInstantlyType(this);

        static TimeSpan CancelThresholdSeconds = TimeSpan.FromSeconds(1);

        /// <summary>
        /// In the final second, cancelling is Impossible whatever the stored type is; otherwise the
        /// stored value decides, and null means free.
        /// </summary>
        public JobCancelType? CancelType => RemainderTime < CancelThresholdSeconds
            ? JobCancelType.Impossible
            : CancelTypeInternal;
        /// <summary>
        /// For example, RequiredItem gives CanCancel true and CanFreeCancel false, while Impossible
        /// makes both false.
        /// </summary>
        public bool CanCancel => CanFreeCancel || RequiresCancellationConsumable;
        public bool CanFreeCancel => CancelType == null;
        public bool RequiresCancellationConsumable => CancelType == JobCancelType.RequiredItem;

        /// <summary>
        /// Computed on first read and cached for the life of the object, so later changes to the
        /// user or the jobs are not reflected.
        /// </summary>
        private UserRelationship? _relationship;
        public UserRelationship Relationship
        {
            get
            {
                var relationship = _relationship ?? (_relationship = GetRelationship());
                return relationship.Value;
            }
        }

        private UserRelationship GetRelationship()
        {
            var battleJob = this as IBattleJob;
            // Only battle jobs have a relationship to another user; every other job reports None.
            if (battleJob == null) return UserRelationship.None;

            var user = _inventories.User.Item;
            var relationship = user.GetRelationship(battleJob.User);

            var job = _inventories.Jobs.GetItem(battleJob.Id) as JobMarch;
            if (job != null)
            {
                // An allied user's rally attack is treated as the player's own, so IsOnMarch and
                // similar checks accept it.
                if (job.MarchType == MarchType.RallyAttack && relationship == UserRelationship.Allied)
                    return UserRelationship.Self;
            }
            return relationship;
        }


        public bool IsDestinated(Position pos)
        {
            var job = this as IOperationalJob;
            if (job == null) return false;
            // The destination is stored as an index, so the position is converted with AsIndex
            // before comparing.
            return job.Destination.Equals(pos.AsIndex());
        }

        public InventoryItemHolder<Job> ToItemHolder() => InventoryItemHolder.GetItemHolder(_inventories.Jobs, Id);

        public JobShorteningAbility ShorteningAbility => _jobRepository.GetShorteningAbility(this);

        /// <summary>
        /// March jobs use the march-specific shortening consumable, the listed types have none
        /// (null), and every other type uses the generic one.
        /// </summary>
        public ConsumableCode? GetShorteningConsumableCode()
        {
            switch (Discriminator)
            {
                case JobType.March:
                    return ConsumableCode.MarchShortening();
                case JobType.Collection:
                case JobType.Boost:
                case JobType.Postwar:
                case JobType.CrystalCastleProtection:
                case JobType.Captured:
                case JobType.Capturing:
                    return null;
                default:
                    return ConsumableCode.Shortening();
            }
        }

        public Troops Troops
        {
            get
            {
                var troopsJob = this as IJobSoldier;
                // Jobs without soldiers return an empty Troops instead of null, so callers can
                // read it without a null check.
                if (troopsJob == null) return new Troops();

                return new Troops(troopsJob.Soldiers, _jobRepository.OffenseSoldiers);
            }
        }

        public BuildingOutline Building
        {
            get
            {
                var placeJob = this as IJobBuilding;
                // Building is null for jobs that do not refer to a building place.
                if (placeJob == null) return null;
                return _jobRepository.Buildings.BuildingOutlines.GetItem((Identity)placeJob.PlaceId);
            }
        }

        /// <summary>
        /// Subclasses override this. New's default branch returns JobMarch for any value it does
        /// not list, March included.
        /// </summary>
        public virtual JobType Discriminator => default(JobType);
        public int OriginalId { get; set; }
        /// <summary>
        /// The identity is OriginalId; the public Id converts it back to int.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)OriginalId;
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset FinishDate { get; set; }
        public DateTimeOffset? OriginalFinishDate { get; set; }

        /// <summary>
        /// Cancel type supplied with the record; null means cancelling is free, as read by
        /// CanFreeCancel.
        /// </summary>
        internal JobCancelType? CancelTypeInternal { get; set; }
        public bool? CanHelpRequest { get; set; }
        public AllianceHelpInfo HelpInfo { get; set; }
        protected MasterRepository _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        protected SyncRepository _inventories;

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) => _inventories = repository;

        public Job()
        {
        }

        /// <summary>
        /// Only the record fields are set here; the repositories stay null until SetRepository is
        /// called.
        /// </summary>
        public Job(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            // HelpInfo is deep-cloned so a copied job never shares it with its source; null stays
            // null.
            if (helpInfo != null)
                HelpInfo = helpInfo.DeepClone();
        }

        /// <summary>
        /// The copy constructor copies the record fields only, so a copied job needs its
        /// repositories set again.
        /// </summary>
        public Job(Job x) : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo)
        {
        }

        public static Job New(JobType disc)
        {
            switch (disc)
            {
                case JobType.Collection:
                    return new JobCollection();
                case JobType.Building:
                    return new JobBuilding();
                case JobType.SoldierCreation:
                    return new JobSoldierCreation();
                case JobType.Research:
                    return new JobResearch();
                case JobType.CreateEquipment:
                    return new JobCreateEquipment();
                case JobType.Boost:
                    return new JobBoost();
                case JobType.Healing:
                    return new JobHealing();
                case JobType.Postwar:
                    return new JobPostwar();
                case JobType.CrystalCastleProtection:
                    return new JobCrystalCastleProtection();
                case JobType.Captured:
                    return new JobCaptured();
                case JobType.Capturing:
                    return new JobCapturing();
                case JobType.UpgradeEquipment:
                    return new JobUpgradeEquipment();
                case JobType.RallyPreparation:
                    return new JobRallyPreparation();
                default:
                    return new JobMarch();
            }
        }

        /// <summary>
        /// Registers the record layout; each field name and index must match the cases in Get and
        /// Set. The derived type list names every concrete job.
        /// </summary>
        static Job()
        {
            IEnumerable<Type> derivedTypes = new[]
            {
                typeof(JobMarch),
                typeof(JobCollection),
                typeof(JobBuilding),
                typeof(JobSoldierCreation),
                typeof(JobResearch),
                typeof(JobCreateEquipment),
                typeof(JobBoost),
                typeof(JobHealing),
                typeof(JobPostwar),
                typeof(JobCrystalCastleProtection),
                typeof(JobCaptured),
                typeof(JobCapturing),
                typeof(JobUpgradeEquipment),
                typeof(JobRallyPreparation),
            };
            TypeRepository.Register(typeof(Job), new MergedBaseTypeInfo(typeof(Job), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),
                new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),
                new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),
                new RecordFieldInfo(typeof(bool?), "can_help_request", 5),
                new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),
            }, -305013131, derivedTypes, null));
        }

        /// <summary>
        /// Indexes outside 0–6 return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return OriginalId;
                case 1:
                    return StartDate;
                case 2:
                    return FinishDate;
                case 3:
                    return OriginalFinishDate;
                case 4:
                    return CancelTypeInternal;
                case 5:
                    return CanHelpRequest;
                case 6:
                    return HelpInfo;
                default:
                    return null;
            }
        }

        /// <summary>
        /// value must be the boxed type for its index or the cast fails; indexes outside 0–6 are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    OriginalId = (int)value;
                    break;
                case 1:
                    StartDate = (DateTimeOffset)value;
                    break;
                case 2:
                    FinishDate = (DateTimeOffset)value;
                    break;
                case 3:
                    OriginalFinishDate = (DateTimeOffset?)value;
                    break;
                case 4:
                    CancelTypeInternal = (JobCancelType?)value;
                    break;
                case 5:
                    CanHelpRequest = (bool?)value;
                    break;
                case 6:
                    HelpInfo = (AllianceHelpInfo)value;
                    break;
            }
        }
    }
}
