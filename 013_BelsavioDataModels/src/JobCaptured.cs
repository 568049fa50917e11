/*
 * Job state for a capture, holding the captor's city position, the captor's user outline and
 * whether sealing is allowed, at record slots 7–9. `ExecutionType` is derived from the seal flag.
 * The accessors repeat the base slots 0–6 because the record interfaces are re-listed here. Both
 * repository setters store the repository on the job and forward it to the nested captor outline
 * when one is present.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// `Job.GetShorteningConsumableCode` returns null for `Captured`, so this job cannot be
    /// shortened with a consumable.
    /// </summary>
    public class JobCaptured : Job, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public CapturedValiantExecutionType ExecutionType
        {
            // `CanSeal` true gives `Seal`; false gives `Disappear`. There is no third outcome.
            get { return this.CanSeal ? CapturedValiantExecutionType.Seal : CapturedValiantExecutionType.Disappear; }
        }

        public override JobType Discriminator { get { return JobType.Captured; } }

        public GlobalPosition CaptorCityPosition { get; set; }

        public UserOutline CaptorOutline { get; set; }

        public bool CanSeal { get; set; }

        public JobCaptured()
        {
        }

        public JobCaptured(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, GlobalPosition captorCityPosition, UserOutline captorOutline, bool canSeal)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            HelpInfo = helpInfo;
            CaptorCityPosition = captorCityPosition;
            CaptorOutline = captorOutline;
            CanSeal = canSeal;
        }

        // RecordNumberAccessor
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
                case 0: return this.OriginalId;
                case 4: return CancelTypeInternal.HasValue ? new int?((int)CancelTypeInternal.Value) : null;
                case 5: return this.CanHelpRequest;
                // `CanSeal` is the only numeric field this type adds. Position and outline are
                // objects reached only through `IRecordAccessor`.
                case 9: return this.CanSeal;
            }
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
                case 0: OriginalId = (int)value; break;
                case 4: CancelTypeInternal = (int?)value != null ? new JobCancelType?((JobCancelType)((int?)value).Value) : null; break;
                case 5: CanHelpRequest = (bool?)value; break;
                // Cast to a plain bool, since `can_seal` is registered as non-nullable.
                case 9: CanSeal = (bool)value; break;
            }
        }

        // RecordAccessor
        object IRecordAccessor.Get(int index)
        {
            // Slots 0–6 mirror `Job`'s accessor, which this method replaces for this type.
            switch(index)
            {
                case 0: return this.OriginalId;
                case 1: return this.StartDate;
                case 2: return this.FinishDate;
                case 3: return this.OriginalFinishDate;
                case 4: return this.CancelTypeInternal;
                case 5: return this.CanHelpRequest;
                case 6: return this.HelpInfo;
                case 7: return this.CaptorCityPosition;
                case 8: return this.CaptorOutline;
                case 9: return this.CanSeal;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored. A value of the wrong type throws at the cast.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: OriginalId = (int)value; break;
                case 1: StartDate = (DateTimeOffset)value; break;
                case 2: FinishDate = (DateTimeOffset)value; break;
                case 3: OriginalFinishDate = (DateTimeOffset?)value; break;
                case 4: CancelTypeInternal = (JobCancelType?)value; break;
                case 5: CanHelpRequest = (bool?)value; break;
                case 6: HelpInfo = (AllianceHelpInfo)value; break;
                case 7: CaptorCityPosition = (GlobalPosition)value; break;
                case 8: CaptorOutline = (UserOutline)value; break;
                case 9: CanSeal = (bool)value; break;
            }
        }

        static JobCaptured()
        {
            // Layout must stay in step with both accessor pairs. The factory lambda creates empty
            // instances that are then filled slot by slot.
            TypeRepository.Register(typeof(JobCaptured), new MergedChildTypeInfo(
                typeof(JobCaptured),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                    new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
                    new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
                    new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
                    new RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
                    new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
                    new RecordFieldInfo(typeof(GlobalPosition), "captor_city_position", 7, false),
                    new RecordFieldInfo(typeof(UserOutline), "captor_outline", 8, false),
                    new RecordFieldInfo(typeof(bool), "can_seal", 9, true),
                },
                1954653173, () => new JobCaptured(), 12, null
            ));
        }

        // IDependent<SyncRepository>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // The base field must be set here too, because this re-implementation replaces `Job`'s
            // setter.
            this._inventories = repository;
            // The outline is forwarded the repository so it can resolve its own data. If the
            // outline is null when this runs, it is skipped, and an outline assigned later does
            // not receive the repository.
            if(CaptorOutline != null) CaptorOutline.SetRepository(repository);
        }

        // IDependent<MasterRepository>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            // Same forwarding for master data; an outline set after injection is not updated.
            if(CaptorOutline != null) CaptorOutline.SetRepository(repository);
        }
    }
}
