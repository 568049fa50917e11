/*
 * Describes a reward of some quantity of one alliance gift, picked by a master id. The static
 * constructor registers the two stored fields and a factory with TypeRepository. The
 * IRecordAccessor methods read and write those same fields by index. Name and Order are not
 * stored: they come from the AllianceGiftMaster, which is looked up through the MasterRepository
 * passed to SetRepository. That call must therefore come before either property is read.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RewardPlanAllianceGift : RewardPlan, IRecordAccessor, IDependent<MasterRepository>
    {
        public override string Name => AllianceGiftMaster.Name;
        public override long Order => AllianceGiftMaster.Order;
        public override RewardPlanType Discriminator => RewardPlanType.AllianceGift;

        public int MasterId { get; set; }

        public RewardPlanAllianceGift()
        {
        }

        public RewardPlanAllianceGift(long quantity, int masterId)
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        public RewardPlanAllianceGift(RewardPlanAllianceGift x) : this(x.Quantity, x.MasterId)
        {
        }

        static RewardPlanAllianceGift()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
                new RecordFieldInfo(typeof(int), "master_id", 1),
            };
            // Index 0 is quantity and 1 is master_id. Get and Set below use the same numbers, so
            // any change here must be made in all three places.
            TypeRepository.Register(typeof(RewardPlanAllianceGift),
                new MergedChildTypeInfo(typeof(RewardPlanAllianceGift), fields, -1806286642, New, 8, null));
        }

        private static RewardPlanAllianceGift New() => new RewardPlanAllianceGift();

        /// <summary>
        /// An index outside 0 and 1 returns null rather than throwing.
        /// </summary>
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
        /// An index outside 0 and 1 is ignored. A boxed value of the wrong type makes the cast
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
        /// The master is looked up again on every read, so a change to MasterId shows up at once.
        /// </summary>
        public AllianceGiftMaster AllianceGiftMaster => _masters.GetAllianceGift(MasterId);
    }
}
