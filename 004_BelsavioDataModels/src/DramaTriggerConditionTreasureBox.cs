/*
 * Represents a treasure box trigger condition that holds an optional master id and a required box
 * count, and can resolve the id to a TreasureBoxMaster. The static constructor registers exists,
 * master_id and treasure_box_count at indices 0 to 2 for Get and Set. Apart from those record
 * fields, the class keeps _masters, a MasterRepository set through IDependent, and
 * TreasureBoxMaster looks up through it on each access.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.TreasureBox)]
    public class DramaTriggerConditionTreasureBox : DramaTriggerCondition, IRecordAccessor, IDependent<MasterRepository>
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.TreasureBox;

        public int? MasterId { get; set; }

        public int TreasureBoxCount { get; set; }

        public DramaTriggerConditionTreasureBox()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }
        
        public DramaTriggerConditionTreasureBox(bool exists, int? masterId, int treasureBoxCount)
        {
            Exists = exists;
            MasterId = masterId;
            TreasureBoxCount = treasureBoxCount;
        }

        public DramaTriggerConditionTreasureBox(DramaTriggerConditionTreasureBox x) : this(x.Exists, x.MasterId, x.TreasureBoxCount)
        {
        }

        static DramaTriggerConditionTreasureBox()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
                new RecordFieldInfo(typeof(int?), "master_id", 1),
                new RecordFieldInfo(typeof(int), "treasure_box_count", 2),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionTreasureBox),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionTreasureBox), fields, 255033550, New, 11, null));
        }

        private static DramaTriggerConditionTreasureBox New() => new DramaTriggerConditionTreasureBox();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                case 1: return MasterId;
                case 2: return TreasureBoxCount;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
                case 1: MasterId = (int?)value; break;
                case 2: TreasureBoxCount = (int)value; break;
            }
        }

        /// <summary>
        /// Stores the repository that TreasureBoxMaster queries; the copy constructor chains only
        /// to the three-value constructor and so does not assign _masters, which means a copy must
        /// receive SetRepository before TreasureBoxMaster is read.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        
        /// <summary>
        /// Looks up on every read rather than caching, and passes MasterId as it is, null included.
        /// </summary>
        public TreasureBoxMaster TreasureBoxMaster => _masters.GetTreasureBox(MasterId);
    }
}
