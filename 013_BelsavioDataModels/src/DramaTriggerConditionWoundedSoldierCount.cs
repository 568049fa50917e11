/*
 * Holds a drama trigger condition on the wounded soldier count: the inherited IsPositive flag at
 * record index 0 (field name "exists") and a long count at index 1. The static constructor
 * registers that field table with TypeRepository. The four accessors map the same indices onto the
 * properties, in boxed form through Get and Set and as Number through GetNumber and SetNumber.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.DataModels
{
    public class DramaTriggerConditionWoundedSoldierCount : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.WoundedSoldierCount;
        public long WoundedSoldierCount { get; set; }

        public DramaTriggerConditionWoundedSoldierCount()
        {
        }

        public DramaTriggerConditionWoundedSoldierCount(bool isPositive, long woundedSoldierCount)
        {
            IsPositive = isPositive;
            WoundedSoldierCount = woundedSoldierCount;
        }

        /// <summary>
        /// Registration happens once, when the class is first used. The factory lambda builds
        /// instances with IsPositive false and a count of 0.
        /// </summary>
        static DramaTriggerConditionWoundedSoldierCount()
        {
            TypeRepository.Register(typeof(DramaTriggerConditionWoundedSoldierCount),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionWoundedSoldierCount),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(bool), "exists", 0),
                        new RecordFieldInfo(typeof(long), "wounded_soldier_count", 1),
                    },
                    1835152704,
                    () => new DramaTriggerConditionWoundedSoldierCount(),
                    10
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
                return WoundedSoldierCount;
            default:
                return default;
            }
        }

        /// <summary>
        /// Both values convert to Number implicitly, and any index other than 0 or 1 returns
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            case 0:
                return IsPositive;
            case 1:
                return WoundedSoldierCount;
            default:
                return default;
            }
        }

        /// <summary>
        /// Index 1 needs a boxed long, so a boxed int such as 5 throws InvalidCastException even
        /// though the value would fit.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                IsPositive = (bool)value;
                break;
            case 1:
                WoundedSoldierCount = (long)value;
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
                WoundedSoldierCount = (long)value;
                break;
            default:
                break;
            }
        }
    }
}
