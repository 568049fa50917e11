/*
 * Describes a wounded-soldier healing job: the soldiers being healed and an optional light mode,
 * on top of the timing, cancel and alliance-help data of Job. HealingType and
 * WoundedSoldiersAggregationTarget derive their values from the light-mode flag, and HealingType
 * also depends on whether the job counts as a defense-soldier job. The static constructor
 * registers the nine record fields with TypeRepository as a merged child type, and the
 * IRecordAccessor Get and Set use the same indices. The SetRepository methods store the
 * repositories in the inherited fields and pass them on to the soldiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 治療ジョブ.
    /// </summary>
    public class JobHealing : Job, IJobSoldier, IIdentifiable, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// 負傷兵治療の種別
        /// </summary>
        public HealingType HealingType
        {
            get
            {
                // Defense versus offense comes from JobExtentions.IsDefenseSoldierJob, and a null
                // IsLightMode counts as not light. Example: a defense job with IsLightMode null
                // gives Defense, and an offense job with IsLightMode true gives OffenseLight.
                var isDefense = JobExtentions.IsDefenseSoldierJob(this);
                var isLight = IsLightMode ?? false;

                if ( isDefense ) {
                    return isLight ? DataModels.HealingType.DefenseLight : DataModels.HealingType.Defense;
                }

                return isLight ? DataModels.HealingType.OffenseLight : DataModels.HealingType.Offense;
            }
        }

        /// <summary>
        /// 集計対象。負傷兵の集計は治療中ジョブを除いた状態で行うので注意.
        /// </summary>
        public WoundedSoldiersAggregationTarget WoundedSoldiersAggregationTarget
        {
            get
            {
                // Only the light-mode flag matters here, not defense or offense: true gives
                // HealingLight, while false or null gives Healing.
                var isLight = IsLightMode ?? false;

                return isLight ? WoundedSoldiersAggregationTarget.HealingLight : WoundedSoldiersAggregationTarget.Healing;
            }
        }

        /// <summary>
        /// Exposes the array through IJobSoldier; it is null if no soldiers were given.
        /// </summary>
        IEnumerable<Soldier> IJobSoldier.Soldiers => Soldiers;

        public override JobType Discriminator => JobType.Healing;

        public Soldier[] Soldiers { get; set; }

        /// <summary>
        /// Nullable; both derived properties above read null as false.
        /// </summary>
        public bool? IsLightMode { get; set; }

        public JobHealing()
        {
        }

        /// <summary>
        /// helpInfo and soldiers are deep-cloned so the job shares no mutable objects with its
        /// arguments; nulls leave those properties null.
        /// </summary>
        public JobHealing(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, IEnumerable<Soldier> soldiers, bool? isLightMode)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null)
                HelpInfo = helpInfo.DeepClone();
            if (soldiers != null)
                Soldiers = soldiers.Select(s => s.DeepClone()).ToArray();
            IsLightMode = isLightMode;
        }

        /// <summary>
        /// Makes a deep copy through the main constructor.
        /// </summary>
        public JobHealing(JobHealing source)
            : this(source.OriginalId, source.StartDate, source.FinishDate, source.OriginalFinishDate, source.CancelTypeInternal, source.CanHelpRequest, source.HelpInfo, source.Soldiers, source.IsLightMode)
        {
        }

        static JobHealing()
        {
            // Field indices 0 to 8 must stay in step with Get and Set, and the names are the
            // record keys.
            TypeRepository.Register(typeof(JobHealing), new MergedChildTypeInfo(typeof(JobHealing), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),
                new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),
                new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),
                new RecordFieldInfo(typeof(bool?), "can_help_request", 5),
                new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),
                new RecordFieldInfo(typeof(Soldier[]), "soldiers", 7),
                new RecordFieldInfo(typeof(bool?), "is_light_mode", 8),
            }, -526688631, New, 9, null));
        }

        private static JobHealing New() => new JobHealing();

        /// <summary>
        /// Unknown indices return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return OriginalId;
                case 1: return StartDate;
                case 2: return FinishDate;
                case 3: return OriginalFinishDate;
                case 4: return CancelTypeInternal;
                case 5: return CanHelpRequest;
                case 6: return HelpInfo;
                case 7: return Soldiers;
                case 8: return IsLightMode;
                default: return null;
            }
        }

        /// <summary>
        /// Each cast needs the exact field type; an unknown index is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: OriginalId = (int)value; break;
                case 1: StartDate = (DateTimeOffset)value; break;
                case 2: FinishDate = (DateTimeOffset)value; break;
                case 3: OriginalFinishDate = (DateTimeOffset?)value; break;
                case 4: CancelTypeInternal = (JobCancelType?)value; break;
                case 5: CanHelpRequest = (bool?)value; break;
                case 6: HelpInfo = (AllianceHelpInfo)value; break;
                case 7: Soldiers = (Soldier[])value; break;
                case 8: IsLightMode = (bool?)value; break;
            }
        }

        /// <summary>
        /// Only Soldiers receive the repository here; HelpInfo is not passed it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Soldiers != null)
                GeneratedCommon.Dependency.DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
        }

        /// <summary>
        /// Mirrors the master version: the repository is stored for the job and only the soldiers
        /// receive it.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Soldiers != null)
                GeneratedCommon.Dependency.DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
        }
    }
}
