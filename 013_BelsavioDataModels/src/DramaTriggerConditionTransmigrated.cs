/*
 * Models a drama trigger condition that carries only the inherited IsPositive flag, registered
 * under the field name "exists" at index 0. Its record accessors therefore handle only index 0:
 * reads of any other index return default, and writes to other indices are ignored.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class DramaTriggerConditionTransmigrated : DramaTriggerCondition, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.Transmigrated;

        public DramaTriggerConditionTransmigrated()
        {
        }

        public DramaTriggerConditionTransmigrated(bool isPositive)
        {
            IsPositive = isPositive;
        }

        /// <summary>
        /// Registration runs once, when the class is first touched. The single field entry at index
        /// 0 must match case 0 in each accessor below, and the parameterless constructor passed
        /// here creates instances that start with IsPositive false.
        /// </summary>
        static DramaTriggerConditionTransmigrated()
        {
            TypeRepository.Register(typeof(DramaTriggerConditionTransmigrated),
                new MergedChildTypeInfo(
                    typeof(DramaTriggerConditionTransmigrated),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(bool), "exists", 0),
                    },
                    517597304,
                    () => new DramaTriggerConditionTransmigrated(),
                    17
                )
            );
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return IsPositive;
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
            default:
                return default;
            }
        }

        /// <summary>
        /// Unboxes to bool, so a null value or any other boxed type throws during unboxing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                IsPositive = (bool)value;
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
            default:
                break;
            }
        }
    }
}
