/*
 * Describes a reward of some quantity of one treasure box, picked by a master id. Name, ImageId,
 * Order and rarity come from the TreasureBoxMaster found through the repository given to
 * SetRepository. GetTreasureBox builds a TreasureBox from the plan. QuantityInInventory watches
 * the holder with the same master id in the synced inventory. The static constructor registers
 * both fields and a factory with TypeRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RewardPlanTreasureBox : RewardPlan, IRecordAccessor, IDependent<MasterRepository>
    {
        public override string Name => TreasureBoxMaster.Info.Name;
        /// <summary>
        /// Rarity 3 or above allows the effect: a box of rarity 4 gives true and one of rarity 1
        /// gives false.
        /// </summary>
        public override bool CanPlayEffect() => TreasureBoxMaster.Rarity >= 3;
        public int ImageId => TreasureBoxMaster.Info.ImageId;
        /// <summary>
        /// Each call builds a new TreasureBox from the current MasterId and Quantity, bound to the
        /// same repository.
        /// </summary>
        public TreasureBox GetTreasureBox() => new TreasureBox(MasterId, Quantity).With(_masters);

        public override INotifyItemChangedItem<long> QuantityInInventory(SyncRepository inventory)
        {
            // The holder is keyed by MasterId. A missing or null box maps to 0, so an unowned box
            // reads as 0.
            return inventory.TreasureBoxes
                            .GetItemHolder(MasterId)
                            .Select(x => x?.Quantity ?? 0L);
        }

        public override long Order => TreasureBoxMaster.Order;
        public override RewardPlanType Discriminator => RewardPlanType.TreasureBox;

        public int MasterId { get; set; }

        public RewardPlanTreasureBox()
        {
        }

        public RewardPlanTreasureBox(long quantity, int masterId)
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        public RewardPlanTreasureBox(RewardPlanTreasureBox x) : this(x.Quantity, x.MasterId)
        {
        }

        static RewardPlanTreasureBox()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
                new RecordFieldInfo(typeof(int), "master_id", 1),
            };
            // Index 0 is quantity and 1 is master_id, matching the cases in Get and Set below.
            TypeRepository.Register(typeof(RewardPlanTreasureBox),
                new MergedChildTypeInfo(typeof(RewardPlanTreasureBox), fields, -235389360, New, 7, null));
        }

        private static RewardPlanTreasureBox New() => new RewardPlanTreasureBox();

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
        public TreasureBoxMaster TreasureBoxMaster => _masters.GetTreasureBox(MasterId);
    }
}
