/*
 * Construction job for a building slot, adding place id, deleting flag, building master id and
 * grade at record slots 7–10. The class re-lists the record-accessor interfaces, so its own
 * accessor methods replace `Job`'s for calls through those interfaces. That is why slots 0–6 are
 * repeated here. The static constructor registers the full eleven-field layout as a child type
 * with a factory. `BuildingMaster` resolves the master data through the injected master
 * repository.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// `IDependent&lt;SyncRepository&gt;` is not re-listed, so `Job`'s implementation still stores
    /// the synced repository for this type.
    /// </summary>
    public class JobBuilding : Job, IJobBuilding, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override JobType Discriminator
        {
            get { return JobType.Building; }
        }

        /// <summary>
        /// Read by `Job.Building` through `IJobBuilding` to find the building outline.
        /// </summary>
        public int PlaceId { get; set; }
        public bool? IsDeleting { get; set; }
        public int BuildingMasterId { get; set; }
        public int Grade { get; set; }

        public JobBuilding()
        {
        }

        public JobBuilding(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, int placeId, bool? isDeleting, int buildingMasterId, int grade)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            HelpInfo = helpInfo;
            PlaceId = placeId;
            IsDeleting = isDeleting;
            BuildingMasterId = buildingMasterId;
            Grade = grade;
        }

        // RecordNumberAccessor
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Numeric slots are the base 0, 4, 5 plus all four building fields. The dates and help
            // info are left to `IRecordAccessor`.
            switch(index)
            {
                case 0: return this.OriginalId;
                case 4: return CancelTypeInternal.HasValue ? new int?((int)CancelTypeInternal.Value) : null;
                case 5: return this.CanHelpRequest;
                case 7: return this.PlaceId;
                // A null deleting flag passes through as a null number.
                case 8: return this.IsDeleting;
                case 9: return this.BuildingMasterId;
                case 10: return this.Grade;
                default: return default(Number);
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
                case 0: OriginalId = (int)value; break;
                // Same conversion as the base: null clears the cancel type, otherwise the int is
                // cast back to the enum.
                case 4: CancelTypeInternal = (int?)value != null ? new JobCancelType?((JobCancelType)((int?)value).Value) : null; break;
                case 5: CanHelpRequest = (bool?)value; break;
                case 7: PlaceId = (int)value; break;
                case 8: IsDeleting = (bool?)value; break;
                case 9: BuildingMasterId = (int)value; break;
                case 10: Grade = (int)value; break;
            }
        }

        // RecordAccessor
        object IRecordAccessor.Get(int index)
        {
            // Slots 0–6 must stay identical to `Job`'s, because this method fully replaces the
            // base one for this type.
            switch(index)
            {
                case 0: return this.OriginalId;
                case 1: return this.StartDate;
                case 2: return this.FinishDate;
                case 3: return this.OriginalFinishDate;
                case 4: return this.CancelTypeInternal;
                case 5: return this.CanHelpRequest;
                case 6: return this.HelpInfo;
                case 7: return this.PlaceId;
                case 8: return this.IsDeleting;
                case 9: return this.BuildingMasterId;
                case 10: return this.Grade;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indices are ignored. The casts must agree with the types registered below or
        /// they throw.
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
                case 7: PlaceId = (int)value; break;
                case 8: IsDeleting = (bool?)value; break;
                case 9: BuildingMasterId = (int)value; break;
                case 10: Grade = (int)value; break;
            }
        }

        static JobBuilding()
        {
            // Field names, ordinals and numeric flags must match the accessors above. The lambda
            // is how new `JobBuilding` instances are created.
            TypeRepository.Register(typeof(JobBuilding), new MergedChildTypeInfo(
                typeof(JobBuilding),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0, true),
                    new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                    new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
                    new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
                    new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
                    new RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
                    new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
                    new RecordFieldInfo(typeof(int), "place_id", 7, true),
                    new RecordFieldInfo(typeof(bool?), "is_deleting", 8, true),
                    new RecordFieldInfo(typeof(int), "building_master_id", 9, true),
                    new RecordFieldInfo(typeof(int), "grade", 10, true),
                },
                -658803983, () => new JobBuilding(), 4, null
            ));
        }

        // IDependent<MasterRepository>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Same body as the base, re-implemented because the interface is re-listed on this
            // class.
            this._masters = repository;
        }

        public BuildingMaster BuildingMaster
        {
            // Reads through the protected property, so the master repository must already be
            // injected. Otherwise `MasterRepository` is null and this throws.
            get { return MasterRepository.GetBuilding(this.BuildingMasterId); }
        }
    }
}
