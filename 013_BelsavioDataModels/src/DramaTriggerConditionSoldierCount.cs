/*
 * Describes a drama trigger condition that holds a soldier count and a positive/negative flag,
 * exposed through index-keyed accessors that match the field table registered in the static
 * constructor. Index 0 is the inherited IsPositive flag, stored under the field name "exists", and
 * index 1 is SoldierCount. Get and Set work on boxed objects, GetNumber and SetNumber work on
 * Number, and both pairs use the same numbering.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio.DataModels
{
    public class DramaTriggerConditionSoldierCount : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.SoldierCount;
        /// <summary>
        /// Stored as a long, so Set at index 1 needs a boxed long; a boxed int would throw
        /// InvalidCastException on unboxing.
        /// </summary>
        public long SoldierCount { get; set; }

        public DramaTriggerConditionSoldierCount()
        {
        }

        public DramaTriggerConditionSoldierCount(bool isPositive, long soldierCount)
        {
            IsPositive = isPositive;
            SoldierCount = soldierCount;
        }

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the type
        /// only appears in TypeRepository after something touches the class. The indices in the
        /// field list must stay in step with the switch cases below.
        /// </summary>
        static DramaTriggerConditionSoldierCount()
        {
            TypeRepository.Register(typeof(DramaTriggerConditionSoldierCount),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionSoldierCount),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(bool), "exists", 0),
                        new RecordFieldInfo(typeof(long), "soldier_count", 1),
                    },
                    763801162,
                    () => new DramaTriggerConditionSoldierCount(),
                    9
                )
            );
        }

        /// <summary>
        /// Value types come back boxed, and any index other than 0 or 1 yields null rather than
        /// throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return IsPositive;
            case 1:
                return SoldierCount;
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
                return SoldierCount;
            default:
                return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                IsPositive = (bool)value;
                break;
            case 1:
                SoldierCount = (long)value;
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
                SoldierCount = (long)value;
                break;
            default:
                break;
            }
        }
    }
}
