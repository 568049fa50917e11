/*
 * Models a resource cell on the field. It stores a position, a master id, an indexed resource
 * value and a job. Those four values are registered with TypeRepository so IRecordAccessor can
 * read and write them by index. Display name, grade and expiry are derived from them. The two
 * SetRepository calls store the repositories and pass them on to Job. FieldResourceMaster,
 * DisplayName and DisplayGrade read _masters, so the MasterRepository must be set before any of
 * them is read.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class FieldDetailResource
        : FieldDetail, IFieldResource, IFieldJob, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Expiry comes from the job only when the job implements IExpiration. A null job, or one
        /// without expiry, gives ExpirationExtensions.Eternal.
        /// </summary>
        protected override System.DateTimeOffset GetExpiredDate() => (Job as IExpiration)?.ExpiredDate ?? ExpirationExtensions.Eternal;
        /// <summary>
        /// This is null whenever Job is not a JobCollection.
        /// </summary>
        public JobCollection JobCollection { get { return Job as JobCollection; } }
        public override int? DisplayGrade { get{ return FieldResourceMaster.Level; } }
        public override string DisplayName { get { return FieldResourceMaster.Name; } }
        bool IFieldJob.IsBarriered { get{ return false; } }
        bool? IFieldJob.IsVictory{ get { return null; } }
        /// <summary>
        /// Through IFieldJob the collection is exposed only when it exists and is enabled. A
        /// missing or disabled collection yields null.
        /// </summary>
        JobCollection IFieldJob.JobCollection { get { return (JobCollection?.IsEnabled ?? false) ? JobCollection : null; } }
        public override FieldDetailType Discriminator { get { return FieldDetailType.Resource; } }
        public int MasterId { get; set; }
        public ParameterIndexedValue Resource { get; set; }
        public Job Job { get; set; }

        public FieldDetailResource()
        {
        }

        public FieldDetailResource(PositionIndex position, int masterId, ParameterIndexedValue resource, Job job)
        {
            this.Position = position;
            this.MasterId = masterId;
            // The resource and the job are deep-cloned, so this record does not share them with
            // the caller. Null arguments leave the properties null.
            if(resource != null) Resource = resource.DeepClone<ParameterIndexedValue>();
            if(job != null) Job = job.DeepClone<Job>();
        }

        public FieldDetailResource(FieldDetailResource x) :
            this(x.Position, x.MasterId, x.Resource, x.Job)
        {}

        static FieldDetailResource()
        {
            // The field indices 0 to 3 here must match the cases in Get and Set below, or indexed
            // reads and writes hit the wrong property.
            TypeRepository.Register(typeof(FieldDetailResource), new MergedChildTypeInfo(typeof(FieldDetailResource), new[]
            {
                new RecordFieldInfo(typeof(PositionIndex), "position", 0),
                new RecordFieldInfo(typeof(int), "master_id", 1),
                new RecordFieldInfo(typeof(ParameterIndexedValue), "resource", 2),
                new RecordFieldInfo(typeof(Job), "job", 3),
            }, 525199825, New, 2, (System.Func<object, IRecordAccessor>)null));
        }

        private static FieldDetailResource New() { return new FieldDetailResource(); }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Position;
                case 1: return MasterId;
                case 2: return Resource;
                case 3: return Job;
                // Unknown indices read as null, and Set ignores them.
                default: return null;
            }
        }

        /// <summary>
        /// Set assigns the given objects directly, with no deep clone, unlike the constructor.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Position = (PositionIndex)value; break;
                case 1: MasterId = (int)value; break;
                case 2: Resource = (ParameterIndexedValue)value; break;
                case 3: Job = (Job)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The job gets the same repository so its own lookups work.
            if(Job != null) DependentExtensions.SetRepository<MasterRepository>(Job, repository);
        }

        /// <summary>
        /// Looked up again by MasterId on every read; nothing is cached.
        /// </summary>
        public FieldResourceMaster FieldResourceMaster { get { return _masters.GetFieldResource(MasterId); } }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if(Job != null) DependentExtensions.SetRepository<SyncRepository>(Job, repository);
        }
    }
}
