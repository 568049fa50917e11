/*
 * Carries one equipment id as a request record, with index 0 of Get and Set matching the
 * "equipment_id" field that the static constructor registers once along with a parameterless
 * factory.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RemoveEquipmentRequest : IRecordAccessor
    {
        public int EquipmentId { get; set; }
        public RemoveEquipmentRequest()
        {
        }
        public RemoveEquipmentRequest(int equipmentId)
        {
            EquipmentId = equipmentId;
        }
        /// <summary>
        /// x must be non-null; the id is an int, so the new object does not share state with x.
        /// </summary>
        public RemoveEquipmentRequest(RemoveEquipmentRequest x) : this((int)(x.EquipmentId))
        {
        }
        static RemoveEquipmentRequest()
        {
            TypeRepository.Register(typeof(RemoveEquipmentRequest), new ComplexTypeInfo(typeof(RemoveEquipmentRequest), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "equipment_id", 0)}, -2143447922, () => (new RemoveEquipmentRequest()), null));
        }
		object IRecordAccessor.Get(int index)
		{
		    switch (index)
		    {
		        case 0: return EquipmentId;
		        default: return null;
		    }
		}
        void IRecordAccessor.Set(int index, object value)
        {
		    switch (index)
		    {
            // Only index 0 is written; a value that is not a boxed int throws on unboxing.
            case 0: EquipmentId = (int)value; break;
            }
        }
    }
}
