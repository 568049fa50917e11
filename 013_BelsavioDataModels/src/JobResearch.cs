/*
 * Holds one research job identified by TreeId, NodeId and Grade, and resolves the matching ability
 * node from the academy ability master. The node lookup is lazy: AbilityNodeMaster calls
 * GetAbilityNodeMaster on first read and keeps the result in _nodeMaster. The static registration
 * and the Get/Set and GetNumber/SetNumber switches share one numbering of ten fields. All three
 * research fields are numeric, so they appear in both pairs. Unlike the boost and rally jobs, this
 * type takes no repository through IDependent; the lookup reads the inherited _masters field as it
 * stands.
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
	public class JobResearch : Job, IRecordAccessor, IRecordNumberAccessor
	{
            /// <summary>
            /// Cache for the node lookup; it stays null until the first read of AbilityNodeMaster.
            /// </summary>
            private AbilityNodeMaster _nodeMaster;

            /// <summary>
            /// The ?? operator caches only a non-null result: if the lookup returns null, the next
            /// read tries again. A found node is kept for the object's life, so TreeId and NodeId
            /// must be final before the first read.
            /// </summary>
            public AbilityNodeMaster AbilityNodeMaster => _nodeMaster ?? (_nodeMaster = GetAbilityNodeMaster());

            /// <summary>
            /// Grade plays no part in the lookup; only the tree and node ids select the node.
            /// </summary>
            private AbilityNodeMaster GetAbilityNodeMaster()
                => _masters.GetAcademyAbility().GetNode(TreeId, NodeId);

            public override JobType Discriminator => JobType.Research;

            public int TreeId { get; set; }
            public int NodeId { get; set; }
            public int Grade { get; set; }

            public JobResearch()
            {
            }

            /// <summary>
            /// Fills the ten registered fields in index order; _nodeMaster is not touched, so it
            /// stays empty until read.
            /// </summary>
            public JobResearch(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, int treeId, int nodeId, int grade)
            {
                OriginalId = originalId;
                StartDate = startDate;
                FinishDate = finishDate;
                OriginalFinishDate = originalFinishDate;
                CancelTypeInternal = cancelTypeInternal;
                CanHelpRequest = canHelpRequest;
                HelpInfo = helpInfo;
                TreeId = treeId;
                NodeId = nodeId;
                Grade = grade;
            }

            static JobResearch()
            {
                // Fields 7 to 9 carry the numeric flag alongside 0, 4 and 5, matching the six
                // cases in GetNumber and SetNumber.
                TypeRepository.Register(typeof(JobResearch), new MergedChildTypeInfo(
                    typeof(JobResearch),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "id", 0, true),
                        new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                        new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
                        new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
                        new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
                        new RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
                        new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
                        new RecordFieldInfo(typeof(int), "tree_id", 7, true),
                        new RecordFieldInfo(typeof(int), "node_id", 8, true),
                        new RecordFieldInfo(typeof(int), "grade", 9, true),
                    },
                    -1176493909,
                    () => new JobResearch(),
                    6,
                    (Func<object, IRecordAccessor>)null));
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
                    case 7: return TreeId;
                    case 8: return NodeId;
                    case 9: return Grade;
                    default: return null;
                }
            }

            /// <summary>
            /// Covers the six flagged indices; object fields such as the dates or HelpInfo give
            /// default(Number).
            /// </summary>
            Number IRecordNumberAccessor.GetNumber(int index)
            {
                switch (index)
                {
                    case 0: return (Number)OriginalId;
                    case 4: return (Number)(int?)CancelTypeInternal;
                    case 5: return (Number)CanHelpRequest;
                    case 7: return (Number)TreeId;
                    case 8: return (Number)NodeId;
                    case 9: return (Number)Grade;
                    default: return default(Number);
                }
            }

            /// <summary>
            /// Changing TreeId or NodeId here after AbilityNodeMaster has been read leaves the
            /// cached node in place.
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
                    case 7: TreeId = (int)value; break;
                    case 8: NodeId = (int)value; break;
                    case 9: Grade = (int)value; break;
                }
            }

            /// <summary>
            /// Number converts to int by explicit cast for the three research fields, as it does
            /// for OriginalId.
            /// </summary>
            void IRecordNumberAccessor.SetNumber(int index, Number value)
            {
                switch (index)
                {
                    case 0: OriginalId = (int)value; break;
                    case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
                    case 5: CanHelpRequest = (bool?)value; break;
                    case 7: TreeId = (int)value; break;
                    case 8: NodeId = (int)value; break;
                    case 9: Grade = (int)value; break;
                }
            }
    }
}
