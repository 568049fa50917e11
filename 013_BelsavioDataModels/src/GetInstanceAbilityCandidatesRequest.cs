/*
 * Request naming the equipment master ID for which instance ability candidates are asked, and the
 * only type here whose field is an int. Unlike the struct requests it is a class with a
 * parameterless constructor, which the registration uses as its factory. It serves the int both as
 * a boxed object through Get and Set and as a Number through GetNumber and SetNumber, and each of
 * these maps only index 0.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class GetInstanceAbilityCandidatesRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// 配置しようとする装備のマスターID
        /// </summary>
        public int EquipmentMasterId { get; set; }

        public GetInstanceAbilityCandidatesRequest()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="equipmentMasterId">Setter for EquipmentMasterId.See also <see cref="EquipmentMasterId"/>.</param>
        public GetInstanceAbilityCandidatesRequest(int equipmentMasterId)
        {
            EquipmentMasterId = equipmentMasterId;
        }

        static GetInstanceAbilityCandidatesRequest()
        {
            // The flag is true for this int field, the only field in these types that GetNumber
            // also serves.
            TypeRepository.Register(typeof(GetInstanceAbilityCandidatesRequest), new ComplexTypeInfo(typeof(GetInstanceAbilityCandidatesRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "equipment_master_id", 0, true)
            }, 727277487, () => new GetInstanceAbilityCandidatesRequest(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
            {
                return EquipmentMasterId;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            if (index == 0)
            {
                return (Number)EquipmentMasterId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index != 0)
            {
                return;
            }
            // Unboxing requires exactly a boxed int: a boxed long throws InvalidCastException and
            // null throws NullReferenceException.
            EquipmentMasterId = (int)value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index != 0)
            {
                return;
            }
            EquipmentMasterId = (int)value;
        }
    }
}
