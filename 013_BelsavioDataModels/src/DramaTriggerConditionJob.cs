/*
 * Defines the job trigger condition: a job type, an optional march type, an optional value and an
 * optional alliance-help flag, beside the inherited IsPositive flag. The static constructor
 * registers five fields with TypeRepository at indexes 0 to 4. The object and number accessor
 * pairs map those same indexes onto the properties. Among the condition's own fields only JobType
 * is non-nullable, and the number path carries MarchType as an int?.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels {
    public class DramaTriggerConditionJob : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.Job;

        /// <summary>
        /// Stored as a plain int rather than an enum, so the number accessors pass it through with
        /// no enum cast.
        /// </summary>
        public int JobType { get; set; }

        public MarchType? MarchType { get; set; }

        public int? Value { get; set; }

        /// <summary>
        /// May ask for alliance help
        /// </summary>
        public bool? CanRequestAllianceHelp { get; set; }

        public DramaTriggerConditionJob() {
        }

        /// <summary>
        /// Arguments are assigned in registered field order. Passing null for any of the three
        /// nullable arguments leaves that property null.
        /// </summary>
        public DramaTriggerConditionJob(bool isPositive, int jobType, MarchType? marchType, int? value, bool? canRequestAllianceHelp) {
            IsPositive = isPositive;
            JobType = jobType;
            MarchType = marchType;
            Value = value;
            CanRequestAllianceHelp = canRequestAllianceHelp;
        }

        static DramaTriggerConditionJob() {
            TypeRepository.Register(
                typeof(DramaTriggerConditionJob),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionJob),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(bool), "exists", 0, true),
                        new RecordFieldInfo(typeof(int), "job_type", 1, true),
                        new RecordFieldInfo(typeof(MarchType?), "march_type", 2, true),
                        new RecordFieldInfo(typeof(int?), "value", 3, true),
                        new RecordFieldInfo(typeof(bool?), "can_request_alliance_help", 4, true),
                    },
                    -1090453078,
                    () => new DramaTriggerConditionJob(),
                    baseTypeAlign: 1,
                    parentAccessorFactory: null
                )
            );
        }

        Object IRecordAccessor.Get(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return JobType;
                case 2: return MarchType;
                case 3: return Value;
                case 4: return CanRequestAllianceHelp;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            switch ( index ) {
                case 0: return IsPositive;
                case 1: return JobType;
                // Casting to int? hands a null MarchType on as a null int? instead of forcing a
                // non-nullable value. A set MarchType becomes its underlying int.
                case 2: return (int?)MarchType;
                case 3: return Value;
                case 4: return CanRequestAllianceHelp;
            }
            return default;
        }

        /// <summary>
        /// Index 1 needs a boxed int, and null there throws. Indexes 2 to 4 use nullable casts, so
        /// null is accepted and clears the property. Unknown indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, Object value) {
            switch ( index ) {
                case 0: IsPositive = (bool)value; break;
                case 1: JobType = (int)value; break;
                case 2: MarchType = (MarchType?)value; break;
                case 3: Value = (int?)value; break;
                case 4: CanRequestAllianceHelp = (bool?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch ( index ) {
                case 0: IsPositive = (bool)(Number)value; break;
                case 1: JobType = (int)(Number)value; break;
                // Mirrors GetNumber by going from Number to int? and then to MarchType?, with no
                // check that the int names a defined MarchType.
                case 2: MarchType = (MarchType?)(int?)(Number)value; break;
                case 3: Value = (int?)(Number)value; break;
                case 4: CanRequestAllianceHelp = (bool?)(Number)value; break;
            }
        }
    }
}
