/*
 * Holds one boost job: a Job whose effect comes from a consumable master record looked up by
 * ConsumableMasterId. The static constructor registers the record layout with TypeRepository as
 * nine numbered fields. The Get/Set and GetNumber/SetNumber switches read and write by those same
 * indices, so a field added or moved must change in all five places together. Code, ConsumableType
 * and the boost parameter each go through the ConsumableMaster lookup on every read. SetRepository
 * stores the MasterRepository in the inherited _masters field.
 */
using System;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;

using WelneLio.Inventories;
using GeneratedCommon.Dependency;

using GeneratedCommon.Reflection;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class JobBoost : Job, IBoost, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
            /// <summary>
            /// Reading Code runs a fresh master lookup each time; ConsumableType and BoostParameter
            /// derive from it, so each of them repeats the lookup too.
            /// </summary>
            public ConsumableCode Code => ConsumableMaster.Code;
            public ConsumableType ConsumableType => Code.Type;

            ParameterCode IBoost.BoostParameter => Code.ParameterCode;

            JobBoost IBoost.Job => this;
            /// <summary>
            /// The share of the job still to run, the complement of Progress: a job at Progress
            /// 0.25 reports 0.75.
            /// </summary>
            float IBoost.RemainderProgress => 1f - Progress;
            TimeSpan IBoost.RemainderTime => RemainderTime;

            public override JobType Discriminator => JobType.Boost;

            /// <summary>
            /// Key into the consumable master table; it is internal, so outside code reaches the
            /// record only through ConsumableMaster.
            /// </summary>
            internal int ConsumableMasterId { get; set; }
            public string UserName { get; set; }

            /// <summary>
            /// Used by the factory lambda in the registration below; it leaves every field at its
            /// default.
            /// </summary>
            public JobBoost()
            {
            }

            /// <summary>
            /// Sets every registered field at once, in the same order as field indices 0 to 8.
            /// </summary>
            public JobBoost(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, int consumableMasterId, string userName)
            {
                OriginalId = originalId;
                StartDate = startDate;
                FinishDate = finishDate;
                OriginalFinishDate = originalFinishDate;
                CancelTypeInternal = cancelTypeInternal;
                CanHelpRequest = canHelpRequest;
                HelpInfo = helpInfo;
                ConsumableMasterId = consumableMasterId;
                UserName = userName;
            }

            static JobBoost()
            {
                // Runs once before the type is first used. The boolean on each field is true for
                // indices 0, 4, 5 and 7, exactly the ones GetNumber and SetNumber handle.
                TypeRepository.Register(typeof(JobBoost), new MergedChildTypeInfo(
                    typeof(JobBoost),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "id", 0, true),
                        new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                        new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
                        new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
                        new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
                        new RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
                        new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
                        new RecordFieldInfo(typeof(int), "consumable_master_id", 7, true),
                        new RecordFieldInfo(typeof(string), "user_name", 8, false),
                    },
                    -1946670907,
                    () => new JobBoost(),
                    8,
                    (Func<object, IRecordAccessor>)null));
            }

            object IRecordAccessor.Get(int index)
            {
                // Unknown indices return null rather than throwing.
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
                    case 8: return UserName;
                    default: return null;
                }
            }

            Number IRecordNumberAccessor.GetNumber(int index)
            {
                // Only the flagged fields are handled. The cancel type goes through int?, so a
                // null cancel type becomes a null int? before conversion. Any other index gives
                // default(Number).
                switch (index)
                {
                    case 0: return (Number)OriginalId;
                    case 4: return (Number)(int?)CancelTypeInternal;
                    case 5: return (Number)CanHelpRequest;
                    case 7: return (Number)ConsumableMasterId;
                    default: return default(Number);
                }
            }

            void IRecordAccessor.Set(int index, object value)
            {
                // Each cast unboxes to the stored type directly. A value of the wrong type throws
                // InvalidCastException, and null for a non-nullable field such as index 0 or 7
                // throws NullReferenceException. Unknown indices are ignored.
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
                    case 8: UserName = (string)value; break;
                }
            }

            void IRecordNumberAccessor.SetNumber(int index, Number value)
            {
                switch (index)
                {
                    case 0: OriginalId = (int)value; break;
                    case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
                    case 5: CanHelpRequest = (bool?)value; break;
                    case 7: ConsumableMasterId = (int)value; break;
                }
            }

            /// <summary>
            /// Stores the repository only; unlike the rally and soldier jobs, this job has no child
            /// records to pass it on to.
            /// </summary>
            void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
            {
                _masters = repository;
            }

            /// <summary>
            /// ConsumableMasterId is passed as int?, so the lookup always receives a value,
            /// including 0 for a job whose fields were never filled.
            /// </summary>
            public ConsumableMaster ConsumableMaster
                => this.MasterRepository.GetConsumable((int?)ConsumableMasterId);
    }
}
