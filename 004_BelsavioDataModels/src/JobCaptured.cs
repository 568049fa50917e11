/*
 * Models a job in the Captured state as a Job subclass that adds the captor's city position, the
 * captor's outline and a CanSeal flag to the inherited timing, cancel and help fields. Its static
 * constructor registers ten indexed fields with TypeRepository, and the explicit Get and Set
 * methods map indexes 0 to 9 onto the properties, with id at 0 feeding OriginalId and cancel_type
 * at 4 feeding CancelTypeInternal. The constructors deep-clone the reference-typed members, while
 * Set stores whatever it is given. The two SetRepository methods store the master and sync
 * repositories in inherited fields and pass them on to CaptorOutline only.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class JobCaptured : Job, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        public override JobType Discriminator
        {
            get { return JobType.Captured; }
        }

        public GlobalPosition CaptorCityPosition { get; set; }

        public UserOutline CaptorOutline { get; set; }

        public bool CanSeal { get; set; }

        public JobCaptured() {}

        /// <summary>
        /// Each non-null object argument is deep-cloned, so the job owns its own HelpInfo,
        /// CaptorCityPosition and CaptorOutline; a null argument leaves that property null.
        /// </summary>
        public JobCaptured(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, GlobalPosition captorCityPosition, UserOutline captorOutline, bool canSeal)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
            if (captorCityPosition != null) CaptorCityPosition = captorCityPosition.DeepClone();
            if (captorOutline != null) CaptorOutline = captorOutline.DeepClone();
            CanSeal = canSeal;
        }

        /// <summary>
        /// Built through the full constructor, so the object members of x are cloned rather than
        /// shared.
        /// </summary>
        public JobCaptured(JobCaptured x) : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo, x.CaptorCityPosition, x.CaptorOutline, x.CanSeal) {}

        static JobCaptured() {
            TypeRepository.Register(typeof(JobCaptured), new MergedChildTypeInfo(typeof(JobCaptured), new[] {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),
                new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),
                new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),
                new RecordFieldInfo(typeof(bool?), "can_help_request", 5),
                new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),
                new RecordFieldInfo(typeof(GlobalPosition), "captor_city_position", 7),
                new RecordFieldInfo(typeof(UserOutline), "captor_outline", 8),
                new RecordFieldInfo(typeof(bool), "can_seal", 9)
            }, -1674940604, New, 12, null));
        }

        private static JobCaptured New()
        {
            return new JobCaptured();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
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
            case 7:
                return CaptorCityPosition;
            case 8:
                return CaptorOutline;
            case 9:
                return CanSeal;
            default:
                return null;
            }
        }

        /// <summary>
        /// Indexes 0, 1, 2 and 9 unbox to non-nullable types and throw on null, while the nullable
        /// and class-typed indexes accept null; an unknown index is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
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
            case 7:
                CaptorCityPosition = (GlobalPosition)value;
                break;
            case 8:
                CaptorOutline = (UserOutline)value;
                break;
            case 9:
                CanSeal = (bool)value;
                break;
            }
        }

        /// <summary>
        /// Stores the repository in the inherited _masters field and hands it down to CaptorOutline
        /// if set; HelpInfo and CaptorCityPosition do not receive it. CaptorOutline is read at call
        /// time, so an outline assigned later, for example through Set, gets no repository until
        /// this runs again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (CaptorOutline != null) DependentExtensions.SetRepository<MasterRepository>(CaptorOutline, repository);
        }

        /// <summary>
        /// Follows the same pattern for the sync repository: it is kept in _inventories and
        /// forwarded only to CaptorOutline.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (CaptorOutline != null) DependentExtensions.SetRepository<SyncRepository>(CaptorOutline, repository);
        }
    }
}
