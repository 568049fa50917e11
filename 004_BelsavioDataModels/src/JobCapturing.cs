/*
 * Models a job in the Capturing state as a Job subclass that adds a city position, a user outline,
 * valiant info and a CanSeal flag to the inherited job fields. Its static constructor registers
 * eleven indexed fields with TypeRepository, and the explicit Get and Set methods map indexes 0 to
 * 10 onto the properties, so the list and both switches must change together. The constructors
 * deep-clone each non-null object member, while Set stores values as given. Both repositories are
 * forwarded to UserOutline, and the master repository also goes to ValiantInfo.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class JobCapturing : Job, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        public override JobType Discriminator
        {
            get { return JobType.Capturing; }
        }

        public GlobalPosition CityPosition { get; set; }

        public UserOutline UserOutline { get; set; }

        public ValiantInfo ValiantInfo { get; set; }

        public bool CanSeal { get; set; }

        public JobCapturing() {}

        /// <summary>
        /// Value fields are copied directly, and each non-null object argument is deep-cloned so
        /// the job shares no HelpInfo, CityPosition, UserOutline or ValiantInfo with the caller;
        /// nulls stay null.
        /// </summary>
        public JobCapturing(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, GlobalPosition cityPosition, UserOutline userOutline, ValiantInfo valiantInfo, bool canSeal)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
            if (cityPosition != null) CityPosition = cityPosition.DeepClone();
            if (userOutline != null) UserOutline = userOutline.DeepClone();
            if (valiantInfo != null) ValiantInfo = valiantInfo.DeepClone();
            CanSeal = canSeal;
        }

        /// <summary>
        /// Because it routes through the full constructor, a copy of a capturing job clones its
        /// four object members.
        /// </summary>
        public JobCapturing(JobCapturing x) : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo, x.CityPosition, x.UserOutline, x.ValiantInfo, x.CanSeal) {}

        static JobCapturing() {
            // Indexes 0 to 6 name the same inherited fields as in JobCaptured; after that the
            // layouts differ, and valiant_info at 9 pushes can_seal to 10.
            TypeRepository.Register(typeof(JobCapturing), new MergedChildTypeInfo(typeof(JobCapturing), new[] {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),
                new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),
                new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),
                new RecordFieldInfo(typeof(bool?), "can_help_request", 5),
                new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),
                new RecordFieldInfo(typeof(GlobalPosition), "city_position", 7),
                new RecordFieldInfo(typeof(UserOutline), "user_outline", 8),
                new RecordFieldInfo(typeof(ValiantInfo), "valiant_info", 9),
                new RecordFieldInfo(typeof(bool), "can_seal", 10)
            }, 1709660542, New, 13, null));
        }

        private static JobCapturing New()
        {
            return new JobCapturing();
        }

        /// <summary>
        /// Returns each field boxed by index, with nullable members coming back as null when empty;
        /// an index outside 0 to 10 also gives null.
        /// </summary>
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
                return CityPosition;
            case 8:
                return UserOutline;
            case 9:
                return ValiantInfo;
            case 10:
                return CanSeal;
            default:
                return null;
            }
        }

        /// <summary>
        /// Index 0 unboxes to int, 1 and 2 to DateTimeOffset and 10 to bool, so null there throws
        /// NullReferenceException; the other indexes take null. An unknown index is ignored.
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
                CityPosition = (GlobalPosition)value;
                break;
            case 8:
                UserOutline = (UserOutline)value;
                break;
            case 9:
                ValiantInfo = (ValiantInfo)value;
                break;
            case 10:
                CanSeal = (bool)value;
                break;
            }
        }

        /// <summary>
        /// ValiantInfo receives the master repository alongside UserOutline, but CityPosition and
        /// HelpInfo do not. Members assigned after this call are not reached until it runs again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<MasterRepository>(UserOutline, repository);
            if (ValiantInfo != null) DependentExtensions.SetRepository<MasterRepository>(ValiantInfo, repository);
        }

        /// <summary>
        /// Only UserOutline gets the sync repository; ValiantInfo is left out here, unlike in the
        /// master overload above.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (UserOutline != null) DependentExtensions.SetRepository<SyncRepository>(UserOutline, repository);
        }
    }
}
