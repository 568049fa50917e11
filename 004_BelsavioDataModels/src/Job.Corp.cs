/*
 * A research job, a Job subtype that records the ability tree, node and grade being researched.
 * The node's master is looked up from the inherited master repository on first access and then
 * cached. Fields are registered with TypeRepository as a merged child type, so generic record code
 * can create instances and read or write the common job fields and the research fields by index.
 * Discriminator reports the Research job type.
 */
using System;
using OC.Collections;
using OC.Collections.Repository;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using OC.Foundation;
using OC.Collections.Hierarchy;

namespace Belsavio.DataModels
{
    public class JobResearch : Job, IRecordAccessor
    {
        AbilityNodeMaster _nodeMaster;
        public AbilityNodeMaster AbilityNodeMaster
        {
            // The ?? only caches a non-null result; if the lookup returns null, it is repeated on
            // every read.
            get { return _nodeMaster ?? (_nodeMaster = GetAbilityNodeMaster()); }
        }

        AbilityNodeMaster GetAbilityNodeMaster()
        {
            // The lookup needs the inherited _masters to be set, and it uses the current TreeId
            // and NodeId. Changing either after the first successful read does not refresh the
            // cached node.
            return _masters.GetAcademyAbility().GetNode(TreeId, NodeId);
        }
        public override JobType Discriminator
{
	get { return JobType.Research; }
}

        public int TreeId { get; set; }

        public int NodeId { get; set; }

        public int Grade { get; set; }

        public JobResearch()
        {
        }

        /// <summary>
        /// HelpInfo is deep-cloned so the new job does not share that object with the caller. A
        /// null helpInfo leaves HelpInfo at its default.
        /// </summary>
        public JobResearch(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, int treeId, int nodeId, int grade)
        {
            OriginalId = originalId;
            StartDate = startDate;
            FinishDate = finishDate;
            OriginalFinishDate = originalFinishDate;
            CancelTypeInternal = cancelTypeInternal;
            CanHelpRequest = canHelpRequest;
            if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
            TreeId = treeId;
            NodeId = nodeId;
            Grade = grade;
        }

        /// <summary>
        /// The copy has its own deep-cloned HelpInfo. It starts without a cached node master, and
        /// this constructor does not assign _masters.
        /// </summary>
        public JobResearch(JobResearch x)
            : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo, x.TreeId, x.NodeId, x.Grade)
        {
        }

        static JobResearch()
        {
            // Registers ten fields. Indices 0 to 6 are the common job fields and 7 to 9 the
            // research fields; each must match the Get and Set cases.
            TypeRepository.Register(typeof(JobResearch), new MergedChildTypeInfo(typeof(JobResearch), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),
                new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),
                new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),
                new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),
                new RecordFieldInfo(typeof(bool?), "can_help_request", 5),
                new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),
                new RecordFieldInfo(typeof(int), "tree_id", 7),
                new RecordFieldInfo(typeof(int), "node_id", 8),
                new RecordFieldInfo(typeof(int), "grade", 9),
            }, -212001666, New, 6, (Func<object, IRecordAccessor>)null));
        }

        static JobResearch New()
        {
            return new JobResearch();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The registered "id" field maps to OriginalId.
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
        /// Unlike the constructor, index 6 stores the given HelpInfo without cloning. Unknown
        /// indices are ignored, and null on a non-nullable field throws on the cast.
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
    }
}
