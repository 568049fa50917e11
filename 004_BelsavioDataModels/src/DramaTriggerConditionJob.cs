/*
 * Models a job trigger condition: a required integer JobType and three optional filters, a
 * MarchType, an integer Value and a flag for requesting alliance help. The static constructor
 * registers a five-field layout, indices 0 to 4, which Get and Set mirror case by case. New
 * supplies empty instances that the record layer fills through Set.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.Job)]
    public class DramaTriggerConditionJob : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.Job;

        public int JobType { get; set; }

        public MarchType? MarchType { get; set; }

        /// <summary>
        /// Null leaves the value unspecified, unlike JobType, which always holds an int and is 0 on
        /// a fresh instance.
        /// </summary>
        public int? Value { get; set; }

        public bool? CanRequestAllianceHelp { get; set; }

        public DramaTriggerConditionJob()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }
        
        public DramaTriggerConditionJob(bool exists, int jobType, MarchType? marchType, int? value, bool? canRequestAllianceHelp)
        {
            Exists = exists;
            JobType = jobType;
            MarchType = marchType;
            Value = value;
            CanRequestAllianceHelp = canRequestAllianceHelp;
        }

        public DramaTriggerConditionJob(DramaTriggerConditionJob x) : this(x.Exists, x.JobType, x.MarchType, x.Value, x.CanRequestAllianceHelp)
        {
        }

        static DramaTriggerConditionJob()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(int), "job_type", 1),
                new RecordFieldInfo(typeof(MarchType?), "march_type", 2),
                new RecordFieldInfo(typeof(int?), "value", 3),
                new RecordFieldInfo(typeof(bool?), "can_request_alliance_help", 4),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionJob),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionJob), fields, -357515345, New, 1, null));
        }

        private static DramaTriggerConditionJob New() => new DramaTriggerConditionJob();

        /// <summary>
        /// Returns boxed values; a null optional property comes back as null, the same result an
        /// unknown index gives, so the return value alone does not tell the two apart.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return JobType;
                case 2: return MarchType;
                case 3: return Value;
                case 4: return CanRequestAllianceHelp;
                default: return null;
            }
        }

        /// <summary>
        /// Index 1 is a non-nullable int, so a null value there throws; indices 2 to 4 take null
        /// and clear the optional filter.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: JobType = (int)value; break;
                case 2: MarchType = (MarchType?)value; break;
                case 3: Value = (int?)value; break;
                case 4: CanRequestAllianceHelp = (bool?)value; break;
            }
        }
    }
}
