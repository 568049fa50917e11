/*
 * Describes a story unlock reward. It holds a quantity, a display name, a story master id and a
 * valiant template master id. Unlike most plans, Name is the stored DisplayName and Order is the
 * story id, so neither needs the repository. Only ValiantTemplateMaster reads from the repository
 * given to SetRepository. The static constructor registers four fields, one of them a string, with
 * TypeRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RewardPlanStoryUnlock : RewardPlan, IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// The name comes from the record, not a master lookup, so it works before SetRepository.
        /// </summary>
        public override string Name => DisplayName;
        /// <summary>
        /// Story id 42 gives Order 42, so unlocks sort by story id.
        /// </summary>
        public override long Order => StoryMasterId;
        public override RewardPlanType Discriminator => RewardPlanType.StoryUnlock;

        public string DisplayName { get; set; }
        public int StoryMasterId { get; set; }
        public int ValiantTemplateMasterId { get; set; }

        public RewardPlanStoryUnlock()
        {
        }

        public RewardPlanStoryUnlock(long quantity, string displayName, int storyMasterId, int valiantTemplateMasterId)
        {
            Quantity = quantity;
            DisplayName = displayName;
            StoryMasterId = storyMasterId;
            ValiantTemplateMasterId = valiantTemplateMasterId;
        }

        /// <summary>
        /// The copy shares the same DisplayName string, which does no harm because strings are
        /// immutable.
        /// </summary>
        public RewardPlanStoryUnlock(RewardPlanStoryUnlock x)
            : this(x.Quantity, x.DisplayName, x.StoryMasterId, x.ValiantTemplateMasterId)
        {
        }

        static RewardPlanStoryUnlock()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
                new RecordFieldInfo(typeof(string), "display_name", 1),
                new RecordFieldInfo(typeof(int), "story_master_id", 2),
                new RecordFieldInfo(typeof(int), "valiant_template_master_id", 3),
            };
            // Index 0 is quantity, 1 display_name, 2 story_master_id and 3
            // valiant_template_master_id. Get and Set must keep this order.
            TypeRepository.Register(typeof(RewardPlanStoryUnlock),
                new MergedChildTypeInfo(typeof(RewardPlanStoryUnlock), fields, 1575227711, New, 12, null));
        }

        private static RewardPlanStoryUnlock New() => new RewardPlanStoryUnlock();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return DisplayName;
                case 2: return StoryMasterId;
                case 3: return ValiantTemplateMasterId;
                default: return null;
            }
        }

        /// <summary>
        /// An unknown index is ignored. A null for index 1 is stored as a null name, while a null
        /// for indexes 0, 2 or 3 makes the unboxing cast throw.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: DisplayName = (string)value; break;
                case 2: StoryMasterId = (int)value; break;
                case 3: ValiantTemplateMasterId = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        /// <summary>
        /// This uses ValiantTemplateMasterId, not StoryMasterId, and is looked up on every read.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => _masters.GetValiantTemplate(ValiantTemplateMasterId);
    }
}
