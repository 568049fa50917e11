/*
 * Describes a reward of some quantity of one material, picked by a master id. Name, ImageId, Order
 * and rarity come from the MaterialMaster found through the repository given to SetRepository.
 * GetMaterial builds a Material from the plan. QuantityInInventory watches the holder with the
 * same master id in the synced inventory. The static constructor registers both fields and a
 * factory with TypeRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RewardPlanMaterial : RewardPlan, IRecordAccessor, IDependent<MasterRepository>
    {
        public override string Name => MaterialMaster.Info.Name;
        /// <summary>
        /// Rarity 3 or above allows the effect, so rarity 2 gives false and rarity 3 gives true.
        /// </summary>
        public override bool CanPlayEffect() => MaterialMaster.Rarity >= 3;
        public int ImageId => MaterialMaster.Info.ImageId;
        /// <summary>
        /// Each call builds a new Material bound to the same repository.
        /// </summary>
        public Material GetMaterial() => new Material(MasterId, Quantity).With(_masters);

        public override INotifyItemChangedItem<long> QuantityInInventory(SyncRepository inventory)
        {
            // The holder is keyed directly by MasterId. A missing or null item gives 0, so an
            // unowned material reads as 0.
            return inventory.Materials
                            .GetItemHolder(MasterId)
                            .Select(x => x?.Quantity ?? 0L);
        }

        public override long Order => MaterialMaster.Order;
        public override RewardPlanType Discriminator => RewardPlanType.Material;

        public int MasterId { get; set; }

        public RewardPlanMaterial()
        {
        }

        public RewardPlanMaterial(long quantity, int masterId)
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        public RewardPlanMaterial(RewardPlanMaterial x) : this(x.Quantity, x.MasterId)
        {
        }

        static RewardPlanMaterial()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
                new RecordFieldInfo(typeof(int), "master_id", 1),
            };
            // Index 0 is quantity and 1 is master_id. Get and Set below share this numbering.
            TypeRepository.Register(typeof(RewardPlanMaterial),
                new MergedChildTypeInfo(typeof(RewardPlanMaterial), fields, 1266345895, New, 5, null));
        }

        private static RewardPlanMaterial New() => new RewardPlanMaterial();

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
        /// An unknown index is ignored. A value of the wrong boxed type makes the cast throw.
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
        /// The master is looked up again on every read, so SetRepository must come first.
        /// </summary>
        public MaterialMaster MaterialMaster => _masters.GetMaterial(MasterId);
    }
}
