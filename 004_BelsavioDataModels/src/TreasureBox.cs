/*
 * Record for a treasure box stack, held as a master id and a quantity. The stack interfaces map
 * onto those two properties, and Create makes a new stack of the same box. The name, image and
 * description are looked up through a master repository injected by SetRepository, which must be
 * called before those properties are read. The static constructor registers the field layout that
 * Get and Set index.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class TreasureBox : IStackable<TreasureBox>, IStackable, IIdentifiable, IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Only the master id goes into the new stack; the repository is not carried over.
        /// </summary>
        public TreasureBox Create(long quantity) => new TreasureBox(MasterId, quantity);
        TreasureBox IStackable<TreasureBox>.Create(long quantity) => Create(quantity);

        protected MasterRepository _masters;

        int IStackable.MasterId
        {
            get { return MasterId; }
            set { MasterId = value; }
        }

        long IStackable.Quantity
        {
            get { return Quantity; }
            set { Quantity = value; }
        }

        /// <summary>
        /// The whole held quantity counts as available, so splitting yields one unit per box held.
        /// </summary>
        long IStackable.AvailableQuantity => Quantity;

        public string Name => TreasureBoxMaster.Info.Name;
        public int ImageId => TreasureBoxMaster.Info.ImageId;
        public string Description => TreasureBoxMaster.Info.Description;

        public int MasterId { get; set; }
        public long Quantity { get; set; }

        public TreasureBox()
        {
        }

        public TreasureBox(int masterId, long quantity)
        {
            MasterId = masterId;
            Quantity = quantity;
        }

        /// <summary>
        /// The copy constructor copies master id and quantity only, not the repository.
        /// </summary>
        public TreasureBox(TreasureBox x) : this(x.MasterId, x.Quantity)
        {
        }

        static TreasureBox()
        {
            // Field indexes 0 and 1 must match the switches in Get and Set; New is passed so the
            // registry can create empty instances.
            TypeRepository.Register(typeof(TreasureBox), new ComplexTypeInfo(typeof(TreasureBox), new[]
            {
                new RecordFieldInfo(typeof(int), "master_id", 0),
                new RecordFieldInfo(typeof(long), "quantity", 1),
            }, 1805954807, New, null));
        }

        private static TreasureBox New() => new TreasureBox();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return MasterId;
                case 1:
                    return Quantity;
            }
            // Any other index returns null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // value must be a boxed int for index 0 and a boxed long for index 1; other indexes
            // are ignored.
            switch (index)
            {
                case 0:
                    MasterId = (int)value;
                    break;
                case 1:
                    Quantity = (long)value;
                    break;
            }
        }

        /// <summary>
        /// The identity is the master id, so every stack of the same box shares one identity.
        /// </summary>
        Identity IIdentifiable.Id => (Identity)MasterId;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        /// <summary>
        /// Looked up on every access rather than cached.
        /// </summary>
        public TreasureBoxMaster TreasureBoxMaster => _masters.GetTreasureBox(MasterId);
    }
}
