/*
 * Carries three integers as a request record: ValiantId, Suite and Slot map to field indices 0, 1
 * and 2, and the static constructor registers them in that order under "valiant_id", "suite" and
 * "slot". Get and Set switch on the same indices, so the registered order and the switch cases
 * must stay aligned.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RemoveEquipmentFromRequest : IRecordAccessor
    {
        public int ValiantId { get; set; }

        public int Suite { get; set; }

        public int Slot { get; set; }
        public RemoveEquipmentFromRequest()
        {
        }
        public RemoveEquipmentFromRequest(int valiantId, int suite, int slot)
        {
            ValiantId = valiantId;
            Suite = suite;
            Slot = slot;
        }
        /// <summary>
        /// Copies the three integers through the main constructor; x must not be null.
        /// </summary>
        public RemoveEquipmentFromRequest(RemoveEquipmentFromRequest x) : this((int)(x.ValiantId), (int)(x.Suite), (int)(x.Slot))
        {
        }
        static RemoveEquipmentFromRequest()
        {
            TypeRepository.Register(typeof(RemoveEquipmentFromRequest), new ComplexTypeInfo(typeof(RemoveEquipmentFromRequest), new RecordFieldInfo[]{new RecordFieldInfo(typeof(int), "valiant_id", 0), new RecordFieldInfo(typeof(int), "suite", 1), new RecordFieldInfo(typeof(int), "slot", 2)}, -2066066126, () => (new RemoveEquipmentFromRequest()), null));
        }
		object IRecordAccessor.Get(int index)
		{
		    switch (index)
		    {
		        case 0: return ValiantId;
		        case 1: return Suite;
		        case 2: return Slot;
		        // Indices outside 0 to 2 read as null rather than throwing.
		        default: return null;
		    }
		}
        void IRecordAccessor.Set(int index, object value)
        {
		    switch (index)
		    {
            case 0: ValiantId = (int)value; break;
            case 1: Suite = (int)value; break;
            case 2: Slot = (int)value; break;
            }
        }
    }
}
