/*
 * Represents the EquipmentDelivered trigger condition, which carries no data of its own beyond the
 * Exists flag from DramaTriggerCondition. Its static constructor registers a one-field layout, and
 * the IRecordAccessor members handle only index 0, which matches that layout.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    [DiscriminatedType(DramaTriggerConditionType.EquipmentDelivered)]
    public class DramaTriggerConditionEquipmentDelivered : DramaTriggerCondition, IRecordAccessor
    {
        public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.EquipmentDelivered;

        public DramaTriggerConditionEquipmentDelivered()
        { // DO NOT USE! This constructor can use only when data is deserialized.
        }
        
        public DramaTriggerConditionEquipmentDelivered(bool exists)
        {
            Exists = exists;
        }

        public DramaTriggerConditionEquipmentDelivered(DramaTriggerConditionEquipmentDelivered x) : this(x.Exists)
        {
        }

        /// <summary>
        /// Runs once, before the first instance is created or a static member is used, so the
        /// layout is registered before New can produce an instance.
        /// </summary>
        static DramaTriggerConditionEquipmentDelivered()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(bool), "exists", 0),
            };
            TypeRepository.Register(typeof(DramaTriggerConditionEquipmentDelivered),
                new MergedChildTypeInfo(typeof(DramaTriggerConditionEquipmentDelivered), fields, 1536108744, New, 5, null));
        }

        private static DramaTriggerConditionEquipmentDelivered New() => new DramaTriggerConditionEquipmentDelivered();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Exists;
                default: return null;
            }
        }

        /// <summary>
        /// Any index other than 0 is ignored; a value that is not a boxed bool makes the cast
        /// throw.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Exists = (bool)value; break;
            }
        }
    }
}
