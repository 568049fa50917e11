/*
 * Describes a friendship grade reward as a quantity plus a master id. The static constructor
 * registers both fields and a factory with TypeRepository, and the IRecordAccessor methods read
 * and write them by index. Order is the quantity itself. The master id resolves to a
 * ValiantTemplateMaster through the repository given to SetRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RewardPlanFriendshipGrade : RewardPlan, IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Sorting uses the quantity, not anything from the master, so no repository is needed to
        /// compute it.
        /// </summary>
        public override long Order => Quantity;
        public override RewardPlanType Discriminator => RewardPlanType.FriendshipGrade;

        public int MasterId { get; set; }

        public RewardPlanFriendshipGrade()
        {
        }

        public RewardPlanFriendshipGrade(long quantity, int masterId)
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        public RewardPlanFriendshipGrade(RewardPlanFriendshipGrade x) : this(x.Quantity, x.MasterId)
        {
        }

        static RewardPlanFriendshipGrade()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
                new RecordFieldInfo(typeof(int), "master_id", 1),
            };
            // Index 0 is quantity and 1 is master_id, matching the cases in Get and Set.
            TypeRepository.Register(typeof(RewardPlanFriendshipGrade),
                new MergedChildTypeInfo(typeof(RewardPlanFriendshipGrade), fields, 82597592, New, 13, null));
        }

        private static RewardPlanFriendshipGrade New() => new RewardPlanFriendshipGrade();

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
        /// An index other than 0 or 1 is ignored.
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
        /// MasterId here names a valiant template. The lookup runs on every read, so SetRepository
        /// must have been called first.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => _masters.GetValiantTemplate(MasterId);
    }
}
