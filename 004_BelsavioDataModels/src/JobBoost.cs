/*
 * A boost job, a Job subtype that refers to its consumable master by id. It also exposes itself as
 * an IBoost. The consumable master is resolved from the repository given through
 * IDependent.SetRepository. Code, the boost parameter and ConsumableMaster all depend on that
 * repository being set first. Fields are registered with TypeRepository as a merged child type for
 * generic creation and indexed access, and Discriminator reports the Boost job type.
 */
using System;
using OC.Collections;
using OC.Foundation;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.UnitJobs;
using OC.Collections.Repository;

namespace Belsavio.DataModels
{
    public class JobBoost : Job, IBoost, IRecordAccessor, IDependent<MasterRepository>
    {
        ParameterCode IBoost.BoostParameter
        {
            // Reached through Code and then ConsumableMaster, so each read performs a repository
            // lookup.
            get { return Code.ParameterCode; }
        }

        JobBoost IBoost.Job
        {
            get { return this; }
        }

        float IBoost.RemainderProgress
        {
            // Progress is inverted into the part still left: a Progress of 0.25 gives 0.75.
            get { return 1 - Progress; }
        }

        TimeSpan IBoost.RemainderTime
        {
            get { return RemainderTime; }
        }

        public ConsumableCode Code
        {
            // No caching: each access resolves the consumable master again from the repository.
            get { return ConsumableMaster.Code; }
        }

        internal int ConsumableMasterId { get; set; }
        public override JobType Discriminator
{
	get { return JobType.Boost; }
}

        public JobBoost()
        {
        }

        /// <summary>
        /// HelpInfo is deep-cloned when present, so the job does not share it with the caller; null
        /// leaves it at its default.
        /// </summary>
        public JobBoost(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, int consumableMasterId)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
            ConsumableMasterId = consumableMasterId;
        }

        /// <summary>
        /// The constructor does not assign _masters, so the copy needs SetRepository before
        /// ConsumableMaster or Code is used.
        /// </summary>
        public JobBoost(JobBoost x)
            : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo, x.ConsumableMasterId)
        {
        }

        static JobBoost()
        {
            // Registers eight fields, with the common job fields at 0 to 6 and the consumable
            // master id at 7; these must match the Get and Set cases.
            TypeRepository.Register(typeof(JobBoost), new MergedChildTypeInfo(typeof(JobBoost), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),
                new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),
                new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),
                new RecordFieldInfo(typeof(bool?), "can_help_request", 5),
                new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),
                new RecordFieldInfo(typeof(int), "consumable_master_id", 7),
            }, 1385023874, New, 8, (Func<object, IRecordAccessor>)null));
        }

        static JobBoost New()
        {
            return new JobBoost();
        }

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
                case 7: return ConsumableMasterId;
                default: return null;
            }
        }

        /// <summary>
        /// Index 6 stores HelpInfo without cloning. Unknown indices are ignored, and null for a
        /// non-nullable field throws on the cast.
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
                case 7: ConsumableMasterId = (int)value; break;
            }
        }

        /// <summary>
        /// Sets the repository that ConsumableMaster looks up.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) { _masters = repository; }

        public ConsumableMaster ConsumableMaster
        {
            // Resolved fresh on each read, so it reflects the current ConsumableMasterId.
            get { return _masters.GetConsumable(ConsumableMasterId); }
        }
    }
}
