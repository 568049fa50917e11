/*
 * Carries the id of the equipment to sell as one int field, registered as "equipment_id" at index
 * 0 and accessed by that index through IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public partial class SellEquipmentRequest
    {
        public int EquipmentId { get; set; }
    }
    public partial class SellEquipmentRequest : IRecordAccessor
    {
        public SellEquipmentRequest()
        {
        }

        /// <summary>
        /// Any int is accepted, including zero or a negative value.
        /// </summary>
        public SellEquipmentRequest(int equipmentId)
        {
            EquipmentId = equipmentId;
        }

        public SellEquipmentRequest(SellEquipmentRequest x) : this(x.EquipmentId)
        {
        }

        static SellEquipmentRequest()
        {
            TypeRepository.Register(typeof(SellEquipmentRequest), new ComplexTypeInfo(
                typeof(SellEquipmentRequest), new[] {
                new RecordFieldInfo(typeof(int), "equipment_id", 0)
                }, -1381124740, New, null));
        }

        private static SellEquipmentRequest New() => new SellEquipmentRequest();

        /// <summary>
        /// The int comes back boxed. An index other than 0 returns null, not 0.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return EquipmentId;
                default:
                    return default;
            }
        }

        /// <summary>
        /// The cast unboxes, so value must be a boxed int: a boxed long or short throws
        /// InvalidCastException, and null throws NullReferenceException. Other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    EquipmentId = (int)value;
                    break;
            }
        }
    }
}
