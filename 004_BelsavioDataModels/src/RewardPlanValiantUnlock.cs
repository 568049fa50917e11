/*
 * Describes a reward that unlocks one valiant, picked by a master id, with a quantity. The static
 * constructor registers both fields and a factory with TypeRepository, and the IRecordAccessor
 * methods read and write them by index. Order comes from the ValiantTemplateMaster found through
 * the repository given to SetRepository. That call must therefore happen before sorting.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RewardPlanValiantUnlock : RewardPlan, IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Unlike the friendship grade plan, which uses the same template id, ordering here comes
        /// from the master rather than from the quantity.
        /// </summary>
        public override long Order => ValiantTemplateMaster.Order;
        public override RewardPlanType Discriminator => RewardPlanType.ValiantUnlock;

        public int MasterId { get; set; }

        public RewardPlanValiantUnlock()
        {
        }

        public RewardPlanValiantUnlock(long quantity, int masterId)
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        public RewardPlanValiantUnlock(RewardPlanValiantUnlock x) : this(x.Quantity, x.MasterId)
        {
        }

        static RewardPlanValiantUnlock()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
                new RecordFieldInfo(typeof(int), "master_id", 1),
            };
            // Index 0 is quantity and 1 is master_id, the same numbers Get and Set use.
            TypeRepository.Register(typeof(RewardPlanValiantUnlock),
                new MergedChildTypeInfo(typeof(RewardPlanValiantUnlock), fields, 1056272034, New, 11, null));
        }

        private static RewardPlanValiantUnlock New() => new RewardPlanValiantUnlock();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return MasterId;
                default: return null;
            }
        }

        /// <summary>
        /// An index other than 0 or 1 is ignored. A value of the wrong boxed type makes the cast
        /// throw.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        /// <summary>
        /// The template is looked up again on each read, so a changed MasterId takes effect
        /// immediately.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => _masters.GetValiantTemplate(MasterId);
    }
}
