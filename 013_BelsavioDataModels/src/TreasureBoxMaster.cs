/*
 * Holds one treasure-box item record, lets the serialization layer read and write its fields by
 * schema index, and looks up its lottery reward display through a MasterRepository. The repository
 * arrives through IDependent.SetRepository and is kept in _masters. LotteryRewardDisplayMaster
 * looks the display up by LotteryRewardDisplayMasterId on every read, so SetRepository must run
 * first. The static constructor registers a five-field schema, and the index accessors follow it.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class TreasureBoxMaster : IItemMaster, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Protected, so subclasses can see it. Neither constructor assigns it; it stays null until
        /// SetRepository runs.
        /// </summary>
        protected MasterRepository _masters;
        private MasterRepository MasterRepository => _masters;

        public ItemMasterType ItemType => ItemMasterType.TreasureBox;
        /// <summary>
        /// Unlike materials, treasure boxes report a fixed Treasure group and order purely by Id,
        /// with no separate order field.
        /// </summary>
        public ConsumableGroupType GroupType => ConsumableGroupType.Treasure;
        public int Order => Id;

        public int Id { get; set; }

        public ItemInfo Info { get; set; }
        public int Rarity { get; set; }
        public int DisplayGrade { get; set; }
        /// <summary>
        /// Nothing is cached: each read calls the repository again with the current id, so changing
        /// LotteryRewardDisplayMasterId changes the result at once.
        /// </summary>
        public LotteryRewardDisplayMaster LotteryRewardDisplayMaster => MasterRepository.GetLotteryRewardDisplay(LotteryRewardDisplayMasterId);

        public int LotteryRewardDisplayMasterId { get; set; }

        public TreasureBoxMaster() { }

        public TreasureBoxMaster(int id, ItemInfo info, int rarity, int displayGrade, int lotteryRewardDisplayMasterId)
        {
            Id = id;
            Info = info;
            Rarity = rarity;
            DisplayGrade = displayGrade;
            LotteryRewardDisplayMasterId = lotteryRewardDisplayMasterId;
        }

        static TreasureBoxMaster()
        {
            // Indexes 0–4 drive every switch below. Info at index 1 is the only reference field,
            // and it is the one index the number accessors leave out.
            TypeRepository.Register(typeof(TreasureBoxMaster),
                new ComplexTypeInfo(typeof(TreasureBoxMaster), new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), @"id", 0, true),
                    new RecordFieldInfo(typeof(ItemInfo), @"info", 1, false),
                    new RecordFieldInfo(typeof(int), @"rarity", 2, true),
                    new RecordFieldInfo(typeof(int), @"display_grade", 3, true),
                    new RecordFieldInfo(typeof(int), @"lottery_reward_display_master_id", 4, true),
                }, 1968976701, () => new TreasureBoxMaster()));
        }

        /// <summary>
        /// Any index outside 0–4 yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Info;
                case 2:
                    return Rarity;
                case 3:
                    return DisplayGrade;
                case 4:
                    return LotteryRewardDisplayMasterId;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Index 1 (Info) and unknown indexes give an empty Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 2:
                    return Rarity;
                case 3:
                    return DisplayGrade;
                case 4:
                    return LotteryRewardDisplayMasterId;
                default:
                    return new Number();
            }
        }

        /// <summary>
        /// The unboxing casts need an exact boxed int at indexes 0, 2, 3 and 4, so a null there
        /// throws. Index 1 accepts null. Unknown indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Info = (ItemInfo)value;
                    break;
                case 2:
                    Rarity = (int)value;
                    break;
                case 3:
                    DisplayGrade = (int)value;
                    break;
                case 4:
                    LotteryRewardDisplayMasterId = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Writes only the four int fields; index 1 and unknown indexes leave the object untouched.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 2:
                    Rarity = (int)value;
                    break;
                case 3:
                    DisplayGrade = (int)value;
                    break;
                case 4:
                    LotteryRewardDisplayMasterId = (int)value;
                    break;
            }
        }

        Identity IIdentifiable.Id => Id.ToIdentity();

        /// <summary>
        /// Replaces any earlier repository. Passing null leaves LotteryRewardDisplayMaster with
        /// nothing to query again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
}
