/*
 * Describes a reward of some quantity of one enhancer, picked by a master id and a grade. Name and
 * ImageId come from the EnhancerMaster found through the repository given to SetRepository. Order
 * comes from the same master and depends on Grade. GetEnhancer builds an Enhancer from the three
 * fields. QuantityInInventory uses that Enhancer's Id to watch the matching holder in the synced
 * inventory. The static constructor registers the three fields and a factory with TypeRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RewardPlanEnhancer : RewardPlan, IRecordAccessor, IDependent<MasterRepository>
    {
        public override string Name => EnhancerMaster.Info.Name;
        /// <summary>
        /// Effects may play for every enhancer reward, with no rarity check as in the material and
        /// treasure box plans.
        /// </summary>
        public override bool CanPlayEffect() => true;
        public int ImageId => EnhancerMaster.Info.ImageId;
        /// <summary>
        /// Each call builds a new Enhancer from the current MasterId, Grade and Quantity and binds
        /// it to the same repository.
        /// </summary>
        public Enhancer GetEnhancer() => new Enhancer(MasterId, Grade, Quantity).With(_masters);

        public override INotifyItemChangedItem<long> QuantityInInventory(SyncRepository inventory)
        {
            // The key is the built Enhancer's Id, not MasterId as in the other plans. An empty
            // holder maps to 0, so an enhancer the player lacks reads as 0.
            return inventory.Enhancers
                            .GetItemHolder(GetEnhancer().Id)
                            .Select(x => x?.Quantity ?? 0L);
        }

        /// <summary>
        /// Two grades of the same master can get different orders, since the grade is passed in.
        /// </summary>
        public override long Order => EnhancerMaster.GetOrder(Grade);
        public override RewardPlanType Discriminator => RewardPlanType.Enhancer;

        public int MasterId { get; set; }
        public int Grade { get; set; }

        public RewardPlanEnhancer()
        {
        }

        public RewardPlanEnhancer(long quantity, int masterId, int grade)
        {
            Quantity = quantity;
            MasterId = masterId;
            Grade = grade;
        }

        public RewardPlanEnhancer(RewardPlanEnhancer x) : this(x.Quantity, x.MasterId, x.Grade)
        {
        }

        static RewardPlanEnhancer()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
                new RecordFieldInfo(typeof(int), "master_id", 1),
                new RecordFieldInfo(typeof(int), "grade", 2),
            };
            // Indexes 0, 1 and 2 are quantity, master_id and grade. Get and Set below must keep
            // the same numbering.
            TypeRepository.Register(typeof(RewardPlanEnhancer),
                new MergedChildTypeInfo(typeof(RewardPlanEnhancer), fields, -501091396, New, 6, null));
        }

        private static RewardPlanEnhancer New() => new RewardPlanEnhancer();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return MasterId;
                case 2: return Grade;
                default: return null;
            }
        }

        /// <summary>
        /// An unknown index is ignored. A value whose boxed type does not match makes the cast
        /// throw.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        public EnhancerMaster EnhancerMaster => _masters.GetEnhancer(MasterId);
    }
}
