/*
 * Pairs a body part with a quantity and exposes both by index (0 for Part, 1 for Quantity) through
 * the boxed and Number accessors. The static constructor registers that field table with
 * TypeRepository. The class has no repository dependency and no nested records.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class EquipmentAvailability : IRecordAccessor, IRecordNumberAccessor
    {
        public BodyPart Part { get; set; }
        public long Quantity { get; set; }

        public EquipmentAvailability()
        {
        }

        public EquipmentAvailability(BodyPart part, long quantity)
        {
            Part = part;
            Quantity = quantity;
        }

        static EquipmentAvailability()
        {
            TypeRepository.Register(typeof(EquipmentAvailability),
                new ComplexTypeInfo(
                    typeof(EquipmentAvailability),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(BodyPart), "part", 0),
                        new RecordFieldInfo(typeof(long), "quantity", 1),
                    },
                    544815337,
                    () => new EquipmentAvailability()
                )
            );
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return Part;
            case 1:
                return Quantity;
            default:
                return default;
            }
        }

        /// <summary>
        /// Part becomes a Number through its int value. Quantity is passed as a long, so large
        /// quantities reach Number without first going through int.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            case 0:
                return (int)Part;
            case 1:
                return Quantity;
            default:
                return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                Part = (BodyPart)value;
                break;
            case 1:
                Quantity = (long)value;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// Index 0 is converted through int to BodyPart with no check that the value is defined,
        /// and index 1 is converted to long through Number's explicit cast. Other indices are
        /// ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
            case 0:
                Part = (BodyPart)(int)value;
                break;
            case 1:
                Quantity = (long)value;
                break;
            default:
                break;
            }
        }
    }
}
