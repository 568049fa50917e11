/*
 * Represents a drama trigger condition on treasure boxes: the inherited IsPositive flag, an
 * optional master id and a box count, numbered 0 to 2 in both the registered field table and every
 * accessor switch. It also takes a MasterRepository through IDependent and offers
 * TreasureBoxMaster, which resolves MasterId through MasterRepository.GetTreasureBox each time it
 * is read.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.DataModels
{
    public class DramaTriggerConditionTreasureBox : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.TreasureBox;
        /// <summary>
        /// Nullable, so a record may leave the master unset; a null here is passed unchanged to
        /// GetTreasureBox.
        /// </summary>
        public int? MasterId { get; set; }
        public int TreasureBoxCount { get; set; }

        public DramaTriggerConditionTreasureBox()
        {
        }

        public DramaTriggerConditionTreasureBox(bool isPositive, int? masterId, int treasureBoxCount)
        {
            IsPositive = isPositive;
            MasterId = masterId;
            TreasureBoxCount = treasureBoxCount;
        }

        static DramaTriggerConditionTreasureBox()
        {
            // The indices 0, 1 and 2 here are the keys the accessor switches use, so reordering
            // only one side would send values to the wrong property.
            TypeRepository.Register(typeof(DramaTriggerConditionTreasureBox),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionTreasureBox),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(bool), "exists", 0),
                        new RecordFieldInfo(typeof(int?), "master_id", 1),
                        new RecordFieldInfo(typeof(int), "treasure_box_count", 2),
                    },
                    -530393103,
                    () => new DramaTriggerConditionTreasureBox(),
                    11
                )
            );
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return IsPositive;
            case 1:
                return MasterId;
            case 2:
                return TreasureBoxCount;
            default:
                return default;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            case 0:
                return IsPositive;
            case 1:
                return MasterId;
            case 2:
                return TreasureBoxCount;
            default:
                return default;
            }
        }

        /// <summary>
        /// Index 1 unboxes to int?, so a null value is accepted and clears MasterId, while indices
        /// 0 and 2 need a boxed bool and a boxed int. Other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                IsPositive = (bool)value;
                break;
            case 1:
                MasterId = (int?)value;
                break;
            case 2:
                TreasureBoxCount = (int)value;
                break;
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
            case 0:
                IsPositive = (bool)value;
                break;
            case 1:
                MasterId = (int?)value;
                break;
            case 2:
                TreasureBoxCount = (int)value;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Only stores the repository in _masters, because this record has no nested records to
        /// pass it on to.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Expression-bodied, so the lookup runs again on every read instead of being cached.
        /// </summary>
        public TreasureBoxMaster TreasureBoxMaster => MasterRepository.GetTreasureBox(MasterId);
    }
}
